/*
 * Maps the stk_up_m headers, each linked to a stk_job_m row through job_no, and provides insert,
 * update and status-based lookups. Inserting leaves in_no unwritten; Update_Rool later records it
 * and stamps the employee and date again. Loading a row attaches its job header through
 * Stk_Job_M.SelectByJobNo. Stk_Up_D loads headers through SelectByUpNo, so reading details also
 * pulls in their headers and jobs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Stk_Up_M 的摘要说明
	/// </summary>
	public class Stk_Up_M:DataEntryBase<Stk_Up_M>
	{
		#region 构造函数
        public Stk_Up_M() { }
        public Stk_Up_M(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // Every row must carry a non-null Job_No column, because the (String) cast fails on
            // DBNull; this is why the list queries select job_no next to up_no.
            stk_job_m = Stk_Job_M.SelectByJobNo((String)table.Rows[rowIndex]["Job_No"]);
        }
		#endregion
        #region 自动生成
        public String Up_No { get; set; }
        public DateTime Up_Date { get; set; }
        public String Up_Emp { get; set; }
        public Stk_Job_M stk_job_m { get; set; }
        public String Sheet_Kind { get; set; }
        public String Sheet_No { get; set; }
        public String Sheet_Emp { get; set; }
        public String Remark { get; set; }
        public String In_No { get; set; }
        #endregion

        #region 增加上车单
        /// <summary>
        /// 增加上车单
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sm"></param>
        /// <returns></returns>
        public static Boolean Insert_Rool(IDataProvider ora, Stk_Up_M sm)
        {
            // sm.stk_job_m must be set, since job_no is read from it. up_date is filled by kimdate
            // in the SQL, so Up_Date on sm is not used, and in_no is not written here.
            ora.Sql = "insert into stk_up_m(up_no,up_date,up_emp,job_no,sheet_kind,sheet_no,sheet_emp,remark) values(:up_no,kimdate,:up_emp,:job_no,:sheet_kind,:sheet_no,:sheet_emp,:remark)";
            ora.AddParameters(":up_no", sm.Up_No);
            ora.AddParameters(":up_emp", sm.Up_Emp);
            ora.AddParameters(":job_no", sm.stk_job_m.Job_No);
            ora.AddParameters(":sheet_kind", sm.Sheet_Kind);
            ora.AddParameters(":sheet_no", sm.Sheet_No);
            ora.AddParameters(":sheet_emp", sm.Sheet_Emp);
            ora.AddParameters(":remark", sm.Remark);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 修改上车单
        /// <summary>
        /// 修改上车单
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sm"></param>
        /// <returns></returns>
        public static Boolean Update_Rool(IDataProvider ora, Stk_Up_M sm)
        {
            // Overwrites up_emp and sets up_date again with kimdate, so the date written at insert
            // no longer survives once this runs.
            ora.Sql = "update stk_up_m set in_no = :in_no,up_emp = :up_emp,up_date = kimdate where up_no = :up_no";
            ora.AddParameters(":in_no", sm.In_No);
            ora.AddParameters(":up_no", sm.Up_No);
            ora.AddParameters(":up_emp", sm.Up_Emp);
            return ora.ExecuteSQLString(); 
        }
        #endregion

        #region 按上车单号查询上车单对象
        /// <summary>
        /// 按上车单号查询上车单对象
        /// </summary>
        /// <param name="up_no"></param>
        /// <returns></returns>
        public static Stk_Up_M SelectByUpNo(String up_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select up_no,up_date,up_emp,job_no,sheet_kind,sheet_no,sheet_emp,remark,in_no from stk_up_m where up_no = :up_no";
            ora.AddParameters(":up_no", up_no);
            return DataEntityBase<Stk_Up_M>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 按明细表的上车状态查询上车单列表
        /// <summary>
        /// 按明细表的上车状态查询上车单列表
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static List<Stk_Up_M> SelectByUp_Status(String status)
        {
            IDataProvider ora = CreateOracleProvider();
            // A header is listed once when any of its details has a status letter inside :status;
            // for example, "AB" lists headers with at least one A or B line.
            ora.Sql = "select distinct m.up_no,job_no from stk_up_m m,stk_up_d d where m.up_no = d.up_no and   instr(:status,d.status,1) > 0 order by up_no";
            ora.AddParameters(":status", status);
            return DataEntityBase<Stk_Up_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询未入库的上车单列表(剔除已入库的单据)
        /// <summary>
        /// 查询未入库的上车单列表(剔除已入库的单据)
        /// </summary>
        /// <returns></returns>
        public static List<Stk_Up_M> SelectByCanUp()
        {
            IDataProvider ora = CreateOracleProvider();
            // Same query as SelectByUp_Status with the letters fixed to ABFGHIMUV, so it takes no
            // argument.
            ora.Sql = "select distinct m.up_no,job_no from stk_up_m m,stk_up_d d where m.up_no = d.up_no and   instr('ABFGHIMUV',d.status,1) > 0 order by up_no";
            return DataEntityBase<Stk_Up_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

	}
}
