/*
 * Holds one process record of a return, tied to its header through pro_retn_m, and writes it with
 * Insert_Rool on a provider the caller supplies.
 */
using System;
using DataProvider.Entity;
using System.Data;
using Interface;
using Components.Business;

namespace Components.Business
{
   public class Pro_Retn_C:DataEntryBase<Pro_Retn_C>
    {
       public Pro_Retn_C() { }
       public Pro_Retn_C(DataTable table, int rowIndex)
           : base(table, rowIndex)
       {
           // Retn_No must be a string in the row, because this direct cast throws
           // InvalidCastException on DBNull.
           pro_retn_m = Pro_Retn_M.SelectByRetnNo((string)table.Rows[rowIndex]["Retn_No"]);
       }
       public Pro_Retn_M pro_retn_m { get; set; }

       public string Process { get; set; }

       public DateTime Retn_Date { get; set; }

       public static bool Insert_Rool(IDataProvider ora, Pro_Retn_C pc)
       {
           ora.Sql = "insert into Pro_Retn_C(retn_no,process,retn_date) values(:retn_no,:process,kimdate)";
           ora.AddParameters(":retn_no", pc.pro_retn_m.Retn_No);
           ora.AddParameters(":process", pc.Process);
           return ora.ExecuteSQLString();
       }
    }
}
