/*
 * Links jobs to program powers in job_power. Each object holds the full Job looked up by its
 * jobno, the power string and, for one query, the menu name. The row constructor calls
 * Job.SelectByJobNo, so every mapped row costs one extra query. Insert and the two-key Delete read
 * jp.job.JobNo, so jp.job must be set first. Delete by jobno clears all powers of a job at once.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Job_Power :DataEntryBase<Job_Power>
    {
        public Job_Power()
        { }
        public Job_Power(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Reads the current row's JobNo column and loads its Job. Every query below selects
            // jobno, so the column is present.
            job = Job.SelectByJobNo((String)table.Rows[rowIndex]["JobNo"]);
        }
        public Job job { get; set; }
        public String Prog_Power { get; set; }
        public String Menu_Name { get; set; }



        public static bool Insert(Job_Power jp)
        {
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            dp.Sql = "insert into job_power(jobno,prog_power) values(:jobno,:prog_power)";
            dp.AddParameters(":jobno",jp.job .JobNo);
            dp.AddParameters(":prog_power", jp.Prog_Power);
            return dp.ExecuteNonQuery() == 1;        
        }
        public static bool Delete(Job_Power jp)
        {
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            // Removes one pairing, matched on both jobno and prog_power.
            dp.Sql = "delete job_power where jobno = :jobno and prog_power = :prog_power";
            dp.AddParameters(":jobno",jp.job.JobNo);
            dp.AddParameters(":prog_power", jp.Prog_Power);
            return dp.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string jobno)
        {
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            dp.Sql = "delete job_power where jobno = :jobno";
            dp.AddParameters(":jobno", jobno);
            // Uses > 0 because a job can hold many powers; a job with none returns false.
            return dp.ExecuteNonQuery() >0;
        }
        public static List<Job_Power> SelectByJobNo(string jobno)
        { 
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            // The inner join with menu_prog fills Menu_Name, so powers with no menu_prog row are
            // left out.
            dp.Sql = "select j.jobno,j.prog_power,m.menu_name from job_power j,menu_prog m where jobno = :jobno and   j.prog_power = m.prog_power";
            dp.AddParameters(":jobno",jobno);
            return CreateInstances(dp.ExecuteDataTable());
        }
        public static Job_Power SelectByProgPower(string power)
        {
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            // There is no jobno filter, so a row from any job holding this power may match.
            dp.Sql = "select jobno,prog_power from job_power where prog_power =  :power";
            dp.AddParameters(":power",power);
            return CreateInstance(dp.ExecuteDataTable());
        }
        public static Job_Power SelectByJobPower_UserNo(string jobpower,string userno)
        {
            IDataProvider dp = DataEntryBase<Job_Power>.CreateOracleHQ();
            // Finds the power through the user's jobs in user_job, so a result means the user
            // holds it via at least one job. Powers granted directly in user_power are not checked
            // here.
            dp.Sql = "select t.jobno,t.prog_power,u.empno from job_power t,user_job u where prog_power = :jobpower and u.jobno = t.jobno and u.empno= :userno";
            dp.AddParameters(":jobpower",jobpower);
            dp.AddParameters(":userno",userno);
            return CreateInstance(dp.ExecuteDataTable());
        }
    }
}
