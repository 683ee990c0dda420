/*
 * Looks up one line of stk_req_d by its request number together with a six-part product key taken
 * from a Pdc_Info_Detail. It opens its provider with CreateOracleProvider rather than the
 * CreateOracleHQ used by the other classes here, and it offers no writes.
 */
using System.Linq;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;
using Components.Public;

namespace Components.FASTVIEW
{
    public class F_Stk_Req_D : DataEntryBase<F_Stk_Req_D>
    {
        public F_Stk_Req_D() { }
        public F_Stk_Req_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Req_No{ get; set; }
        public string Pdc_0{ get; set; }
        public string Pdc_1{ get; set; }
        public string Pdc_2{ get; set; }
        public string Pdc_3{ get; set; }
        public string Pdc_4{ get; set; }
        public string Fin_No{ get; set; }
        /// <summary>
        /// Req_Qty and Prepare_Qty are decimals, so fractional quantities keep their digits.
        /// </summary>
        public decimal Req_Qty{ get; set; }
        public decimal Prepare_Qty { get; set; }
        public string Status { get; set; }

        public static F_Stk_Req_D SelectByReqNo_PrdNo(string req_no,Pdc_Info_Detail pi)
        {
            IDataProvider dpd = CreateOracleProvider();
            // All seven columns must match with =, so if any key part reaches the database as NULL
            // the comparison is never true and no row is found.
            dpd.Sql = "select req_no," +
                      "pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no," +
                      "req_qty,cost,price,prepare_qty,pack_remark,status " +
                      "from stk_req_d where req_no = :req_no and   " +
                      "pdc_0 = :pdc_0 and   "+
                      "pdc_1 = :pdc_1 and   " +
                      "pdc_2 = :pdc_2 and   " +
                      "pdc_3 = :pdc_3 and   " +
                      "pdc_4 = :pdc_4 and   " +
                      "fin_no  = :fin_no";
            dpd.AddParameters(":req_no", req_no);
            // pdc_0 is bound from Kind_NO, not from a property named Pdc_0; the other parts come
            // from properties with matching names.
            dpd.AddParameters(":pdc_0", pi.Kind_NO);
            dpd.AddParameters(":pdc_1", pi.Pdc_1);
            dpd.AddParameters(":pdc_2", pi.Pdc_2);
            dpd.AddParameters(":pdc_3", pi.Pdc_3);
            dpd.AddParameters(":pdc_4", pi.Pdc_4);
            dpd.AddParameters(":fin_no", pi.Fin_No);
            return DataEntityBase<F_Stk_Req_D>.CreateInstance(dpd.ExecuteDataTable());
        }
    }
}
