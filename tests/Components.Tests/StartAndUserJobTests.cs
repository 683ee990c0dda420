/*
 * Exercises user, branch, document-number and delivery master data against a live Oracle
 * connection: each test writes rows through the static Insert, Update and Delete methods and reads
 * them back through the SelectBy methods. The AddBranch and AddUser helpers derive every text
 * field from the given number, so later assertions can predict those values. A user needs its
 * branch to exist first. Several assertions depend on state left by earlier statements in the same
 * test, so the steps inside a test cannot be reordered freely.
 */
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class StartAndUserJobTests
    {
        /// <summary>
        /// Field values are built from no, so branch U1 gets Copabbr "abbr U1". The Assert stops
        /// the calling test at a failed insert rather than at a later read.
        /// </summary>
        internal static Branch AddBranch(string no)
        {
            var branch = new Branch { Branch_No = no, Copabbr = "abbr " + no, Copnm = "name " + no, Package = "P", Sale_Rate = 1.5m };
            Assert.True(Branch.Insert(branch));
            return branch;
        }

        /// <summary>
        /// Login name and password are "login"+empno and "pw"+empno, which is why the login test
        /// signs in with loginU100 and pwU100.
        /// </summary>
        internal static Users AddUser(string empno, Branch branch)
        {
            var user = new Users { EMPNO = empno, EMPNM = "emp " + empno, LOGINNAME = "login" + empno, PASSWORD = "pw" + empno, branch = branch, Sales = "Y", Buyer = "Y" };
            Assert.True(Users.Insert(user));
            return user;
        }

        [Fact]
        public void OpenOracleProvider_returns_an_open_provider()
        {
            // Binding :a to 41 must come back as 42. Convert.ToDecimal lets the check hold
            // whatever numeric type the provider puts in the row.
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            provider.Sql = "select :a + 1 as n from dual";
            provider.AddParameters(":a", 41);
            Assert.Equal(42m, System.Convert.ToDecimal(provider.ExecuteDataTable().Rows[0]["n"]));
            Assert.NotNull(DataEntryBase<Users>.CreateOracleHQ());
        }

        [Fact]
        public void Users_log_in_only_with_their_password_and_keep_marks()
        {
            Branch branch = AddBranch("U1");
            Users user = AddUser("U100", branch);
            // A correct login returns the user with its branch filled in. The 1234 attempt is
            // refused both before and after the password change.
            Assert.Equal("abbr U1", Users.LoginOn("loginU100", "pwU100").branch.Copabbr);
            Assert.Null(Users.LoginOn("loginU100", "1234"));
            Assert.Null(Users.LoginOn("loginU100", "wrong"));
            user.PASSWORD = "secret";
            Assert.True(Users.Update(user));
            Assert.Null(Users.LoginOn("loginU100", "1234"));
            Assert.Equal("U100", Users.LoginOn("loginU100", "secret").EMPNO);

            // Update_Login sets Status to 1 and stores the computer name, and Update_unLogin sets
            // Status back to 0. For an unknown number, Update_unLogin returns false.
            Assert.True(Users.Update_Login("U100", "127.0.0.1", "pc", "1.0"));
            Assert.True(Users.Update_Fresh("U100"));
            Users on = Users.SelectByUserOn().Single(u => u.EMPNO == "U100");
            Assert.Equal("1", on.Status);
            Assert.Equal("pc", on.Computer_Name);
            Assert.True(Users.Update_unLogin("U100"));
            Assert.Equal("0", Users.SelectByAllUser().Single(u => u.EMPNO == "U100").Status);
            Assert.False(Users.Update_unLogin("nobody"));

            Assert.Contains(F_Users.SelectByUserOn(), u => u.EMPNO == "U100" && u.Copabbr == "abbr U1");
            // The sales list holds an entry with EMPNO * besides the real users.
            Assert.Contains(Users.SelectByAllUserSale(), u => u.EMPNO == "*");
            // UpdateStop and UpdateStart take the login name, not EMPNO. Stopping sets Sales to N,
            // moves the user to the Off list and drops it from the On and buyer lists. Starting
            // reverses the Off and On membership.
            Assert.True(Users.UpdateStop("loginU100"));
            Users stopped = Users.SelectByAllUserOff().Single(u => u.EMPNO == "U100");
            Assert.Equal("N", stopped.Sales);
            Assert.DoesNotContain(Users.SelectByAllUserOn(), u => u.EMPNO == "U100");
            Assert.DoesNotContain(Users.SelectByAllUserBuyer(), u => u.EMPNO == "U100");
            Assert.DoesNotContain(F_Users.SelectByAllUserBuyer(), u => u.EMPNO == "U100");
            Assert.True(Users.UpdateStart("loginU100"));
            Assert.DoesNotContain(Users.SelectByAllUserOff(), u => u.EMPNO == "U100");
            Assert.Equal("emp U100", Users.SelectByEmpNo("U100").EMPNM);
            Assert.Equal("U100", Users.SelectByEmpNm("emp U100").EMPNO);
            Assert.Equal("U100", Users.SelectByLoginName("loginU100").EMPNO);
            Assert.Contains(Users.SelectByAllUserOn(), u => u.EMPNO == "U100");

            Assert.Equal("Ann", new User("Ann", 30, "Road 1").Name);
        }

        [Fact]
        public void Document_numbers_never_repeat()
        {
            Assert.True(BillNo_M.Insert(new BillNo_M { No = "B1", Order_No = "SO", Order_Type = "S", Edit_Emp = "me" }));
            Assert.True(BillNo_M.Update(new BillNo_M { No = "B1", Order_No = "SO2", Order_Type = "T", Edit_Emp = "me" }));
            // Update of a missing number returns false instead of adding a row.
            Assert.False(BillNo_M.Update(new BillNo_M { No = "none" }));
            Assert.Equal("SO2", BillNo_M.SelectByNo("B1").Order_No);
            Assert.Contains(BillNo_M.SelectByAll(), b => b.No == "B1" && b.Order_Type == "T");
            // Two successive calls with the same prefix must yield different numbers, both
            // starting with that prefix.
            string first = Evvetia_Fun.NewOrderNo("SO").Order_No;
            string second = Evvetia_Fun.NewOrderNo("SO").Order_No;
            Assert.StartsWith("SO", first);
            Assert.NotEqual(first, second);
        }

        [Fact]
        public void Delivery_methods_and_vehicles_are_kept()
        {
            Assert.True(Deli_Method.Insert(new Deli_Method { Method_No = "D1", Method_Name = "Truck" }));
            Assert.True(Deli_Method.Update(new Deli_Method { Method_No = "D1", Method_Name = "Van" }));
            Assert.Equal("Van", Deli_Method.SelectByMethodNo("D1").Method_Name);
            Assert.Contains(Deli_Method.SelectByAll(), m => m.Method_No == "D1");
            Assert.True(Deli_Method.Delete("D1"));
            // The second Delete of the same key returns false, so Delete reports whether a row was
            // removed.
            Assert.False(Deli_Method.Delete("D1"));

            Assert.True(Car_Mast.Insert(new Car_Mast { Car_Name = "C1", Limit_Weight = 3.5m, Fee_Kind = "F" }));
            Assert.Equal(3.5m, Car_Mast.SelectByCarName("C1").Limit_Weight);
            Assert.Contains(Car_Mast.SelectByAll(), c => c.Car_Name == "C1");
            Assert.True(Car_Mast.Delete("C1"));
            Assert.False(Car_Mast.Delete("C1"));
            // After deletion, the lookup returns null.
            Assert.Null(Car_Mast.SelectByCarName("C1"));
        }
    }
}
