/*
 * Maps user_power rows, each granting one prog_power to one empno, through providers from
 * CreateOracleHQ. Loading a row calls Users.SelectByEmpNo, which in turn looks up the user's
 * branch, so each result row brings two extra queries. Insert takes the employee number from the
 * attached Users object, not from a plain string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;

namespace Components.Dictionary
{
    public class User_Power : DataEntryBase<User_Power>
    {
        public User_Power() { }

        public User_Power(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            this.users = Users.SelectByEmpNo((String)table.Rows[rowIndex]["empno"]);
        }

        public Users users { get; set; }
        public string Prog_Power { get; set; }


        public static bool Insert(User_Power up)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "insert into user_power(empno,prog_power) values(:empno,:prog_power)";
            // up.users must be set, or reading EMPNO throws NullReferenceException.
            provider.AddParameters(":empno", up.users.EMPNO);
            provider.AddParameters(":prog_power", up.Prog_Power);
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string empno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "delete user_power where empno = :empno";
            provider.AddParameters(":empno", empno);
            // Any number of removed rows counts as success: clearing three rights returns true,
            // and an employee with none returns false.
            return provider.ExecuteNonQuery() > 0;
        }

        public static List<User_Power> SelectByEmpNo(string empno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select empno,prog_power from user_power where empno = :empno";
            provider.AddParameters(":empno", empno);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static User_Power SelectByEmpnoProgPower(string empno, string progpower)
        {
            IDataProvider provider = CreateOracleHQ();
            // Matches one exact pair of empno and prog_power.
            provider.Sql = "select empno,prog_power from user_power where empno = :empno and  prog_power = :prog_power";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":prog_power", progpower);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
