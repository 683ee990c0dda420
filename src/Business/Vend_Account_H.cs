/*
 * Stores vendor summary rows tagged with a year_month string in vend_account_h, and lists one
 * month's rows ordered by vendor number. The totals are written exactly as the caller sets them;
 * nothing here derives Curr_Total from the other amounts. Each loaded row fetches its vendor
 * through Ven_Mast.SelectByVenNo.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Vend_Account_H 的摘要说明
	/// </summary>
	public class Vend_Account_H:DataEntryBase<Vend_Account_H>
	{
		#region 构造函数
        public Vend_Account_H() { }
        public Vend_Account_H(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // Ven_No must be present and non-null in each row, so SelectByYearMonth includes
            // ven_no in its column list.
            ven_mast = Ven_Mast.SelectByVenNo((String)table.Rows[rowIndex]["Ven_No"]);
        }
		#endregion
		#region 自动生成
        public Ven_Mast ven_mast { get; set; }
		/// <summary>
		/// 年月
		/// </summary>
		public String Year_Month { get; set; }
		/// <summary>
		/// 上期余额
		/// </summary>
		public Decimal Last_Total { get; set; }
		/// <summary>
		/// 本期出账
		/// </summary>
		public Decimal Curr_Occur { get; set; }
		/// <summary>
		/// 本期入账
		/// </summary>
		public Decimal Curr_Income { get; set; }
        /// <summary>
        /// 本期调整
        /// </summary>
        public Decimal Curr_Adjust { get; set; }
		/// <summary>
		/// 本期余额
		/// </summary>
		public Decimal Curr_Total { get; set; }
        #endregion

        #region 增加往来账月合计表
        /// <summary>
        /// 增加往来账月合计表
        /// </summary>
        /// <param name="vh"></param>
        /// <returns></returns>
        public static Boolean Insert(Vend_Account_H vh)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into vend_account_h(ven_no,year_month,last_total,curr_occur,curr_income,curr_adjust,curr_total)"
                +" values(:ven_no,:year_month,:last_total,:curr_occur,:curr_income,:curr_adjust,:curr_total)";
            ora.AddParameters(":ven_no", vh.ven_mast.Ven_No);
            ora.AddParameters(":year_month", vh.Year_Month);
            ora.AddParameters(":last_total", vh.Last_Total);
            ora.AddParameters(":curr_occur", vh.Curr_Occur);
            ora.AddParameters(":curr_income", vh.Curr_Income);
            ora.AddParameters(":curr_adjust", vh.Curr_Adjust);
            ora.AddParameters(":curr_total", vh.Curr_Total);
            // Creates its own provider and reports success only when exactly one row was inserted.
            return ora.ExecuteNonQuery() == 1;
        }
        #endregion

        #region 按年月查询往来账月合计表
        /// <summary>
        /// 按年月查询往来账月合计表
        /// </summary>
        /// <param name="year_month"></param>
        /// <returns></returns>
        public static List<Vend_Account_H> SelectByYearMonth(String year_month)
        {
            IDataProvider ora = CreateOracleProvider();
            // year_month is matched as an exact string, so the caller must pass it in the same
            // form in which it was stored.
            ora.Sql = "select ven_no,year_month,last_total,curr_occur,curr_income,curr_adjust,curr_total from vend_account_h"
                +" where year_month = :year_month order by ven_no";
            ora.AddParameters(":year_month", year_month);
            return DataEntityBase<Vend_Account_H>.CreateInstances(ora.ExecuteDataTable());
        }         
        #endregion	
	}
}
