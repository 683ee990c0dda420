/*
 * Reports quantity, amount, cost and profit from view_loc_out_product, and open order lines, as
 * View_Loc_Out_Product entities, mostly grouped by a composed product label. Most methods read the
 * view for a date range inside a subquery aliased m. That subquery is joined to wir_kind,
 * pdc_kind, pdc_size and fin_mast to build pdc_name from the kind name, product name, finish name
 * and an optional "Class:" grade. The optional product filters come from pdc_where_sql and are
 * bound by pdc_where_parameters; both must get the same six arguments, and the filtered table must
 * carry the alias m. Profit_rate here is a plain fraction rounded to four places, not a
 * percentage.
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
    public class View_Loc_Out_Product : Pdc_Info_Nbase<View_Loc_Out_Product>
    {
        public View_Loc_Out_Product() { }
         
        public View_Loc_Out_Product(DataTable table, int rowIndex) : base(table, rowIndex) { }

        /// <summary>
        /// Queries alias their columns to these names, such as sum(amount) as sum_amount or rsv_qty
        /// as qty, and each selects only some of them.
        /// </summary>
        public string Code { get; set; }
        public string Sheet_No { get; set; }
        public string Sales_Emp { get; set; }
        public string Team_No { get; set; }
        public DateTime D_Date { get; set; }
        public string Cst_No { get; set; }
        public string Cst_Abbr { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Sum_Amount { get; set; }
        public decimal Cost_Amt { get; set; }
        public string Pdc_Name { get; set; }
        public string Pdc_Size { get; set; }
        public decimal Profit_Rate { get; set; }
        public decimal Profit { get; set; }
        public DateTime Dlv_Date { get; set; }
        public decimal Kind_No { get; set; }
        /// <summary>
        /// Groups rows in d1..d2 by the composed product label across all customers, summing qty,
        /// amount and cost. Profit is amount minus cost, and profit_rate is profit over amount, or
        /// 0 when amount sums to 0; amount 200 and cost 150 give 0.25.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByDateTime_PdcName(string pdc_0,string pdc_1,string pdc_2,string pdc_3 ,string pdc_4,string fin_no, DateTime d1, DateTime d2)
        {
            string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            IDataProvider idp = CreateOracleProvider();
            // decode leaves the grade part null when kind_grade is null, and Oracle concatenation
            // ignores null, so such labels end in the two spaces after the finish name.
            idp.Sql = "select w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| "+
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade) "+
                      "pdc_name,sum(m.qty) qty,sum(amount) sum_amount,sum(cost_amt) cost_amt," +
                      "sum(amount)-sum(cost_amt) profit,round(decode(sum(amount),0,0,(sum(amount)-sum(cost_amt))/sum(amount)),4) "+
                      "profit_rate from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, "+
                      "(select cst_no,cst_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount,cost_amt from view_loc_out_product " +
                      " where d_date between :d1 and :d2) m where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 " +
                      "and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no "+s1+
                      "group by w.kind_name,w.kind_grade,p.pdc_name_c,f.fin_name_c order by pdc_name";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            // Call this with the same arguments as pdc_where_sql so each placeholder in the SQL
            // gets exactly one bound value.
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
       
            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Same as SelectByDateTime_PdcName but also groups by m.pdc_1 and s.pdc_size, giving one
        /// row per label and size, ordered by label then size.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByDateTime_PdcName_PdcSize(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4,string fin_no, DateTime d1, DateTime d2)
        {
            string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select m.pdc_1,w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| " +
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade) " +
                      "pdc_name,s.pdc_size,sum(m.qty) qty,sum(amount) sum_amount,sum(cost_amt) cost_amt," +
                      "sum(amount)-sum(cost_amt) profit,round(decode(sum(amount),0,0,(sum(amount)-sum(cost_amt))/sum(amount)),4) " +
                      "profit_rate from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                      "(select cst_no,cst_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount,cost_amt from view_loc_out_product " +
                      " where d_date between :d1 and :d2) m where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 " +
                      "and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " +s1+
                      "group by m.pdc_1,w.kind_name,w.kind_grade,p.pdc_name_c,f.fin_name_c,s.pdc_size order by pdc_name,pdc_size";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Per-customer and per-size breakdown. A null cst_no leaves out the customer condition,
        /// and the result is ordered by size only.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByCstNo_DateTime_PdcName_PdcSize(string cst_no, string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no, DateTime d1, DateTime d2)
        {
            string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            string s = null;
            if (cst_no != null)
                s = " and cst_no = :cst_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select m.cst_no,m.cst_abbr,m.pdc_1,w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| " +
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade) " +
                      "pdc_name,s.pdc_size,sum(m.qty) qty,sum(amount) sum_amount,sum(cost_amt) cost_amt," +
                      "sum(amount)-sum(cost_amt) profit,round(decode(sum(amount),0,0,(sum(amount)-sum(cost_amt))/sum(amount)),4) " +
                      "profit_rate from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                      "(select cst_no,cst_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount,cost_amt from view_loc_out_product " +
                      " where d_date between :d1 and :d2) m where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 " +
                      "and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " + s + s1+ 
                      "group by m.cst_no,m.cst_abbr,m.pdc_1,w.kind_name,w.kind_grade,p.pdc_name_c,f.fin_name_c,s.pdc_size order by pdc_size";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (cst_no != null)
                idp.AddParameters(":cst_no", cst_no);
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Like SelectByCstNo_DateTime_PdcName_PdcSize without the size column, grouping by
        /// customer, pdc_1 and label and ordering by label.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByCstNo_DateTime_PdcName(string cst_no, string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no, DateTime d1, DateTime d2)
        {
            string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            string s = null;
            if (cst_no != null)
                s = " and cst_no = :cst_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select m.cst_no,m.cst_abbr,m.pdc_1,w.kind_name||'  '||p.pdc_name_c||'  '||f.fin_name_c||'  '|| " +
                      "decode(w.kind_grade,null,null,'Class:'||w.kind_grade) " +
                      "pdc_name,sum(m.qty) qty,sum(amount) sum_amount,sum(cost_amt) cost_amt," +
                      "sum(amount)-sum(cost_amt) profit,round(decode(sum(amount),0,0,(sum(amount)-sum(cost_amt))/sum(amount)),4) " +
                      "profit_rate from wir_kind w,pdc_kind p,pdc_size s,fin_mast f, " +
                      "(select cst_no,cst_abbr,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount,cost_amt from view_loc_out_product " +
                      " where d_date between :d1 and :d2) m where m.pdc_0=w.kind_no and m.pdc_1=p.pdc_1 " +
                      "and m.pdc_2=s.pdc_2 and m.pdc_3=s.pdc_3 and m.pdc_4=s.pdc_4 and m.fin_no = f.fin_no " + s + s1 +
                      "group by m.cst_no,m.cst_abbr,m.pdc_1,w.kind_name,w.kind_grade,p.pdc_name_c,f.fin_name_c order by pdc_name";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (cst_no != null)
                idp.AddParameters(":cst_no", cst_no);
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Builds the optional product filter fragment. Each argument that is not the empty string
        /// adds one condition on alias m, so a null argument counts as present. pdc_1 is a prefix
        /// match through like :pdc_1 || '%', and the others are exact matches. When all six are
        /// empty the result is null and adds nothing to the SQL.
        /// </summary>
        private static string pdc_where_sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            string s1 = null;
            if (pdc_0 != "")
            {
                s1 = " and m.pdc_0 = :pdc_0 ";
            }
            // Later fragments append with +=, which on a null s1 yields just the fragment, so any
            // subset of arguments works.
            if (pdc_1 != "")
            {
                s1 += "and m.pdc_1 like :pdc_1 || '%' ";
            }
            if (pdc_2 != "")
            {
                s1 += "and m.pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                s1 += "and m.pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                s1 += "and m.pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                s1 += "and m.fin_no = :fin_no ";
            }
            return s1;
        }
        /// <summary>
        /// Mirrors the conditions in pdc_where_sql exactly. A null argument is bound as an empty
        /// string.
        /// </summary>
        private static void pdc_where_parameters(IDataProvider idp, string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            // Each test is the same != "" check used in pdc_where_sql; changing one side alone
            // leaves a placeholder unbound or binds a name the SQL lacks.
            if (pdc_0 != "")
                idp.AddParameters(":pdc_0", pdc_0 ?? "");
            if (pdc_1 != "")
                idp.AddParameters(":pdc_1", pdc_1 ?? "");
            if (pdc_2 != "")
                idp.AddParameters(":pdc_2", pdc_2 ?? "");
            if (pdc_3 != "")
                idp.AddParameters(":pdc_3", pdc_3 ?? "");
            if (pdc_4 != "")
                idp.AddParameters(":pdc_4", pdc_4 ?? "");
            if (fin_no != "")
                idp.AddParameters(":fin_no", fin_no ?? "");
        }
        /// <summary>
        /// Lists individual delivery lines from out_stk_d, aliased m so the pdc_where_sql
        /// conditions apply to it. The lines are joined to header out_stk_m and cst_mast and
        /// filtered by header dlv_date in d1..d2, an optional header customer and the product
        /// filters. The delivery number becomes sheet_no and the header date becomes d_date.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectBySale_History(string cst_no,string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no, DateTime d1, DateTime d2)
        {
            string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            string s = null;
            if (cst_no != null)
                s = " and d.cst_no = :cst_no ";
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select c.sales_emp, c.cst_abbr,m.dlv_no as sheet_no,d.dlv_date as d_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,qty,amount as sum_amount " +
                      " from out_stk_d m,out_stk_m d,cst_mast c " +
                      " where d.dlv_no = m.dlv_no and d.cst_no = c.cst_no and d.dlv_date between :d1 and :d2 "+ s + s1+
                      "order by d_date,sheet_no";
            idp.AddParameters(":d1", d1);
            idp.AddParameters(":d2", d2);
            if (cst_no != null)
                idp.AddParameters(":cst_no", cst_no);
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Lists loc_orde_d lines (alias m) whose dlvd_mark is 'N', with customer data from
        /// cst_mast, filtered only by the optional product fragment. There is no date range, and
        /// rsv_date and rsv_qty come back as d_date and qty.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByLodOrde_Unfinish_Pdcinfo(string pdc_0, string pdc_1,string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
             string s1 = pdc_where_sql(pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select c.cst_abbr,c.sales_emp,m.order_no as sheet_no,dlv_date,rsv_date as d_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty as qty,kind_no " +
                      " from loc_orde_d m,loc_orde_m d,cst_mast c " +
                      " where d.order_no = m.order_no and d.cst_no = c.cst_no and m.dlvd_mark = 'N' " + s1+
                      "order by d_date,sheet_no";
            // Only the product placeholders exist in this SQL, so no date parameters are bound.
            pdc_where_parameters(idp, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Same order-line query, but all six product columns must exactly equal the values from
        /// pi. pdc_1 is not a prefix match here, and every placeholder is always bound.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByLodOrde_Unfinish_Pdcinfo(View_Pdf_UseQty pi)
        {
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select c.cst_abbr,c.sales_emp,m.order_no as sheet_no,dlv_date,rsv_date as d_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty as qty,kind_no " +
                      " from loc_orde_d m,loc_orde_m d,cst_mast c " +
                      " where d.order_no = m.order_no and d.cst_no = c.cst_no and m.dlvd_mark = 'N' and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no "+
                      "order by d_date,sheet_no";
            idp.AddParameters(":pdc_0", pi.Pdc_0);
            idp.AddParameters(":pdc_1", pi.Pdc_1);
            idp.AddParameters(":pdc_2", pi.Pdc_2);
            idp.AddParameters(":pdc_3", pi.Pdc_3);
            idp.AddParameters(":pdc_4", pi.Pdc_4);
            idp.AddParameters(":fin_no", pi.Fin_No);
            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Lists the lines with dlvd_mark 'N' of one order. The aliases are reversed from the other
        /// overloads: d is loc_orde_d and m is loc_orde_m. So dlvd_mark and rsv_date come from the
        /// detail table, and dlv_date and cst_no come from the header.
        /// </summary>
        public static List<View_Loc_Out_Product> SelectByLodOrde_Unfinish_Pdcinfo(string order_no)
        {
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "select c.cst_abbr,c.sales_emp,m.order_no as sheet_no,m.dlv_date,d.rsv_date as d_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty as qty,kind_no " +
                      " from loc_orde_d d,loc_orde_m m,cst_mast c " +
                      " where d.order_no = m.order_no and m.cst_no = c.cst_no and d.dlvd_mark = 'N' and m.order_no = :order_no " +
                      "order by d_date,sheet_no";
            idp.AddParameters(":order_no", order_no);
            return DataEntityBase<View_Loc_Out_Product>.CreateInstances(idp.ExecuteDataTable());
        }       
    }
}
