/*
 * Keeps a balance row per vendor in vend_account_s. Insert_Rool opens it with the initial amounts,
 * Update rewrites every total, and the selects read it back by vendor or as a list. Both writes
 * run on the caller's provider, so they can be issued on the same provider as
 * Vend_Account_D.Insert, which also takes one. Edit_Emp comes from the base class, and edit_date
 * is set by kimdate in the SQL.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Vend_Account_S 的摘要说明
	/// </summary>
	public class Vend_Account_S:User_Base<Vend_Account_S>
	{
		#region 构造函数
        public Vend_Account_S() { }
        public Vend_Account_S(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // Each row must carry a non-null Ven_No column for this lookup, so every select here
            // includes ven_no.
            ven_mast = Ven_Mast.SelectByVenNo((String)table.Rows[rowIndex]["Ven_No"]);
        }
		#endregion
		#region 自动生成
        public Ven_Mast ven_mast { get; set; }
		/// <summary>
		/// 建账日期
		/// </summary>
		public DateTime Init_Date { get; set; }
		/// <summary>
		/// 系统初始化余额(入帐金额-出账金额)
		/// </summary>
		public Decimal Sys_Init { get; set; }
		/// <summary>
		/// 系统调正金额
		/// </summary>
		public Decimal Sys_Adj { get; set; }
		/// <summary>
		/// 出账总金额
		/// </summary>
		public Decimal Receivable { get; set; }
		/// <summary>
		/// 入账总金额
		/// </summary>
		public Decimal Income { get; set; }
		/// <summary>
		/// 退账总金额
		/// </summary>
		public Decimal Return { get; set; }
		/// <summary>
		/// 已核销总金额
		/// </summary>
		public Decimal Check_Out { get; set; }
		/// <summary>
		/// 未核影总金额
		/// </summary>
		public Decimal NoCheck_Out { get; set; }
		/// <summary>
		/// 账结余额(入帐金额累计-出账金额累计),NoCheck_Out=Income-Return-Check_Out
		/// </summary>
		public Decimal Total { get; set; }
		/// <summary>
		/// 供应商欠款(注：废弃)
		/// </summary>
		public Decimal Borrow { get; set; }
		/// <summary>
		/// 发票期初金额
		/// </summary>
		public Decimal Invoice_Init { get; set; }
        #endregion

        #region 增加往来账初始化表
        /// <summary>
        /// 增加往来账初始化表
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="vs"></param>
        /// <returns></returns>
        public static Boolean Insert_Rool(IDataProvider ora, Vend_Account_S vs)
        {
            // Writes only ven_no, both dates, edit_emp, sys_init, income and total. sys_adj,
            // receivable, return, check_out, nocheck_out, borrow and invoice_init are left to the
            // table, and Update is needed to set them.
            ora.Sql = "insert into vend_account_s(ven_no,init_date,edit_emp,edit_date,sys_init,income,total) values(:ven_no,kimdate,:edit_emp,kimdate,:sys_init,:income,:total)";
            ora.AddParameters(":ven_no", vs.ven_mast.Ven_No);
            ora.AddParameters(":edit_emp", vs.Edit_Emp);
            ora.AddParameters(":sys_init", vs.Sys_Init);
            ora.AddParameters(":income", vs.Income);
            ora.AddParameters(":total", vs.Total);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 更新往来账初始化表,输入每期合计数据
        /// <summary>
        /// 更新往来账初始化表,输入每期合计数据
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="vs"></param>
        /// <returns></returns>
        public static Boolean Update(IDataProvider ora, Vend_Account_S vs)
        {
            // Overwrites every total with the values on vs and computes none of them. The caller
            // must therefore load the current row and recompute all fields first, otherwise the
            // fields it did not set are replaced by whatever vs holds. If no row has this ven_no,
            // nothing changes.
            ora.Sql = "update vend_account_s set sys_init = :sys_init,sys_adj = :sys_adj,receivable = :receivable, income = :income,return = :return,check_out = :check_out,nocheck_out = :nocheck_out, total = :total,"
                + "edit_emp = :edit_emp,edit_date = kimdate,borrow = :borrow,invoice_init = :invoice_init where ven_no = :ven_no";
            ora.AddParameters(":ven_no", vs.ven_mast.Ven_No);
            ora.AddParameters(":sys_init", vs.Sys_Init);
            ora.AddParameters(":sys_adj", vs.Sys_Adj);
            ora.AddParameters(":receivable", vs.Receivable);
            ora.AddParameters(":income", vs.Income);
            ora.AddParameters(":return", vs.Return);
            ora.AddParameters(":check_out", vs.Check_Out);
            ora.AddParameters(":nocheck_out", vs.NoCheck_Out);
            ora.AddParameters(":total", vs.Total);
            ora.AddParameters(":edit_emp", vs.Edit_Emp);
            ora.AddParameters(":borrow", vs.Borrow);
            ora.AddParameters(":invoice_init", vs.Invoice_Init);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 按供应商编号查询往来账初始化表
        /// <summary>
        /// 按供应商编号查询往来账初始化表
        /// </summary>
        /// <param name="ven_no"></param>
        /// <returns></returns>
        public static Vend_Account_S SelectByVenNo(String ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select ven_no,init_date,sys_init,sys_adj,receivable,income,return,check_out,nocheck_out,total,borrow,invoice_init,edit_emp,edit_date from vend_account_s where ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            return DataEntityBase<Vend_Account_S>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询往来账初始化表
        /// <summary>
        /// 查询往来账初始化表
        /// </summary>
        /// <returns></returns>
        public static List<Vend_Account_S> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            // Only vendors whose total is above zero appear, and a vendor with no matching
            // ven_mast row is dropped by the join. The list is sorted by ven_abbr, and each row
            // then loads its Ven_Mast again through the constructor.
            ora.Sql = "select s.ven_no,ven_abbr,init_date,sys_init,sys_adj,receivable,income,return,check_out,nocheck_out,total,borrow,invoice_init,s.edit_emp,s.edit_date "
                + "from vend_account_s s ,ven_mast v where total > 0 and s.ven_no = v.ven_no order by ven_abbr";
            return DataEntityBase<Vend_Account_S>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion	
	}
}
