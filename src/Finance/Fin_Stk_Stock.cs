/*
 * Loads every fin_stk_stock row as flat code and numeric columns, with no related lookups, sorted
 * by the six product codes.
 */
using System.Collections.Generic;
using System.Data;
using Interface;

namespace Components.Finance
{
    public class Fin_Stk_Stock : DataEntryBase<Fin_Stk_Stock>
    {
        public Fin_Stk_Stock() { }
        public Fin_Stk_Stock(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {

        }

        /// <summary>
        /// Product codes stay plain strings here, unlike the classes that resolve a Pdc_Info for
        /// each row, so loading runs just one query.
        /// </summary>
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public decimal M30 { get; set; }
        public decimal M60 { get; set; }
        public decimal M90 { get; set; }
        public decimal M120 { get; set; }
        public decimal AMOUNT { get; set; }
        public decimal M100 { get; set; }
        public decimal Price { get; set; }

        public static List<Fin_Stk_Stock> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            // Rows sort by pdc_0 through pdc_4 and then fin_no, the same six codes that identify a
            // product in Pdc_Info.SelectByPdc123456.
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,m30,m60,m90,m120,m100,price,amount from fin_stk_stock order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
