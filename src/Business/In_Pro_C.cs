/*
 * Inserts one row into in_pro_c on a provider supplied by the caller, tied to an In_Pro_M by its
 * In_No, with in_date taken from kimdate inside the statement. Objects built from a row load their
 * In_Pro_M through In_Pro_M.SelectByInNo, which in turn loads that document's Out_Pro_M and
 * Ven_Mast.
 */
using System;
using System.Data;
using DataProvider.Entity;
using Interface;
namespace Components.Business
{
    public class In_Pro_C : DataEntryBase<In_Pro_C>
    {
        public In_Pro_C() { }
        public In_Pro_C(DataTable table, int rowIndex)
            :base(table,rowIndex)
        {
            this.in_pro_m = In_Pro_M.SelectByInNo((string)table.Rows[rowIndex]["In_No"]);
        }

        // <summary>
        //入庫單
        // <summary>
        public In_Pro_M in_pro_m { get; set; }
        
        // <summary>
        //入庫方式
        // <summary>
        public string Process { get; set; }
        
        // <summary>
        //入庫日期
        // <summary>
        public DateTime In_Date { get; set; }
        #region SQL
        /// <summary>
        /// 入庫單入庫用Rool
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, In_Pro_C ic)
        {
            ora.Sql = "insert into in_pro_c(" +
                "in_no," + 
                "process," + 
                "in_date) values(" +
                ":in_no," +
                ":process," +
                "kimdate)";

            // ic.in_pro_m must be non-null, because its In_No is the only link written. The
            // In_Date on ic is not used.
            ora.AddParameters(":in_no", ic.in_pro_m.In_No);
            ora.AddParameters(":process", ic.Process);
            return ora.ExecuteSQLString();
        }
        #endregion
    }
}
