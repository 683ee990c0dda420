/*
 * Summarises invoiced quantity and amount per customer and per acc_kind_1 over an invoice date
 * range. SelectByDatetime_SaleInvoice runs one aggregate query and turns each result row into an
 * entry. The row constructor then loads the matching Cst_Mast and Acc_Kind_1 records, which adds
 * two further queries for every row in the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;

namespace Components.Business
{
    public class Sale_Invoice : DataEntryBase<Sale_Invoice>
    {
        public Sale_Invoice() { }

        public Sale_Invoice(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // The row must carry string values in Cst_No and Acc_Kind_1_No, because the direct
            // casts throw on DBNull.
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
            acc_kind_1 = Dictionary.Acc_Kind_1.SelectByKindNo((string)table.Rows[rowIndex]["Acc_Kind_1_No"]);
        }

        public Cst_Mast cst_mast
        {
            get;
            set;
        }
        public Dictionary.Acc_Kind_1 acc_kind_1
        {
            get;
            set;
        }
        public decimal Sum_Qty
        {
            get;
            set;
        }
        public decimal Sum_Amount
        {
            get;
            set;
        }

        public static List<Sale_Invoice> SelectByDatetime_SaleInvoice(DateTime d1, DateTime d2)
        {
            IDataProvider dp = CreateOracleProvider();
            // Dispatch lines whose dlv_no appears as a sheet_no in cust_invoice within the range
            // add their qty and amount. Return lines whose retn_no appears there subtract theirs
            // through the negated columns. Each line is then joined through pdc_info and
            // acc_kind_3 to its acc_kind_1 and summed. For example, 10 dispatched and 3 returned
            // for one customer and kind give sum_qty 7. The aliases sum_qty and sum_amount line up
            // with the Sum_Qty and Sum_Amount properties.
            dp.Sql = "select a.cst_no,a.cst_abbr,d.acc_kind_1_no,d.acc_kind_1_name,"
                          + "sum(e.qty) as sum_qty,sum(e.amount) as sum_amount from "
                          + "cst_mast a,pdc_info b,acc_kind_3 c,acc_kind_1 d, "
                          + "(select cst_no,b.pdc_0,b.pdc_1,b.pdc_2,b.pdc_3,b.pdc_4,b.fin_no,b.qty,"
                          + "b.amount as amount from out_stk_m m, out_stk_d b where m.dlv_no = b.dlv_no and "
                          + "m.dlv_no in(select distinct sheet_no from cust_invoice where invoice_date "
                          + "between :d1 and :d2) union all select cst_no,b.pdc_0,b.pdc_1,b.pdc_2,b.pdc_3,b.pdc_4,b.fin_no,-b.qty,"
                          + "-b.amount as amount from cst_retn_m m, cst_retn_d b where m.retn_no = b.retn_no and m.retn_no in "
                          + "(select distinct sheet_no from cust_invoice where invoice_date between :d1 and :d2) ) e where "
                          + "a.cst_no=e.cst_no and b.acc_kind_no= c.acc_kind_3_no and c.acc_kind_1_no = d.acc_kind_1_no and "
                          + "b.pdc_0=e.pdc_0 and b.pdc_1=e.pdc_1 and b.pdc_2=e.pdc_2 and b.pdc_3=e.pdc_3 and b.pdc_4= e.pdc_4 and "
                          + "b.fin_no=e.fin_no group by a.cst_no,a.cst_abbr,d.acc_kind_1_no,d.acc_kind_1_name "
                          + "order by a.cst_abbr,d.acc_kind_1_name";
           
            // Both union branches use the same two bounds, so the dispatch side and the return
            // side cover the same invoice dates.
            dp.AddParameters(":d1", d1);
            dp.AddParameters(":d2", d2);
            return CreateInstances(dp.ExecuteDataTable());
        }
    }
}
