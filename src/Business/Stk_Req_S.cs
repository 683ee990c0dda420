/*
 * Maps stk_req_s, the shipped quantities of a goods request per store, keyed by request number,
 * product key and store. Rows built from a DataTable fetch their Stk_Req_M master by Req_No.
 * Insert_Rool writes one row on the provider the caller passes in and returns its ExecuteSQLString
 * result.
 */
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Stk_Req_S : Pdc_Info_Nbase<Stk_Req_S>
    {
        public Stk_Req_S() { }
        public Stk_Req_S(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // One further query per row; the Req_No column must be a non-null string, since
            // casting DBNull to string throws.
            stk_Req_m = Stk_Req_M.SelectByReq_No((string)table.Rows[rowIndex]["Req_No"]);
        }
        /// <summary>
        /// 請貨單主檔
        /// </summary>
        public Stk_Req_M stk_Req_m { get; set; }
        /// <summary>
        /// 倉別
        /// </summary>
        public string Store_No { get; set; }
        /// <summary>
        /// 出貨數量
        /// </summary>
        public decimal  Down_Qty { get; set; }
        public static bool Insert_Rool(IDataProvider ora, Stk_Req_S ss)
        {
            ora.Sql = "insert into stk_Req_s(Req_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   store_no,"
                + "                   down_qty)"
                + " values("
                + ":Req_no,"
                + ":pdc_0,"
                + ":pdc_1,"
                + ":pdc_2,"
                + ":pdc_3,"
                + ":pdc_4,"
                + ":fin_no,"
                + ":store_no,"
                + ":down_qty)";
            // stk_Req_m must be set, because its Req_No is part of the key. The product key comes
            // from the flat Pdc_0 to Fin_No properties.
            ora.AddParameters(":Req_no", ss.stk_Req_m.Req_No);
            ora.AddParameters(":pdc_0", ss.Pdc_0);
            ora.AddParameters(":pdc_1", ss.Pdc_1);
            ora.AddParameters(":pdc_2", ss.Pdc_2);
            ora.AddParameters(":pdc_3", ss.Pdc_3);
            ora.AddParameters(":pdc_4", ss.Pdc_4);
            ora.AddParameters(":fin_no", ss.Fin_No);
            ora.AddParameters(":store_no", ss.Store_No);
            ora.AddParameters(":down_qty", ss.Down_Qty);
            return ora.ExecuteSQLString();
        }

    }
}
