/*
 * Maintains the vendor ledger lines in vend_account_d, identified by sheet_no, with insert,
 * delete, payment update and several lookups. Insert uses the caller's provider and chooses one of
 * two statements by Account_State. The other writes create their own provider and report success
 * only when exactly one row changed. Each loaded row fetches its vendor through
 * Ven_Mast.SelectByVenNo, which is why every select includes ven_no.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Vend_Account_D 的摘要说明
	/// </summary>
	public class Vend_Account_D:DataEntryBase<Vend_Account_D>
	{
		#region 构造函数
        public Vend_Account_D() { }
        public Vend_Account_D(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // The row must have a non-null Ven_No column, otherwise the (String) cast throws.
            ven_mast = Ven_Mast.SelectByVenNo((String)table.Rows[rowIndex]["Ven_No"]);
        }
		#endregion
		#region 自动生成
        public Ven_Mast ven_mast { get; set; }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime Pay_Date { get; set; }
        /// <summary>
        /// 类型:期初,单据,核销
        /// </summary>
        public String Account_State { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public String Sheet_No { get; set; }
		/// <summary>
		/// 金额
		/// </summary>
		public Decimal Amount { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public String Edit_Emp { get; set; }
        /// <summary>
        /// 汇总码
        /// </summary>
        public String Sum_Mark { get; set; }
        /// <summary>
        /// 核定码
        /// </summary>
        public String Check_Mark { get; set; }
        /// <summary>
        /// 核定日期
        /// </summary>
        public DateTime CheckOut_Date { get; set; }
        /// <summary>
        /// 入账日期
        /// </summary>
        public DateTime Date_Time { get; set; }
        #endregion

        #region 插入往来账流水表
        /// <summary>
        /// 插入往来账流水表
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="vd"></param>
        /// <returns></returns>
        public static Boolean Insert(IDataProvider ora, Vend_Account_D vd)
        {
            // For the three states 期初, 出账 and 调整, the row is written without pay_date and
            // checkout_date; any other state writes both from vd. The two extra parameters are
            // bound only in the else branch, to match its placeholders.
            if (vd.Account_State == "期初" || vd.Account_State == "出账" || vd.Account_State == "调整")
            {
                ora.Sql = "insert into vend_account_d(ven_no,account_state,sheet_no,amount,edit_emp,date_time)"
                + " values(:ven_no,:account_state,:sheet_no,:amount,:edit_emp,kimdate)";
            }
            else
            {
                ora.Sql = "insert into vend_account_d(ven_no,pay_date,account_state,sheet_no,amount,edit_emp,date_time,checkout_date)"
                  + " values(:ven_no,:pay_date,:account_state,:sheet_no,:amount,:edit_emp,kimdate,:checkout_date)";
                ora.AddParameters(":pay_date", vd.Pay_Date);
                ora.AddParameters(":checkout_date", vd.CheckOut_Date);
            }
                // These are bound for both statements, so vd.ven_mast must be set. In both cases
                // date_time is filled by kimdate in the SQL.
                ora.AddParameters(":ven_no", vd.ven_mast.Ven_No);
                ora.AddParameters(":account_state", vd.Account_State);
                ora.AddParameters(":sheet_no", vd.Sheet_No);
                ora.AddParameters(":amount", vd.Amount);
                ora.AddParameters(":edit_emp", vd.Edit_Emp);
                return ora.ExecuteSQLString();            
        }
        #endregion

        #region 删除往来账流水表
        /// <summary>
        /// 删除往来账流水表
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static Boolean Delete(String sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Deletes every line with this sheet_no but returns true only when the count is
            // exactly one. Zero matches give false, and so do several matches, even though all of
            // them were removed.
            ora.Sql = "delete vend_account_d where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return ora.ExecuteNonQuery() == 1;
        }
        #endregion

        #region 更新往来账流水表(付款)
        /// <summary>
        /// 更新往来账流水表(付款)
        /// </summary>
        /// <param name="vd"></param>
        /// <returns></returns>
        public static Boolean Update(Vend_Account_D vd)
        {
            IDataProvider ora = CreateOracleProvider();
            // Changes only the mark fields and checkout_date. Like Delete, it returns false when
            // the sheet number matches zero rows or several, and with several matches all of them
            // are still updated.
            ora.Sql = "update vend_account_d set sum_mark = :sum_mark,check_mark = :check_mark, checkout_date = :checkout_date where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", vd.Sheet_No);
            ora.AddParameters(":sum_mark", vd.Sum_Mark);
            ora.AddParameters(":check_mark", vd.Check_Mark);
            ora.AddParameters(":checkout_date", vd.CheckOut_Date);
            return ora.ExecuteNonQuery() == 1;
        }
        #endregion

        #region 按单号查询往来账流水对象
        /// <summary>
        /// 按单号查询往来账流水对象
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static Vend_Account_D SelectBySheetNo(String sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select ven_no,pay_date,account_state,sheet_no,amount,edit_emp,sum_mark,check_mark,checkout_date,date_time from vend_account_d"
                + " where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return DataEntityBase<Vend_Account_D>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion
        
        #region 根据供应商编号查询往来账流水表
        /// <summary>
        /// 根据供应商编号查询往来账流水表
        /// </summary>
        /// <param name="ven_no"></param>
        /// <returns></returns>
        public static List<Vend_Account_D> SelectByVenNo(String ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // There is no order by clause, so the rows come back in whatever order the database
            // returns them.
            ora.Sql = "select ven_no,pay_date,account_state,sheet_no,amount,edit_emp,sum_mark,check_mark,checkout_date,date_time from vend_account_d where ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            return DataEntityBase<Vend_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据供应商编号,类型查询往来账流水表
        /// <summary>
        /// 根据供应商编号,类型查询往来账流水表
        /// </summary>
        /// <param name="ven_no"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public static List<Vend_Account_D> SelectByVen_State(String ven_no,String state)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select ven_no,pay_date,account_state,sheet_no,amount,edit_emp,sum_mark,check_mark,checkout_date,date_time"
                + " from vend_account_d where ven_no = :ven_no and account_state = :state order by date_time";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":state", state);
            return DataEntityBase<Vend_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据供应商编号,日期范围查询往来账流水表
        /// <summary>
        /// 根据供应商编号,日期范围查询往来账流水表
        /// </summary>
        /// <param name="ven_no"></param>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static List<Vend_Account_D> SelectByVen_Date(String ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // trunc drops the time from date_time, so d1 and d2 act as whole days when passed at
            // midnight: with d2 at midnight, a line entered at 15:00 that day is included. A d1
            // carrying a time such as 10:00 leaves out lines from its own day, because their
            // truncated value is midnight.
            ora.Sql = "select ven_no,pay_date,account_state,sheet_no,amount,edit_emp,sum_mark,check_mark,checkout_date,date_time"
                + " from vend_account_d where ven_no = :ven_no and trunc(date_time) between :d1 and :d2"
                + " order by date_time";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return DataEntityBase<Vend_Account_D>.CreateInstances(ora.ExecuteDataTable()); 
        }
        #endregion
	}
}
