/*
 * Maps rows of the stk_down_s table, the detail lines of a 調撥單, and reads and writes them with
 * parameterized Oracle SQL. A line is keyed by down_no, the five pdc columns, fin_no and store_no.
 * A line built from a DataTable also loads its Stk_Down_M master by Down_No. The two write methods
 * run on a provider the caller passes in. The two queries each get a provider from
 * CreateOracleProvider and turn the result table into objects.
 */
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Stk_Down_S : Pdc_Info_Nbase<Stk_Down_S>
    {
        public Stk_Down_S() { }
        /// <summary>
        /// After the base constructor runs, this issues one further query per row to attach the
        /// master, so building N lines this way costs N master lookups.
        /// </summary>
        public Stk_Down_S(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // The row's Down_No column must hold a string: casting DBNull to string throws
            // InvalidCastException.
            stk_down_m = Stk_Down_M.SelectByDownNo((string)table.Rows[rowIndex]["Down_No"]);
        }
        /// <summary>
        /// 調撥單主檔
        /// </summary>
        public Stk_Down_M stk_down_m { get; set; }
        /// <summary>
        /// 倉別
        /// </summary>
        public string Store_No { get; set; }
        /// <summary>
        /// 使用者輸入數量
        /// </summary>
        public decimal PrePare_Qty { get; set; }
        /// <summary>
        /// 實際出貨數量
        /// </summary>
        public decimal Down_Qty { get; set; }
        /// <summary>
        /// 庫存數量
        /// </summary>
        public decimal StkM_Qty { get; set; }

        /// <summary>
        /// 新增一筆調撥單明細
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Stk_Down_S ss)
        {
            // Writes one line with both the requested quantity (prepare_qty) and the shipped
            // quantity (down_qty). It uses the caller's provider instead of creating one, so the
            // insert runs on whatever provider state the caller set up, and it returns that
            // provider's ExecuteSQLString result.
            ora.Sql = "insert into stk_down_s(down_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   store_no,"
                + "                   prepare_qty,"
                + "                   down_qty)"
                + " values("
                + ":down_no,"
                + ":pdc_0,"
                + ":pdc_1,"
                + ":pdc_2,"
                + ":pdc_3,"
                + ":pdc_4,"
                + ":fin_no,"
                + ":store_no,"
                + ":prepare_qty,"
                + ":down_qty)";
            // ss.stk_down_m must be set, because its Down_No is the key; a null master throws
            // NullReferenceException before any SQL runs. The product key comes from the flat
            // Pdc_0 to Fin_No properties, not from nested product parts.
            ora.AddParameters(":down_no", ss.stk_down_m.Down_No);
            ora.AddParameters(":pdc_0", ss.Pdc_0);
            ora.AddParameters(":pdc_1", ss.Pdc_1);
            ora.AddParameters(":pdc_2", ss.Pdc_2);
            ora.AddParameters(":pdc_3", ss.Pdc_3);
            ora.AddParameters(":pdc_4", ss.Pdc_4);
            ora.AddParameters(":fin_no", ss.Fin_No);
            ora.AddParameters(":store_no", ss.Store_No);
            ora.AddParameters(":prepare_qty", ss.PrePare_Qty);
            ora.AddParameters(":down_qty", ss.Down_Qty);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// 修改一筆調撥單明細
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Stk_Down_S sd)
        {
            // Changes only down_qty and leaves prepare_qty as stored. The WHERE clause uses the
            // full key including store_no, so a product held in several stores is updated one
            // store row at a time.
            ora.Sql = "update stk_down_s set down_qty = :down_qty where down_no = :down_no and "
             + "                   pdc_0 = :pdc_0 and "
             + "                   pdc_1 = :pdc_1 and "
             + "                   pdc_2 = :pdc_2 and "
             + "                   pdc_3 = :pdc_3 and "
             + "                   pdc_4 = :pdc_4 and "
             + "                   fin_no  = :fin_no and "
             + "                   store_no = :store_no";
            ora.AddParameters(":down_no", sd.stk_down_m.Down_No);
            ora.AddParameters(":pdc_0", sd.Pdc_0);
            ora.AddParameters(":pdc_1", sd.Pdc_1);
            ora.AddParameters(":pdc_2", sd.Pdc_2);
            ora.AddParameters(":pdc_3", sd.Pdc_3);
            ora.AddParameters(":pdc_4", sd.Pdc_4);
            ora.AddParameters(":fin_no", sd.Fin_No);
            ora.AddParameters(":down_qty", sd.Down_Qty);
            ora.AddParameters(":store_no", sd.Store_No);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// 依據調撥單號以及產品屬性查明細,一個產品可能會有多個倉別
        /// </summary>
        public static List<Stk_Down_S> SelectByDown_pdc(string down_no, Pdc_Info pi)
        {
            // Inner-joins each detail line to the stk_d row with the same product key and store,
            // and returns stk_d.qty as stkm_qty so it fills StkM_Qty. A line with no matching
            // stk_d row is left out. store_no is not a parameter, so one product held in three
            // stores yields three lines.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select s.down_no,"
                + "                   s.pdc_0,"
                + "                   s.pdc_1,"
                + "                   s.pdc_2,"
                + "                   s.pdc_3,"
                + "                   s.pdc_4,"
                + "                   s.fin_no,"
                + "                   s.store_no,"
                + "                   s.prepare_qty,"
                + "                   s.down_qty,"
                + "                   m.qty as stkm_qty" //實際庫存
                + " from stk_down_s s,"
                + "      stk_d m "
                + "where s.down_no = :down_no and "
                + "      s.pdc_0 = :pdc_0 and "
                + "      s.pdc_1 = :pdc_1 and "
                + "      s.pdc_2 = :pdc_2 and "
                + "      s.pdc_3 = :pdc_3 and "
                + "      s.pdc_4 = :pdc_4 and "
                + "      s.fin_no  = :fin_no and "
                + "      s.pdc_0 = m.pdc_0 and "
                + "      s.pdc_1 = m.pdc_1 and "
                + "      s.pdc_2 = m.pdc_2 and "
                + "      s.pdc_3 = m.pdc_3 and "
                + "      s.pdc_4 = m.pdc_4 and "
                + "      s.fin_no = m.fin_no and "
                + "      s.store_no = m.store_no";
            ora.AddParameters(":down_no", down_no);
            // The key is read from the parts of pi: wir_kind.Kind_No gives pdc_0, pdc_kind gives
            // pdc_1, pdc_size gives pdc_2 to pdc_4, and fin_mast gives fin_no. Each part must be
            // non-null.
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 依據調撥單號以及產品屬性查明細
        /// </summary>
        public static Stk_Down_S SelectByDwon_Pdc_Store(string down_no, Pdc_Info pi, string store_no)
        {
            // Uses the same key as SelectByDown_pdc plus store_no but has no join, so stkm_qty is
            // not in the result. The single line is built by CreateInstance from the returned
            // table.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select down_no,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   store_no,"
                + "                   prepare_qty,"
                + "                   down_qty"
                + " from stk_down_s " 
                + " where down_no = :down_no and "
                + "       pdc_0 = :pdc_0 and "
                + "       pdc_1 = :pdc_1 and "
                + "       pdc_2 = :pdc_2 and "
                + "       pdc_3 = :pdc_3 and "
                + "       pdc_4 = :pdc_4 and "
                + "       fin_no  = :fin_no and "
                + "       store_no = :store_no";
            ora.AddParameters(":down_no", down_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            ora.AddParameters(":store_no", store_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
    }
}
