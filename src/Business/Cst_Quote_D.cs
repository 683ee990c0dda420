/*
 * Maps rows of the cst_quote_d table to objects and writes them back, one object per line of a
 * quote, keyed by quote number plus pdc_no. Rows built from a DataTable also load their quote
 * header through Cst_Quote_M.SelectByQuoteNo, so each loaded line carries its header. The insert
 * and update methods take a provider supplied by the caller and use it in three steps: set Sql,
 * bind parameters, then run ExecuteSQLString. The select methods create their own provider. A row
 * is inserted with status 'O', and SelectAllCstQuote_Purchase later lists the 'O' rows that still
 * have no sheet_no.
 */
using System;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;
using Components.Public;
using System.Data.OracleClient;

namespace Components.Business
{
    public class Cst_Quote_D : PdcInfo_Base<Cst_Quote_D>
    {
        public Cst_Quote_D() { }
        /// <summary>
        /// The base constructor fills the properties from the row, and then one extra query per row
        /// loads the header. The Quote_No column must hold a string, because a DBNull value makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public Cst_Quote_D(System.Data.DataTable table,int rowIndex)
            : base(table, rowIndex)
        {
            cst_quote_m = Cst_Quote_M.SelectByQuoteNo((string)table.Rows[rowIndex]["Quote_No"]);
        }
        /// <summary>
        /// The write methods read Quote_No from this header, so it must be set before any of them
        /// is called on a new object.
        /// </summary>
        public Cst_Quote_M cst_quote_m { get; set; }
        public string Pdc_Name { get; set; }
        public string PdcInfo_Name { get; set; }
        public decimal Quote_Qty { get; set; }
        public DateTime Exp_Date { get; set; }
        public string Status { get; set; }
        public decimal Exp_Price { get; set; }
        public decimal Quote_Price { get; set; }
        public string Sheet_No { get; set; }
        public decimal Process_Price { get; set; }
        public decimal Process_Days { get; set; }
        public decimal Pdc_No { get; set; }
        public decimal Process_Qty { get; set; }
        public decimal Sale_Days { get; set; }
        public string Order_No { get; set; }
        public string Ven_No { get; set; }
        public decimal R_Pdc_1000_Wt { get; set; }

