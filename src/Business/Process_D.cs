/*
 * Maps process_d, the lines of a processing order. Each line turns yarn of one spec into another:
 * pdc_0, pdc_1, pdc_2 and pdc_4 stay the same, while pdc_3 and fin_no change from their old values
 * to their new ones. Update_Rool and SelectByProNo_KindNo find a line by pro_no and kind_no. The
 * SelectByUnFinsh methods join lines to out_pro_d and out_pro_m, matching each delivery line on
 * the processing line's old spec, to list processing lines that still have a delivery line with a
 * null over_mark. The row constructor loads the line's order through Process_M.SelectByProNo.
 */
using System;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
using System.Data;

namespace Components.Business
{
    public class Process_D : DataEntryBase<Process_D>
    {
        public Process_D() { }

        /// <summary>
        /// Each row costs one Process_M query. The row must carry a non-null Pro_No string, and
        /// every select in this class includes pro_no.
        /// </summary>
        public Process_D(DataTable table,int rowIndex) : base(table, rowIndex) 
        {
           this.process_m = Process_M.SelectByProNo((string)table.Rows[rowIndex]["Pro_No"]);
        }

        /// <summary>
        /// Order this line belongs to. Insert_Rool and Update_Rool take pro_no from it, so it must
        /// be set before either is called.
        /// </summary>
        public Process_M process_m { get; set; }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        /// <summary>
        /// Old_Pdc_3 and Old_Fin_No describe the yarn going in, and these are what out_pro_d lines
        /// are matched against.
        /// </summary>
        public string Old_Pdc_3 { get; set; }
        /// <summary>
        /// New_Pdc_3 and New_Fin_No describe the yarn after processing, which SelectByProNo_NewPdc
        /// and SelectByUnInput_ProNo in Out_Pro_D match.
        /// </summary>
        public string New_Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Old_Fin_No { get; set; }
        public string New_Fin_No { get; set; }
        public decimal R_Pdc_1000_KG { get; set; }
        /// <summary>
        /// Line number within the order. It is a decimal, and together with pro_no it forms the key
        /// used by Update_Rool and SelectByProNo_KindNo.
        /// </summary>
        public decimal Kind_No { get; set; }
        public decimal Pro_Qty { get; set; }
        public decimal Price { get; set; }
        public string Price_kind { get; set; }
        public decimal Dlvd_Qty { get; set; }
        public decimal StockUp_Qty { get; set; }
        public string Dlvd_Mark { get; set; }

