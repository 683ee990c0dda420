/*
 * Maintains vend_invoice rows that tie a sheet number, which SelectByAll matches against stock-in
 * and return numbers, to a voucher, an invoice and an amount for a vendor. Rows whose voucher_no
 * is '*' act as open entries: SelectBySheetNo_Un finds them, and Update_Rool fills in the voucher,
 * invoice and amount on them. Insert_Rool writes a complete row directly. Writes run on the
 * caller's provider, while Delete and every select open their own. The last query merges invoice
 * totals with entries from vend_account_d for a period.
 */
using System;
using System.Data;
using DataProvider;
using DataProvider.Entity;
using Interface;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Components.Business
{
    public class Vend_Invoice : DataEntryBase<Vend_Invoice>
    {
        #region 属性
        public Vend_Invoice() { }

        public Vend_Invoice(DataTable table, int rowIndex) : base(table, rowIndex)
        {
           // Every object built from a row runs a Ven_Mast lookup, so the result must include
           // ven_no as a string.
           ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["ven_no"]);
        }
        public string Sheet_No { get; set; }
        public string Voucher_No { get; set; }
        public DateTime Voucher_Date { get; set; }
        public string Invoice_No { get; set; }
        public DateTime Invoice_Date { get; set; }
        public decimal Amount { get; set; }
        public Ven_Mast ven_mast { get; set; }
        public string Invoice_Mark { get; set; }
        public string Account_State { get; set; }
        #endregion
        #region 添加insert
        public static bool Insert_Rool(IDataProvider ora, Vend_Invoice vi)
        {
            // voucher_date is written as trunc(kimdate), not from the Voucher_Date property.
            // ven_mast must be set, or reading Ven_No throws.
            ora.Sql = "insert into vend_invoice(sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,amount,ven_no)"
                      + " values(:sheet_no,:voucher_no,trunc(kimdate),:invoice_no,:invoice_date,:amount,:ven_no)";
            ora.AddParameters(":sheet_no", vi.Sheet_No);
            ora.AddParameters(":voucher_no", vi.Voucher_No);
            ora.AddParameters(":invoice_no", vi.Invoice_No);
            ora.AddParameters(":invoice_date", vi.Invoice_Date);
            ora.AddParameters(":amount", vi.Amount);
            ora.AddParameters(":ven_no", vi.ven_mast.Ven_No);
            return ora.ExecuteSQLString();
        }
        public static bool Insert_Rool_Un(IDataProvider ora, Vend_Invoice vi)
        {
            // Writes only the sheet, voucher, amount and vendor, leaving voucher_date, invoice_no
            // and invoice_date unset for Update_Rool to fill once voucher_no is '*'.
            ora.Sql = "insert into vend_invoice(sheet_no,voucher_no,amount,ven_no)"
                      + " values(:sheet_no, :voucher_no,:amount,:ven_no)";
            ora.AddParameters(":sheet_no", vi.Sheet_No);
            ora.AddParameters(":amount", vi.Amount);
            ora.AddParameters(":ven_no", vi.ven_mast.Ven_No);
            ora.AddParameters(":voucher_no", vi.Voucher_No);
            return ora.ExecuteSQLString();
        }
          public static bool Update_Rool(IDataProvider ora, Vend_Invoice vi)
        {
            // Matches only rows for the sheet whose voucher_no is '*' and replaces that marker
            // with the real voucher. If no such row exists, nothing changes. If a sheet has
            // several '*' rows, all of them are overwritten with the same values.
            ora.Sql = "update  vend_invoice set voucher_no = :voucher_no, voucher_date = trunc(kimdate), invoice_no = :invoice_no, invoice_date = :invoice_date, amount = :amount where sheet_no = :sheet_no and voucher_no = '*'";
            ora.AddParameters(":sheet_no", vi.Sheet_No);
            ora.AddParameters(":voucher_no", vi.Voucher_No);
            ora.AddParameters(":invoice_no", vi.Invoice_No);
            ora.AddParameters(":invoice_date", vi.Invoice_Date);
            ora.AddParameters(":amount", vi.Amount);
            return ora.ExecuteSQLString();
          }
        #endregion
        /// <summary>
        /// Removes every row with this invoice number across all sheets, and returns true only when
        /// at least one row was deleted.
        /// </summary>
        public static bool Delete(string invoice_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete vend_invoice where invoice_no = :invoice_no";
            ora.AddParameters(":invoice_no", invoice_no);
            return ora.ExecuteNonQuery() > 0;
        }
        #region 删除
        public static bool Delete_Rool(IDataProvider ora, string sheet_no, string voucher_no)
        {
            // Both keys must match, so passing '*' as voucher_no deletes only the sheet's open
            // rows.
            ora.Sql = "delete vend_invoice where sheet_no = :sheet_no and voucher_no = :voucher_no";
            ora.AddParameters(":sheet_no", sheet_no);
            ora.AddParameters(":voucher_no", voucher_no);
            return ora.ExecuteSQLString();
        }
        #endregion
        #region 查询Select
        public static Vend_Invoice SelectBySheetNo_Un(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Looks up the sheet's open entry, the one still marked with voucher_no '*'.
            ora.Sql = "select sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,amount,ven_no from vend_invoice where sheet_no = :sheet_no and voucher_no = '*'";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        public static Vend_Invoice SelectBySheetNo_InvoceNo(string sheet_no, string invoice_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,amount,ven_no from vend_invoice where sheet_no = :sheet_no and invoice_no = :invoice_no";
            ora.AddParameters(":sheet_no", sheet_no);
            ora.AddParameters(":invoice_no", invoice_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        public static List<Vend_Invoice> SelectBySheetNo(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Returns all rows for the sheet, open or finished, with no ordering applied.
            ora.Sql = "select sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,amount,ven_no from vend_invoice where sheet_no = :sheet_no ";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Vend_Invoice> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            // Returns distinct invoice_no and vendor pairs that have both a voucher and an invoice
            // number and whose sheet appears in in_stk_m or ven_retn_m. The inner union merges
            // both tables' numbers into one list of sheet numbers. Only these two columns are
            // returned.
            ora.Sql = "select distinct invoice_no,ven_no from vend_invoice where voucher_no is not null and invoice_no is not null and sheet_no in"
                      + "(select sheet_no from (select in_no as sheet_no,ven_no from in_stk_m union select retn_no as sheet_no,ven_no from ven_retn_m))" 
                      + "  order by invoice_no";
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Vend_Invoice> SelectByInvoiceNo(string invoice_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select sheet_no,voucher_no,voucher_date,invoice_no,invoice_date,amount,ven_no from vend_invoice where invoice_no = :invoice_no";
            ora.AddParameters(":invoice_no", invoice_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
        #region 月度盘点 账款
        public static List<Vend_Invoice> SelectByInvoice_Custaccount(string ven_no, DateTime d1, DateTime d2)
        {
            // When ven_no is null, s stays null and concatenating it adds nothing, so both halves
            // of the union cover all vendors and :ven_no is never bound.
            String s = null;
            if (ven_no != null)
                s = " and m.ven_no = :ven_no ";
                IDataProvider ora = CreateOracleProvider();
                // The first half sums vend_invoice amounts per vendor, invoice number and date,
                // puts the invoice number in sheet_no and tags the row with account_state '1'.
                // nvl(length(...),0) > 2 drops null and short invoice numbers; for example, a
                // two-character number gives 2 and is excluded. The second half sums
                // vend_account_d entries whose state is :a1, or whose state is :a2 with sheet_no
                // equal to :a3.
                ora.Sql = "select m.ven_no,m.ven_abbr,c.invoice_no as sheet_no ,c.invoice_date, '1' as account_state,sum(amount)  as amount from vend_invoice c,ven_mast m where  nvl(length(invoice_no),0)>2 and invoice_date between :d1 and :d2 and m.ven_no = c.ven_no " + s +
                               "group by m.ven_no,m.ven_abbr, c.invoice_no,c.invoice_date union all select d.ven_no,m.ven_abbr,d.sheet_no,d.date_time as invoice_date,d.account_state,sum(amount) amount from vend_account_d d,ven_mast m where (account_state= :a1 or (account_state = :a2 and sheet_no = :a3)) " +
                               "and d.date_time between :d1 and :d2 and d.ven_no = m.ven_no " + s +
                               "group by d.ven_no,m.ven_abbr,d.sheet_no,d.date_time,d.account_state order by account_state,ven_no,invoice_date";
                // :d1 and :d2 each appear twice in the SQL but are bound once.
                ora.AddParameters(":d1", d1);
                ora.AddParameters(":d2", d2);
                ora.AddParameters(":a1", "出账");
                ora.AddParameters(":a2", "调整");
                ora.AddParameters(":a3", "出账调整");
                // The vendor parameter is added only when the filter text was appended, which
                // keeps the bound names matched to the placeholders.
                if (ven_no != null)
                    ora.AddParameters(":ven_no", ven_no);
                return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
