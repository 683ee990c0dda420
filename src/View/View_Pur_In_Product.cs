/*
 * Reads rows of view_pur_in_product for a date range and returns them as View_Pur_In_Product
 * entities. Results come as plain lines, as totals per vendor or per sheet, or grouped by a
 * product label built from wir_kind, pdc_kind, pdc_size and fin_mast. A ven_no of "*" means every
 * vendor. Each method adds the :ven_no condition and its bound value under the same test, so the
 * SQL and its parameters stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataProvider;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.View
{
    public class View_Pur_In_Product : Pdc_Info_Nbase<View_Pur_In_Product>
    {
        public View_Pur_In_Product() { }
        public View_Pur_In_Product(DataTable table, int rowIndex) : base(table, rowIndex) { }

        public string Sheet_No { get; set; }
        public DateTime D_Date { get; set; }
        public string Ven_No { get; set; }
        public string Ven_Abbr { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public string Pdc_Name { get; set; }
        public string Pdc_Size { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Returns the lines themselves, ordered by date. A null ven_no is not "*", so it adds the
        /// vendor condition bound to an empty string.
        /// </summary>
        public static List<View_Pur_In_Product> SelectByVen_Date_PdcInfo(string ven_no, DateTime d1, DateTime d2)
        {
            string s1 = null;
            if (ven_no != "*")
                s1 = " and ven_no = :ven_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select code,sheet_no,d_date,ven_no,ven_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount  from view_pur_in_product " +
                      "where d_date between :d1 and :d2 " + s1+ 
                      "order by d_date";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (ven_no != "*")
                idp.AddParameters(":ven_no", ven_no ?? "");
            return DataEntityBase<View_Pur_In_Product>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Totals qty and amount per vendor in d1..d2, ordered by vendor abbreviation.
        /// </summary>
        public static List<View_Pur_In_Product> SelectByVen_Date(string ven_no, DateTime d1, DateTime d2)
        {
            string s1 = null;
            if (ven_no != "*")
                s1 = " and ven_no = :ven_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select ven_no,ven_abbr,sum(qty) as qty,sum(amount) as amount  from view_pur_in_product " +
                      "where d_date between :d1 and :d2 " + s1 +
                      "group by ven_no,ven_abbr order by ven_abbr";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (ven_no != "*")
                idp.AddParameters(":ven_no", ven_no ?? "");
            return DataEntityBase<View_Pur_In_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Totals qty and amount per sheet, grouping by code, sheet number, date and vendor.
        /// </summary>
        public static List<View_Pur_In_Product> SelectByVen_Date_InNo(string ven_no, DateTime d1, DateTime d2)
        {
            string s1 = null;
            if (ven_no != "*")
                s1 = " and ven_no = :ven_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select code,sheet_no,d_date,ven_no,ven_abbr,sum(qty) as qty,sum(amount) as amount  from view_pur_in_product " +
                      "where d_date between :d1 and :d2 " + s1 +                     
                      "group by code,sheet_no,d_date,ven_no,ven_abbr order by d_date";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (ven_no != "*")
                idp.AddParameters(":ven_no", ven_no ?? "");
            return DataEntityBase<View_Pur_In_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// ven_no picks one of three shapes. Null leaves the vendor columns out and totals each
        /// label over every vendor. "*" adds ven_no and ven_abbr as leading columns without
        /// filtering. Any other value adds them and keeps only that vendor.
        /// </summary>
        public static List<View_Pur_In_Product> SelectByPdcName_Pdc(string ven_no, DateTime d1, DateTime d2)
        {
            string s1 = null;
            string s = null;
            if (ven_no != null)
            {
                s = " m.ven_no,m.ven_abbr,";
                if (ven_no != "*")
                    s1 = " and ven_no = :ven_no ";
            }
            IDataProvider idp = CreateOracleProvider();
            // The fragment s goes into select, group by and order by alike, so the selected vendor
            // columns always appear in the grouping. With ven_no "*" the tail reads group by
            // m.ven_no,m.ven_abbr,w.kind_name,... order by m.ven_no,m.ven_abbr,pdc_name.
            idp.Sql = "select " + s + "w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| " +
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade)  pdc_name,sum(m.qty) qty,sum(amount) amount " +
                      " from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                      "(select ven_no,ven_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount from view_pur_in_product " +
                      "  where d_date between :d1 and :d2 " + s1 + ") m " +
                      " where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " +
                      " group by " + s +"w.kind_name,w.kind_grade,p.pdc_name_c,f.fin_name_c order by " + s+"pdc_name";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            // This null check matches the one that set s1, so a null ven_no binds no :ven_no.
            if (ven_no != null && ven_no != "*")
                idp.AddParameters(":ven_no", ven_no);
            return DataEntityBase<View_Pur_In_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Same as SelectByPdcName_Pdc with s.pdc_size added to the columns, the grouping and the
        /// ordering, giving one row per label and size.
        /// </summary>
        public static List<View_Pur_In_Product> SelectByPdcName_Pdc_Size(string ven_no, DateTime d1, DateTime d2)
        {
            string s1 = null;
            string s = null;
            if (ven_no != null)
            {
                s = " m.ven_no,m.ven_abbr,";
                if (ven_no != "*")
                    s1 = " and ven_no = :ven_no ";
            }
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select " + s + "w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| " +
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade) pdc_name,s.pdc_size,sum(m.qty) qty,sum(amount) amount " +
                      " from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                      "(select ven_no,ven_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount from view_pur_in_product " +
                      "  where d_date between :d1 and :d2 " + s1 + ") m " +
                      " where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " +
                      " group by " + s + "w.kind_name,w.kind_grade,p.pdc_name_c,s.pdc_size,f.fin_name_c order by " + s + "pdc_name,s.pdc_size";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (ven_no != null && ven_no != "*")
                idp.AddParameters(":ven_no", ven_no);
            return DataEntityBase<View_Pur_In_Product>.CreateInstances(idp.ExecuteDataTable());
        }
    }
}
