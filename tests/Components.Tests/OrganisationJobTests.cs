/*
 * Tests for the organisation tables against the shared test database: jobs and their menu powers,
 * users' roles, employees' leave and return, departments with sections and teams, the sales
 * hierarchy, and branches with delivery addresses. Each test builds its own rows with distinct
 * keys (R…, S…, DP1, B7), using StartAndUserJobTests and the SQL text given to Db.Exec for setup.
 * Each then deletes them child first, since parents are removed only after their dependants. The
 * Rool methods take an IDataProvider from Evvetia_Fun.OpenOracleProvider; the other methods are
 * called without one.
 */
using System.Linq;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class OrganisationJobTests
    {
        [Fact]
        public void Roles_grant_powers_through_jobs_or_users()
        {
            Branch branch = StartAndUserJobTests.AddBranch("R1");
            StartAndUserJobTests.AddUser("R100", branch);
            StartAndUserJobTests.AddUser("R200", branch);
            // Update matches the row by JobNo, so renaming "Sales" to "Seller" changes the row
            // just inserted. It does not add a second one.
            Assert.True(Job.Insert(new Job { JobNo = "RJ", JobName = "Sales" }));
            Assert.True(Job.Update(new Job { JobNo = "RJ", JobName = "Seller" }));
            Assert.Equal("Seller", Job.SelectByJobNo("RJ").JobName);
            Assert.Contains(Job.SelectByJobAll(), j => j.JobNo == "RJ");
            // Two programs are set up here. R_ORD will be granted through the job and R_STK later
            // straight to the user, so User_Able can be checked on both paths.
            Db.Exec("insert into menu_prog(menu_name,prog_name,prog_kind,prog_power,menu_layer) values('Orders','frmOrder','1','R_ORD','1')");
            Db.Exec("insert into menu_prog(menu_name,prog_name,prog_kind,prog_power,menu_layer) values('Stock','frmStock','1','R_STK','2')");
            Db.Exec("insert into menu_button(prog_power,button_name) values('R_ORD','Save')");
            // Only JobNo is set on the nested Job. The power row is expected to store just that
            // key, and SelectByJobNo then finds the menu name "Orders" by joining menu_prog.
            Assert.True(Job_Power.Insert(new Job_Power { job = new Job { JobNo = "RJ" }, Prog_Power = "R_ORD" }));
            Assert.Equal("Orders", Job_Power.SelectByJobNo("RJ").Single().Menu_Name);
            Assert.Equal("RJ", Job_Power.SelectByProgPower("R_ORD").job.JobNo);

            // The provider-taking Rool calls and the plain Insert below are both expected to write
            // user_job rows. R100 goes through the provider and R200 without one.
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            Assert.True(User_Job.Delete_Rool(provider, "R100"));
            Assert.True(User_Job.Insert_Rool(provider, "R100", "RJ"));
            Assert.True(User_Job.Insert("R200", "RJ"));
            Assert.Equal("Seller", User_Job.SelectByEmp_Job("R100", "RJ").job.JobName);
            // The _Else lookups leave out the employee they are given, so only the other holder of
            // RJ, R200, remains.
            Assert.Equal(new[] { "R200" }, User_Job.SelectByJobNo_Else("RJ", "R100").Select(u => u.users.EMPNO));
            // This looks up by power instead of job. R_ORD reaches R200 through job RJ, and R100
            // is left out as the excluded employee.
            Assert.Equal(new[] { "R200" }, User_Job.SelectByJobPower_Else("R100", "R_ORD").Select(u => u.users.EMPNO));
            Assert.Equal(2, User_Job.SelectByJobNo("RJ").Count);
            Assert.Single(User_Job.SelectByEmpNo("R100"));
            Assert.Equal("Seller", F_UserJob.SelectByEmpNo("R100").Single().JobName);
            Assert.Equal(2, F_UserJob.SelectByJobNo("RJ").Count);

            // R100 has no direct grant yet, so User_Able is true for R_ORD only through job RJ's
            // power, and false for R_STK.
            Assert.True(MenuPower.User_Able("R100", "R_ORD"));
            Assert.False(MenuPower.User_Able("R100", "R_STK"));
            // A User_Power row grants R_STK straight to the employee with no job involved. From
            // here User_Able must see both kinds of grant.
            Assert.True(User_Power.Insert(new User_Power { users = new Users { EMPNO = "R100" }, Prog_Power = "R_STK" }));
            Assert.True(MenuPower.User_Able("R100", "R_STK"));
            Assert.Equal("R_STK", User_Power.SelectByEmpNo("R100").Single().Prog_Power);

            // The list holds every page, not just the job's. JobNo is filled where RJ holds the
            // power and null otherwise, which is why R_STK is present but has no JobNo.
            var pages = Menu_Prog.SelectBy_Page_Able_JobNo("RJ").Where(m => m.Prog_Power.StartsWith("R_")).ToList();
            Assert.Equal("RJ", pages.Single(m => m.Prog_Power == "R_ORD").JobNo);
            Assert.Null(pages.Single(m => m.Prog_Power == "R_STK").JobNo);
            // SelectByEMPNO joins job powers and direct user powers. R100 is expected to get R_ORD
            // through RJ and R_STK through User_Power, and the result is sorted before comparing.
            Assert.Equal(new[] { "R_ORD", "R_STK" }, Menu_Prog.SelectByEMPNO("R100").Select(m => m.Prog_Power).OrderBy(p => p));
            Assert.Equal("frmOrder", Menu_Prog.SelectByProgPrower("R_ORD").Prog_Name);
            Assert.Contains(Menu_Prog.SelectByProgName_NotNull(), m => m.Prog_Power == "R_STK");
            Assert.Equal("Orders", Menu_Button.SelectByProgPower("R_ORD").Single().menu_prog.Menu_Name);

            // Removing the direct grant must turn R_STK back off even though the job grant for
            // R_ORD stays.
            Assert.True(User_Power.Delete("R100"));
            Assert.False(MenuPower.User_Able("R100", "R_STK"));
            // The two-key delete removes R100's only role. The one-key delete after it then finds
            // nothing and returns false.
            Assert.True(User_Job.Delete("R100", "RJ"));
            Assert.False(User_Job.Delete("R100"));
            // The same pattern applies: delete the exact job-power pair, then a delete by job
            // alone returns false. The Job row goes last.
            Assert.True(Job_Power.Delete(new Job_Power { job = new Job { JobNo = "RJ" }, Prog_Power = "R_ORD" }));
            Assert.False(Job_Power.Delete("RJ"));
            Assert.True(Job.Delete("RJ"));
        }

        [Fact]
        public void Function_list_keeps_functions_the_job_lacks()
        {
            // This menu row has a power but no prog_name, which is what
            // SelectByProgNameNull_ProgPowerNotnull looks for. The grant to FJ is written straight
            // to job_power.
            Db.Exec("insert into menu_prog(menu_name,prog_power) values('Print','F_PRINT')");
            Db.Exec("insert into job_power(jobno,prog_power) values('FJ','F_PRINT')");
            Assert.Equal("FJ", Menu_Prog.SelectBy_Function_JobNo("FJ").Single(m => m.Prog_Power == "F_PRINT").JobNo);
            // For a job that does not hold F_PRINT, the function still appears, but with a null
            // JobNo. This is how the list keeps functions the job lacks.
            Assert.Null(Menu_Prog.SelectBy_Function_JobNo("XX").Single(m => m.Prog_Power == "F_PRINT").JobNo);
            Assert.Contains(Menu_Prog.SelectByProgNameNull_ProgPowerNotnull(), m => m.Prog_Power == "F_PRINT");
        }

        [Fact]
        public void Employees_leave_and_return()
        {
            // No EmpNO is given, so the number is read back by name before the row can be used.
            Assert.True(Employee.Insert(new Employee { EmpNm = "Emp E1", DeptNo = "D", SectNo = "S", TeamNo = "T", Boss = "Y" }));
            Employee e = Employee.SelectByEmpnm("Emp E1");
            Assert.Equal("Y", Employee.SelectByEmpno(e.EmpNO).Boss);
            Assert.Contains(Employee.SelectByBoss(), x => x.EmpNO == e.EmpNO);
            Assert.Contains(Employee.SelectByAllNotOnUser(), x => x.EmpNO == e.EmpNO);
            // A user_bar row for this employee must drop them from SelectByAllNotOnUserBar. They
            // are still listed by SelectByAllNotOnUser, because no users row exists.
            Db.Exec("insert into user_bar(empno) values(:e)", ":e", e.EmpNO);
            Assert.DoesNotContain(Employee.SelectByAllNotOnUserBar(), x => x.EmpNO == e.EmpNO);
            e.DeptNo = "D2";
            Assert.True(Employee.Update(e));
            Assert.Equal("D2", Employee.SelectByEmpno(e.EmpNO).DeptNo);
            // UpdateOff is expected to stamp Stpdt with today and clear DeptNo. The employee then
            // leaves the active list until UpdateOn puts them back.
            Assert.True(Employee.UpdateOff(e.EmpNO));
            Employee off = Employee.SelectByAllOFF().Single(x => x.EmpNO == e.EmpNO);
            Assert.Equal(System.DateTime.Today, off.Stpdt);
            Assert.Null(Employee.SelectByEmpno(e.EmpNO).DeptNo);
            Assert.DoesNotContain(Employee.SelectByAllON(), x => x.EmpNO == e.EmpNO);
            Assert.True(Employee.UpdateOn(e.EmpNO));
            Assert.Contains(Employee.SelectByAllON(), x => x.EmpNO == e.EmpNO);
        }

        [Fact]
        public void Departments_hold_sections_and_teams()
        {
            // Update is matched by DeptNo, and SelectByDetpName finds the new name. The section
            // and team lookups below rely on that renamed value.
            Assert.True(Department.Insert(new Department { DeptNo = "DP1", DeptName = "Sales" }));
            Assert.True(Department.Update(new Department { DeptNo = "DP1", DeptName = "Trade" }));
            Assert.Equal("DP1", Department.SelectByDetpName("Trade").DeptNo);
            Assert.Contains(Department.SelectByAllDepartment(), d => d.DeptNo == "DP1");
            var dep = Department.SelectByDetpno("DP1");
            Assert.True(Dept_Section.Insert(new Dept_Section { SectNo = "SC1", SectName = "North", Dep = dep }));
            Assert.True(Dept_Section.Update(new Dept_Section { SectNo = "SC1", SectName = "South", Dep = dep }));
            Assert.Equal("Trade", Dept_Section.SelectBySectno("SC1").Dep.DeptName);
            Assert.Equal("SC1", Dept_Section.SelectBySectName("South").SectNo);
            Assert.Single(Dept_Section.SelectByDeptno("DP1"));
            Assert.Single(Dept_Section.SelectByDeptName("Trade"));
            Assert.Contains(Dept_Section.SelectByAll(), s => s.SectNo == "SC1");
            // Teams are set up in raw SQL linked to SC1 by sectno, so Team lookups resolve the
            // section, and through it the department.
            Db.Exec("insert into team(teamno,sectno,teamname) values('TM1','SC1','Alpha')");
            Assert.Equal("South", Team.SelectByTeamno("TM1").section.SectName);
            Assert.Equal("TM1", Team.SelectByTeamName("Alpha").TEAMNO);
            Assert.Single(Team.SelectBySectno("SC1"));
            Assert.Single(Team.SelectBySectName("South"));
            // The section is deleted before its department. A second Department.Delete on the same
            // key returns false because no row matches.
            Assert.True(Dept_Section.Delete("SC1"));
            Assert.True(Department.Delete("DP1"));
            Assert.False(Department.Delete("DP1"));
        }

        [Fact]
        public void Sales_organisation_links_users_to_teams()
        {
            Branch branch = StartAndUserJobTests.AddBranch("S1");
            Users user = StartAndUserJobTests.AddUser("S100", branch);
            StartAndUserJobTests.AddUser("S200", branch);
            // The hierarchy is dept, then area, then team, then user. Each child carries the
            // parent object it was read back with, so lookups by parent number or name can join
            // upward.
            Assert.True(Sale_Dept.Insert(new Sale_Dept { Dept_No = "SD1", Dept_Name = "East" }));
            Assert.True(Sale_Dept.Update(new Sale_Dept { Dept_No = "SD1", Dept_Name = "West" }));
            Sale_Dept dept = Sale_Dept.SelectByDeptName("West");
            Assert.True(Sale_Area.Insert(new Sale_Area { Area_No = "SA1", Area_Name = "Coast", sale_dept = dept }));
            Assert.True(Sale_Area.Update(new Sale_Area { Area_No = "SA1", Area_Name = "Shore", sale_dept = dept }));
            Sale_Area area = Sale_Area.SelectByAreaName("Shore");
            Assert.Equal("West", area.sale_dept.Dept_Name);
            Assert.Single(Sale_Area.SelectByDeptNO("SD1"));
            Assert.Contains(Sale_Area.SelectByall(), a => a.Area_No == "SA1");
            Assert.Equal("SA1", F_SaleArea.SelectByDeptName("West").Single().Area_No);
            Assert.True(Sale_Team.Insert(new Sale_Team { Team_No = "ST1", Team_Name = "One", sale_area = area, branch = branch }));
            // This update leaves branch unset, yet the assertion below still expects the branch
            // set at insert. So Update does not touch the team's branch.
            Assert.True(Sale_Team.Update(new Sale_Team { Team_No = "ST1", Team_Name = "Uno", sale_area = area }));
            Sale_Team team = Sale_Team.SelectByTeamName("Uno");
            // "abbr S1" is the abbreviation that StartAndUserJobTests.AddBranch gave branch S1.
            Assert.Equal("abbr S1", team.branch.Copabbr);
            Assert.Single(Sale_Team.SelectByAreaNo("SA1"));
            Assert.Single(Sale_Team.SelectByAreaName("Shore"));
            Assert.Equal("ST1", F_SaleTeam.SelectByAreaName("Shore").Single().Team_No);
            Assert.Contains(Sale_Team.SelectByAll(), t => t.Team_No == "ST1");

            Assert.True(Sale_User.Insert(new Sale_User { users = user, sale_team = team }));
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // S200 joins through the provider-taking calls. The S100 row and this one then give
            // SelectByTeamNo its count of 2.
            Assert.True(Sale_User.Insert_Rool(provider, new Sale_User { users = new Users { EMPNO = "S200" }, sale_team = team }));
            Assert.True(Sale_User.Update_Rool(provider, new Sale_User { users = new Users { EMPNO = "S200" }, sale_team = team }));
            Assert.True(Sale_User.Update(new Sale_User { users = user, sale_team = team }));
            Assert.Equal("ST1", Sale_User.SelectByEmpNo("S100").sale_team.Team_No);
            Assert.Equal(2, Sale_User.SelectByTeamNo("ST1").Count);
            // Besides the two team members, SelectBySameTeam_EmpNo returns a row with null users,
            // shown here as "*". The expected set includes that row.
            Assert.Equal(new[] { "*", "S100", "S200" }, Sale_User.SelectBySameTeam_EmpNo("S100").Select(u => u.users == null ? "*" : u.users.EMPNO).OrderBy(x => x));
            Assert.Contains(Sale_User.SelectBySaleUser(), u => u.users != null && u.users.EMPNO == "S200");
            F_SaleUsers row = F_SaleUsers.SelectByEmpNo("S100");
            Assert.Equal("West", row.Dept_Name);
            Assert.Equal("Uno", row.Team_Name);

            // January is inserted after February, but SelectByEmpNoYear returns 300 then 500, so
            // the result is ordered by month, not by insert order.
            Assert.True(Sale_Plan.Insert(new Sale_Plan { users = user, YY = "2024", MM = "02", Aim_Amount = 500m }));
            Assert.True(Sale_Plan.Insert(new Sale_Plan { users = user, YY = "2024", MM = "01", Aim_Amount = 300m }));
            Assert.Equal(new[] { 300m, 500m }, Sale_Plan.SelectByEmpNoYear("S100", "2024").Select(p => p.Aim_Amount));
            Assert.True(Sale_Plan.Delete("S100"));
            Assert.True(Sale_User.Delete("S100"));
            // Removal runs in reverse of creation, plans and user first, then team, area and
            // department, each returning true.
            Assert.True(Sale_Team.delete("ST1"));
            Assert.True(Sale_Area.delete("SA1"));
            Assert.True(Sale_Dept.delete("SD1"));
        }

        [Fact]
        public void Branches_and_their_delivery_addresses()
        {
            Branch branch = StartAndUserJobTests.AddBranch("B7");
            // Branch.Update writes the changed Copnm. SelectByBranchName matches the abbreviation,
            // not the renamed Copnm.
            branch.Copnm = "renamed";
            Assert.True(Branch.Update(branch));
            Assert.Equal("renamed", Branch.SelectByBranchNo("B7").Copnm);
            Assert.Equal("B7", Branch.SelectByBranchName("abbr B7").Branch_No);
            Assert.Contains(Branch.SelectByAllBranch(), b => b.Branch_No == "B7" && b.Package == "P");
            Assert.True(Branch_DlvAddr.Insert(new Branch_DlvAddr { branch = branch, Kind_No = "K7", CopAddr = "Road 1" }));
            // The update carries no branch, only Kind_No and the new address, so rows are matched
            // by Kind_No alone.
            Assert.True(Branch_DlvAddr.Update(new Branch_DlvAddr { Kind_No = "K7", CopAddr = "Road 2" }));
            Assert.Equal("Road 2", Branch_DlvAddr.SelectByKindNo("K7").CopAddr);
            Assert.Equal("renamed", Branch_DlvAddr.SelectByBranchNo("B7").Single().branch.Copnm);
            Assert.True(Branch_DlvAddr.Delete("K7"));
            // The delivery address is deleted before its branch. After the branch delete, the
            // lookup by number returns null instead of throwing.
            Assert.True(Branch.Delete("B7"));
            Assert.Null(Branch.SelectByBranchNo("B7"));
        }
    }
}
