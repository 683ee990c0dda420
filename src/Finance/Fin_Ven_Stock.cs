/*
 * Vendor counterpart of Fin_Cst_Stock: loads all fin_ven_stock rows ordered by vendor number and
 * resolves each vendor through Ven_Mast.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using Components.Business;

namespace Components.Finance
{
    public class Fin_Ven_Stock : DataEntryBase<Fin_Ven_Stock>
    {
        public Fin_Ven_Stock() { }
        public Fin_Ven_Stock(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Each row costs one extra vendor query, and a null Ven_No makes the cast throw.
            ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["Ven_No"]);
        }
        public Ven_Mast ven_mast { get; set; }
        public decimal M30 { get; set; }
        public decimal M60 { get; set; }
        public decimal M90 { get; set; }
        public decimal M100 { get; set; }
        public static List<Fin_Ven_Stock> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            // The class has no Ven_No property, so ven_no is read only by the constructor.
            provider.Sql = "select ven_no,m30,m60,m90,m100 from fin_ven_stock order by ven_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