        /// <summary>
        /// Adds one line on the caller's provider. dlvd_qty, stockup_qty and dlvd_mark are not
        /// inserted and are left for Update_Rool.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Process_D pd)
        {
            //加工单明细插入
            
            ora.Sql = "insert into process_d"
                     + "(kind_no,pro_no,pdc_0,pdc_1,pdc_2,"
                     + "old_pdc_3,new_pdc_3,pdc_4,old_fin_no,"
                     + "new_fin_no,r_pdc_1000_kg,pro_qty,price_kind,price)"
                     + " values("
                     + ":kind_no,:pro_no,:pdc_0,:pdc_1,:pdc_2,"
                     + ":old_pdc_3,:new_pdc_3,:pdc_4,:old_fin_no,"
                     + ":new_fin_no,:r_pdc_1000_kg,:pro_qty,:price_kind,:price)";
           
            ora.AddParameters(":pro_no", pd.process_m.Pro_No);
            ora.AddParameters(":pdc_0", pd.Pdc_0);
            ora.AddParameters(":pdc_1", pd.Pdc_1);
            ora.AddParameters(":pdc_2", pd.Pdc_2);
            ora.AddParameters(":old_pdc_3", pd.Old_Pdc_3);
            ora.AddParameters(":new_pdc_3", pd.New_Pdc_3);
            ora.AddParameters(":pdc_4", pd.Pdc_4);
            ora.AddParameters(":old_fin_no", pd.Old_Fin_No);
            ora.AddParameters(":new_fin_no", pd.New_Fin_No);
            ora.AddParameters(":pro_qty", pd.Pro_Qty);
            ora.AddParameters(":r_pdc_1000_kg", pd.R_Pdc_1000_KG);
            ora.AddParameters(":price_kind", pd.Price_kind);
            ora.AddParameters(":price", pd.Price);
            ora.AddParameters(":kind_no", pd.Kind_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Removes every line of an order on its own provider. It returns true when at least one
        /// row was removed, so an order with no lines gives false.
        /// </summary>
        public static bool Delete(string pro_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete process_d where pro_no = :pro_no";
            ora.AddParameters(":pro_no", pro_no);
            return ora.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Writes the delivery progress of one line, found by pro_no and kind_no, on the caller's
        /// provider. The spec columns, quantities ordered and prices are not touched.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Process_D pd)
        {
            ora.Sql = "update process_d "
                     + "set dlvd_mark = :dlvd_mark,dlvd_qty = :dlvd_qty,"
                     + "stockup_qty = :stockup_qty where "
                     + "pro_no = :pro_no and "
                     + "kind_no = :kind_no";
            ora.AddParameters(":pro_no", pd.process_m.Pro_No);
            ora.AddParameters(":dlvd_mark", pd.Dlvd_Mark);
            ora.AddParameters(":dlvd_qty", pd.Dlvd_Qty);
            ora.AddParameters(":stockup_qty", pd.StockUp_Qty);
            ora.AddParameters(":kind_no", pd.Kind_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Returns all lines of an order with every stored column, sorted by kind_no so they come
        /// back in line order.
        /// </summary>
        public static List<Process_D> SelectByProNo(string pro_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                    + "kind_no,"
                    + "pro_no,"
                    + "pdc_0,"
                    + "pdc_1,"
                    + "pdc_2,"
                    + "old_pdc_3,"
                    + "new_pdc_3,"
                    + "pdc_4,"
                    + "old_fin_no,"
                    + "new_fin_no,"
                    + "r_pdc_1000_kg,"
                    + "pro_qty,"
                    + "price_kind,"
                    + "price,"
                    + "dlvd_qty,"
                    + "dlvd_mark,"
                    + "stockup_qty "
                    + "from process_d where pro_no = :pro_no order by kind_no";
            ora.AddParameters(":pro_no", pro_no);
            return DataEntityBase<Process_D>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns the single line of an order with the given kind_no.
        /// </summary>
        public static Process_D SelectByProNo_KindNo(string pro_no,decimal kind_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                    + "kind_no,"
                    + "pro_no,"
                    + "pdc_0,"
                    + "pdc_1,"
                    + "pdc_2,"
                    + "old_pdc_3,"
                    + "new_pdc_3,"
                    + "pdc_4,"
                    + "old_fin_no,"
                    + "new_fin_no,"
                    + "r_pdc_1000_kg,"
                    + "pro_qty,"
                    + "price_kind,"
                    + "price,"
                    + "dlvd_qty,"
                    + "dlvd_mark,"
                    + "stockup_qty "
                    + "from process_d where pro_no = :pro_no and "
                    + "kind_no = :kind_no";
            ora.AddParameters(":pro_no", pro_no);
            ora.AddParameters(":kind_no", kind_no);
            return DataEntityBase<Process_D>.CreateInstance(ora.ExecuteDataTable());

        }

        /// <summary>
        /// Finds the line of an order whose input spec, using old_pdc_3 and old_fin_no, equals the
        /// arguments. This is the same side a delivery line is matched on in the joins below.
        /// </summary>
        public static Process_D SelectByProNo_OldPdc(string pro_no,string pdc_0,string pdc_1,
                                                     string pdc_2,string old_pdc_3,string pdc_4,
                                                     string old_fin_no)
        {
            
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                    + "kind_no,"
                    + "pro_no,"
                    + "pdc_0,"
                    + "pdc_1,"
                    + "pdc_2,"
                    + "old_pdc_3,"
                    + "new_pdc_3,"
                    + "pdc_4,"
                    + "old_fin_no,"
                    + "new_fin_no,"
                    + "r_pdc_1000_kg,"
                    + "pro_qty,"
                    + "price_kind,"
                    + "price,"
                    + "dlvd_qty,"
                    + "dlvd_mark,"
                    + "stockup_qty "
                    + "from process_d where pro_no = :pro_no and  "
                    + "pdc_0 = :pdc_0 and  "
                    + "pdc_1 = :pdc_1 and  "
                    + "pdc_2 = :pdc_2 and  "
                    + "old_pdc_3 = :old_pdc_3 and  "
                    + "pdc_4 = :pdc_4 and  "
                    + "old_fin_no  = :old_fin_no";
            ora.AddParameters(":pro_no", pro_no);
            ora.AddParameters(":pdc_0", pdc_0);
            ora.AddParameters(":pdc_1", pdc_1);
            ora.AddParameters(":pdc_2", pdc_2);
            ora.AddParameters(":old_pdc_3", old_pdc_3);
            ora.AddParameters(":pdc_4", pdc_4);
            ora.AddParameters(":old_fin_no", old_fin_no);
            return DataEntityBase<Process_D>.CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Works like SelectByProNo_OldPdc but on the output side, matching new_pdc_3 and
        /// new_fin_no.
        /// </summary>
        public static Process_D SelectByProNo_NewPdc(string pro_no, string pdc_0, string pdc_1,
                                                    string pdc_2, string new_pdc_3, string pdc_4,
                                                    string new_fin_no)
        {

            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                    + "kind_no,"
                    + "pro_no,"
                    + "pdc_0,"
                    + "pdc_1,"
                    + "pdc_2,"
                    + "old_pdc_3,"
                    + "new_pdc_3,"
                    + "pdc_4,"
                    + "old_fin_no,"
                    + "new_fin_no,"
                    + "r_pdc_1000_kg,"
                    + "pro_qty,"
                    + "price_kind,"
                    + "price,"
                    + "dlvd_qty,"
                    + "dlvd_mark,"
                    + "stockup_qty "
                    + "from process_d where pro_no = :pro_no and  "
                    + "pdc_0 = :pdc_0 and  "
                    + "pdc_1 = :pdc_1 and  "
                    + "pdc_2 = :pdc_2 and  "
                    + "new_pdc_3 = :new_pdc_3 and  "
                    + "pdc_4 = :pdc_4 and  "
                    + "new_fin_no  = :new_fin_no";
            ora.AddParameters(":pro_no", pro_no);
            ora.AddParameters(":pdc_0", pdc_0);
            ora.AddParameters(":pdc_1", pdc_1);
            ora.AddParameters(":pdc_2", pdc_2);
            ora.AddParameters(":new_pdc_3", new_pdc_3);
            ora.AddParameters(":pdc_4", pdc_4);
            ora.AddParameters(":new_fin_no", new_fin_no);
            return DataEntityBase<Process_D>.CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Filters the lines of one order by dlvd_mark, which is bound through :status.
        /// </summary>
        public static List<Process_D> SelectByProStatus(string pro_no,string dlvd_mark)
        {
            IDataProvider ora = CreateOracleProvider();
            // The equality never holds for a null dlvd_mark, so lines whose mark was never set are
            // not returned for any status.
            ora.Sql = "select "
                    + "kind_no,"
                    + "pro_no,"
                    + "pdc_0,"
                    + "pdc_1,"
                    + "pdc_2,"
                    + "old_pdc_3,"
                    + "new_pdc_3,"
                    + "pdc_4,"
                    + "old_fin_no,"
                    + "new_fin_no,"
                    + "r_pdc_1000_kg,"
                    + "pro_qty,"
                    + "price_kind,"
                    + "price,"
                    + "dlvd_qty,"
                    + "dlvd_mark,"
                    + "stockup_qty "
                    +" from process_d where pro_no = :pro_no and "
                    + "dlvd_mark = :status";
            ora.AddParameters(":pro_no", pro_no);
            ora.AddParameters(":status", dlvd_mark);
            return DataEntityBase<Process_D>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Lists processing lines whose input spec fits the given filters and that still have an
        /// open delivery line under the same order. An empty string drops its filter, so passing
        /// all empty strings lists every such line. A null argument is not equal to "", so its
        /// filter is kept. No duplicates are removed, so a line matched by several open delivery
        /// lines appears once for each.
        /// </summary>
        public static List<Process_D> SelectByUnFinsh(string pdc_0,string pdc_1,string pdc_2,string pdc_3,string pdc_4,string fin_no)
       {
           // For example, pdc_0 "A" and pdc_3 "B" with the rest empty gives " and p.pdc_0 = :pdc_0
           // and p.old_pdc_3 = :pdc_3 ".
           string sql = pdc_where_sql(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no);

           IDataProvider ora = CreateOracleProvider();
           // The trailing space after p.pro_no=m.pro_no matters, because the fragment from
           // pdc_where_sql starts with "and" and has no leading space whenever pdc_0 is empty.
           // Unlike the Out_Pro_M queries, confirm_mark is not checked here.
           ora.Sql = "select p.pro_no,p.pdc_0,p.pdc_1,p.pdc_2,p.old_pdc_3,p.pdc_4,p.old_fin_no,p.new_fin_no,p.new_pdc_3 "+
                     " from out_pro_d d,out_pro_m m,process_d p where d.over_mark is null and  "+
                     "m.dlv_no=d.dlv_no and "+
                     "p.pdc_0=d.pdc_0 and p.pdc_1=d.pdc_1 and p.pdc_2=d.pdc_2 and p.old_pdc_3=d.pdc_3 and"+
                     " p.pdc_4=d.pdc_4 and p.old_fin_no=d.fin_no and p.pro_no=m.pro_no "+ sql;
           // Each value is bound only when pdc_where_sql has put its placeholder in the text, so
           // these checks must stay in step with the ones in pdc_where_sql.
           if (pdc_0 != "") ora.AddParameters(":pdc_0", pdc_0);
           if (pdc_1 != "") ora.AddParameters(":pdc_1", pdc_1);
           if (pdc_2 != "") ora.AddParameters(":pdc_2", pdc_2);
           if (pdc_3 != "") ora.AddParameters(":pdc_3", pdc_3);
           if (pdc_4 != "") ora.AddParameters(":pdc_4", pdc_4);
           if (fin_no != "") ora.AddParameters(":fin_no", fin_no);
         
           return DataEntityBase<Process_D>.CreateInstances(ora.ExecuteDataTable());
       }

        /// <summary>
        /// Uses the same join for a single processing order, with no spec filter. A line matched by
        /// several open delivery lines is repeated here too.
        /// </summary>
        public static List<Process_D> SelectByUnFinsh_Pro(string pro_no)
        {

            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select p.pro_no,p.pdc_0,p.pdc_1,p.pdc_2,p.old_pdc_3,p.pdc_4,p.old_fin_no,p.new_fin_no,p.new_pdc_3 " +
                      " from out_pro_d d,out_pro_m m,process_d p where d.over_mark is null and  " +
                      "m.dlv_no=d.dlv_no and " +
                      "p.pdc_0=d.pdc_0 and p.pdc_1=d.pdc_1 and p.pdc_2=d.pdc_2 and p.old_pdc_3=d.pdc_3 and" +
                      " p.pdc_4=d.pdc_4 and p.old_fin_no=d.fin_no and p.pro_no=m.pro_no"+
                      " and p.pro_no= :pro_no";
            ora.AddParameters(":pro_no", pro_no);
   
            return DataEntityBase<Process_D>.CreateInstances(ora.ExecuteDataTable());
        }

       /// <summary>
       /// Uses the same join, limited to orders whose process_m.retn_date is on or before d1. As in
       /// the other SelectByUnFinsh queries, the note's confirm_mark is not checked.
       /// </summary>
       public static List<Process_D> SelectByUnFinsh_date(DateTime d1)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select p.pro_no,p.pdc_0,p.pdc_1,p.pdc_2,p.old_pdc_3,p.pdc_4,p.old_fin_no,p.new_fin_no,p.new_pdc_3 "+
                      " from out_pro_d d,out_pro_m m,process_d p,process_m pm where d.over_mark is null and  " +
                      "m.dlv_no=d.dlv_no and " +
                      "p.pdc_0=d.pdc_0 and p.pdc_1=d.pdc_1 and p.pdc_2=d.pdc_2 and p.old_pdc_3=d.pdc_3 and" +
                      " p.pdc_4=d.pdc_4 and p.old_fin_no=d.fin_no and p.pro_no=m.pro_no " +
                      "and pm.pro_no = p.pro_no and pm.retn_date <= :d1";
             ora.AddParameters(":d1",d1);
           
           return DataEntityBase<Process_D>.CreateInstances(ora.ExecuteDataTable());
       }  

        /// <summary>
        /// Builds the optional filter clause. It starts from null and appends one "and" fragment
        /// for each non-empty argument, with pdc_3 and fin_no filtering the old columns. When every
        /// argument is empty it returns null, which string concatenation in the caller treats as an
        /// empty string.
        /// </summary>
        private static string pdc_where_sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            string sql = null;

            if (pdc_0 != "")
            {

                // This is the only fragment with a leading space. Later fragments rely on the
                // previous fragment's trailing space, or on the caller's base text ending in a
                // space.
                sql = " and p.pdc_0 = :pdc_0 ";
            }


            if (pdc_1 != "")
            {
                sql = sql + "and p.pdc_1 = :pdc_1 ";
            }

            if (pdc_2 != "")
            {
                sql = sql + "and p.pdc_2 = :pdc_2 ";
            }

            if (pdc_3 != "")
            {
                sql = sql + "and p.old_pdc_3 = :pdc_3 ";
            }

            if (pdc_4 != "")
            {
                sql = sql + "and p.pdc_4 = :pdc_4 ";
            }

            if (fin_no != "")
            {
                sql = sql + "and p.old_fin_no = :fin_no ";
            }

            return sql;
            
        }
 

    }
}
