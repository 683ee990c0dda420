/*
 * Maps job rows of job numbers and names and provides insert, update, delete and two reads. The
 * reads name the table with the shangx schema prefix. Each call opens its own provider via
 * CreateOracleHQ, and writes return true only when exactly one row is affected. Job_Power builds
 * one Job per mapped row through SelectByJobNo.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Job : DataEntryBase<Job>
    {
        public Job()
        { }
        public Job(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }

        public string JobNo { get; set; }
        public string JobName { get; set; }


        public static bool Insert(Job jobs)
        {
            IDataProvider dp = DataEntryBase<Job>.CreateOracleHQ();
            dp.Sql = "insert into job(jobno,jobname) values(:jobno,:jobname)";
            dp.AddParameters(":jobno",jobs.JobNo);
            dp.AddParameters(":jobname",jobs.JobName);
            return dp.ExecuteNonQuery() == 1;
        }
        //更新方法
        public static bool Update(Job jobs)
        {
            IDataProvider dp = DataEntryBase<Job>.CreateOracleHQ();
            // jobno selects the row; only jobname changes.
            dp.Sql = "update job set jobname = :jobname where jobno = :jobno";
            dp.AddParameters(":jobno", jobs.JobNo);
            dp.AddParameters(":jobname", jobs.JobName);
            return dp.ExecuteNonQuery() == 1;
        }
        //刪除方法
        public static bool Delete(string jobno)
        {
            IDataProvider dp = DataEntryBase<Job>.CreateOracleHQ();
            // This statement touches only job; Job_Power.Delete(string) removes that job's power
            // rows separately.
            dp.Sql = "delete job where jobno = :jobno";
            dp.AddParameters(":jobno",jobno);
            return dp.ExecuteNonQuery() == 1;
        }
        //selectbyJob
        public static List<Job> SelectByJobAll()
        {
            IDataProvider dp = DataEntryBase<Job>.CreateOracleHQ();
            // Ordered by name, not by number.
            dp.Sql = "select jobno,jobname from shangx.job order by jobname";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //利用jobno进行查询
        public static Job SelectByJobNo(string jobno)
        {
            IDataProvider dp = DataEntryBase<Job>.CreateOracleHQ();
            dp.Sql = "select jobno,jobname from shangx.job where jobno = :jobno";
            dp.AddParameters(":jobno",jobno);
            return CreateInstance(dp.ExecuteDataTable());        
        }





        /// <summary>
        /// The members have explicit values 5 and 9. Casting any other integer to Sex still
        /// compiles and yields an unnamed value.
        /// </summary>
        public enum Sex
        { 
            male=5,
            fale=9
        }


        /// <summary>
        /// Prints 9 for fale, then 1 and 0, because an enum value with no matching member prints as
        /// its number.
        /// </summary>
        public void test()
        {
            Sex s = Sex.fale;
            Console.WriteLine((Int32)s);
            Console.WriteLine((Sex)1);
            Console.WriteLine((Sex)0);
        }
    }
}
