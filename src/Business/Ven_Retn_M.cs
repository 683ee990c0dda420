/*
 * Reads and writes return headers in ven_retn_m, each linked to a vendor record that
 * Ven_Mast.SelectByVenNo loads whenever an object is built from a DataTable row. Insert_Rool and
 * Update_Rool run on a provider the caller supplies, whereas every Select method creates its own.
 * The selects split returns by stage: no voucher yet, confirmed with a voucher but no vend_invoice
 * row for the vendor, and confirmed with an invoice joined in. Several of them join ven_retn_d to
 * fill Sum_Amount with the total of the detail amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Ven_Retn_M : DataEntryBase<Ven_Retn_M>
    {
        #region 属性
        public Ven_Retn_M() { }

        public Ven_Retn_M(DataTable table, int rowIndex) : base(table, rowIndex)
        {
            // Each header built from a row triggers a vendor query. The ven_no cell must hold a
            // string, because a DBNull makes the cast throw.
            ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["ven_no"]);
        }
        public string Retn_No { get; set; }
        public string In_No { get; set; }
        public DateTime Retn_Date { get; set; }
        public  Ven_Mast ven_mast { get; set; }
        public string Retn_Emp { get; set; }
        public string Voucher_No { get; set; }
        public string Remark { get; set; }
        public string Confrim_Mark { get; set; }
        public string Invoice_No { get; set; }
        public decimal Sum_Amount { get; set; }
        public DateTime Invoice_Date { get; set; }
        public decimal Amount { get; set; }
        #endregion
        #region 添加 insert
        public static bool Insert_Rool(IDataProvider ora, Ven_Retn_M vrm)
        {
            // retn_date is taken from the SQL expression kimdate rather than from Retn_Date, and
            // Confrim_Mark, Sum_Amount and Invoice_Date are not written. ven_mast must be set, or
            // reading Ven_No throws.
            ora.Sql = "insert into ven_retn_m(retn_no,in_no,retn_date,ven_no,retn_emp,voucher_no,remark,invoice_no)"
                      + " values(:retn_no,:in_no,kimdate,:ven_no,:retn_emp,:voucher_no,:remark,:invoice_no)";
            ora.AddParameters(":retn_no",vrm.Retn_No);
            ora.AddParameters(":in_no",vrm.In_No);
            ora.AddParameters(":ven_no", vrm.ven_mast.Ven_No);
            ora.AddParameters(":retn_emp",vrm.Retn_Emp);
            ora.AddParameters(":voucher_no",vrm.Voucher_No);
            ora.AddParameters(":remark",vrm.Remark);
            ora.AddParameters(":invoice_no",vrm.Invoice_No);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Changes only voucher_no. Once voucher_no is non-null, the header drops out of
        /// SelectByUnCheck and can appear in the two SelectByCheck queries, which also require
        /// confirm_mark = 'Y'.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Ven_Retn_M vrm)
        {
            ora.Sql = "update ven_retn_m set voucher_no = :voucher_no where retn_no = :retn_no";
            ora.AddParameters(":voucher_no", vrm.Voucher_No);
            ora.AddParameters(":retn_no", vrm.Retn_No);
            return ora.ExecuteSQLString();
        }
        #endregion
        #region 查询 Select
        public static Ven_Retn_M SelectByRetn_No(string retn_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Because this is an inner join with ven_retn_d, a header with no detail lines returns
            // no row at all. Otherwise the group by collapses the lines to one row whose
            // sum_amount is their total; for example, lines of 30 and 12.5 give 42.5.
            ora.Sql = "select m.retn_no,m.in_no,m.retn_date,m.ven_no,m.retn_emp,m.voucher_no,m.remark,m.invoice_no,sum(d.amount) as sum_amount from ven_retn_m m,ven_retn_d d where m.retn_no = :retn_no and m.retn_no = d.retn_no group by  m.retn_no,m.in_no,m.retn_date,m.ven_no,m.retn_emp,m.voucher_no,m.remark,m.invoice_no ";
            ora.AddParameters(":retn_no",retn_no);
            return CreateInstance(ora.ExecuteDataTable()); 
        }
        public static List<Ven_Retn_M> SelectByIn_No(string in_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select retn_no,in_no,retn_date,ven_no,retn_emp,voucher_no,remark,invoice_no from ven_retn_m where in_no = :in_no order by retn_no ";
            ora.AddParameters(":in_no", in_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Retn_M> SelectByVenNo_Date(string ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // between includes both ends, so a retn_date equal to d2 is kept. Sum_Amount is not
            // selected here.
            ora.Sql = "select retn_no,in_no,retn_date,ven_no,retn_emp,voucher_no,remark,invoice_no from ven_retn_m where ven_no = :ven_no and retn_date between :d1 and  :d2 order by retn_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Retn_M> SelectByUnCheck(string ven_no,DateTime d1,DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Uses the same inner join and sum as SelectByRetn_No, limited to the vendor, the date
            // range and headers with no voucher_no.
            ora.Sql = "select m.retn_no,in_no,retn_date,ven_no,retn_emp,voucher_no,remark,invoice_no,sum(d.amount) as sum_amount from ven_retn_m m,ven_retn_d d where ven_no = :ven_no and m.retn_no = d.retn_no and retn_date between :d1 and  :d2 and m.voucher_no is null group by m.retn_no,m.in_no,m.retn_date,m.ven_no,m.retn_emp,m.voucher_no,m.remark,m.invoice_no order by retn_date";
            ora.AddParameters(":ven_no",ven_no);
            ora.AddParameters(":d1",d1);
            ora.AddParameters(":d2",d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Retn_M> SelectByCheck_Unvoice(string ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Keeps confirmed headers that have a voucher and whose retn_no is not a sheet_no in
            // vend_invoice for this vendor. :ven_no appears twice in the SQL but is added once.
            // Only the listed columns are selected, so fields such as retn_emp and remark are not
            // in the result.
            ora.Sql = "select m.retn_no,in_no,m.voucher_no,retn_date,ven_no,sum(d.amount) as sum_amount from ven_retn_m m,ven_retn_d d where ven_no = :ven_no and m.retn_no = d.retn_no and m.confirm_mark = 'Y'and retn_date between :d1 and  :d2 and m.voucher_no is not null and m.retn_no not in(select sheet_no from vend_invoice where ven_no = :ven_no) group by m.retn_no,m.in_no,m.voucher_no,m.retn_date,m.ven_no order by retn_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Retn_M> SelectByCheck_Voice(string ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // The join with vend_invoice on sheet_no gives one row per return for each distinct
            // invoice number, date and amount. Amount receives the invoice's amount, while
            // Sum_Amount receives the detail total.
            ora.Sql = "select m.retn_no,in_no,m.voucher_no,retn_date,m.ven_no,sum(d.amount) as sum_amount,i.invoice_no,i.invoice_date,i.amount from ven_retn_m m,ven_retn_d d,vend_invoice i where M.ven_no = :ven_no and m.retn_no = d.retn_no and m.retn_no = i.sheet_no and m.confirm_mark = 'Y'and m.retn_date between :d1 and  :d2 and m.voucher_no is not null group by m.retn_no,m.in_no,m.voucher_no,m.retn_date,m.ven_no,i.invoice_no,i.invoice_date,i.amount order by retn_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
