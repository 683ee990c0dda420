/*
 * Maps a row of the ven_retn_c table to an object linked to its Ven_Retn_M header, and writes new
 * rows. Building from a DataTable row looks the header up again by that row's Retn_No. Insertion
 * runs on a provider the caller passes in.
 */
using System;
using System.Data;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Ven_Retn_C : DataEntryBase<Ven_Retn_C>
    {
        #region 属性 
        public Ven_Retn_C() { }

        public Ven_Retn_C(DataTable table, int rowIndex) : base(table, rowIndex)
        {
            ven_retn_m = Ven_Retn_M.SelectByRetn_No((string)table.Rows[rowIndex]["Retn_No"]);
        }

        private Ven_Retn_M _ven_retn_m;
        public Ven_Retn_M ven_retn_m
        {
            get{ return _ven_retn_m;}
            set{_ven_retn_m = value;}
        }

        public string Process { get; set; }
        public DateTime Retn_Date { get; set; }
        #endregion
        #region 增加 insert
        public static bool Insert_Rool(IDataProvider ora, Ven_Retn_C vc)
        {
            // retn_date comes from the SQL expression kimdate, so the Retn_Date property is never
            // sent.
            ora.Sql = "insert into ven_retn_c(retn_no,process,retn_date) values(:retn_no,:process,kimdate)";
            ora.AddParameters(":retn_no",vc.ven_retn_m.Retn_No);
            ora.AddParameters(":process",vc.Process);
            return ora.ExecuteSQLString();
        }
        #endregion
    }
}
