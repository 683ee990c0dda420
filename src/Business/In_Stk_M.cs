/*
 * Reads and writes receipt headers in in_stk_m, keyed by in_no. The lookups split headers on
 * voucher_no: null counts as unposted, and a value set through Update_Rool counts as posted.
 * Several queries join in_stk_d to fill Sum_Amount with the total of a receipt's line amounts, and
 * one joins vend_invoice to add the invoice number, date and amount. Building an object from a row
 * also loads its vendor through Ven_Mast.SelectByVenNo.
 */
namespace Components.Business
{
    #region Using Directives

    using Components.Dictionary;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Interface;

    #endregion

    /// <summary>
    /// 进货单抬头档业务逻辑层 (In_Stk_M.cs)
    /// </summary>
    public class In_Stk_M : DataEntryBase<In_Stk_M>
    {
        #region Constructors

        public In_Stk_M()
        {
        }

        /// <summary>
        /// The row must carry a Ven_No column, and each query in this class selects it; a null
        /// value there makes the cast fail.
        /// </summary>
        public In_Stk_M(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // Loads the vendor with a query of its own, so each header built from a row costs one
            // extra query.
            this.ven_mast = Ven_Mast.SelectByVenNo((String)table.Rows[rowIndex]["Ven_No"]);
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// 进货单号
        /// </summary>
        public String In_No { get; set; }

        /// <summary>
        /// 进货时间
        /// </summary>
        public DateTime In_Date { get; set; }

        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime Pay_Date { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public Ven_Mast ven_mast { get; set; }

        /// <summary>
        /// 供应商送货单号
        /// </summary>
        public String Ven_Dlv_No { get; set; }

        /// <summary>
        /// 采购单号
        /// </summary>
        public String Pur_No { get; set; }

        /// <summary>
        /// 记帐凭证号
        /// </summary>
        public String Voucher_No { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 确认标志
        /// </summary>
        public String Confirm_Mark { get; set; }

        public Decimal Amount { get; set; }

        public Decimal Sum_Amount { get; set; }

        public String Invoice_No { get; set; }

        public DateTime Invoice_Date { get; set; }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// 进货单单头单身(回收完工退料) 新增 Insert_Rool
        /// </summary>
        public static Boolean Insert_Rool(IDataProvider ora, In_Stk_M im)
        {
            // in_date comes from the expression written in the statement, not from the In_Date
            // property. pay_date, voucher_no and confirm_mark are not written, so unless the table
            // supplies a default, a new header has no voucher and counts as unposted.
            ora.Sql = "insert into in_stk_m(in_no,in_date,ven_no,pur_no,ven_dlv_no,remark) "
                + "values(:in_no,kimdate,:ven_no,:pur_no,:ven_dlv_no,:remark)";
            ora.AddParameters(":in_no", im.In_No);
            ora.AddParameters(":ven_no", im.ven_mast.Ven_No);
            ora.AddParameters(":pur_no", im.Pur_No);
            ora.AddParameters(":ven_dlv_no", im.Ven_Dlv_No);
            ora.AddParameters(":remark", im.Remark);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Setting voucher_no moves the receipt out of the lists that require voucher_no to be null
        /// and into those that require a value.
        /// </summary>
        public static Boolean Update_Rool(IDataProvider ora, In_Stk_M im)
        {
            ora.Sql = "update in_stk_m set voucher_no = :voucher_no where in_no = :in_no";
            ora.AddParameters(":voucher_no", im.Voucher_No);
            ora.AddParameters(":in_no", im.In_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 依进货单号、取得一笔资料
        /// </summary>
        public static In_Stk_M SelectByInNo(String in_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // The inner join with in_stk_d means a header with no lines returns no row. Sum_Amount
            // totals the line amounts: lines of 100 and 250 give 350.
            ora.Sql = "select m.in_no,in_date,pay_date,ven_no,ven_dlv_no,pur_no,voucher_no,remark,"
                + "confirm_mark,sum(d.amount) as sum_amount"
                + " from in_stk_m m,in_stk_d d"
                + " where m.in_no = :in_no and m.in_no = d.in_no"
                + " group by m.in_no,m.in_date,m.pay_date,m.ven_no,m.ven_dlv_no,m.pur_no,m.voucher_no,m.remark,m.confirm_mark";
            ora.AddParameters(":in_no", in_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 未过账
        /// </summary>
        public static List<In_Stk_M> SelectByUnCheck(String ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Lists one vendor's unposted headers, oldest first, without a total.
            ora.Sql = "select in_no,in_date,pay_date,ven_no,ven_dlv_no,pur_no,voucher_no,"
                + "remark,confirm_mark"
                + " from in_stk_m"
                + " where voucher_no is null and "
                + "ven_no = :ven_no"
                + " order by in_date";
            ora.AddParameters(":ven_no", ven_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 未过账
        /// </summary>
        public static List<In_Stk_M> SelectByUnCheck_Date(String ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Applies the same unposted filter within an inclusive date range and puts each
            // receipt's line total in Sum_Amount. A receipt with no lines drops out through the
            // join.
            ora.Sql = " select m.ven_no,m.voucher_no,m.in_no,m.in_date,sum(d.amount) as sum_amount "
                + "from in_stk_m m ,in_stk_d d"
                + " where m.in_no = d.in_no"
                + " and m.ven_no = :ven_no"
                + " and m.in_date between :d1 and :d2"
                + " and m.voucher_no is null"
                + " group by m.in_no,m.in_date,m.ven_no,m.voucher_no"
                + " order by m.in_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 已过账
        /// </summary>
        public static List<In_Stk_M> SelectByCheck(String ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Unlike the unposted list, this applies no ordering.
            ora.Sql = "select in_no,in_date,pay_date,ven_no,ven_dlv_no,pur_no,voucher_no,"
                + "remark,confirm_mark "
                + "from in_stk_m"
                + " where voucher_no is not null and "
                + "ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 已过账
        /// </summary>
        public static List<In_Stk_M> SelectByCheck_Date(String ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Returns only confirmed ('Y') posted receipts that have a vend_invoice row whose
            // sheet_no equals the receipt number. The invoice columns are in the group by, so a
            // receipt with two invoice rows appears twice, each with the full line total: lines of
            // 100 and 250 with invoices A and B give two rows of 350. The invoice amount fills
            // Amount, separately from Sum_Amount.
            ora.Sql = " select m.ven_no,m.voucher_no,m.in_no,m.in_date,sum(d.amount) as sum_amount"
                + ",i.invoice_no,i.invoice_date,i.amount "
                + "from in_stk_m m ,in_stk_d d,vend_invoice i"
                + " where m.in_no = d.in_no"
                + " and m.confirm_mark = 'Y'"
                + " and m.in_no = i.sheet_no"
                + " and m.ven_no = :ven_no"
                + " and m.in_date between :d1 and :d2"
                + " and m.voucher_no is not null"
                + " group by m.in_no,m.in_date,m.ven_no,m.voucher_no,i.invoice_no,i.invoice_date,i.amount"
                + " order by m.in_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 已过账
        /// </summary>
        public static List<In_Stk_M> SelectByCheck_Date_Unvoice(String ven_no, DateTime d1, DateTime d2)
        {
            // Together with SelectByCheck_Date, this splits a vendor's confirmed, posted receipts
            // in the range into those with and those without an invoice row.
            IDataProvider ora = CreateOracleProvider();
            // Returns posted, confirmed receipts that have no vend_invoice row for this vendor.
            // Null sheet_no values are left out of the NOT IN list, which one null would empty.
            ora.Sql = " select m.ven_no,m.voucher_no,m.in_no,m.in_date,sum(d.amount) as sum_amount"
                + " from in_stk_m m ,in_stk_d d"
                + " where m.in_no = d.in_no"
                + " and m.confirm_mark = 'Y'"
                + " and m.ven_no = :ven_no"
                + " and m.in_date between :d1 and :d2"
                + " and m.voucher_no is not null"
                + " and m.in_no"
                + " not in"
                + "(select sheet_no from vend_invoice where ven_no = :ven_no and sheet_no is not null)"
                + " group by m.in_no,m.in_date,m.ven_no,m.voucher_no"
                + " order by m.in_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 采购单查询进货
        /// </summary>
        public static List<In_Stk_M> SelectByPurNo(String pur_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Only in_no, ven_no and pur_no are read, so the other properties of the returned
            // headers are not filled by this query. ven_no is needed because the constructor uses
            // it to load the vendor.
            ora.Sql = " select in_no,ven_no,pur_no "
                + "from in_stk_m where pur_no = :pur_no order by in_no";
            ora.AddParameters(":pur_no", pur_no);
            return CreateInstances(ora.ExecuteDataTable());
        }


        #endregion // Methods
    }
}
