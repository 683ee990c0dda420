/*
 * Reads stock movement rows from stk_io for a date range. Rows are filtered by the first character
 * of their code and by any product-key parts the caller supplies. SelectByCode_Pdc builds the
 * extra query text with pdc_where_sql and binds its values with pdc_where_parameters. The two
 * helpers test the same six arguments in the same way, so every placeholder added to the text gets
 * exactly one value. Results are ordered by code and then the product key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Stk_Io : Pdc_Info_Nbase<Stk_Io>
    {
        public Stk_Io() { }
        public Stk_Io(DataTable table, int rowIndex)
            : base(table, rowIndex) { }
        /// <summary>
        /// YY, MM and DD hold the date parts as separate strings; the query joins them into one
        /// date for the range test.
        /// </summary>
        public string YY { get; set; }
        public string MM { get; set; }
        public string DD { get; set; }
        public string Sheet_No { get; set; }
        public string Code { get; set; }
        public decimal Qty { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
        public static List<Stk_Io> SelectByCode_Pdc(string code, string pdc_0, string pdc_1
            , string pdc_2, string pdc_3, string pdc_4, string fin_no, DateTime d1, DateTime d2)
        {
            // Holds only the filters for non-empty arguments. It must stay paired with
            // pdc_where_parameters so that every placeholder gets a value.
            string pdc_where = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            IDataProvider ora = CreateOracleProvider();
            // The date is formed by concatenating the yy, mm and dd columns and compared with :d1
            // and :d2 inclusively. instr keeps a row when the first character of its code occurs
            // anywhere in the :code argument: with "AB", codes starting with A or B pass and one
            // starting with C does not.
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,yy,mm,dd,sheet_no,code,qty,amount,cost from stk_io "
                + "where to_date(yy||mm||dd,'yyyy-mm-dd') between :d1 and :d2 and instr(:code,substr(code,1,1),1)>0 "
                + pdc_where
                + "order by code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":code", code);
            ora.AddParameters(":d1", d1);            
            ora.AddParameters(":d2", d2);            
            pdc_where_parameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Each filter starts with "and" and ends with a space, so the filters chain onto the
        /// preceding text in any combination. With only pdc_0 "W" and fin_no "F1" given, the result
        /// is " and pdc_0 = :pdc_0 and fin_no = :fin_no ".
        /// </summary>
        private static string pdc_where_sql(
            string pdc_0,
            string pdc_1,
            string pdc_2,
            string pdc_3,
            string pdc_4,
            string fin_no)
        {
            string pdc_where = null;
            if (pdc_0 != "")
            {
                pdc_where = " and pdc_0 = :pdc_0 ";
            }

            if (pdc_1 != "")
            {
                pdc_where = pdc_where + "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                pdc_where = pdc_where + "and pdc_2 = :pdc_2 ";
            }

            if (pdc_3 != "")
            {
                pdc_where = pdc_where + "and pdc_3 = :pdc_3 ";
            }

            if (pdc_4 != "")
            {
                pdc_where = pdc_where + "and pdc_4 = :pdc_4 ";
            }

            if (fin_no != "")
            {
                pdc_where = pdc_where + "and fin_no = :fin_no ";
            }            
            return pdc_where;
        }
        /// <summary>
        /// Must test exactly the same conditions as pdc_where_sql. A null argument is not equal to
        /// "", so it adds both the filter and a null parameter.
        /// </summary>
        private static void pdc_where_parameters(
            IDataProvider ora,
            string pdc_0,
            string pdc_1,
            string pdc_2,
            string pdc_3,
            string pdc_4,
            string fin_no)
        {
            if (pdc_0 != "")
            {
                ora.AddParameters(":pdc_0", pdc_0);
            }
            if (pdc_1 != "")
            {
                ora.AddParameters(":pdc_1", pdc_1);
            }
            if (pdc_2 != "")
            {
                ora.AddParameters(":pdc_2", pdc_2);
            }
            if (pdc_3 != "")
            {
                ora.AddParameters(":pdc_3", pdc_3);
            }
            if (pdc_4 != "")
            {
                ora.AddParameters(":pdc_4", pdc_4);
            }
            if (fin_no != "")
            {
                ora.AddParameters(":fin_no", fin_no);
            }
        }
    }
}
