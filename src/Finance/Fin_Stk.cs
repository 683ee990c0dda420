/*
 * Reads two derived facts about a delivery: the distinct invoice numbers recorded against it in
 * fin_stk_y, and one more than its highest kind_no in fin_stk_d.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;

namespace Components.Finance
{
    public class Fin_Stk : DataEntryBase<Fin_Stk>
    {
        public Fin_Stk() { }
        public Fin_Stk(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {

        }
        public string Invoice_No { get; set; }
        public string Dlv_No { get; set; }
        public string Invoice_Code { get; set; }
        public decimal Kind_No { get; set; }

        public static List<Fin_Stk> SelectByDlvNo(string dlv_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // Only invoice_no is selected, so the other properties keep their defaults. Lines
            // sharing an invoice collapse into one entry.
            provider.Sql = "select distinct(invoice_no) as invoice_no from fin_stk_y where dlv_no = :dlv_no";
            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(provider.ExecuteDataTable());
        }

        public static Fin_Stk SelectByMaxKind_No(string dlv_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // The aggregate always returns exactly one row. Lines with kind_no 1, 2 and 5 give 6,
            // while a delivery with no lines gives null.
            provider.Sql = "select max(kind_no) + 1 as kind_no  from fin_stk_d where dlv_no = :dlv_no";
            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
