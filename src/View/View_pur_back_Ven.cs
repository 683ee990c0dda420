/*
 * Lists rows of the view_pur_back_ven view as View_pur_back_Ven entities for a date range, one
 * entity per view row with vendor, sheet, date and amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.View
{
    public class View_pur_back_Ven : DataEntryBase<View_pur_back_Ven>
    {
        public View_pur_back_Ven() { }
         
        public View_pur_back_Ven(DataTable table, int rowIndex) : base(table, rowIndex) { }

        public string Sheet_No { get; set; }
        public DateTime D_Date { get; set; }
        public string Ven_No { get; set; }
        public string Ven_Abbr { get; set; }
        public decimal Amount { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Returns rows whose d_date falls between d1 and d2 inclusive, ordered by vendor
        /// abbreviation and then sheet number. No other filter applies, and both dates are always
        /// bound.
        /// </summary>
        public static List<View_pur_back_Ven> SelectByDate(DateTime d1, DateTime d2)
        {
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select ven_no,ven_abbr,sheet_no,d_date,amount  from view_pur_back_ven "+
                         "where d_date between :d1 and :d2 order by ven_abbr,sheet_no";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);

            return DataEntityBase<View_pur_back_Ven>.CreateInstances(idp.ExecuteDataTable());
        }
    }
}
