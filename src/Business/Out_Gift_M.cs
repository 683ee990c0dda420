/*
 * Maps OUT_GIFT_M header rows keyed by Dlv_No, inserts them on a caller's provider, and reads them
 * by Dlv_No or Req_No. Out_Gift_C and Out_Gift_D look up their header through SelectByDlvNo for
 * every row they build. The SQL here uses only dlv_no, dlv_date, req_no, emp_no, req_name,
 * req_label and confirm_mark. Cst_No, Ven_No, Destination, Contact_Man, Contact_Tel and Remarks
 * are neither written nor selected by this class.
 */
using Components.Public;
using DataProvider.Entity;
using Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Components.Business
{
    /// <summary>
    /// 表名:OUT_GIFT_M
    /// Version:1.0
    /// createDate:2012-09-10
    /// </summary>
    public class Out_Gift_M : DataEntryBase<Out_Gift_M>
    {
        #region 构造函数
        public Out_Gift_M() { }
        public Out_Gift_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        #endregion

        #region Public Property

        /// <summary>
        /// 发出NO
        /// </summary>
        public string Dlv_No { get; set; }

        /// <summary>
        /// 发出年月日
        /// </summary>
        public DateTime Dlv_Date { get; set; }

        /// <summary>
        /// 顾客NO
        /// </summary>
        public string Cst_No { get; set; }

        /// <summary>
        /// 供应商NO
        /// </summary>
        public string Ven_No { get; set; }

        /// <summary>
        /// NO
        /// </summary>
        public string Req_No { get; set; }

        /// <summary>
        /// 担当员工 No
        /// </summary>
        public string Emp_No { get; set; }

        /// <summary>
        /// 目的地名
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// 接收而责任人
        /// </summary>
        public string Contact_Man { get; set; }

        /// <summary>
        /// 顾客电话
        /// </summary>
        public string Contact_Tel { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 确定标记 ( YN )
        /// </summary>
        public string Confirm_Mark { get; set; }

        /// <summary>
        /// Written by Insert_Rool and returned by both selects together with Req_No.
        /// </summary>
        public string Req_Name { get; set; }
        public string Req_Label { get; set; }


        #endregion

        

        /// <summary>
        /// Inserts a header on the caller's provider. dlv_date comes from kimdate in the SQL rather
        /// than from the Dlv_Date property, and confirm_mark is not written.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Out_Gift_M ogm)
        {
            ora.Sql = "insert into out_gift_m(dlv_no,dlv_date,req_no,emp_no,req_name,req_label) values(:dlv_no,kimdate,:req_no,:emp_no,:req_name,:req_label)";
            ora.AddParameters(":dlv_no", ogm.Dlv_No);
            ora.AddParameters(":req_no", ogm.Req_No);
            ora.AddParameters(":emp_no", ogm.Emp_No);
            ora.AddParameters(":req_name", ogm.Req_Name);
            ora.AddParameters(":req_label", ogm.Req_Label);
            return ora.ExecuteSQLString();
        }

        #region Function

        /// <summary>
        /// Called once per row by the Out_Gift_C and Out_Gift_D row constructors.
        /// </summary>
        public static Out_Gift_M SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,dlv_date,req_no,emp_no,req_name,req_label,confirm_mark from out_gift_m where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);
            return Out_Gift_M.CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Returns all headers with the given req_no, sorted by dlv_no.
        /// </summary>
        public static List<Out_Gift_M> SelectByReqNo(string req_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,dlv_date,req_no,emp_no,req_name,req_label,confirm_mark from out_gift_m where req_no = :req_no order by dlv_no";
            ora.AddParameters(":req_no", req_no);
            return Out_Gift_M.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
