/*
 * Stores one chk_c row, linked to its Chk_M header by chk_no. The row constructor loads that
 * header with a separate query, and Insert_Rool writes a row on a provider the caller passes in.
 */
using System;
using System.Data;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Chk_C : DataEntryBase<Chk_C>
    {
        public Chk_C() { }

        public Chk_C(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            this.chk_m = Chk_M.SelectByChkNo((String)table.Rows[rowIndex]["Chk_No"]);
        }

        public Chk_M chk_m { get; set; }
        public DateTime Chk_Date { get; set; }
        public string Process { get; set; }

        public static Boolean Insert_Rool(IDataProvider ora, Chk_C cC)
        {
            // chk_date is filled from kimdate in the SQL, so the Chk_Date property is never
            // written, and a null chk_m throws here.
            ora.Sql = "insert into chk_c(chk_no,chk_date,process) values(:chk_no,kimdate,:process)";
            ora.AddParameters(":chk_no", cC.chk_m.Chk_No);
            ora.AddParameters(":process", cC.Process);
            return ora.ExecuteSQLString();
        }
    }
}
