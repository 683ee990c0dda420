/*
 * Maps stk_req_d, the lines of a 請貨單, each holding a product key with requested, prepared and
 * costed quantities and a preparation status. Lines are inserted and updated on a provider the
 * caller supplies. The update adds to the prepared quantity and recomputes the status in the same
 * statement. Rows built from a DataTable fetch their Stk_Req_M master by Req_No. The two queries
 * return either all lines of a request in key order or the single line for one product.
 */
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Stk_Req_D : PdcInfo_Base<Stk_Req_D>
    {
        public Stk_Req_D() { }
        public Stk_Req_D(DataTable table, int rowIndex)
            : base(table, rowIndex) 
        {
            // Runs one further query per row to attach the master. The Req_No column must hold a
            // non-null string, or the cast throws InvalidCastException.
            stk_req_m = Stk_Req_M.SelectByReq_No((string)table.Rows[rowIndex]["Req_No"]);
        }
        /// <summary>
        /// 請貨單主檔
        /// </summary>
        public Stk_Req_M stk_req_m { get; set; }
        /// <summary>
        /// 訂貨量
        /// </summary>
        public decimal Req_Qty { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public decimal Cost { get; set; }
        /// <summary>
        /// 備貨量
        /// </summary>
        public decimal Prepare_qty { get; set; }
        /// <summary>
        /// 單價
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 備貨狀態(Y已完成,N尚未備貨,F備貨中)
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 出貨備註
        /// </summary>
        public string Pack_Remark { get; set; }
        /// <summary>
        /// Inserts a line with its requested quantity, cost, price, remark and status. prepare_qty
        /// is not in the column list, so it takes the column default, or null if there is none. The
        /// caller sets Status and must supply m.stk_req_m, whose Req_No becomes part of the key.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Stk_Req_D m)
        {
            ora.Sql = "insert into stk_req_d(req_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   req_qty,"
                + "                   cost,"
                + "                   price,"
                + "                   pack_remark,"
                + "                   status)"
                + " values("
                + ":req_no,"
                + ":pdc_0,"
                + ":pdc_1,"
                + ":pdc_2,"
                + ":pdc_3,"
                + ":pdc_4,"
                + ":fin_no,"
                + ":req_qty,"
                + ":cost,"
                + ":price,"
                + ":pack_remark,"
                + ":status)";
            ora.AddParameters(":req_no", m.stk_req_m.Req_No);
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            ora.AddParameters(":req_qty", m.Req_Qty);
            ora.AddParameters(":cost", m.Cost);
            ora.AddParameters(":price", m.Price);
            ora.AddParameters(":pack_remark", m.Pack_Remark);
            ora.AddParameters(":status", m.Status);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Adds qty to prepare_qty instead of replacing it, so two calls with 3 add 6 in total. SQL
        /// evaluates every SET expression from the row as it was before the update, so the CASE
        /// compares req_qty with the old prepare_qty plus qty. With req_qty 10 and prepare_qty 4,
        /// qty 6 gives 10 and status 'Y', while qty 3 gives 7 and 'F'. Any total other than
        /// req_qty, above or below, sets 'F'. 'N' is never written here.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora,
            string reqno,
            string pdc0,
            string pdc1,
            string pdc2,
            string pdc3,
            string pdc4,
            string finno,
            decimal qty )
        {
            ora.Sql = "update stk_req_d set prepare_qty = prepare_qty + :prepare_qty,"
                + "status = case when req_qty = prepare_qty + :prepare_qty then 'Y' else 'F' end " 
                + "where req_no = :req_no and "
                + "      pdc_0 = :pdc_0 and "
                + "      pdc_1 = :pdc_1 and "
                + "      pdc_2 = :pdc_2 and "
                + "      pdc_3 = :pdc_3 and "
                + "      pdc_4 = :pdc_4 and "
                + "      fin_no  = :fin_no";
            ora.AddParameters(":req_no", reqno);
            ora.AddParameters(":pdc_0", pdc0);
            ora.AddParameters(":pdc_1", pdc1);
            ora.AddParameters(":pdc_2", pdc2);
            ora.AddParameters(":pdc_3", pdc3);
            ora.AddParameters(":pdc_4", pdc4);
            ora.AddParameters(":fin_no", finno);
            ora.AddParameters(":prepare_qty", qty);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Returns all lines of one request, including prepare_qty and status, ordered by product
        /// key.
        /// </summary>
        public static List<Stk_Req_D> SelectByReqNo(string req_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select req_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   req_qty,"
                + "                   cost,"
                + "                   price,"
                + "                   prepare_qty,"
                + "                   pack_remark,"
                + "                   status"
                + " from stk_req_d where req_no = :req_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":req_no", req_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Matches one line by request number and by the product key taken from the parts of pi,
        /// which must all be non-null. The result is built by CreateInstance.
        /// </summary>
        public static Stk_Req_D SelectByReqNo_PrdNo(string req_no, Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select req_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   req_qty,"
                + "                   cost,"
                + "                   price,"
                + "                   prepare_qty,"
                + "                   pack_remark,"
                + "                   status"
                + " from stk_req_d where req_no = :req_no and "
             + "       pdc_0 = :pdc_0 and "
             + "       pdc_1 = :pdc_1 and "
             + "       pdc_2 = :pdc_2 and "
             + "       pdc_3 = :pdc_3 and "
             + "       pdc_4 = :pdc_4 and "
             + "       fin_no  = :fin_no";

            ora.AddParameters(":req_no", req_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }
    
    }
}
