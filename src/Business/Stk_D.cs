/*
 * Reads and writes stock quantity rows in stk_d, where a row is identified by the six product key
 * columns pdc_0 to pdc_4 and fin_no together with store_no. The key values are read from the
 * wir_kind, pdc_kind, pdc_size and fin_mast objects on the entry or on a Dictionary.Pdc_Info, so
 * those objects must be set before any keyed call. Several queries choose stores by the first
 * character of store_no: some keep stores whose first character occurs in a given string, and one
 * skips them. Some of these queries sum qty across the chosen stores into a single entry that
 * carries no store number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    /// <summary>
    /// 商品库存资料
    /// </summary>
    public class Stk_D : Public.PdcInfo_Base<Stk_D>
    {
        public Stk_D() { }

        public Stk_D(DataTable table, int rowIndex)
            : base(table, rowIndex) { }

        public Stk_M stk_m
        {
            get;
            set;
        }

        public String Store_No
        {
            get;
            set;
        }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal Qty
        {
            get;
            set;
        }


        /// <summary>
        /// Writes a new row from the entry's key objects, Store_No and Qty, without checking for an
        /// existing row at that key; Update_Rool is the path for a row that is already present.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Stk_D d)
        {
            ora.Sql = "insert into stk_d(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty) values(:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty)";
            ora.AddParameters(":qty", d.Qty);
            ora.AddParameters(":pdc_0", d.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", d.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", d.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", d.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", d.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", d.fin_mast.Fin_No);
            ora.AddParameters(":store_no", d.Store_No);
            return ora.ExecuteSQLString();
        }

        public static bool Update_Rool(IDataProvider ora, Stk_D m)
        {
            // Overwrites qty rather than adding to it, for one product key in one store, so the
            // caller must supply the new total. If no row matches, nothing changes.
            ora.Sql = "update stk_d set qty = :qty where pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and store_no = :store_no";
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            ora.AddParameters(":store_no", m.Store_No);
            ora.AddParameters(":qty", m.Qty);
            return ora.ExecuteSQLString();
        }

        public static bool Update_Store(string old_store_no, string new_store_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Moves every stock row from one store number to another. It uses its own provider, so
            // it does not join a caller's statement sequence.
            dp.Sql = "update stk_d set store_no = :new_store_no where store_no = :old_store_no";
            dp.AddParameters(":old_store_no", old_store_no);
            dp.AddParameters(":new_store_no",new_store_no);
            // True when at least one row changed, so false means no row had old_store_no.
            return dp.ExecuteNonQuery() > 0;
        }
    

        public static bool Update_Pdc_Store(IDataProvider ora, String pdc0,  String pdc1, String pdc2,  String pdc3,  String pdc4,  String finno, String old_store, string new_store)
        {
            // Uses the same full key match as Update_Rool but rewrites store_no instead of qty.
            // The key arrives as separate strings rather than through an entry, and old_store is
            // bound to :store_no.
            ora.Sql = "update stk_d set store_no = :new_store where pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and store_no = :store_no";
            ora.AddParameters(":pdc_0", pdc0);
            ora.AddParameters(":pdc_1", pdc1);
            ora.AddParameters(":pdc_2", pdc2);
            ora.AddParameters(":pdc_3", pdc3);
            ora.AddParameters(":pdc_4", pdc4);
            ora.AddParameters(":fin_no", finno);
            ora.AddParameters(":store_no", old_store);
            ora.AddParameters(":new_store", new_store);
            return ora.ExecuteSQLString();
        }


        public static bool Delete(Stk_D m)
        {
            IDataProvider dp = CreateOracleProvider();
            dp.Sql = "delete stk_d where pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and store_no = :store_no";
            dp.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", m.fin_mast.Fin_No);
            dp.AddParameters(":store_no", m.Store_No);
            // Reports success only when exactly one row was deleted, so zero matching rows and
            // several matching rows both give false.
            return dp.ExecuteNonQuery() == 1;
        }


        public static List<Stk_D> SelectByStoreNo(String store_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Rows come back in product key order. store_no is not in the sort because all rows
            // share the one store.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d where store_no = :store_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            dp.AddParameters(":store_no",store_no);
            return CreateInstances(dp.ExecuteDataTable());
        }

        public static List<Stk_D> SelectByAll()
        {
            IDataProvider dp = CreateOracleProvider();
            // Reads the whole table with no filter, in the same product key order.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            return CreateInstances(dp.ExecuteDataTable());
        }



        public ///仓库库存
       static List<Stk_D> SelectByStatusStoreno(String store_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Keeps rows whose store_no begins with a character that occurs anywhere in the passed
            // string. For example, "AB" keeps stores A1 and B7 but not C3. Here :store_no is the
            // filter string, not a single store number.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d " +
                                    "where instr(:store_no,substr(store_no,1,1)) > 0 " +
                                    "order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            dp.AddParameters(":store_no", store_no);
            return CreateInstances(dp.ExecuteDataTable());

        }

        ///按pdc_info读取库存资料
        public static Stk_D SelectByPrd_Store(Dictionary.Pdc_Info m, string store_no)
        {
            // A full key match, so it targets the single row for one product in one store.
            IDataProvider dp = CreateOracleProvider();
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d " +
                                    "where pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and store_no = :store_no";

            dp.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", m.fin_mast.Fin_No);
            dp.AddParameters(":store_no", store_no);
            return CreateInstance(dp.ExecuteDataTable());
        }

        ///销售订单审核时库存不包含销，备样加回委出包收入的库存
        public static List<Stk_D> SelectByPrdUse_Status(Dictionary.Pdc_Info p)
        {
            // Each character of this string is tested as a store prefix. The query's = 0 test
            // keeps only stores whose first character is not in it. This string is the one in
            // SelectByPrdNo_Status with two more characters at the end, so stores starting with
            // those two characters are excluded here but are not counted there.
            String status = "销备样加回委出包收入返退";
            IDataProvider dp = CreateOracleProvider();
            // A row with a null store_no is also left out, because instr then yields null rather
            // than 0. Rows come back one per store, ordered by store_no.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty from stk_d where instr(:store_no,substr(store_no,1,1),1) = 0 " +
                                                                "and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no order by store_no";
            dp.AddParameters(":pdc_0", p.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", p.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", p.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", p.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", p.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", p.fin_mast.Fin_No);
            dp.AddParameters(":store_no", status);
            return CreateInstances(dp.ExecuteDataTable());

           
        }

        ///各仓库库存
        public static Stk_D SelectByStore_SumQty(Dictionary.Pdc_Info pi, String store_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Sums qty over all stores that pass the first-character filter into one row per
            // product key, so the result has no store_no. With the key fully bound there is at
            // most one group. For example, A1 holding 5 and B2 holding 3, with filter "AB", give
            // qty 8.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,sum(qty) as qty from stk_d "
                 + "where instr(:store_no,substr(store_no,1,1)) > 0 and  pdc_0 = :pdc_0 and  "
                 + "pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no "
                 + "group by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            dp.AddParameters(":store_no", store_no);
            dp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(dp.ExecuteDataTable());
        }
        ///各仓库库存
        public static List<Stk_D> SelectByStore_Qty(Dictionary.Pdc_Info pi, String store_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Uses the same filter as SelectByStore_SumQty but leaves the rows unsummed, one per
            // matching store, with store_no included.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty from stk_d "
                 + "where instr(:store_no,substr(store_no,1,1)) > 0 and  pdc_0 = :pdc_0 and  "
                 + "pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            dp.AddParameters(":store_no", store_no);
            dp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstances(dp.ExecuteDataTable());
        }


        public static Stk_D SelectByStore_Nor_Qty(Dictionary.Pdc_Info pi)
        {
            IDataProvider dp = CreateOracleProvider();
            // Sums qty for one product key over stores whose first character has an ascii code
            // below 32768. No caller-supplied filter string is involved.
            dp.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,sum(qty) as qty from stk_d "
                 + "where ascii(substr(store_no,1,1))< 32768 and  pdc_0 = :pdc_0 and  "
                 + "pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no "
                 + "group by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            dp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(dp.ExecuteDataTable());
        }

        public static Stk_D SelectByPrdNo_Status(Dictionary.Pdc_Info pi)
        {
            // Stores whose first character occurs in this string are summed into one row. This is
            // the inclusive counterpart of the exclusion in SelectByPrdUse_Status, whose string
            // carries two extra trailing characters.
            String status = "销备样加回委出包收入";
            IDataProvider dp = CreateOracleProvider();
            dp.Sql = "select  pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,sum(qty) as qty from stk_d where instr(:store_no,substr(store_no,1,1),1)>0 " +
                     "and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no " +
                     "group by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            dp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            dp.AddParameters(":store_no", status);
            return CreateInstance(dp.ExecuteDataTable());
            
        }
    }
}
