/*
 * Maps rows of stk_job_m to objects and offers one insert plus three lookups; the two list queries
 * join stk_job_d and filter on its status column. Writes run on a provider the caller passes in,
 * while reads create their own through CreateOracleProvider. Stk_Up_M's row constructor calls
 * SelectByJobNo to attach its job header, so this lookup runs once for every up header that is
 * loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Stk_Job_M 的摘要说明
	/// </summary>
	public class Stk_Job_M:DataEntryBase<Stk_Job_M>
	{
		#region 构造函数
        public Stk_Job_M() { }
        /// <summary>
        /// Row constructor used by CreateInstance and CreateInstances; it adds nothing beyond the
        /// base constructor, unlike the up and vendor classes, which load a linked object for each
        /// row.
        /// </summary>
        public Stk_Job_M(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        { }
		#endregion
		#region 自动生成
        public String Job_No { get; set; }
        public DateTime Job_Date { get; set; }
        public String Job_Emp { get; set; }
        public String Sheet_Kind { get; set; }
        public String Sheet_No { get; set; }
        public String Sheet_Emp { get; set; }
        public String Remark { get; set; }
        public String Dlv_No { get; set; }
		#endregion

        #region 增加出库盘点信息
        /// <summary>
        /// 增加出库盘点信息
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sm"></param>
        /// <returns></returns>
        public static Boolean Insert_Rool(IDataProvider ora, Stk_Job_M sm)
        {
            // job_date is not bound from Job_Date: the SQL fills it with kimdate, so any Job_Date
            // set on sm is ignored. The statement runs on the caller's provider, so it goes out
            // together with whatever else the caller issues on that provider.
            ora.Sql = "insert into stk_job_m(job_no,job_date,job_emp,sheet_kind,sheet_no,sheet_emp,remark,dlv_no) values(:job_no,kimdate,:job_emp,:sheet_kind,:sheet_no,:sheet_emp,:remark,:dlv_no)";
            ora.AddParameters(":job_no", sm.Job_No);
            ora.AddParameters(":job_emp", sm.Job_Emp);
            ora.AddParameters(":sheet_kind", sm.Sheet_Kind);
            ora.AddParameters(":sheet_no", sm.Sheet_No);
            ora.AddParameters(":sheet_emp", sm.Sheet_Emp);
            ora.AddParameters(":remark", sm.Remark);
            ora.AddParameters(":dlv_no", sm.Dlv_No);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 按出库盘点单据编号,查询出库盘点单据对象
        /// <summary>
        /// 按出库盘点单据编号,查询出库盘点单据对象
        /// </summary>
        /// <param name="job_no"></param>
        /// <returns></returns>
        public static Stk_Job_M SelectByJobNo(String job_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select job_no,job_date,job_emp,sheet_kind,sheet_no,sheet_emp,remark,dlv_no from stk_job_m where job_no = :job_no";
            ora.AddParameters(":job_no", job_no);
            return DataEntityBase<Stk_Job_M>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 按明细表盘存状态查询出库盘点单据列表
        /// <summary>
        /// 按明细表盘存状态查询出库盘点单据列表
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static List<Stk_Job_M> SelectByJob_Status(String status)
        {
            IDataProvider ora = CreateOracleProvider();
            // instr(:status, d.status, 1) > 0 keeps a job when a detail's status letter occurs
            // anywhere in the passed string, so passing "UX" matches details in U or X. distinct
            // collapses a job with several matching details into one row. Only job_no is selected,
            // so no other column is in this result.
            ora.Sql = "select distinct m.job_no from stk_job_m m,stk_job_d d where m.job_no = d.job_no and instr(:status,d.status,1)>0 order by m.job_no ";
            ora.AddParameters(":status", status);
            return DataEntityBase<Stk_Job_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询上次盘点以来还未生成上车单的盘点单据列表(盘点单->上车单关系:一对一)
        /// <summary>
        /// 查询上次盘点以来还未生成上车单的盘点单据列表(盘点单->上车单关系:一对一)
        /// </summary>
        /// <returns></returns>
        public static List<Stk_Job_M> SelectUp()
        {
            IDataProvider ora = CreateOracleProvider();
            // Same join as SelectByJob_Status with the letters fixed to U, X, N and A, so for
            // single-letter statuses it returns what SelectByJob_Status("UXNA") would.
            ora.Sql = "select distinct m.job_no from stk_job_m m,stk_job_d d where m.job_no = d.job_no and d.status in ('U','X','N','A') order by m.job_no ";
            return DataEntityBase<Stk_Job_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
	}
}
