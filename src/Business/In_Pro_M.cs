/*
 * Maps in_pro_m documents. Insert_Rool writes a new one on the caller's provider, SelectByInNo
 * reads one by in_no, and SelectByProNo finds the in_pro_m rows reached from a process_m pro_no
 * through out_pro_m. Building an object from a row runs two more lookups: Out_Pro_M.SelectByDlvNo
 * on Dlv_No and Ven_Mast.SelectByVenNo on Ven_No.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
namespace Components.Business
{
    public class In_Pro_M : DataEntryBase<In_Pro_M>
    {
        public In_Pro_M() { }
        public In_Pro_M(DataTable table, int rowIndex)
            :base(table,rowIndex)
        {
            // Every row passed in must have non-null Dlv_No and Ven_No, because the string casts
            // throw otherwise. SelectByProNo's narrow select list still includes both columns for
            // this reason.
            this.out_pro_m = Out_Pro_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
            this.ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["Ven_No"]);
        }
        
        // <summary>
        //入庫單號
        // <summary>
        public string In_No { get; set; }
        
        // <summary>
        //入庫日期
        // <summary>
        public DateTime In_Date { get; set; }
        
        // <summary>
        //廠商
        // <summary>
        public Ven_Mast ven_mast { get; set; }
        
        public string Ven_Dlv_No { get; set; }
        
        // <summary>
        //出庫單
        // <summary>
        public Out_Pro_M out_pro_m { get; set; }
        
        public DateTime CheckOut_Date { get; set; }
        
        // <summary>
        //傳票號碼
        // <summary>
        public string Voucher_No { get; set; }
        
        // <summary>
        //發票號碼
        // <summary>
        public string Invoice_No { get; set; }
        
        // <summary>
        //確認狀態
        // <summary>
        public string Confirm_Mark { get; set; }
        
        // <summary>
        //備註
        // <summary>
        public string Remark { get; set; }
        
        // <summary>
        //加工單號
        // <summary>
        public string Pro_No { get; set; }
        
        #region SQL
        /// <summary>
        /// 入庫單入庫用Rool
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, In_Pro_M im)
        {
            // Only in_no, in_date, ven_no and dlv_no are written, with in_date coming from kimdate
            // in the statement. confirm_mark, remark, voucher_no, invoice_no and ven_dlv_no are
            // not set here.
            ora.Sql = "insert into in_pro_M(" +
                "in_no,in_date,ven_no,dlv_no) values(" +
                ":in_no," +
                "kimdate," +
                ":ven_no," +
                ":dlv_no)";

            ora.AddParameters(":in_no", im.In_No);
            ora.AddParameters(":ven_no", im.ven_mast.Ven_No);
            // im.ven_mast and im.out_pro_m must both be non-null, since their keys are read here.
            ora.AddParameters(":dlv_no", im.out_pro_m.Dlv_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 用入庫單號查詢
        /// </summary>
        /// <param name="in_no">入庫單號</param>
        /// <returns>入庫單</returns>
        public static In_Pro_M SelectByInNo(string in_no)
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select in_no,in_date,ven_no,dlv_no,confirm_mark,remark,ven_dlv_no,voucher_no,invoice_no from in_pro_m where in_no = :in_no";

            iCmd.AddParameters(":in_no", in_no);
            return CreateInstance(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 用加工單號查詢
        /// </summary>
        /// <param name="pro_no">加工單號</param>
        /// <returns>入庫單</returns>
        public static List<In_Pro_M> SelectByProNo(string pro_no)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Follows pro_no from process_m to out_pro_m, then dlv_no from out_pro_m to in_pro_m,
            // so one pro_no can yield several in_pro_m rows. Only pro_no, ven_no, dlv_no and in_no
            // are selected, so dates, remarks and marks are not read.
            iCmd.Sql = "select p.pro_no,m.ven_no,m.dlv_no,i.in_no from " +
                "process_m p,out_pro_m m,in_pro_m i where p.pro_no = m.pro_no and m.dlv_no = i.dlv_no and p.pro_no = :pro_no";

            iCmd.AddParameters(":pro_no", pro_no);
            return CreateInstances(iCmd.ExecuteDataTable());
        }
        #endregion
    }
}
