/*
 * Reads stock-check detail lines from Oracle and turns each result row into an F_Chk_D through the
 * DataEntryBase helpers. Every query follows the same steps: create a provider, set Sql, add the
 * named parameters, then pass the DataTable from ExecuteDataTable to CreateInstances for a list or
 * to CreateInstance for a single record. The two status queries join the chk_m header so they can
 * filter on its confirm_mark. The chk_no queries read chk_d alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.FASTVIEW
{
 public class F_Chk_D:DataEntryBase<F_Chk_D>
    {
        public F_Chk_D()
        {
        }

        public F_Chk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }
        public string Chk_No { get; set; }
        /// <summary>
        /// Filled only by the two status queries, which take it from chk_m. The chk_no queries do
        /// not select it.
        /// </summary>
        public DateTime Edit_Date { get; set; }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string Store_No { get; set; }
        public decimal Stk_Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Chk_Qty { get; set; }
        public decimal Chk_Cost { get; set; }
        public decimal Err_Qty { get; set; }
        public decimal Err_Amount { get; set; }
        public string Reason { get; set; }


        #region public static List<F_Chk_D> SelectByStatus_Date(string status,DateTime d1,DateTime d2)
        /// <summary>
        /// Returns the lines of checks whose header has confirm_mark equal to status and edit_date
        /// between d1 and d2. Oracle BETWEEN includes both ends, so a row dated exactly d2 is kept.
        /// An Oracle DATE carries a time, so a d2 at midnight leaves out later times on that day.
        /// Sorting by edit_date and then chk_no keeps each check's lines together.
        /// </summary>
        public static List<F_Chk_D> SelectByStatus_Date(string status, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql=
                @"select d.chk_no,m.edit_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason
                    from chk_d d,chk_m m
                        where m.chk_no = d.chk_no and m.confirm_mark = :status and m.edit_date between :d1 and :d2 order by m.edit_date,m.chk_no";
           
            ora.AddParameters(":status", status);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);

            return CreateInstances(ora.ExecuteDataTable());

        }

        #endregion

        #region public static List<F_Chk_D> SelectByStatus(string status)
        /// <summary>
        /// Uses the same join and order as SelectByStatus_Date but has no date window, so it
        /// returns every line of every check with that status.
        /// </summary>
        public static List<F_Chk_D> SelectByStatus(string status)
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql =
                @"select d.chk_no,m.edit_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason
                    from chk_d d,chk_m m
                        where m.chk_no = d.chk_no and m.confirm_mark = :status order by m.edit_date,m.chk_no";

            ora.AddParameters(":status", status);
            return CreateInstances(ora.ExecuteDataTable());

        }

        #endregion

        #region public static List<F_Chk_D> SelectByChkNo(string chk_no)
        /// <summary>
        /// Returns all lines of one check, sorted by pdc_0 to pdc_4, then fin_no, then store_no.
        /// </summary>
        public static List<F_Chk_D> SelectByChkNo(string chk_no)
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql =
                @"select chk_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason
                    from chk_d where chk_no = :chk_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no";

            ora.AddParameters(":chk_no", chk_no);
            return CreateInstances(ora.ExecuteDataTable());

        }

        #endregion

        #region public static F_Chk_D SelectByChkNo(string chk_no,string store_no,Pdc_Info_Detail pi)
        /// <summary>
        /// Looks up the line for one product in one store of a check. The product key comes from
        /// pi, and its Kind_NO is bound as pdc_0. When nothing matches, CreateInstance receives a
        /// table with no rows.
        /// </summary>
        public static F_Chk_D SelectByChkNo(string chk_no,string store_no,Pdc_Info_Detail pi)
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql =
                @"select chk_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,stk_qty,price,chk_qty,chk_cost,err_qty,err_amount,reason
                    from chk_d where chk_no = :chk_no and store_no = :store_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and
                    pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";

            ora.AddParameters(":chk_no", chk_no);
            ora.AddParameters(":pdc_0", pi.Kind_NO);
            ora.AddParameters(":pdc_1", pi.Pdc_1);
            ora.AddParameters(":pdc_2", pi.Pdc_2);
            ora.AddParameters(":pdc_3", pi.Pdc_3);
            ora.AddParameters(":pdc_4", pi.Pdc_4);
            ora.AddParameters(":fin_no", pi.Fin_No);
            ora.AddParameters(":store_no", store_no);

            return CreateInstance(ora.ExecuteDataTable());


        }

        #endregion



    }

}
