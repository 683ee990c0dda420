/*
 * Models a return header that links a vendor to an Out_Pro_M delivery. Building one from a table
 * row looks up both, by Ven_No and by Dlv_No. SelectByRetnNo fetches one header by its number, and
 * Insert_Rool writes a new one through a provider the caller owns.
 */
using System;
using Interface;
using DataProvider.Entity;
using System.Data;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    public class Pro_Retn_M:DataEntryBase<Pro_Retn_M>
    {
        public Pro_Retn_M() { }
        public Pro_Retn_M(DataTable table, int rowIndex):base(table,rowIndex)
        {
            ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["Ven_No"]);
            out_pro_m = Out_Pro_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        public string Retn_No { get; set; }

        public DateTime Retn_Date { get; set; }

        public Ven_Mast ven_mast { get; set; }

        public Out_Pro_M out_pro_m { get; set; }

        public string Confirm_Mark { get; set; }

        public string Remarks { get; set; }

        public static bool Insert_Rool(IDataProvider ora,Pro_Retn_M pm)
        {
            // retn_date is filled by kimdate in the SQL text, so the Retn_Date property is never
            // sent; confirm_mark is not part of the insert.
            ora.Sql = "insert into pro_retn_m(retn_no,retn_date,ven_no,dlv_no,remarks) values(:retn_no,kimdate,:ven_no,:dlv_no,:remarks)";
            ora.AddParameters(":retn_no",pm.Retn_No);
            ora.AddParameters(":ven_no", pm.ven_mast.Ven_No);
            ora.AddParameters(":dlv_no", pm.out_pro_m.Dlv_No);
            ora.AddParameters(":remarks",pm.Remarks);
            return ora.ExecuteSQLString();
        }

        public static Pro_Retn_M SelectByRetnNo(string retn_no)
        {
            IDataProvider ora = DataEntryBase<Pro_Retn_M>.CreateOracleProvider();
            ora.Sql = "select retn_no,retn_date,ven_no,dlv_no,remarks,confirm_mark from pro_retn_m where retn_no = :retn_no";
            ora.AddParameters(":retn_no",retn_no);
            // The query selects ven_no and dlv_no, the columns the row constructor needs for its
            // two lookups.
            return CreateInstance(ora.ExecuteDataTable());
        }
    }
}
