/*
 * Maps OUT_GIFT_C rows, each tied by Dlv_No to an Out_Gift_M header, and inserts new rows on a
 * caller's provider. Each instance built from a row loads its header with an extra query. An
 * insert needs out_gift_m set because its Dlv_No is the key value written.
 */
using Components.Public;
using DataProvider.Entity;
using Interface;
using System;
using System.Data;

namespace Components.Business
{
    /// <summary>
    /// 表名:OUT_GIFT_C
    /// Version:1.0
    /// createDate:2012-09-10
    /// </summary>
    public class Out_Gift_C : DataEntryBase<Out_Gift_C>
    {
        #region 构造函数
        public Out_Gift_C() { }
        public Out_Gift_C(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Needs a non-null string Dlv_No column in the row.
            out_gift_m = Out_Gift_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        /// <summary>
        /// 外键表:OUT_GIFT_M
        /// </summary>
        public Out_Gift_M out_gift_m { get; set; }
        #endregion

        #region Public Property


        /// <summary>
        /// 加工情况
        /// </summary>
        public string Process { get; set; }

        /// <summary>
        /// 发出日
        /// </summary>
        public DateTime Dlv_Date { get; set; }


        #endregion

        public static bool Insert_Rool(IDataProvider ora, Out_Gift_C oc)
        {
            // Writes only dlv_no and process; dlv_date comes from kimdate in the SQL, so the
            // Dlv_Date property is not used.
            ora.Sql = "insert into out_Gift_C(dlv_no,process,dlv_date) values(:dlv_no,:process,kimdate)";
            ora.AddParameters(":dlv_no", oc.out_gift_m.Dlv_No);
            ora.AddParameters(":process", oc.Process);
            return ora.ExecuteSQLString();
        }
    }
}
