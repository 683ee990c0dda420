/*
 * Keeps fin_stk_y, which holds delivery lines tagged with an invoice number and code. Callers can
 * file lines under an invoice, rename an invoice, and list lines by invoice or by delivery. As in
 * Fin_Stk_D, each row read fetches its delivery header and product, two extra queries per line,
 * and inserts read the delivery number and product codes from those nested objects. Every list
 * comes back ordered by dlv_no and then kind_no.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using Components.Business;
using Components.Dictionary;

namespace Components.Finance
{
    public class Fin_Stk_Y : DataEntryBase<Fin_Stk_Y>
    {
        public Fin_Stk_Y() { }
        public Fin_Stk_Y(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            out_stk_m = Out_Stk_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
            // Dlv_No and all six code columns must hold strings; a null would make these casts
            // throw.
            pdc_info = Pdc_Info.SelectByPdc123456((string)table.Rows[rowIndex]["Pdc_0"], (string)table.Rows[rowIndex]["Pdc_1"], (string)table.Rows[rowIndex]["Pdc_2"], (string)table.Rows[rowIndex]["Pdc_3"], (string)table.Rows[rowIndex]["Pdc_4"], (string)table.Rows[rowIndex]["Fin_No"]);
        }
        public Pdc_Info pdc_info { get; set; }
        public Out_Stk_M out_stk_m { get; set; }
        public string Invoice_Code { get; set; }
        public string Invoice_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
        public decimal Cost_Amt { get; set; }
        public decimal Retn_Qty { get; set; }
        public decimal Sale_Cost { get; set; }
        /// <summary>
        /// Together with dlv_no, kind_no numbers a line within its delivery, and the query methods
        /// order by it.
        /// </summary>
        public decimal Kind_No { get; set; }

        /// <summary>
        /// Renames invoice old_invoice_no to new_invoice_no on every line carrying it, across all
        /// deliveries and invoice codes. True if any line matched.
        /// </summary>
        public static bool Update(string old_invoice_no, string new_invoice_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update fin_stk_y set invoice_no = :invo2 where invoice_no = :invo1";
            provider.AddParameters(":invo1", old_invoice_no);
            provider.AddParameters(":invo2", new_invoice_no);
            // Passing the same number for both arguments still counts the matched rows, so the
            // call returns true whenever that number exists.
            return provider.ExecuteNonQuery() > 0;
        }

        public static bool Insert(Fin_Stk_Y fy)
        {
            IDataProvider provider = CreateOracleProvider();
            // Unlike Fin_Stk_D.Insert, every value, including amount and cost_amt, is copied from
            // fy as given. Nothing is recomputed, so the caller must supply consistent totals.
            provider.Sql = "insert into fin_stk_y(dlv_no,kind_no,invoice_no,invoice_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost) values(:dlv_no,:kind_no,:invoice_no,:invoice_code,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:qty,:price,:amount,:cost,:cost_amt,:retn_qty,:sale_cost)";
            // out_stk_m, pdc_info and the wir_kind, pdc_kind, pdc_size and fin_mast parts of
            // pdc_info must all be set, or these reads throw.
            provider.AddParameters(":dlv_no", fy.out_stk_m.Dlv_No);
            provider.AddParameters(":invoice_no", fy.Invoice_No);
            provider.AddParameters(":invoice_code", fy.Invoice_Code);
            provider.AddParameters(":kind_no", fy.Kind_No);
            provider.AddParameters(":pdc_0", fy.pdc_info.wir_kind.Kind_No);
            provider.AddParameters(":pdc_1", fy.pdc_info.pdc_kind.Pdc_1);
            provider.AddParameters(":pdc_2", fy.pdc_info.pdc_size.Pdc_2);
            provider.AddParameters(":pdc_3", fy.pdc_info.pdc_size.Pdc_3);
            provider.AddParameters(":pdc_4", fy.pdc_info.pdc_size.Pdc_4);
            provider.AddParameters(":fin_no", fy.pdc_info.fin_mast.Fin_No);
            provider.AddParameters(":qty", fy.Qty);
            provider.AddParameters(":price", fy.Price);
            provider.AddParameters(":amount", fy.Amount);
            provider.AddParameters(":cost", fy.Cost);
            provider.AddParameters(":cost_amt", fy.Cost_Amt);
            provider.AddParameters(":retn_qty", fy.Retn_Qty);
            provider.AddParameters(":sale_cost", fy.Sale_Cost);
            // True only when exactly one row was added.
            return provider.ExecuteNonQuery() == 1;
        }

        public static List<Fin_Stk_Y> SelectByInvoiceNo(string invoice_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // Matches the number under any invoice code, so equal numbers filed under different
            // codes come back together.
            provider.Sql = "select dlv_no,invoice_no,invoice_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no from fin_stk_y where invoice_no = :invoice_no order by dlv_no,kind_no";
            provider.AddParameters(":invoice_no", invoice_no);
            return CreateInstances(provider.ExecuteDataTable());
        }

        public static List<Fin_Stk_Y> SelectByInvoiceNo_Code(string invoice_no, string invoice_code)
        {
            IDataProvider provider = CreateOracleProvider();
            // Narrows the match to one invoice number under one invoice code.
            provider.Sql = "select dlv_no,invoice_no,invoice_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no from fin_stk_y where invoice_no = :invoice_no and   invoice_code = :invoice_code order by dlv_no,kind_no";
            provider.AddParameters(":invoice_no", invoice_no);
            provider.AddParameters(":invoice_code", invoice_code);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Fin_Stk_Y> SelectByDlvNo(string dlv_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // With dlv_no fixed, the ordering reduces to kind_no.
            provider.Sql = "select dlv_no,invoice_no,invoice_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no from fin_stk_y where dlv_no = :dlv_no order by dlv_no,kind_no";
            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
