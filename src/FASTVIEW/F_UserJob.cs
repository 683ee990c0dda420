/*
 * Reads the user_job link between employees and jobs in three shapes: the jobs of one employee
 * with their names, the employees holding one job, and the distinct employees holding STK or
 * STK_M. Each query selects only some of the columns behind the four properties, so which ones are
 * set depends on the method used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;
using Components.Public;

namespace Components.FASTVIEW
{
    public class F_UserJob : DataEntryBase<F_UserJob>
    {
        public F_UserJob() { }
        public F_UserJob(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }
        public string JobNo { get; set; }
        public string JobName { get; set; }
        public string EMPNM { get; set; }
        public string EmpNo { get; set; }

        public static List<F_UserJob> SelectByEmpNo(string empno)
        { 
            IDataProvider dpd = CreateOracleHQ();
            // The job table is read from the telrora schema, while user_job resolves in the
            // connection's own schema.
            dpd.Sql = "select empno,u.jobno,jobname " +
                      "from user_job u,telrora.job j where u.empno = :empno and u.jobno = j.jobno";
            dpd.AddParameters(":empno", empno);
            return DataEntityBase<F_UserJob>.CreateInstances(dpd.ExecuteDataTable());
        }
        public static List<F_UserJob> SelectByJobNo(string jobno)
        {
            IDataProvider dpd = CreateOracleHQ();
            // JobName is not selected here, so it stays unset for these rows.
            dpd.Sql = "select u.jobno,u.empno,s.empnm " +
                      "from user_job u,users s where u.jobno = :jobno and u.empno = s.empno";
            dpd.AddParameters(":jobno", jobno);
            return DataEntityBase<F_UserJob>.CreateInstances(dpd.ExecuteDataTable());
        }
        public static List<F_UserJob> SelectByStk()
        {
            IDataProvider dpd = CreateOracleHQ();
            // DISTINCT applies to the whole empno, empnm row despite the parentheses, so an
            // employee holding both STK and STK_M appears once.
            dpd.Sql = "select distinct(u.empno) as empno,s.empnm " +
                      "from user_job u,users s where u.jobno in ('STK','STK_M') and u.empno = s.empno";
            return DataEntityBase<F_UserJob>.CreateInstances(dpd.ExecuteDataTable());
        }
    }
}
