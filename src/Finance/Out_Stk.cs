/*
 * Totals the out_stk_d lines of one delivery into a single amount and cost_amt.
 */
using System.Data;
using Components.Public;
using Interface;

namespace Components.Finance
{
    public class Out_Stk : DataEntryBase<Out_Stk>
    {
        public Out_Stk() { }
        public Out_Stk(DataTable table, int rowIndex) : base(table, rowIndex)
        {

        }

        public string Dlv_No { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost_Amt { get; set; }

        public static Out_Stk SelectByDlvNo_CostAmt(string dlv_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // Lines with amounts 10 and 15 sum to 25. Because of group by, a delivery with no
            // lines returns no row at all rather than a row of nulls.
            provider.Sql = "select dlv_no , sum(amount) as amount ,sum(cost_amt) as cost_amt from out_stk_d where dlv_no = :dlv_no group by dlv_no";
            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
