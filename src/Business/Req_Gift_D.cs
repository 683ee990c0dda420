/*
 * Represents gift request lines, each linked to its Req_Gift_M header through reg_gift_m and
 * carrying a product key, a kind_no, requested, checked and approved quantities, a cost and an
 * amount. Lines are inserted and updated on a provider the caller owns, and read back either for a
 * whole request or for one request and kind pair.
 */
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;
using System.Data;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Req_Gift_D:PdcInfo_Base<Req_Gift_D>
    {
        public Req_Gift_D() { }
        public Req_Gift_D(DataTable table,int rowIndex):base(table,rowIndex)
        {
            // Each loaded line fetches its header with Req_Gift_M.SelectByReqNo; a DBNull Req_No
            // makes the cast throw.
            reg_gift_m = Req_Gift_M.SelectByReqNo((string)table.Rows[rowIndex]["Req_No"]);
        }

        public Req_Gift_M reg_gift_m { get; set; }

        /// <summary>
        /// This value is separate from wir_kind.Kind_No: it fills the kind_no column, while
        /// wir_kind.Kind_No fills pdc_0.
        /// </summary>
        public decimal Kind_No { get; set; }

        public decimal Req_Qty { get; set; }

        public decimal Cost { get; set; }

        public decimal Amount { get; set; }

        public decimal Chk_Qty { get; set; }

        public decimal App_Qty { get; set; }

        public string Remark { get; set; }

        public static bool Insert_Rool(IDataProvider ora, Req_Gift_D rgd)
        {
            // Only the key columns, kind_no and req_qty are inserted; cost, amount, chk_qty and
            // app_qty are written by Update_Rool.
            ora.Sql = "insert into req_gift_d(kind_no,req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,req_qty) values(:kind_no,:req_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:req_qty)";
            ora.AddParameters(":req_no",rgd.reg_gift_m.Req_No);
            ora.AddParameters(":pdc_0", rgd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",rgd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2",rgd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",rgd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4",rgd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",rgd.fin_mast.Fin_No);
            ora.AddParameters(":req_qty",rgd.Req_Qty);
            ora.AddParameters(":kind_no",rgd.Kind_No);
            return ora.ExecuteSQLString();
        }

        public static bool Update_Rool(IDataProvider ora, Req_Gift_D rgd)
        {
            // Rows are matched by req_no and kind_no only, not by the product key, so every row
            // sharing that pair is updated.
            ora.Sql = "update req_gift_d set chk_qty = :chk_qty,app_qty = :app_qty,cost = :cost,amount = :amount where req_no = :req_no and kind_no = :kind_no";
            ora.AddParameters(":req_no",rgd.reg_gift_m.Req_No);
            ora.AddParameters(":kind_no",rgd.Kind_No);
            ora.AddParameters(":chk_qty",rgd.Chk_Qty);
            ora.AddParameters(":app_qty",rgd.App_Qty);
            ora.AddParameters(":cost", rgd.Cost);
            ora.AddParameters(":amount",rgd.Amount);
            return ora.ExecuteSQLString();
        }

        public static List<Req_Gift_D> SelectByReqNo(string req_no)
        {
            IDataProvider ora = DataEntryBase<Req_Gift_D>.CreateOracleProvider();
            ora.Sql = "select kind_no,req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,amount,cost,req_qty,chk_qty,app_qty from req_gift_d where req_no = :req_no";
            ora.AddParameters(":req_no",req_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        public static Req_Gift_D SelectByReq_Kind(string req_no, decimal kind_no)
        {
            IDataProvider ora = DataEntryBase<Req_Gift_D>.CreateOracleProvider();
            // Returns a single line for the req_no and kind_no pair, the same pair Update_Rool
            // uses to find rows.
            ora.Sql = "select kind_no,req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,amount,cost,req_qty,chk_qty,app_qty from req_gift_d where req_no = :req_no and kind_no = :kind_no";
            ora.AddParameters(":kind_no",kind_no);
            ora.AddParameters(":req_no",req_no);
            return CreateInstance(ora.ExecuteDataTable());
        }


    }
}
