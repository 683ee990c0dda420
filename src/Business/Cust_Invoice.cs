/*
 * Reads and writes rows of the cust_invoice table, which links a sheet number to a voucher, an
 * invoice, a customer and an amount. All methods are static and build SQL with named bind
 * parameters on an IDataProvider. Methods with no provider argument open their own through
 * CreateOracleProvider. Methods that take an `ora` argument run on the caller's provider, so a
 * caller can chain several writes on one provider. Queries hand the result table to
 * CreateInstances or CreateInstance to build objects. Several queries join to out_stk_m or
 * cst_retn_m and fill D_Date with that sheet's delivery or return date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    /// <summary>
    /// 客户发票
    /// </summary>
    public class Cust_Invoice : DataEntryBase<Cust_Invoice>
    {
        /// <summary>
        /// 客户发票
        /// </summary>
        public Cust_Invoice()
        {
            
        }

        /// <summary>
        /// 根据数据表和行词典创建对象
        /// </summary>
        /// <param name="table">相应的数据表</param>
        /// <param name="rowIndex">数据在表中的行词典</param>
        public Cust_Invoice(DataTable table,int rowIndex)
            :base(table,rowIndex)
        {
            
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public string Sheet_No { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public string Voucher_No { get; set; }
        /// <summary>
        /// 凭证日期
        /// </summary>
        public DateTime Voucher_Date { get; set; }
        /// <summary>
        /// 发票号
        /// </summary>
        public string Invoice_No { get; set; }
        /// <summary>
        /// 发票日期
        /// </summary>
        public DateTime Invoice_date { get; set; }
        /// <summary>
        /// 凭证已转账金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 发票费用类别
        /// </summary>
        public string Invoice_Mark { get; set; }
        /// <summary>
        /// 红单标识
        /// </summary>
        public string Over_Mark { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string Cst_No { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string Cst_Abbr { get; set; }

        /// <summary>
        /// Not a cust_invoice column: the joined queries fill it from out_stk_m.dlv_date or
        /// cst_retn_m.retn_date, aliased as d_date, so it is only meaningful on objects from those
        /// queries.
        /// </summary>
        public DateTime D_Date { get; set; }

        /// <summary>
        /// 帐户款状态
        /// </summary>
        public string Account_State { get; set; }
        
        #region 根据凭证号更新红单标志
        /// <summary>
        /// Sets over_mark on every row sharing the voucher number, not just one; returns true when
        /// at least one row changed and false when the voucher is unknown.
        /// </summary>
        public static bool Update(string voucher_no, string over_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update cust_invoice set over_mark = :over_mark where voucher_no = :voucher_no";
            ora.AddParameters(":voucher_no", voucher_no);
            ora.AddParameters(":over_mark", over_mark);
            return ora.ExecuteNonQuery() > 0;

        }
        #endregion

        #region 根据单号更新红单标志
        /// <summary>
        /// Same as the voucher-based update but keyed by sheet number, so every voucher row of that
        /// sheet gets the same mark; true when any row changed.
        /// </summary>
        public static bool Update_Sheet(string sheet_no, string over_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update cust_invoice set over_mark = :over_mark where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            ora.AddParameters(":over_mark", over_mark);
            return ora.ExecuteNonQuery() > 0;

        }
        #endregion

        #region 插入记录
        /// <summary>
        /// Opens its own provider and inserts the seven listed columns; invoice_mark and over_mark
        /// are left to the table's defaults. Returns true only when exactly one row was inserted.
        /// </summary>
        public static bool Insert(Cust_Invoice cust_invoice_m)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into cust_invoice(sheet_no,voucher_no,voucher_date,cst_no,amount,invoice_no,invoice_date) values(:sheet_no,:voucher_no,:voucher_date,:cst_no,:amount,:invoice_no,:invoice_date)";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":cst_no", cust_invoice_m.Cst_No);
            ora.AddParameters(":voucher_date", cust_invoice_m.Voucher_Date);
            ora.AddParameters(":invoice_no", cust_invoice_m.Invoice_No);
            ora.AddParameters(":amount", cust_invoice_m.Amount);
            ora.AddParameters(":invoice_date", cust_invoice_m.Invoice_date);
            return ora.ExecuteNonQuery() == 1;

        }
        #endregion

        #region 插入记录
        /// <summary>
        /// Same insert as above but on the caller's provider, and the result comes from
        /// ExecuteSQLString rather than a row count.
        /// </summary>
        public static bool Insert(IDataProvider ora, Cust_Invoice cust_invoice_m)
        {
            ora.Sql = "insert into cust_invoice(sheet_no,voucher_no,voucher_date,cst_no,amount,invoice_no,invoice_date) values(:sheet_no,:voucher_no,:voucher_date,:cst_no,:amount,:invoice_no,:invoice_date)";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":cst_no", cust_invoice_m.Cst_No);
            ora.AddParameters(":voucher_date", cust_invoice_m.Voucher_Date);
            ora.AddParameters(":invoice_no", cust_invoice_m.Invoice_No);
            ora.AddParameters(":amount", cust_invoice_m.Amount);
            ora.AddParameters(":invoice_date", cust_invoice_m.Invoice_date);
            return ora.ExecuteSQLString();

        }
        #endregion

        #region 插入发票注销记录
        /// <summary>
        /// Omits amount, so the inserted row carries invoice and voucher data with no amount.
        /// </summary>
        public static bool Insert_Zhuxiao(IDataProvider ora, Cust_Invoice cust_invoice_m)
        {
            ora.Sql = "insert into cust_invoice(sheet_no,voucher_no,voucher_date,cst_no,invoice_no,invoice_date) values(:sheet_no,:voucher_no,:voucher_date,:cst_no,:invoice_no,:invoice_date)";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":cst_no", cust_invoice_m.Cst_No);
            ora.AddParameters(":voucher_date", cust_invoice_m.Voucher_Date);
            ora.AddParameters(":invoice_no", cust_invoice_m.Invoice_No);
            ora.AddParameters(":invoice_date", cust_invoice_m.Invoice_date);
            return ora.ExecuteSQLString();

        }
        #endregion

        /// <summary>
        /// 插入转让记录
        /// </summary>
        public static bool Insert_Voucher(IDataProvider ora, Cust_Invoice cust_invoice_m)
        {
            // Omits invoice_no and invoice_date, so these rows have a voucher and amount but no
            // invoice. Rows like these are excluded by SelectByInvoice_All's null check.
            ora.Sql = "insert into cust_invoice(sheet_no,voucher_no,voucher_date,cst_no,amount) values(:sheet_no,:voucher_no,:voucher_date,:cst_no,:amount)";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":cst_no", cust_invoice_m.Cst_No);
            ora.AddParameters(":amount", cust_invoice_m.Amount);
            ora.AddParameters(":voucher_date", cust_invoice_m.Voucher_Date);
            return ora.ExecuteSQLString();

        }
        #region 修改记录
        /// <summary>
        /// Rows are matched on the pair sheet_no plus voucher_no. Returns true only when exactly
        /// one row changed, so both zero matches and a duplicated pair give false even though the
        /// update ran.
        /// </summary>
        public static bool Update(Cust_Invoice cust_invoice_m)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update cust_invoice set invoice_date = :invoice_date, invoice_no = :invoice_no,invoice_mark = :invoice_mark,over_mark = :over_mark, amount = :amount where sheet_no = :sheet_no and   voucher_no = :voucher_no";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":invoice_date", cust_invoice_m.Invoice_date);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":invoice_no", cust_invoice_m.Invoice_No);
            ora.AddParameters(":invoice_mark", cust_invoice_m.Invoice_Mark);
            ora.AddParameters(":over_mark", cust_invoice_m.Over_Mark);
            ora.AddParameters(":amount", cust_invoice_m.Amount);
            return ora.ExecuteNonQuery() == 1;

        }
        #endregion
        #region 修改记录
        /// <summary>
        /// Unlike Update, leaves invoice_date unchanged and runs on the caller's provider.
        /// </summary>
        public static bool Update_1(IDataProvider ora, Cust_Invoice cust_invoice_m)
        {
            ora.Sql = "update cust_invoice set invoice_no = :invoice_no,invoice_mark = :invoice_mark,over_mark = :over_mark, amount = :amount where sheet_no = :sheet_no and   voucher_no = :voucher_no";
            ora.AddParameters(":sheet_no", cust_invoice_m.Sheet_No);
            ora.AddParameters(":voucher_no", cust_invoice_m.Voucher_No);
            ora.AddParameters(":invoice_no", cust_invoice_m.Invoice_No);
            ora.AddParameters(":invoice_mark", cust_invoice_m.Invoice_Mark);
            ora.AddParameters(":over_mark", cust_invoice_m.Over_Mark);
            ora.AddParameters(":amount", cust_invoice_m.Amount);
            return ora.ExecuteSQLString();

        }
        #endregion

        /// <summary>
        /// 查询记录，按单号和出库单进行查询
        /// </summary>
        /// <returns>Cust_Invoice集合</returns>
        public static List<Cust_Invoice> SelectBySheetNo_DlvNo(string sheet_no)
        {
            // The inner join to out_stk_m on dlv_no drops invoice rows whose sheet number has no
            // delivery header. Such sheets return an empty list.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.dlv_date as d_date from cust_invoice c,out_stk_m m where c.sheet_no = :sheet_no and   c.sheet_no = m.dlv_no order by c.invoice_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #region 查询记录，按单号和退换货单进行查询
        public static List<Cust_Invoice> SelectBySheetNo_RetnNo(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Same shape as the delivery query but joined to cst_retn_m, so D_Date holds the
            // return date and only sheets with a return header appear.
            ora.Sql = "select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.retn_date as d_date from cust_invoice c,cst_retn_m m where c.sheet_no = :sheet_no and   c.sheet_no = m.retn_no order by c.invoice_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据发票号进行查询
        public static List<Cust_Invoice> SelectByInvoiceNo(string invoice_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Combines the delivery-joined and return-joined results with UNION, which also
            // removes exact duplicate rows. The :invoice_no name appears in both halves and is
            // added once.
            ora.Sql = "select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.dlv_date as d_date from cust_invoice c,out_stk_m m where c.invoice_no = :invoice_no and c.sheet_no = m.dlv_no union select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.retn_date as d_date from cust_invoice c,cst_retn_m m where c.invoice_no = :invoice_no and c.sheet_no = m.retn_no order by invoice_no";
            ora.AddParameters(":invoice_no", invoice_no);            
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据总凭证号进行查询
        public static List<Cust_Invoice> SelectByVoucherNo(string voucher_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Same delivery/return union as the invoice query, filtered by full voucher number.
            ora.Sql = "select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.dlv_date as d_date from cust_invoice c,out_stk_m m where c.voucher_no = :voucher_no and c.sheet_no = m.dlv_no union select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.retn_date as d_date from cust_invoice c,cst_retn_m m where c.voucher_no = :voucher_no and c.sheet_no = m.retn_no order by invoice_no";
            ora.AddParameters(":voucher_no", voucher_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 取得需红单的凭证 
        public static List<Cust_Invoice> SelectByPrint(string cst_no,string over_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            // Rows whose over_mark is 'S' are always included alongside the requested mark. Only
            // sheet_no and cst_no are selected, distinct, so other properties of the returned
            // objects are not loaded from the query.
            ora.Sql = "select distinct sheet_no,cst_no  from cust_invoice where cst_no = :cst_no and (over_mark = :over_mark or over_mark = 'S')order by sheet_no";
            ora.AddParameters(":cst_no",cst_no);
            ora.AddParameters(":over_mark", over_mark);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region 取得查询客户账款清单的信息
        public static List<Cust_Invoice> SelectByInvoice_All()
        {
            IDataProvider ora = CreateOracleProvider();
            // Keeps distinct invoice/customer pairs where both voucher_no and invoice_no are set
            // and the sheet number exists either as a delivery number in out_stk_m or a return
            // number in cst_retn_m.
            ora.Sql = "select distinct invoice_no,cst_no from cust_invoice where not voucher_no is  null and not invoice_no is null and sheet_no  in( select sheet_no from (select dlv_no as sheet_no,cst_no from out_stk_m union select retn_no as sheet_no,cst_no from cst_retn_m)) order by invoice_no";
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 取得查询客户账款清单的信息经过打印的清单
        public static List<Cust_Invoice> SelectByUnPrint(string cst_no, string over_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            // Same filter as SelectByPrint, further limited to sheets that appear as dlv_no in
            // fin_stk_d.
            ora.Sql = "select distinct sheet_no,cst_no  from cust_invoice where cst_no = :cst_no and (over_mark = :over_mark or over_mark = 'S') and sheet_no in(select distinct dlv_no from fin_stk_d) order by sheet_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":over_mark", over_mark);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region 根据单号查询凭证记录
        public static List<Cust_Invoice> SelectBySheetNo_Voucher(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Groups vouchers by their first 12 characters. It collects every prefix used by the
            // given sheet, then returns every sheet whose voucher starts with one of those
            // prefixes. Voucher_No on the results holds only the 12-character prefix.
            ora.Sql = "select distinct sheet_no,substr(voucher_no,1,12) as voucher_no,cst_no from cust_invoice where substr(voucher_no,1,12) in (select distinct(substr(voucher_no,1,12)) from cust_invoice where sheet_no = :sheet_no)";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
        #region 根据单号查询取得凭证
        public static Cust_Invoice SelectBySheetNo_GetVoucherNo(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // A sheet with vouchers under several 12-character prefixes yields several rows here.
            // CreateInstance alone decides which row becomes the returned object.
            ora.Sql = "select distinct(substr(voucher_no,1,12)) as voucher_no,sheet_no,cst_no from cust_invoice where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据单号凭证号查询
        public static Cust_Invoice SelectBySheetVoucher(string sheet_no,string voucher_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Looks up by the same sheet_no plus voucher_no pair that Update matches on.
            ora.Sql = "select sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,cst_no,invoice_mark,amount,over_mark from cust_invoice where sheet_no = :sheet_no and   voucher_no = :voucher_no";
            ora.AddParameters(":sheet_no", sheet_no);
            ora.AddParameters(":voucher_no", voucher_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        /// <summary>
        /// 根据相似查询凭证的最大号
        /// </summary>
        public static Cust_Invoice SelectByMaxVoucherno(string voucher_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // The argument is used as a LIKE pattern, so callers supply any wildcards. MAX
            // compares strings, so "V9" ranks above "V10" unless numbers share a width. With no
            // match the aggregate still returns one row with a null voucher_no.
            ora.Sql = "select max(voucher_no) as voucher_no,' ' as cst_no from cust_invoice  where voucher_no like :voucher_no";
            ora.AddParameters(":voucher_no", voucher_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        #region 根据客户和日期查询
        public static List<Cust_Invoice> SelectByCstNo_Date(string cst_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // BETWEEN includes both d1 and d2, and invoice_date is compared with its full time
            // part, so a d2 at midnight excludes later times that day. Results combine delivery
            // and return sheets as in SelectByInvoiceNo.
            ora.Sql = "select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.dlv_date as d_date from cust_invoice c,out_stk_m m where c.cst_no = :cst_no and c.invoice_date between :d1 and :d2 and c.sheet_no = m.dlv_no union select c.sheet_no,c.voucher_no,c.voucher_date,c.invoice_no,c.invoice_date,c.cst_no,c.invoice_mark,c.amount,c.over_mark,m.retn_date as d_date from cust_invoice c,cst_retn_m m where c.cst_no = :cst_no and c.invoice_date between :d1 and :d2 and c.sheet_no = m.retn_no order by invoice_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询
        public static List<Cust_Invoice> SelectByInvoice_Custaccount(string cst_no, DateTime d1, DateTime d2)
        {
            // A null cst_no leaves this fragment null, and C# concatenates null as empty, so both
            // query halves then cover all customers. A non-null value adds only a bind
            // placeholder, never the value itself.
            string cust = null;
            if (cst_no != null) cust = " and m.cst_no = :cst_no ";
            IDataProvider ora = CreateOracleProvider();
            // The first half sums invoice amounts per customer, invoice and date. It skips
            // invoices equal to the :a4 value or shorter than three characters, and labels these
            // rows '1'. Sheet_No holds the invoice number here. The second half sums
            // cust_account_d rows in state :a1, or in state :a2 with sheet_no equal to :a3. UNION
            // ALL keeps duplicates between halves.
            ora.Sql = "select m.cst_no,m.cst_abbr,c.invoice_no as sheet_no ,c.invoice_date, '1' as account_state,sum(amount)  as amount from cust_invoice c,cst_mast m where nvl(invoice_no, ' ') <> :a4 and nvl(length(invoice_no),0)>2 and invoice_date between :d1 and :d2 and m.cst_no=c.cst_no " + cust + "group by m.cst_no,m.cst_abbr, c.invoice_no,c.invoice_date union all select d.cst_no,m.cst_abbr,d.sheet_no,d.date_time as invoice_date,d.account_state,sum(amount) amount from cust_account_d d,cst_mast m where (account_state= :a1 or (account_state = :a2 and sheet_no = :a3)) and d.date_time between :d1 and :d2 and d.cst_no = m.cst_no " + cust + "group by d.cst_no,m.cst_abbr,d.sheet_no,d.date_time,d.account_state order by account_state,cst_no,invoice_date";
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            ora.AddParameters(":a1", "入账");
            ora.AddParameters(":a2", "调整");
            ora.AddParameters(":a3", "入账调整");
            ora.AddParameters(":a4", "注销");
            // The :cst_no parameter is added only when the fragment containing it was appended,
            // keeping SQL placeholders and parameters in step.
            if (cst_no != null) ora.AddParameters(":cst_no", cst_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
