/*
 * Records stock location adjustments in stor_adj and reads them back by edit date, with optional
 * product filters. SelectByDate asks pdc_where_sql for the extra where text, then binds a
 * parameter for each non-empty filter using the same tests. The two must stay in step, because a
 * placeholder without a parameter, or a parameter without a placeholder, breaks the query.
 * Approve_Emp and Approve_Date are neither written nor selected here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Stor_Adj 的摘要说明
	/// </summary>
	public class Stor_Adj:Components.Public.Pdc_Info_Nbase<Stor_Adj>
	{
		#region 构造函数
        public Stor_Adj() { }
        public Stor_Adj(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
        }
		#endregion
		#region 自动生成
        /// <summary>
        /// 旧储位
        /// </summary>
        public String Old_Store_No { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Qty { get; set; }
        /// <summary>
        /// 新储位
        /// </summary>
        public String New_Store_No { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public String Edit_Emp { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime Edit_Date { get; set; }
        /// <summary>
        /// 确认码
        /// </summary>
        public String Confirm_Mark { get; set; }
        /// <summary>
        /// 调整原因
        /// </summary>
        public String Reason { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public String Approve_Emp { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime Approve_Date { get; set; }
		#endregion

        #region 增加储位调整表
        /// <summary>
        /// 增加储位调整表
        /// </summary>
        /// <param name="sa">储位调整对象</param>
        /// <returns>True:成功,False:失败</returns>
        public static Boolean Insert(Stor_Adj sa)
        {
            // Creates its own provider, so this insert is not part of any caller's provider work.
            // edit_date comes from kimdate rather than from Edit_Date.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into stor_adj(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
                + "old_store_no,qty,new_store_no,edit_emp,edit_date,reason,confirm_mark) values("
                + ":pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,"
                + ":old_store_no,:qty,:new_store_no,:edit_emp,kimdate,:reason,:confirm_mark)";
            ora.AddParameters(":pdc_0", sa.Pdc_0);
            ora.AddParameters(":pdc_1", sa.Pdc_1);
            ora.AddParameters(":pdc_2", sa.Pdc_2);
            ora.AddParameters(":pdc_3", sa.Pdc_3);
            ora.AddParameters(":pdc_4", sa.Pdc_4);
            ora.AddParameters(":fin_no", sa.Fin_No);
            ora.AddParameters(":old_store_no", sa.Old_Store_No);
            ora.AddParameters(":qty", sa.Qty);
            ora.AddParameters(":new_store_no", sa.New_Store_No);
            ora.AddParameters(":edit_emp", sa.Edit_Emp);
            ora.AddParameters(":confirm_mark", sa.Confirm_Mark);
            ora.AddParameters(":reason", sa.Reason);
            // Success means that exactly one row was inserted.
            return ora.ExecuteNonQuery() == 1;
        }        
        #endregion

        #region 按编辑时间查询储位调整表列表
        /// <summary>
        /// 按编辑时间查询储位调整表列表
        /// </summary>
        /// <param name="pdc_0"></param>
        /// <param name="pdc_1"></param>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <param name="fin_no"></param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<Stor_Adj> SelectByDate(String pdc_0, String pdc_1, String pdc_2, String pdc_3, String pdc_4, String fin_no, DateTime d1, DateTime d2)
        {
            String sql = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            IDataProvider ora = CreateOracleProvider();
            // edit_date is compared together with its time of day, so a d2 at midnight leaves out
            // rows entered later that day. The filter text is placed directly before order by,
            // which works because each fragment ends with a space.
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,old_store_no,qty,new_store_no,edit_emp,edit_date,reason,confirm_mark " 
                + " from stor_adj where edit_date between :d1 and :d2 " + sql + "order by edit_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";            ora.AddParameters(":d1", d1);            ora.AddParameters(":d2", d2);
            // An empty string skips a filter, but null does not, since null != "" is true; a null
            // value is then bound, and pdc_0 = :pdc_0 matches no row.
            if (pdc_0 != "") ora.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "") ora.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "") ora.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") ora.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") ora.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "") ora.AddParameters(":fin_no", fin_no);
            return DataEntityBase<Stor_Adj>.CreateInstances(ora.ExecuteDataTable());
        }

        private static string pdc_where_sql(String pdc_0,String pdc_1,String pdc_2,String pdc_3,String pdc_4,String fin_no)
        {
            // Starts as null, so with no filters the method returns null, which the string
            // concatenation in SelectByDate treats as empty. Example: pdc_1 "A" and fin_no "F"
            // with the rest empty gives "and pdc_1 = :pdc_1 and fin_no = :fin_no ", and the space
            // after :d2 in the caller keeps the first "and" separate.
            String sql = null;
            if (pdc_0 != "")
            {
                sql = " and pdc_0 = :pdc_0 " ;
            }
            if (pdc_1 != "")
            {
                sql = sql + "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                sql = sql + "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                sql = sql + "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                sql = sql + "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                sql = sql + "and fin_no = :fin_no ";
            }
            return sql;
        }
        #endregion
	}
}
