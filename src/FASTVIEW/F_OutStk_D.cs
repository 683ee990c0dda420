/*
 * Reads delivery lines from out_stk_d into F_OutStk_D instances. It returns either all lines of
 * one delivery with product names and sizes, or the latest lines a customer received for one
 * product. Both methods build the query on a new provider, bind named parameters and map the
 * result through DataEntryBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.FASTVIEW
{
    public class F_OutStk_D:DataEntryBase<F_OutStk_D>
    {
        public F_OutStk_D()
        {
        }

        public F_OutStk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }
        /// <summary>
        /// Selected only by SelectByLastPrice_PdcInfo, which takes it from out_stk_m.
        /// </summary>
        public DateTime Dlv_Date { get; set; }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string Dlv_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public string Kind_Name { get; set; }
        public string Kind_Grade { get; set; }
        public string Pdc_Name_C { get; set; }
        public string Pdc_Size { get; set; }
        public string Fin_Name_C { get; set; }

        #region public static List<F_OutStk_D> SelectByDlvNo(string dlv_no)

        /// <summary>
        /// Inner joins to wir_kind, pdc_kind, pdc_size and fin_mast supply Kind_Name, Kind_Grade,
        /// Pdc_Name_C, Pdc_Size and Fin_Name_C. A line without a match in any of these tables is
        /// left out.
        /// </summary>
        public static List<F_OutStk_D> SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql=@"select dlv_no,pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,qty,price,kind_name,
                        kind_grade,pdc_name_c,pdc_size,fin_name_c from out_stk_d d,wir_kind, pdc_kind k, pdc_size s, fin_mast f
                        where dlv_no = :dlv_no and d.pdc_0 = kind_no and d.pdc_1 = k.pdc_1 and d.pdc_2 = s.pdc_2 and
                        d.pdc_3 = s.pdc_3 and d.pdc_4 = s.pdc_4 and d.fin_no = f.fin_no
                        order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            ora.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(ora.ExecuteDataTable());

        }

        #endregion


        #region public static F_OutStk_D SelectByLastPrice_PdcInfo(string cst_no, Pdc_Info_Detail sd)
        /// <summary>
        /// The subquery finds the highest dlv_no among this customer's deliveries that contain the
        /// product, and the outer query returns that delivery's lines for the same product. Highest
        /// means by Oracle's comparison of dlv_no, not by dlv_date. sd.Kind_NO is bound as pdc_0.
        /// </summary>
        public static F_OutStk_D SelectByLastPrice_PdcInfo(string cst_no, Pdc_Info_Detail sd)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select m.dlv_no,m.dlv_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost from out_stk_d d,out_stk_m m 
                 where m.dlv_no in( select max(m.dlv_no) from out_stk_d t,out_stk_m m where m.dlv_no = t.dlv_no and m.cst_no = :cst_no and  
 pdc_0 = :pdc_0 and
                     pdc_1 = :pdc_1 and
                     pdc_2 = :pdc_2 and
                     pdc_3 = :pdc_3 and
                     pdc_4 = :pdc_4 and
                     fin_no  = :fin_no) and
                      pdc_0 = :pdc_0 and
                     pdc_1 = :pdc_1 and
                     pdc_2 = :pdc_2 and
                     pdc_3 = :pdc_3 and
                     pdc_4 = :pdc_4 and
                     fin_no  = :fin_no and
                     d.dlv_no = m.dlv_no ";

            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":pdc_0", sd.Kind_NO);
            ora.AddParameters(":pdc_1", sd.Pdc_1);
            ora.AddParameters(":pdc_2", sd.Pdc_2);
            ora.AddParameters(":pdc_3", sd.Pdc_3);
            ora.AddParameters(":pdc_4", sd.Pdc_4);
            ora.AddParameters(":fin_no", sd.Fin_No);
            // The table holds more than one row if that delivery lists the product more than once,
            // and no row if the customer never received it.
            return CreateInstance(ora.ExecuteDataTable());
 
        }

        #endregion


    }

}
