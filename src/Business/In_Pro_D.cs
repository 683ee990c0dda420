/*
 * Maps the detail lines of in_pro_d, each tied to an In_Pro_M by in_no and carrying pdc_0 to
 * pdc_4, fin_no, store, quantity, amount, cost and weight. Insert_Rool writes one line on the
 * caller's provider, and SelectByInNo reads all lines for one in_no. Each object built from a row
 * fetches its In_Pro_M, which itself fetches an Out_Pro_M and a Ven_Mast. Loading N lines
 * therefore costs N document lookups plus their follow-on queries.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using DataProvider.Entity;

namespace Components.Business
{
    public class In_Pro_D :PdcInfo_Base<In_Pro_D>
    {
        public In_Pro_D() { }
        public In_Pro_D(DataTable table, int rowIndex)
            :base(table,rowIndex)
        {
            this.in_pro_m = In_Pro_M.SelectByInNo((string)table.Rows[rowIndex]["In_No"]);
        }

        // <summary>
        //入庫單
        // <summary>
        public In_Pro_M in_pro_m { get; set; }
        
        // <summary>
        //庫別編號
        // <summary>
        public string Store_No { get; set; }
        
        // <summary>
        //數量
        // <summary>
        public decimal Qty { get; set; }
        
        // <summary>
        //入庫單價
        // <summary>
        public decimal Amount { get; set; }
        
        // <summary>
        //單件成本
        // <summary>
        public decimal Cost_Amt { get; set; }
        
        // <summary>
        //重量
        // <summary>
        public decimal Weight { get; set; }

        #region SQL

        /// <summary>
        /// 入庫明細用Rool
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, In_Pro_D ind)
        {
            // All twelve columns are bound from ind, and none is filled by the database.
            ora.Sql = "insert into in_pro_d(" +
                "in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,amount,cost_amt,weight) values(" +
                ":in_no," +
                ":pdc_0," +
                ":pdc_1," +
                ":pdc_2," +
                ":pdc_3," +
                ":pdc_4," +
                ":fin_no," +
                ":store_no," +
                ":qty," +
                ":amount," +
                ":cost_amt," +
                ":weight)";

            ora.AddParameters(":in_no", ind.in_pro_m.In_No);
            // pdc_0 comes from wir_kind.Kind_No and pdc_1 from pdc_kind, while pdc_2, pdc_3 and
            // pdc_4 all come from the same pdc_size object. All of these inherited members, plus
            // fin_mast and in_pro_m, must be non-null, or the call throws before any SQL runs.
            ora.AddParameters(":pdc_0", ind.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", ind.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", ind.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", ind.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", ind.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", ind.fin_mast.Fin_No);
            ora.AddParameters(":store_no", ind.Store_No);
            ora.AddParameters(":qty", ind.Qty);
            ora.AddParameters(":amount", ind.Amount);
            ora.AddParameters(":cost_amt", ind.Cost_Amt);
            ora.AddParameters(":weight", ind.Weight);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 用入庫單號查詢入庫明細
        /// </summary>
        /// <param name="in_no">入庫單號</param>
        /// <returns>入庫明細</returns>
        public static List<In_Pro_D> SelectByInNo(string in_no)
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,amount,cost_amt,weight " +
                "from in_pro_d where in_no = :in_no";

            iCmd.AddParameters(":in_no", in_no);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        #endregion
    }
}
