/*
 * Reads per-customer rows of four numeric columns from fin_cst_stock, and can run the database
 * function that fills that table. Each loaded row also fetches its customer record by Cst_No.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;

namespace Components.Finance
{
    public class Fin_Cst_Stock : DataEntryBase<Fin_Cst_Stock>
    {
        public Fin_Cst_Stock() { }
        public Fin_Cst_Stock(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Every row loaded runs a separate customer lookup, so SelectByAll issues one extra
            // query per customer. A null Cst_No makes the string cast throw.
            cst_mast = Business.Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        public Business.Cst_Mast cst_mast { get; set; }
        public decimal M30 { get; set; }
        public decimal M60 { get; set; }
        public decimal M90 { get; set; }
        public decimal M100 { get; set; }
        public static List<Fin_Cst_Stock> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            // The class has no Cst_No property, so cst_no is read only by the row constructor,
            // which uses it to resolve cst_mast.
            provider.Sql = "select cst_no,m30,m60,m90,m100 from fin_cst_stock order by cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
        /// <summary>
        /// Calls the database function sf_finstock_computer. Its return value is never read; the
        /// result is true when the select returns its one row.
        /// </summary>
        public static bool Finstock()
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select sf_finstock_computer from dual";
            return provider.ExecuteDataTable().Rows.Count == 1;
    }
    }
}
