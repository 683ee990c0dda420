/*
 * Represents request lines keyed by req_no plus the product key pdc_0 to pdc_4 and fin_no, each
 * carrying a price, an amount, a cost and requested, checked and approved quantities. Insert_Rool
 * adds a line on the caller's provider, and Update writes the checked and approved quantities to
 * the line with the same key. The two selects read either all lines of a request or the one line
 * matching a Pdc_Info. Each loaded line fetches its Req_Cret_M header, which in turn looks up its
 * Out_Stk_M.
 */
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
using System.Data;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Req_Cret_D : PdcInfo_Base<Req_Cret_D>
    {
        public Req_Cret_D() { }
        public Req_Cret_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Req_No must be a string in the row, because the direct cast throws on DBNull.
            req_cret_m = Req_Cret_M.SelectByReqNo((string)table.Rows[rowIndex]["Req_No"]);
        }

        public Req_Cret_M req_cret_m { get; set; }

        public decimal Price { get; set; }

        public decimal Amount { get; set; }

        public decimal Cost { get; set; }

        public decimal Cost_Amt { get; set; }

        public decimal Req_Qty { get; set; }

        public decimal Chk_Qty { get; set; }

        public decimal App_Qty { get; set; }

        public static bool Insert_Rool(IDataProvider ora, Req_Cret_D rcd)
        {
            // chk_qty and app_qty are not inserted here; Update is what writes them.
            ora.Sql = "insert into req_cret_d(req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,amount,cost,cost_amt,req_qty) values(:req_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:price,:amount,:cost,:cost_amt,:req_qty)";
            ora.AddParameters(":req_no",rcd.req_cret_m.Req_No);
            ora.AddParameters(":pdc_0", rcd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",rcd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2",rcd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",rcd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4",rcd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",rcd.fin_mast.Fin_No);
            ora.AddParameters(":req_qty",rcd.Req_Qty);
            ora.AddParameters(":cost",rcd.Cost);
            ora.AddParameters(":price",rcd.Price);
            ora.AddParameters(":amount",rcd.Amount);
            ora.AddParameters(":cost_amt",rcd.Cost_Amt);
            return ora.ExecuteSQLString();
        }

        public static bool Update(Req_Cret_D rcd)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_D>.CreateOracleProvider();
            // All seven key columns must match, so req_cret_m and every product reference on rcd
            // (wir_kind, pdc_kind, pdc_size, fin_mast) must be set. The result is true only when
            // exactly one row changed.
            ora.Sql = "update req_cret_d set chk_qty = :chk_qty,app_qty = :app_qty where req_no = :req_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            ora.AddParameters(":req_no",rcd.req_cret_m.Req_No);
            ora.AddParameters(":pdc_0",rcd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",rcd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2",rcd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",rcd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4",rcd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",rcd.fin_mast.Fin_No);
            ora.AddParameters(":chk_qty",rcd.Chk_Qty);
            ora.AddParameters(":app_qty",rcd.App_Qty);
            return ora.ExecuteNonQuery() == 1;
        }

        public static List<Req_Cret_D> SelectByReqNo(string req_no)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_D>.CreateOracleProvider();
            // Ordering by the full product key returns the lines grouped by pdc_0 and then by each
            // finer level.
            ora.Sql = "select req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,amount,cost,cost_amt,req_qty,chk_qty,app_qty from req_cret_d where req_no = :req_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":req_no", req_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        public static Req_Cret_D SelectByReqNo_PdcInfo(string req_no, Pdc_Info pi)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_D>.CreateOracleProvider();
            // Finds one line of a request by the product key taken from pi, with pi.wir_kind
            // supplying pdc_0; pi's product references must all be set.
            ora.Sql = "select req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,amount,cost,cost_amt,req_qty,chk_qty,app_qty from req_cret_d where req_no = :req_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            ora.AddParameters(":req_no", req_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2",pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4",pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",pi.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }


    }
}