        /// <summary>
        /// wir_kind, pdc_kind, pdc_size and fin_mast are not declared in this class, so they are
        /// inherited from PdcInfo_Base and must be set before this call. The status column is
        /// always written as the literal 'O', whatever cd.Status holds. The price, process, sale,
        /// order and sheet columns are not written here.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cst_Quote_D cd)
        {
            ora.Sql = "insert into cst_quote_d(quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt) values(:quote_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:pdc_name,:quote_qty,:exp_date,'O',:exp_price,:pdc_no,:wt)";
            ora.AddParameters(":pdc_0", cd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", cd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", cd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", cd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", cd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", cd.fin_mast.Fin_No);
            ora.AddParameters(":quote_no", cd.cst_quote_m.Quote_No);
            ora.AddParameters(":pdc_name", cd.Pdc_Name);
            ora.AddParameters(":quote_qty", cd.Quote_Qty);
            ora.AddParameters(":exp_date", cd.Exp_Date);
            ora.AddParameters(":exp_price", cd.Exp_Price);
            ora.AddParameters(":pdc_no", cd.Pdc_No);
            ora.AddParameters(":wt", cd.R_Pdc_1000_Wt);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Writes only the status, weight and process columns of the single line matched by
        /// quote_no and pdc_no. The quote-side columns are left to Update_Rool_Quote.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Cst_Quote_D cd)
        {
            ora.Sql = "update cst_quote_d set status = :status,r_pdc_1000_wt = :wt,process_days = :pdays,process_qty = :pqty,ven_no = :ven_no,process_price = :pprice where quote_no = :quote_no and pdc_no = :pdc_no";
            ora.AddParameters(":quote_no", cd.cst_quote_m.Quote_No);
            ora.AddParameters(":pdc_no", cd.Pdc_No);
            ora.AddParameters(":status", cd.Status);
            ora.AddParameters(":wt", cd.R_Pdc_1000_Wt);
            ora.AddParameters(":pdays", cd.Process_Days);
            ora.AddParameters(":pqty", cd.Process_Qty);
            ora.AddParameters(":ven_no", cd.Ven_No);
            ora.AddParameters(":pprice", cd.Process_Price);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Writes only the quote-side columns: quote price, sale days, order and sheet number. A
        /// non-null sheet_no removes the line from the results of SelectAllCstQuote_Purchase.
        /// </summary>
        public static bool Update_Rool_Quote(IDataProvider ora, Cst_Quote_D cd)
        {
            ora.Sql = "update cst_quote_d set quote_price = :quote_price,sale_days = :sale_days,order_no = :order_no,sheet_no = :sheet_no where quote_no = :quote_no and pdc_no = :pdc_no";
            ora.AddParameters(":quote_no", cd.cst_quote_m.Quote_No);
            ora.AddParameters(":pdc_no", cd.Pdc_No);
            ora.AddParameters(":quote_price", cd.Quote_Price);
            ora.AddParameters(":sale_days", cd.Sale_Days);
            ora.AddParameters(":order_no", cd.Order_No);
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            return ora.ExecuteSQLString();
        }
        public static List<Cst_Quote_D> SelectByQuoteNo(string quote_no)
        {
            IDataProvider ora = Cst_Quote_D.CreateOracleProvider();
            ora.Sql = "select quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt,quote_price,process_price,process_days,process_qty,sale_days,order_no,ven_no,sheet_no from cst_quote_d where quote_no = :quote_no";
            ora.AddParameters(":quote_no", quote_no);
            return DataEntityBase<Cst_Quote_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cst_Quote_D> SelectByCstNo(string cst_no)
        {
            IDataProvider ora = Cst_Quote_D.CreateOracleProvider();
            // The join on quote_no lets the query filter by the header's cst_no. Only the detail
            // table's quote_no and sheet_no are read.
            ora.Sql = "select d.quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt,quote_price,process_price,process_days,process_qty,sale_days,order_no,ven_no,d.sheet_no  from cst_quote_d d,cst_quote_m m where m.quote_no = d.quote_no and m.cst_no = :cst_no order by quote_no";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Cst_Quote_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cst_Quote_D> SelectByPdcInfo(string pdcinfo_name)
        {
            IDataProvider ora = Cst_Quote_D.CreateOracleProvider();
            // The inner query builds pdcinfo_name by joining the five pdc codes and fin_no with
            // '-'; codes A, B, C, D, E and fin F give "A-B-C-D-E-F". The subquery is needed
            // because Oracle cannot use a select alias in the WHERE clause at the same level.
            // ven_no and sheet_no are not selected here.
            ora.Sql = "select quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt,quote_price,process_price,process_days,process_qty,sale_days,order_no,pdcinfo_name from( select quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,pdc_0||'-'||pdc_1||'-'||pdc_2||'-'||pdc_3||'-'||pdc_4||'-'||fin_no as pdcinfo_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt,quote_price,process_price,process_days,process_qty,sale_days,order_no from cst_quote_d ) where pdcinfo_name = :pdc_name order by quote_no";
            ora.AddParameters(":pdc_name", pdcinfo_name);
            return DataEntityBase<Cst_Quote_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static Cst_Quote_D SelectByQutoe_pdcno(string quote_no, decimal pdc_no)
        {
            IDataProvider ora = Cst_Quote_D.CreateOracleProvider();
            // Returns a single object through CreateInstance rather than a list, and also builds
            // pdcinfo_name. sheet_no is not selected.
            ora.Sql = "select quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_0||'-'||pdc_1||'-'||pdc_2||'-'||pdc_3||'-'||pdc_4||'-'||fin_no as pdcinfo_name,pdc_name,quote_qty,exp_date,status,exp_price,pdc_no,r_pdc_1000_wt,quote_price,process_price,process_days,process_qty,sale_days,order_no,ven_no  from cst_quote_d  where quote_no = :quote_no and     pdc_no = :pdc_no";
            ora.AddParameters(":quote_no", quote_no);
            ora.AddParameters(":pdc_no", pdc_no);
            return DataEntityBase<Cst_Quote_D>.CreateInstance(ora.ExecuteDataTable());
        }
        public static List<Cst_Quote_D> SelectAllCstQuote_Purchase()
        {
            IDataProvider ora = Cst_Quote_D.CreateOracleProvider();
            // Lists lines with status 'O' that have no sheet number yet. They are ordered by quote
            // and then by the pdc codes and fin_no, and only the product and process columns are
            // read.
            ora.Sql = "select quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pdc_name,quote_qty,r_pdc_1000_wt,process_qty,process_price,process_days,ven_no,pdc_no,sheet_no from cst_quote_d where status = 'O' and sheet_no is null order by quote_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no ";
            return DataEntityBase<Cst_Quote_D>.CreateInstances(ora.ExecuteDataTable());
        }
    }

}
