/*
 * Reads purchase receipt lines from view_pur_product for one vendor over a date range that
 * includes both ends. It returns them either line by line or summed per product with a readable
 * product name. Both queries bind the same three parameters.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Interface;
using DataProvider;

using Components.Public;

namespace Components.View
{
    /// <summary>
    /// Gets the six part-code properties from Pdc_Info_Nbase and adds the purchase and vendor
    /// fields.
    /// </summary>
    public class View_Pur_Product : Pdc_Info_Nbase<View_Pur_Product>
    {
        public View_Pur_Product()
        {
        }
        public View_Pur_Product(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        //   purchase_m & purchase_d Table Field
        public string Sheet_No { get; set; }
        public DateTime D_Date { get; set; }
        public string Ven_No { get; set; }
        public string Ven_Abbr { get; set; }
        
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public string Pdc_Name { get; set; }
        public string Pdc_Size { get; set; }

        #region 구매입고 내역 -조회

        /// <summary>
        /// One row per view line, sorted by d_date.
        /// </summary>
        public static List<View_Pur_Product> SelectByVen_Date(string ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider provider = DataEntryBase<View_Pur_Product>.CreateOracleProvider();
            provider.Sql =
                " select sheet_no,d_date,ven_no,ven_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount from view_pur_product " +
                " where ven_no = :ven_no " +
                "   and d_date between :d1 and :d2 " +
                " order by d_date";

            provider.AddParameters(":ven_no", ven_no);
            provider.AddParameters(":d1", d1);
            provider.AddParameters(":d2", d2);

            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<View_Pur_Product> SelectByVen_Date_Pdc(string ven_no, DateTime d1, DateTime d2)
        {
            IDataProvider provider = DataEntryBase<View_Pur_Product>.CreateOracleProvider();
            // pdc_name joins kind, product and finish names with two spaces. Decode adds 'Class:'
            // and the grade only when kind_grade is not null, so kind "A", product "B", finish "C"
            // with no grade gives "A  B  C  ". The select list returns pdc_2 to pdc_4 but not
            // pdc_0, pdc_1 or fin_no, which are folded into pdc_name. qty and amount are summed
            // per group.
            provider.Sql =
                " select m.ven_no,m.ven_abbr,w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| decode(w.kind_grade,null,null,'Class:'||w.kind_grade) pdc_name,s.pdc_size,s.pdc_2,s.pdc_3,s.pdc_4,sum(m.qty) qty,sum(amount) amount  " +
                " from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                " (select ven_no,ven_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount from view_pur_product  " + 
                "   where ven_no = :ven_no " +
                "     and d_date between :d1 and :d2) m " +
                " where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " +
                " group by m.ven_no,m.ven_abbr,w.kind_name,w.kind_grade,p.pdc_name_c,s.pdc_size,s.pdc_2,s.pdc_3,s.pdc_4,f.fin_name_c " +
                " order by ven_abbr,pdc_name,pdc_2,pdc_3,pdc_4";

            provider.AddParameters(":ven_no", ven_no);
            provider.AddParameters(":d1", d1);
            provider.AddParameters(":d2", d2);

            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion
    }
}
