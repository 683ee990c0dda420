/*
 * Maps user_job rows, each pairing one empno with one jobno, through providers from
 * CreateOracleHQ. The row constructor turns both keys into objects by calling Job.SelectByJobNo
 * and Users.SelectByEmpNo. Every row of every result therefore costs two more queries, and
 * building a Users runs its own branch lookup as well. The plain methods open their own provider
 * per call. Insert_Rool and Delete_Rool run on one the caller supplies and return what
 * ExecuteSQLString reports. Only the queries that join users return an empnm column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;

namespace Components.Dictionary
{
    public class User_Job : DataEntryBase<User_Job>
    {
        public User_Job() { }

        public User_Job(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Both columns are cast to String, so any query feeding this constructor must return
            // non-null jobno and empno columns, and each select in this class does.
            this.job = Job.SelectByJobNo((String)table.Rows[rowIndex]["jobno"]);
            this.users = Users.SelectByEmpNo((String)table.Rows[rowIndex]["empno"]);
        }

        public Job job { get; set; }        //工种
        public Users users { get; set; }    //员工
        public string EMPNM { get; set; }        //员工名
        public string EMPNO { get; set; }        //员工号

        public static bool Insert(string empno, string jobno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "insert into user_job(jobno,empno) values(:jobno, :empno)";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":jobno", jobno);
            // True only if exactly one row went in.
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Insert_Rool(IDataProvider ora, string empno, string jobno)
        {
            // Same insert as Insert, but run on the caller's provider together with whatever else
            // the caller runs on it.
            ora.Sql = "insert into user_job(jobno,empno) values(:jobno, :empno)";
            ora.AddParameters(":empno", empno);
            ora.AddParameters(":jobno", jobno);
            return ora.ExecuteSQLString();
        }

        public static List<User_Job> SelectByEmpNo(String empno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select jobno,empno from user_job where empno = :empno";
            provider.AddParameters(":empno", empno);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<User_Job> SelectByJobNo(String jobno)
        {
            IDataProvider provider = CreateOracleHQ();
            // This is an inner join on empno, so a user_job row whose empno has no users row is
            // dropped, and EMPNM comes from users.empnm.
            provider.Sql = "select u.jobno,u.empno,s.empnm from user_job u,users s where u.jobno = :jobno and u.empno = s.empno";
            provider.AddParameters(":jobno", jobno);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<User_Job> SelectByJobNo_Else(String jobno, string empno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select u.jobno,u.empno,s.empnm from user_job u,users s where u.jobno in (:jobno) and u.empno = s.empno and u.empno not in :empno";
            provider.AddParameters(":jobno", jobno);
            provider.AddParameters(":empno", empno);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<User_Job> SelectByJobPower_Else(String empno, string job_power)
        {
            IDataProvider provider = CreateOracleHQ();
            // Every row gets the literal jobno 'SA', so distinct folds an employee whose jobs A
            // and B both carry job_power into one row. The constructor then calls
            // Job.SelectByJobNo with 'SA' for each row.
            provider.Sql = "select distinct u.empno,s.empnm,'SA' as jobno from user_job u,users s where u.jobno in (select jobno from job_power where prog_power   = :job_power) and u.empno = s.empno and u.empno not in :empno";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":job_power", job_power);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static User_Job SelectByEmp_Job(String empno, string jobno)
        {
            IDataProvider provider = CreateOracleHQ();
            // Looks up one exact pair of empno and jobno.
            provider.Sql = "select jobno,empno from user_job where empno = :empno and   jobno = :jobno";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":jobno", jobno);
            return CreateInstance(provider.ExecuteDataTable());
        }

        public static bool Delete(string empno, string jobno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "delete user_job  where empno = :empno and jobno = :jobno";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":jobno", jobno);
            // True only when exactly one row matched that pair.
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string empno)
        {
            IDataProvider provider = CreateOracleHQ();
            // Deletes every user_job row for empno, but the result is true only when exactly one
            // row was removed.
            provider.Sql = "delete user_job  where empno = :empno";
            provider.AddParameters(":empno", empno);
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Delete_Rool(IDataProvider ora, string empno)
        {
            // Same delete as Delete(empno), run on the caller's provider.
            ora.Sql = "delete user_job  where empno = :empno";
            ora.AddParameters(":empno", empno);
            return ora.ExecuteSQLString();
        }
    }
}
