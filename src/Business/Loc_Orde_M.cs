/*
 * Maps rows of the LOC_ORDE_M order-header table, keyed by Order_No, to objects and holds its
 * static SQL routines. Each header built from a row loads its customer through
 * Cst_Mast.SelectByCstNo. Routines with an IDataProvider parameter run on the caller's provider
 * and return ExecuteSQLString's result. Update and Delete open their own provider and report
 * success only when exactly one row is affected. The list queries select headers by confirm_mark,
 * by undelivered lines in LOC_ORDE_D, or by pass_credit 'A'.
 */
using Components.Public;
using DataProvider.Entity;
using Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Components.Business
{
    /// <summary>
    /// 表名:LOC_ORDE_M
    /// Version:1.0
    /// createDate:2012-09-04
    /// </summary>
    public class Loc_Orde_M : EditUser_Base<Loc_Orde_M>
    {
        #region 构造函数
        public Loc_Orde_M() { }
        public Loc_Orde_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Runs one extra query per row; the cast needs a non-null string Cst_No column, which
            // every select in this class returns.
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        #endregion

        #region Public Property
        /// <summary>
        /// 受注NO[PK] 订单号
        /// </summary>
        public string Order_No { get; set; }

        /// <summary>
        /// 顾客订单号
        /// </summary>
        public string Cst_Order_No { get; set; }

        /// <summary>
        /// 顾客NO
        /// </summary>
        public Cst_Mast cst_mast { get; set; }

        /// <summary>
        /// 交货期
        /// </summary>
        public DateTime Dlv_Date { get; set; }

        /// <summary>
        /// 受注日期
        /// </summary>
        public DateTime Ord_Date { get; set; }

        /// <summary>
        /// 目的地名
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// 确定标记 ( YN ) 
        /// </summary>
        public string Confirm_Mark { get; set; }

        /// <summary>
        /// 交纳方法
        /// </summary>
        public string Deli_Method { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 允信标记 ( YN/A ) 允许更改接单
        /// </summary>
        public string Pass_Credit { get; set; }

        /// <summary>
        /// 审核人员
        /// </summary>
        public string Audit_User { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string Pay_Ways { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 装饰费
        /// </summary>
        public string Deli_Fee { get; set; }

        /// <summary>
        /// 交货天
        /// </summary>
        public decimal Dlv_Days { get; set; }

        /// <summary>
        /// 付款天
        /// </summary>
        public decimal Pay_Days { get; set; }
       
        #endregion

        /// <summary>
        /// Inserts a header on the caller's provider. The SQL sets dlv_date and ord_date from
        /// trunc(kimdate) and edit_date from kimdate, so the Dlv_Date and Ord_Date properties are
        /// not used, and reason and audit_user are not written. cst_mast must be set because its
        /// Cst_No is read.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Loc_Orde_M lm)
        {
            ora.Sql = "insert into loc_orde_m(order_no,cst_order_no,cst_no,dlv_date,ord_date,destination,edit_date,edit_emp,deli_method, remark,pay_ways,deli_fee,pay_days,dlv_days,pass_credit,confirm_mark) " +
                      "values(:order_no,:cst_order_no,:cst_no,trunc(kimdate),trunc(kimdate),:destination,kimdate,:edit_emp,:deli_method, :remark,:pay_ways,:deli_fee,:pay_days,:dlv_days,:pass_credit,:confirm_mark) ";
            ora.AddParameters(":order_no", lm.Order_No);
            ora.AddParameters(":cst_order_no", lm.Cst_Order_No);
            ora.AddParameters(":cst_no", lm.cst_mast.Cst_No);
            ora.AddParameters(":destination", lm.Destination);
            ora.AddParameters(":edit_emp", lm.Edit_Emp);
            ora.AddParameters(":deli_method", lm.Deli_Method);
            ora.AddParameters(":remark", lm.Remark);
            ora.AddParameters(":pay_ways", lm.Pay_Ways);
            ora.AddParameters(":deli_fee", lm.Deli_Fee);
            ora.AddParameters(":pay_days", lm.Pay_Days);
            ora.AddParameters(":dlv_days", lm.Dlv_Days);
            ora.AddParameters(":pass_credit", lm.Pass_Credit);
            ora.AddParameters(":confirm_mark", lm.Confirm_Mark);
            return ora.ExecuteSQLString();
        }

        #region Function

        /// <summary>
        /// Changes only confirm_mark of one header, returning true only when exactly one row was
        /// updated.
        /// </summary>
        public static bool Update(Loc_Orde_M lm)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update loc_orde_m set confirm_mark = :confirm_mark where order_no = :order_no";
            ora.AddParameters(":order_no", lm.Order_No);
            ora.AddParameters(":confirm_mark", lm.Confirm_Mark);
            return ora.ExecuteNonQuery() == 1 ? true : false;
        }

        /// <summary>
        /// Stores pass_credit with its reason and audit_user and restamps edit_date and edit_emp,
        /// on the caller's provider; confirm_mark is left unchanged.
        /// </summary>
        public static bool Update_Price(IDataProvider ora, Loc_Orde_M lm)
        {
            ora.Sql = "update loc_orde_m set pass_credit = :pass_credit, reason = :reason,audit_user = :audit_user,edit_date = kimdate,edit_emp = :edit_emp where order_no = :order_no";
            ora.AddParameters(":order_no", lm.Order_No);
            ora.AddParameters(":pass_credit", lm.Pass_Credit);
            ora.AddParameters(":reason", lm.Reason);
            ora.AddParameters(":audit_user", lm.Audit_User);
            ora.AddParameters(":edit_emp", lm.Edit_Emp);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Rewrites the editable header fields and restamps the editor. cst_no, dlv_date, ord_date,
        /// confirm_mark, reason and audit_user keep their stored values.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Loc_Orde_M lm)
        {
            ora.Sql = "update loc_orde_m set cst_order_no = :cst_order_no, pass_credit = :pass_credit, destination = :destination,edit_date = kimdate,edit_emp = :edit_emp,deli_method = :deli_method, remark = :remark,pay_ways = :pay_ways,deli_fee = :deli_fee,pay_days = :pay_days,dlv_days = :dlv_days where order_no = :order_no";
            ora.AddParameters(":cst_order_no", lm.Cst_Order_No);
            ora.AddParameters(":pass_credit", lm.Pass_Credit);
            ora.AddParameters(":destination", lm.Destination);
            ora.AddParameters(":edit_emp", lm.Edit_Emp);
            ora.AddParameters(":deli_method", lm.Deli_Method);
            ora.AddParameters(":remark", lm.Remark);
            ora.AddParameters(":pay_ways", lm.Pay_Ways);
            ora.AddParameters(":deli_fee", lm.Deli_Fee);
            ora.AddParameters(":pay_days", lm.Pay_Days);
            ora.AddParameters(":dlv_days", lm.Dlv_Days);
            ora.AddParameters(":order_no", lm.Order_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Deletes only the header row; its lines are removed by Loc_Orde_D.Delete_Rool. Returns
        /// true only when exactly one row was deleted.
        /// </summary>
        public static bool Delete(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete loc_orde_m where order_no = :order_no";
            ora.AddParameters(":order_no", order_no);
            return ora.ExecuteNonQuery() == 1 ? true : false;
        }

        /// <summary>
        /// Loads one header by order number; Loc_Orde_D's row constructor calls this for every line
        /// it builds.
        /// </summary>
        public static Loc_Orde_M SelectByOrderNo(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select order_no,cst_order_no,cst_no,dlv_date,ord_date,destination,confirm_mark,edit_emp,edit_date,deli_method,remark,pass_credit,audit_user,pay_ways,reason,deli_fee,dlv_days,pay_days from loc_orde_m where order_no = :order_no";
            ora.AddParameters(":order_no", order_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Looks up a header by the customer's own order number rather than by Order_No.
        /// </summary>
        public static Loc_Orde_M SelectByCstOrderNo(string cstorder_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select order_no,cst_order_no,cst_no,dlv_date,ord_date,destination,confirm_mark,edit_emp,edit_date,deli_method,remark,pass_credit,audit_user,pay_ways,reason,deli_fee,dlv_days,pay_days from loc_orde_m where cst_order_no = :cst_order_no";
            ora.AddParameters(":cst_order_no", cstorder_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 通过确认标志 查找
        /// </summary>
        /// <param name="confirm_mark">Y/N</param>
        public static List<Loc_Orde_M> SelectByStatus(string confirm_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select order_no,cst_order_no,cst_no,dlv_date,ord_date,destination,confirm_mark,edit_emp,edit_date,deli_method,remark,pass_credit,audit_user,pay_ways,reason,deli_fee,dlv_days,pay_days from loc_orde_m where confirm_mark = :confirm_mark order by order_no";
            ora.AddParameters(":confirm_mark", confirm_mark);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Lists confirmed headers (confirm_mark 'Y') that still have at least one line with
        /// dlvd_mark 'N'; distinct collapses several open lines into one entry. Only order_no and
        /// cst_no are selected, and the descending string sort puts the highest order numbers
        /// first.
        /// </summary>
        public static List<Loc_Orde_M> SelectByUse_Out()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct m.order_no,cst_no from loc_orde_m m,loc_orde_d d where m.order_no = d.order_no and d.dlvd_mark = 'N' and m.confirm_mark = 'Y' order by order_no desc";
            return CreateInstances(ora.ExecuteDataTable());
        } 

        /// <summary>
        /// Applies the same filter for one customer, sorted ascending instead of descending.
        /// </summary>
        public static List<Loc_Orde_M> SelectByUse_Out_CstNo(string cst_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct m.order_no,cst_no from loc_orde_m m,loc_orde_d d where m.order_no = d.order_no and d.dlvd_mark = 'N' and m.confirm_mark = 'Y' and m.cst_no = :cst_no order by order_no";
            ora.AddParameters(":cst_no", cst_no);
            return CreateInstances(ora.ExecuteDataTable());
        } 

        /// <summary>
        /// Lists unconfirmed headers with pass_credit 'A', sorted by order_no from its third
        /// character on, so the first two characters do not affect the order. Example: "AB100" and
        /// "ZZ050" compare as "100" and "050", which puts ZZ050 first.
        /// </summary>
        public static List<Loc_Orde_M> SelectByAudit_Price()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct order_no,cst_no from loc_orde_m where confirm_mark =  'N' and pass_credit = 'A' order by substr(order_no,3)";
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns the same list, limited to headers whose audit_user equals empno.
        /// </summary>
        public static List<Loc_Orde_M> SelectByAudit_Price(string empno)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct order_no,cst_no from loc_orde_m where confirm_mark =  'N' and pass_credit = 'A' and audit_user = :audit_user order by substr(order_no,3)";
            ora.AddParameters(":audit_user", empno);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
