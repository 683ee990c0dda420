/*
 * Maps stk_m, one stock record per product key (the five pdc columns plus fin_no) holding
 * quantity, unit price and total amount. It offers insert, update, delete and several reads. Each
 * method gets a provider from CreateOracleProvider itself rather than taking one from the caller.
 * The write methods read the key from the object's nested product parts and report success only
 * when exactly one row is affected. The reads turn the returned table into objects through
 * CreateInstance or CreateInstances.
 */
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Stk_M : PdcInfo_Base<Stk_M>
    {
        public Stk_M() { }
        /// <summary>
        /// Unlike the detail classes with flat Pdc_0 properties, this type reaches its key through
        /// the nested wir_kind, pdc_kind, pdc_size and fin_mast parts.
        /// </summary>
        public Stk_M(DataTable table, int rowIndex)
            : base(table, rowIndex) { }
        /// <summary>
        /// 現存數量
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// 單價
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 總成本
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 安全量
        /// </summary>
        public decimal Safe_Qty { get; set; }

        /// <summary>
        /// Writes qty, price and amount but not Safe_Qty. Returns true only when ExecuteNonQuery
        /// reports one row; any other count gives false.
        /// </summary>
        public static bool Insert(Stk_M m)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into stk_m(pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   qty,"
                + "                   price,"
                + "                   amount)"
                + " values("
                + ":pdc_0,"
                + ":pdc_1,"
                + ":pdc_2,"
                + ":pdc_3,"
                + ":pdc_4,"
                + ":fin_no,"
                + ":qty,"
                + ":price,"
                + ":amount)";

            // The key comes from wir_kind, pdc_kind, pdc_size and fin_mast; if any of them is
            // null, NullReferenceException is thrown before the statement runs.
            ora.AddParameters(":qty", m.Qty);
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            ora.AddParameters(":price", m.Price);
            ora.AddParameters(":amount", m.Amount);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Overwrites qty, price and amount with the object's values instead of adding to them, so
        /// the caller must pass the new totals. If no row has the key, zero rows change, the method
        /// returns false, and nothing is inserted.
        /// </summary>
        public static bool Update(Stk_M m)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update stk_m set qty = :qty, price = :price, amount = :amount where pdc_0 = :pdc_0 and "
            + "                   pdc_1 = :pdc_1 and "
            + "                   pdc_2 = :pdc_2 and "
            + "                   pdc_3 = :pdc_3 and "
            + "                   pdc_4 = :pdc_4 and "
            + "                   fin_no  = :fin_no";
            ora.AddParameters(":qty", m.Qty);
            ora.AddParameters(":price", m.Price);
            ora.AddParameters(":amount", m.Amount);
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Removes the row with the object's key; only the key parts of m are read. Returns false
        /// when no row matched.
        /// </summary>
        public static bool Delete(Stk_M m)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete stk_m where pdc_0 = :pdc_0 and "
                + "                   pdc_1 = :pdc_1 and "
                + "                   pdc_2 = :pdc_2 and "
                + "                   pdc_3 = :pdc_3 and "
                + "                   pdc_4 = :pdc_4 and "
                + "                   fin_no  = :fin_no";
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Returns every stk_m row with no filter and no ORDER BY, so row order is whatever the
        /// database gives.
        /// </summary>
        public static List<Stk_M> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,"
                + "                   pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   qty,"
                + "                   price,"
                + "                   amount"
                + " from stk_m ";

            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 依據庫存有.無
        /// </summary>
        public static List<Stk_M> SelectByStock_Qty()
        {
            // Keeps only rows with qty above zero, sorted by the full key. Together with
            // SelectByStock_NoQty (qty <= 0) this splits the table, except that a row with null
            // qty matches neither, since an SQL comparison with null is never true.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   qty,"
                + "                   price,"
                + "                   amount"
                + " from stk_m where qty >0 order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            return CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Stk_M> SelectByStock_NoQty()
        {
            // Returns rows with zero or negative qty, in the same key order as SelectByStock_Qty.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   qty,"
                + "                   price,"
                + "                   amount"
                + " from stk_m where qty <= 0 order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Looks up one record by the six key values passed as plain strings, unlike the write
        /// methods, which read them from nested parts. All six must match exactly.
        /// </summary>
        public static Stk_M SelectByPdc123456(string pdc_0,
            string pdc_1,
            string pdc_2,
            string pdc_3,
            string pdc_4,
            string fin_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,"
                + "                   pdc_1,"
                + "                   pdc_2,"
                + "                   pdc_3,"
                + "                   pdc_4,"
                + "                   fin_no,"
                + "                   qty,"
                + "                   price,"
                + "                   amount"
                + " from stk_m where pdc_0 = :pdc_0 and "
                + "                   pdc_1 = :pdc_1 and "
                + "                   pdc_2 = :pdc_2 and "
                + "                   pdc_3 = :pdc_3 and "
                + "                   pdc_4 = :pdc_4 and "
                + "                   fin_no  = :fin_no";
            ora.AddParameters(":pdc_0", pdc_0);
            ora.AddParameters(":pdc_1", pdc_1);
            ora.AddParameters(":pdc_2", pdc_2);
            ora.AddParameters(":pdc_3", pdc_3);
            ora.AddParameters(":pdc_4", pdc_4);
            ora.AddParameters(":fin_no", fin_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
    }
}
