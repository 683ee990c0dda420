/*
 * Represents a return detail line. It holds the product key inherited from PdcInfo_Base plus a
 * store, a quantity and a cost amount, and links to its header through pro_retn_m. A line built
 * from a table row looks up its header by Retn_No, and Insert_Rool writes one line on the caller's
 * provider.
 */
using Interface;
using DataProvider.Entity;
using System.Data;
using Components.Dictionary;
using Components.Public;
using Components.Business;

namespace Components.Business
{
    public class Pro_Retn_D:PdcInfo_Base<Pro_Retn_D>
    {
        public Pro_Retn_D() { }
        public Pro_Retn_D(DataTable table,int rowIndex):base(table,rowIndex)
        {
            pro_retn_m = Pro_Retn_M.SelectByRetnNo((string)table.Rows[rowIndex]["Retn_No"]);
        }

        public Pro_Retn_M pro_retn_m { get; set; }

        public string Store_No { get; set; }

        public decimal Qty { get; set; }

        public decimal Cost_Amt { get; set; }

        public static bool Insert_Rool(IDataProvider ora, Pro_Retn_D pd)
        {
            // pd.pro_retn_m, wir_kind, pdc_kind, pdc_size and fin_mast are all dereferenced here,
            // so each must be set before the call; pdc_0 takes wir_kind.Kind_No.
            ora.Sql = "insert into pro_retn_d(retn_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,cost_amt) values(:retn_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:cost_amt)";
            ora.AddParameters(":retn_no", pd.pro_retn_m.Retn_No);
            ora.AddParameters(":pdc_0", pd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",pd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2",pd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3",pd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4",pd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",pd.fin_mast.Fin_No);
            ora.AddParameters(":store_no",pd.Store_No);
            ora.AddParameters(":qty",pd.Qty);
            ora.AddParameters(":cost_amt",pd.Cost_Amt);
            return ora.ExecuteSQLString();
        }
    }
}
