/*
 * Records one processing step of a delivery note into out_stk_c. The row constructor loads the
 * note header by Dlv_No through Out_Stk_M.SelectByDlvNo.
 */
using System;
using Interface;
using DataProvider.Entity;
using System.Data;

namespace Components.Business
{
    public class Out_Stk_C : DataEntryBase<Out_Stk_C>
    {
        public Out_Stk_C() { }

        public Out_Stk_C(DataTable table,int rowIndex) :base(table,rowIndex) {
            this.out_stk_m = Components.Business.Out_Stk_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        public Out_Stk_M out_stk_m { get; set; }
        public string Process { get; set; }
        public DateTime Dlv_Date { get; set; }

        /// <summary>
        /// Runs on the caller's provider. dlv_date takes kimdate from the SQL text, so Dlv_Date is
        /// never bound, and out_stk_m must be non-null.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Out_Stk_C oc)
        {

            ora.Sql = "insert into out_stk_c"
                     + "(dlv_no,process,dlv_date)"
                     + " values("
                     + ":dlv_no,:process,kimdate)";
            ora.AddParameters(":dlv_no", oc.out_stk_m.Dlv_No);
            ora.AddParameters(":process", oc.Process);
          return ora.ExecuteSQLString();
        }
    }
}
