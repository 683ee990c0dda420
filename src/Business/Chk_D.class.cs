/*
 * Holds one line of chk_d under a Chk_M header, with Pdc_0 to Pdc_4 and Fin_No coming from the
 * Pdc_Info_Nbase base. SelectByChkNo returns every line of one chk_no. Building each line runs
 * Chk_M.SelectByChkNo again for the header, so a result of n lines costs n more header queries.
 * Insert_Rool writes one line on a provider supplied by the caller and returns what
 * ExecuteSQLString reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProvider.Entity;
using DataProvider;
using System.Data;
using Interface;
using Components.Public;

namespace Components.Business
{
    public class Chk_D : Pdc_Info_Nbase<Chk_D>
    {
        public Chk_D() { }

        public Chk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // The cast to String throws InvalidCastException if Chk_No is DBNull, so every table
            // passed here needs a non-null Chk_No column.
            this.chk_m = Chk_M.SelectByChkNo((String)table.Rows[rowIndex]["Chk_No"]);
        }

        public Chk_M chk_m { get; set; }
        public string Store_No { get; set; }
        public decimal Stk_Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Chk_Qty { get; set; }
        public decimal Chk_Cost { get; set; }
        public decimal Err_Qty { get; set; }
        public decimal Err_Amount { get; set; }
        public string Reason { get; set; }

        public static Boolean Insert_Rool(IDataProvider ora, Chk_D cd)
        {
            ora.Sql = "insert into chk_d(chk_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason) "
                + "values(:chk_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:stk_qty,:price,:chk_qty,:chk_cost,:err_qty,:err_amount,:reason)";
            // The header supplies chk_no, so cd.chk_m must be set or this line throws
            // NullReferenceException.
            ora.AddParameters(":chk_no", cd.chk_m.Chk_No);
            ora.AddParameters(":pdc_0", cd.Pdc_0);
            ora.AddParameters(":pdc_1", cd.Pdc_1);
            ora.AddParameters(":pdc_2", cd.Pdc_2);
            ora.AddParameters(":pdc_3", cd.Pdc_3);
            ora.AddParameters(":pdc_4", cd.Pdc_4);
            ora.AddParameters(":fin_no", cd.Fin_No);
            ora.AddParameters(":store_no", cd.Store_No);
            ora.AddParameters(":stk_qty", cd.Stk_Qty);
            ora.AddParameters(":price", cd.Price);
            ora.AddParameters(":chk_qty", cd.Chk_Qty);
            ora.AddParameters(":chk_cost", cd.Chk_Cost);
            ora.AddParameters(":err_qty", cd.Err_Qty);
            ora.AddParameters(":err_amount", cd.Err_Amount);
            ora.AddParameters(":reason", cd.Reason);
            return ora.ExecuteSQLString();
        }

        public static List<Chk_D> SelectByChkNo(String chk_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // Lines come back sorted by the five pdc columns, then fin_no, then store_no, so rows
            // that share all pdc and fin_no values sit together, ordered by store_no.
            provider.Sql = "select chk_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason from chk_d "
                    + "where chk_no = :chk_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no";
            provider.AddParameters(":chk_no", chk_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
