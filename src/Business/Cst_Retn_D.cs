/*
 * Reads and writes the detail lines of a customer return in cst_retn_d, one product key with
 * store, quantity, price and cost per line. Each line's table constructor loads its parent
 * Cst_Retn_M, which in turn loads that header's Cst_Mast, so every detail row read costs two
 * further queries. Inserts run on a provider the caller supplies, so they can share a connection
 * with the header insert.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using DataProvider.Entity;
using Interface;
using DataProvider;
using Components.Public;
using Components.Dictionary;

namespace Components.Business
{
    public class Cst_Retn_D:PdcInfo_Base<Cst_Retn_D>
    {
        public Cst_Retn_D()
        {
        }

        public Cst_Retn_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Loads the header by the row's Retn_No, so reading detail rows needs the matching
            // header to exist.
            this.cst_retn_m = Cst_Retn_M.SelectByRetnNo((string)table.Rows[rowIndex]["Retn_No"]);
            
        }
        public Cst_Retn_M cst_retn_m { get; set; }
        public string Store_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
        public decimal Cost_Amt { get; set; }
        
        #region Method
        /// <summary>
        /// The caller supplies and runs the provider. cst_retn_m, wir_kind, pdc_kind, pdc_size and
        /// fin_mast must all be set: pdc_0 comes from wir_kind.Kind_No, pdc_1 from pdc_kind, pdc_2
        /// to pdc_4 from pdc_size and fin_no from fin_mast.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cst_Retn_D crd)
        {
            ora.Sql = "insert into cst_retn_d(retn_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt) values(:retn_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:price,:amount,:cost,:cost_amt)";
            ora.AddParameters(":retn_no", crd.cst_retn_m.Retn_No);
            ora.AddParameters(":pdc_0", crd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", crd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", crd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",crd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", crd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", crd.fin_mast.Fin_No);
            ora.AddParameters(":store_no", crd.Store_No);
            ora.AddParameters(":qty", crd.Qty);
            ora.AddParameters(":price",crd.Price);
            ora.AddParameters(":amount", crd.Amount);
            ora.AddParameters(":cost", crd.Cost);
            ora.AddParameters(":cost_amt", crd.Cost_Amt);
            return ora.ExecuteSQLString();
        }
        public static List<Cst_Retn_D> SelectByRetnNo(string retn_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select retn_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt from cst_retn_d where retn_no = :retn_no";
            ora.AddParameters(":retn_no", retn_no);
            return DataEntityBase<Cst_Retn_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
        
        
    }
}
