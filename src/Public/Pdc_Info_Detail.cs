/*
 * Looks up descriptive data for one product code, given as six parts (pdc_0, bound as kind_no,
 * then pdc_1 to pdc_4 and fin_no), and returns it as one record through CreateInstance.
 * SelectByPrdNo reads names and size from four master tables. SelectByPrdNo_Weight also joins
 * pdc_info and acc_kind_3 to add English names, accounting kind, weight, prices and packing
 * figures.
 */
using System.Data;

using Interface;
using DataProvider;

using Components.Dictionary;

namespace Components.Public
{
    /// <summary>
    /// One product's descriptive fields. Each lookup fills the properties that match the columns it
    /// selects.
    /// </summary>
    public class Pdc_Info_Detail : DataEntryBase<Pdc_Info_Detail>
    {
        public Pdc_Info_Detail()
        {
        }
        public Pdc_Info_Detail(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        #region 속성
        public string Kind_NO { get; set; }
        public string Kind_Name { get; set; }
        public string Kind_Name_E { get; set; }
        public string Kind_Grade { get; set; }
        public string Kind_Grade_E { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_Name_C { get; set; }
        public string Pdc_Name_E { get; set; }
        public string Pdc_Name_Iso { get; set; }
        public string Pdc_Name_G { get; set; }
        public string Head_Code { get; set; }
        
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Pdc_Size { get; set; }
        public string Pdc_Size_E { get; set; }
        public string Unit { get; set; }

        public string Fin_No { get; set; }
        public string Fin_Name_C { get; set; }
        public string Fin_Name_E { get; set; }

        public string Acc_Kind_No { get; set; }
        public string Acc_Kind_3_No { get; set; }
        public string Acc_Kind_3_Name { get; set; }

        public decimal R_Pdc_1000_Wt { get; set; }
        public decimal Quote_Price { get; set; }
        public decimal Mart_Rebate { get; set; }

        public decimal Box_Per_Keg { get; set; }
        public decimal Qty_Per_Box { get; set; }
        public decimal Qty_Per_Wrap { get; set; }
        public string Stop_Yn { get; set; }
		
		public string Sale_Unit { get; set; }
        public decimal Sale_Qty { get; set; }

        #endregion


        public static Pdc_Info_Detail SelectByPrdNo(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            IDataProvider provider = DataEntryBase<Pdc_Info_Detail>.CreateOracleProvider();

            // The four tables have no join conditions between them. Each is filtered only by its
            // own key, so the result is their cross product: one row when each key matches exactly
            // one row.
            provider.Sql = " select kind_no,kind_name,kind_grade,pdc_1,pdc_name_c,pdc_2,pdc_3,pdc_4,pdc_size,fin_no,fin_name_c " +
                    " from wir_kind, pdc_kind, pdc_size, fin_mast " +
                    " where kind_no = :kind_no and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";

            // The first code part is passed as pdc_0 but bound under the name :kind_no, which is
            // the column name in wir_kind.
            provider.AddParameters(":kind_no", pdc_0);
            provider.AddParameters(":pdc_1", pdc_1);
            provider.AddParameters(":pdc_2", pdc_2);
            provider.AddParameters(":pdc_3", pdc_3);
            provider.AddParameters(":pdc_4", pdc_4);
            provider.AddParameters(":fin_no", fin_no);
            return CreateInstance(provider.ExecuteDataTable());
        }

        public static Pdc_Info_Detail SelectByPrdNo_Weight(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            IDataProvider provider = DataEntryBase<Pdc_Info_Detail>.CreateOracleProvider();

            // Each of :kind_no and :pdc_1 to :fin_no appears twice in the text: once for the
            // master table and once for pdc_info. pdc_info's acc_kind_no links to acc_kind_3
            // through acc_kind_3_no.
            provider.Sql = " select kind_no,kind_name,kind_name_e,kind_grade,Kind_Grade_E,unit,p.acc_kind_no,acc_kind_3_no,acc_kind_3_name, " +
                    "        k.pdc_1,pdc_name_c,pdc_name_e,pdc_name_g,Head_Code,Pdc_Name_Iso, " +
                    "        s.pdc_2,s.pdc_3,s.pdc_4,pdc_size,Pdc_Size_E,f.fin_no,fin_name_c,Fin_Name_E, " +
                    "        r_pdc_1000_wt,quote_price,mart_rebate,buy_price," +
                    "        box_per_keg,Qty_Per_Wrap,Stop_Yn,qty_per_box,sale_qty,sale_unit " +
                    " from wir_kind w ,pdc_kind k,pdc_size s,fin_mast f,pdc_info p,acc_kind_3 a where kind_no = :kind_no and k.pdc_1 = :pdc_1 " +
                    " and s.pdc_2 = :pdc_2 and s.pdc_3 = :pdc_3 and s.pdc_4 = :pdc_4 and f.fin_no = :fin_no " +
                    " and p.pdc_0 = :kind_no and p.pdc_1 = :pdc_1 and p.pdc_2 = :pdc_2 and p.pdc_3 = :pdc_3 and p.pdc_4 = :pdc_4 and p.fin_no = :fin_no" +
                    " and p.acc_kind_no = a.acc_kind_3_no ";


            // Each name is added once, although it appears twice in the SQL above.
            provider.AddParameters(":kind_no", pdc_0);
            provider.AddParameters(":pdc_1", pdc_1);
            provider.AddParameters(":pdc_2", pdc_2);
            provider.AddParameters(":pdc_3", pdc_3);
            provider.AddParameters(":pdc_4", pdc_4);
            provider.AddParameters(":fin_no", fin_no);

           
            return CreateInstance(provider.ExecuteDataTable());
        }

    }
}
