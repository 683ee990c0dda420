/*
 * Maps employee rows and covers hiring, reassignment, leaving and rejoining, plus several filtered
 * lists. A null stpdt marks an employee as active. UpdateOff clears deptno, teamno, sectno and
 * boss and stamps stpdt, while UpdateOn only clears stpdt, and the list queries split on that
 * column. Each method opens its own provider via CreateOracleHQ and runs one parameterised
 * statement, and writes return true only when exactly one row changes. Queries fetch different
 * column sets, so which properties carry data depends on the method that produced the object.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Employee :DataEntryBase<Employee>
    {
        public Employee()
        { }
        public Employee(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }

        public string EmpNO { get; set; }
        public string EmpNm { get; set; }
        public string DeptNo { get; set; }
        public string TeamNo { get; set; }
        public string Boss { get; set; }
        /// <summary>
        /// Matches the stpdt column, whose null or non-null value separates active from departed
        /// employees in the queries below.
        /// </summary>
        public DateTime Stpdt { get; set; }
        public string SectNo { get; set; }
        public DateTime Birthday { get; set; }
        public string Id_No { get; set; }
        public string Access_No { get; set; }
        public DateTime Job_Date { get; set; }

        //添加
        public static bool Insert(Employee emp)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Writes only name, department, team, section and boss; EmpNO and the date properties
            // are not passed.
            dp.Sql = "insert into employee(empnm,deptno,teamno,sectno,boss) values(:empnm,:deptno,:teamno,:sectno,:boss)";
            dp.AddParameters(":empnm",emp.EmpNm);
            dp.AddParameters(":deptno",emp.DeptNo);
            dp.AddParameters(":teamno",emp.TeamNo);
            dp.AddParameters(":sectno",emp.SectNo);
            dp.AddParameters(":boss",emp.Boss);
            return dp.ExecuteNonQuery() == 1;
        }
        //更新
        public static bool Update(Employee emp)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Changes assignments only, leaving empnm and stpdt as they are; empno selects the
            // row.
            dp.Sql = "update employee set deptno = :deptno, teamno = :teamno, sectno = :sectno, boss = :boss where empno = :empno";
            dp.AddParameters(":empno", emp.EmpNO);
            dp.AddParameters(":deptno", emp.DeptNo);
            dp.AddParameters(":teamno", emp.TeamNo);
            dp.AddParameters(":sectno", emp.SectNo);
            dp.AddParameters(":boss", emp.Boss);
            return dp.ExecuteNonQuery() == 1;
        }
        public static bool UpdateOff(string empno)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Marks a departure in one statement: the four assignment columns are nulled and stpdt
            // is set from trunc(kimdate).
            dp.Sql = "update employee set deptno = null, teamno = null, sectno = null, boss = null, stpdt = trunc(kimdate) where empno = :empno";
            dp.AddParameters(":empno",empno);
            return dp.ExecuteNonQuery() == 1;
        }

        public static bool UpdateOn(string empno)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Only clears stpdt. The department, team, section and boss nulled by UpdateOff stay
            // null until Update sets them again.
            dp.Sql = "update employee set stpdt = null where empno = :empno";
            dp.AddParameters(":empno", empno);
            return dp.ExecuteNonQuery() == 1;
        }
        //selectByAllON
        public static List<Employee> SelectByAllON()
        { 
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Active employees (null stpdt), sorted by name; boss is not fetched.
            dp.Sql = "select empno,empnm,deptno,sectno,teamno from employee where stpdt is null order by empnm";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //selectByNotOnUser
        public static List<Employee> SelectByAllNotOnUser()
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Active employees whose empno has no row in users.
            dp.Sql = "select empno,empnm,deptno,sectno,teamno from employee where empno not in(select empno from users) and stpdt is null order by empnm";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        public static List<Employee> SelectByAllNotOnUserBar()
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Same as SelectByAllNotOnUser, but the check is against user_bar instead of users.
            dp.Sql = "select empno,empnm,deptno,sectno,teamno from employee where empno not in(select empno from user_bar) and stpdt is null order by empnm";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }

        //selectByAllOff
        public static List<Employee> SelectByAllOFF()
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Departed employees; only empno, empnm and stpdt are fetched.
            dp.Sql = "select empno,empnm,stpdt from employee where stpdt is not null order by empnm";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //利用empno进行查询
        public static Employee SelectByEmpno(string empno)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            dp.Sql = "select empno,empnm,deptno,sectno,teamno,boss from employee where empno = :empno";
            dp.AddParameters(":empno",empno);
            return CreateInstance(dp.ExecuteDataTable());
        }
        //利用Empnm进行查询
        public static Employee SelectByEmpnm(string empnm)
        {
            IDataProvider dp = DataEntryBase<Employee>.CreateOracleHQ();
            // Looks up by exact name. A name shared by several employees gives several rows to
            // CreateInstance.
            dp.Sql = "select empno,empnm,deptno,sectno,teamno,boss from employee where empnm = :empnm";
            dp.AddParameters(":empnm",empnm);
            return CreateInstance(dp.ExecuteDataTable());
        }

        public static List<Employee> SelectByBoss()
        {
            IDataProvider dp = CreateOracleHQ();
            // boss is a flag column here: only rows whose boss equals 'Y' are returned, active or
            // not.
            dp.Sql = "select empno,empnm,deptno,sectno,teamno,boss from employee where boss='Y'";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }

    }
}
