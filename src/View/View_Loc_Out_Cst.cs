/*
 * Reads rows from the view_loc_out_cst Oracle view and returns them as View_Loc_Out_Cst entities,
 * either row by row or summed per customer and salesperson over a date range, a year or a span of
 * months. Each query method builds its SQL text by appending optional filter fragments, binds the
 * placeholders those fragments introduced under the same tests, and maps the result table with
 * DataEntityBase.CreateInstances. A sale_emp of null or "*" drops the salesperson filter. The
 * amount, profit and rate bounds are skipped when negative and are otherwise written into the SQL
 * as literal numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.View
{
    public class View_Loc_Out_Cst : DataEntryBase<View_Loc_Out_Cst>
    {
        public View_Loc_Out_Cst() { }
         
        public View_Loc_Out_Cst(DataTable table, int rowIndex) : base(table, rowIndex) { }

        /// <summary>
        /// Each query selects only some of these columns, so which properties carry query data
        /// depends on the method that was called.
        /// </summary>
        public string Code { get; set; }
        public string Sheet_No { get; set; }
        public string Sales_Emp { get; set; }
        public string Team_No { get; set; }
        public DateTime D_Date { get; set; }
        public string Cst_No { get; set; }
        public string Cst_Abbr { get; set; }
        public decimal Cost_Amt { get; set; } 
        public decimal Amount { get; set; }
        public decimal Profit_Rate { get; set; }
        public decimal Profit { get; set; }
        public string EMPNM { get; set; }
        public string c_date { get; set; }

        /// <summary>
        /// Sums amount, cost and profit per customer and salesperson within d1..d2 inclusive, then
        /// filters those totals in an outer query. Profit_rate is
        /// (sum(amount)-sum(cost_amt))/sum(amount), rounded to four places and multiplied by 100,
        /// and is 0 when amount sums to 0. For amount 200 and cost 150 it is 0.25*100 = 25, so a5
        /// and a6 are compared on that percentage scale.
        /// </summary>
        public static List<View_Loc_Out_Cst> SelectBySaleEmp_Date_Total(string sale_emp,string cst_no, DateTime d1, DateTime d2,
                                                                  decimal a1, decimal a2, decimal a3,
                                                                  decimal a4, decimal a5, decimal a6)
        {
            string s1 = null;
            if (sale_emp != null)
            {
                if (sale_emp != "*")
                    s1 = "where sales_emp = :sales_emp ";
            }
            // Unlike the salesperson test, a null cst_no is not skipped here: the condition is
            // added and bound to an empty string below.
            if (cst_no != "*")
                s1 += "and cst_no = :cst_no ";
            if (a1 >= 0)
                s1 += "and amount >= " + a1.ToString() + " ";
            if (a2 >= 0)
                s1 += "and amount <= " + a2.ToString() + " ";
            if (a3 >= 0)
                s1 += "and profit >= " + a3.ToString() + " ";
            if (a4 >= 0)
                s1 += "and profit <= " + a4.ToString() + " ";
            if (a5 >= 0)
                s1 += "and profit_rate  >= " + a5.ToString() + " ";
            if (a6 >= 0)
                s1 += "and profit_rate <= " + a6.ToString() + " ";
            // Every fragment after the first starts with "and", so when no salesperson filter
            // opened the clause, the leading "and" is swapped for "where". For sale_emp "*",
            // cst_no "*", a1 = 100 and the other bounds -1, "and amount >= 100 " becomes "where
            // amount >= 100 ".
            if (s1 != null)
                if (s1.Substring(0, 3) == "and")
                    s1 = "where " + s1.Remove(0, 3);
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select cst_no,cst_abbr,sales_emp,empnm,amount,cost_amt, profit,profit_rate from" + 
                      "(select cst_no,cst_abbr,sales_emp,empnm,sum(amount) as amount,sum(cost_amt) as cost_amt,"+
                      "sum(profit) as profit,round(decode(sum(amount),0,0,(sum(amount)-sum(cost_amt))/sum(amount)),4) * " +
                      "100 as profit_rate from view_loc_out_cst t where d_date between :d1 and :d2 "+
                      "group by cst_no,cst_abbr,sales_emp,empnm ) " + s1 + " order by empnm,cst_no" ;
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            // These tests mirror the fragment tests above, so each placeholder in the SQL gets one
            // bound value.
            if (sale_emp != null && sale_emp != "*")
                idp.AddParameters(":sales_emp", sale_emp);
            if (cst_no != "*")
                idp.AddParameters(":cst_no", cst_no ?? "");

            return DataEntityBase<View_Loc_Out_Cst>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Returns ungrouped view rows within d1..d2 inclusive. Here null, not "*", skips the
        /// customer filter, and the bounds compare against the view's own profit and profit_rate
        /// columns rather than recomputed totals.
        /// </summary>
        public static List<View_Loc_Out_Cst> SelectBySaleEmp_Date(string sale_emp,string cst_no, DateTime d1, DateTime d2, 
                                                                  decimal a1, decimal a2, decimal a3, 
                                                                  decimal a4, decimal a5, decimal a6)
        {
            string s = null;
            if (sale_emp != null)                           
                if (sale_emp != "*")                       
                    s = " and sales_emp = :sales_emp";
            if (cst_no != null)                  
                s += " and cst_no = :cst_no";
            string s1 = null;
            if (a1 >= 0) 
                s1 = " and amount >= " + a1.ToString();
            if (a2 >= 0) 
                s1 += " and amount <= " + a2.ToString();
            if (a3 >= 0) 
                s1 += " and profit >= " + a3.ToString();
            if (a4 >= 0) 
                s1 += " and profit <= " + a4.ToString();
            if (a5 >= 0) 
                s1 += " and profit_rate  >= " + a5.ToString();
            if (a6 >= 0) 
                s1 += " and profit_rate <= " + a6.ToString();
            // Both fragments start with " and", so they follow the date condition directly; a null
            // fragment concatenates as nothing.
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select cst_no,cst_abbr,empnm,sheet_no,amount,cost_amt,d_date, profit, profit_rate " +
                      "from view_loc_out_cst t where d_date between :d1 and :d2 " + 
                      s + s1+
                      "  order by empnm,cst_no";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (sale_emp != null && sale_emp != "*")
                idp.AddParameters(":sales_emp", sale_emp);
            if (cst_no != null)
                idp.AddParameters(":cst_no", cst_no);

            return DataEntityBase<View_Loc_Out_Cst>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Totals amount per customer and salesperson name for one year. d1 is compared with
        /// to_char(d_date,'yyyy'), so it must be a four-digit year string.
        /// </summary>
        public static List<View_Loc_Out_Cst> SelectBySaleEmp_Year_Total(string sale_emp,string d1)
        {
            string s = null;
            if (sale_emp != null)
                if (sale_emp != "*")
                    s = " and sales_emp = :sales_emp";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select cst_no,cst_abbr,empnm,sum(amount) as amount  from view_loc_out_cst t " +
                      " where to_char(d_date,'yyyy' ) = :d1 " +
                      s +" group by cst_no,cst_abbr,empnm " +
                      "  order by empnm,cst_no";
            idp.AddParameters(":d1", d1);
            if (sale_emp != null && sale_emp != "*")
                idp.AddParameters(":sales_emp", sale_emp);

            return DataEntityBase<View_Loc_Out_Cst>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Totals amount per customer, salesperson name and calendar month. Both dates are reduced
        /// to 'yyyymm' strings before comparing, so their day parts are ignored and both end months
        /// are included. c_date carries the 'yyyy-mm' label of each row's month.
        /// </summary>
        public static List<View_Loc_Out_Cst> SelectBySaleEmp_Month_Total(string sale_emp, DateTime d1,DateTime d2)
        {
            string s = null;
            if (sale_emp != null)
                if (sale_emp != "*")
                    s = " and sales_emp = :sales_emp";
 
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select cst_no,cst_abbr,empnm,sum(amount) as amount,to_char(d_date,'yyyy-mm') as c_date from view_loc_out_cst t " +
                     " where to_char(d_date,'yyyymm') between to_char(:d1,'yyyymm') and to_char(:d2,'yyyymm')   " +
                      s + " group by cst_no,cst_abbr,empnm,to_char(d_date,'yyyy-mm') " +
                      "  order by empnm,cst_no";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (sale_emp != null && sale_emp != "*")
                idp.AddParameters(":sales_emp", sale_emp);

            return DataEntityBase<View_Loc_Out_Cst>.CreateInstances(idp.ExecuteDataTable());
        }
    }
}
