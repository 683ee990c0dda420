/*
 * Stores messages between employees in infotable. Insert and Insert_Rool write a new message with
 * send_date set by kimdate, the second on a caller's provider. Update and UpdateStatus set
 * confirm_mark and stamp receive_date, and Delete removes one sheet_no for one receiver. The
 * select methods filter by receiver or sender, optionally also by confirm_mark, or fetch a single
 * sheet_no for one receiver.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;
namespace Components.Business
{
    public class InfoTable : DataEntryBase<InfoTable>
    {
        public InfoTable(){}
        /// <summary>
        /// Unlike the other row constructors in these files, this one adds no lookups, so reading
        /// messages costs a single query.
        /// </summary>
        public InfoTable(DataTable table, int rowIndex):base(table,rowIndex){}
        // <summary>
        //訊息編號
        // <summary>
        public string Sheet_No { get; set; }
        
        // <summary>
        //訊息種類
        // <summary>
        public string Sheet_Kind { get; set; }
        
        // <summary>
        //發訊日期
        // <summary>
        public DateTime Send_Date { get; set; }
        
        // <summary>
        //收訊日期
        // <summary>
        public DateTime Receive_Date { get; set; }
        
        // <summary>
        //回覆狀態
        // <summary>
        public string Confirm_Mark { get; set; }
        
        // <summary>
        //收訊人員
        // <summary>
        public string Receive_Emp { get; set; }
        
        // <summary>
        //發訊人員
        // <summary>
        public string Send_Emp { get; set; }
        
        // <summary>
        //訊息內容
        // <summary>
        public string Content { get; set; }
        #region SQL
        /// <summary>
        /// 建立訊息
        /// </summary>
        public static bool Insert(InfoTable it)
        {
            IDataProvider iCmd = CreateOracleProvider();

            // Receive_Date and Confirm_Mark are not written. send_date comes from kimdate, so the
            // Send_Date on it is ignored.
            iCmd.Sql = "insert into infotable(" +
                "sheet_no,sheet_kind,send_date,send_emp,receive_emp,content) " +
                "values(:sheet_no,:sheet_kind,kimdate,:send_emp,:receive_emp,:content)";

            iCmd.AddParameters(":sheet_no", it.Sheet_No);
            iCmd.AddParameters(":sheet_kind", it.Sheet_Kind);
            iCmd.AddParameters(":send_emp", it.Send_Emp);
            iCmd.AddParameters(":receive_emp", it.Receive_Emp);
            iCmd.AddParameters(":content", it.Content);
            // Returns true only when exactly one row is inserted.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 建立訊息用Rool
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, InfoTable it)
        {
            // Same statement as Insert, but it runs on the caller's provider and returns
            // ExecuteSQLString's result instead of checking the row count.
            ora.Sql = "insert into infotable(" +
                "sheet_no,sheet_kind,send_date,send_emp,receive_emp,content) " +
                "values(:sheet_no,:sheet_kind,kimdate,:send_emp,:receive_emp,:content)";

            ora.AddParameters(":sheet_no", it.Sheet_No);
            ora.AddParameters(":sheet_kind", it.Sheet_Kind);
            ora.AddParameters(":send_emp", it.Send_Emp);
            ora.AddParameters(":receive_emp", it.Receive_Emp);
            ora.AddParameters(":content", it.Content);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 更新訊息狀態
        /// </summary>
        public static bool Update(string receive_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();

            // Sets confirm_mark to '1' and stamps receive_date on every message for this receiver,
            // whatever state each one is in.
            iCmd.Sql = "update infotable set confirm_mark = '1',receive_date = kimdate " +
                "where receive_emp = :receive_emp";

            iCmd.AddParameters(":receive_emp", receive_emp);
            // Because all of the receiver's rows are updated, a receiver with three messages gives
            // 3 affected rows and this returns false. It returns true only when exactly one row
            // matched.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 刪除訊息
        /// </summary>
        public static bool Delete(InfoTable it, string receive_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Matches on both sheet_no and receive_emp, so the same sheet_no held by other
            // receivers is kept. Only it.Sheet_No is read from it.
            iCmd.Sql = "delete infotable where sheet_no = :sheet_no and " +
                "  receive_emp = :receive_emp";

            iCmd.AddParameters(":sheet_no", it.Sheet_No);
            iCmd.AddParameters(":receive_emp", receive_emp);
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 更新訊息回應狀態
        /// </summary>
        public static bool UpdateStatus(InfoTable it)
        {
            IDataProvider iCmd = CreateOracleProvider();

            // Unlike Update, the row is found by sheet_no and send_emp rather than by receiver,
            // and confirm_mark takes the value on it instead of '1'. receive_date is stamped with
            // kimdate on every call.
            iCmd.Sql = "update infotable set confirm_mark = :confirm_mark, receive_date = kimdate " +
                " where sheet_no = :sheet_no and " +
                "  send_emp = :send_emp";

            iCmd.AddParameters(":send_emp", it.Send_Emp);
            iCmd.AddParameters(":sheet_no", it.Sheet_No);
            iCmd.AddParameters(":confirm_mark", it.Confirm_Mark);
            // Returns false unless exactly one row matched. For example, one sheet_no sent to two
            // receivers by the same sender updates 2 rows.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 查詢收訊人所有訊息
        /// </summary>
        public static List<InfoTable> SelectByReceiveEmp(string emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Returns every message for the receiver, whatever its confirm_mark. There is no order
            // by, so row order is left to the database.
            iCmd.Sql = "select sheet_no,sheet_kind,send_date,send_emp,receive_emp,content,receive_date,confirm_mark from " +
                "infotable where receive_emp = :receive_emp";

            iCmd.AddParameters(":receive_emp", emp);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢收訊人訊息逐一狀態
        /// </summary>
        public static List<InfoTable> SelectByReceiveStatus(string emp, string status)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // status is compared with confirm_mark exactly, so passing '1' returns the messages
            // that Update has marked.
            iCmd.Sql = "select sheet_no,sheet_kind,send_date,send_emp,receive_emp,content,receive_date,confirm_mark from " +
                "infotable where receive_emp = :receive_emp and " +
                "  confirm_mark = :status";

            iCmd.AddParameters(":receive_emp", emp);
            iCmd.AddParameters(":status", status);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢發訊人全部訊息
        /// </summary>
        public static List<InfoTable> SelectBySendEmp(string emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // The sender-side counterpart of SelectByReceiveEmp.
            iCmd.Sql = "select sheet_no,sheet_kind,send_date,send_emp,receive_emp,content,receive_date,confirm_mark from " +
                "infotable where send_emp = :send_emp";

            iCmd.AddParameters(":send_emp", emp);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢發訊人訊息逐一狀態
        /// </summary>
        public static List<InfoTable> SelectBySendStatus(string emp, string status)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // The sender-side counterpart of SelectByReceiveStatus, matching confirm_mark exactly.
            iCmd.Sql = "select sheet_no,sheet_kind,send_date,send_emp,receive_emp,content,receive_date,confirm_mark from " +
                "infotable where send_emp = :send_emp and " +
                "  confirm_mark = :status";

            iCmd.AddParameters(":send_emp", emp);
            iCmd.AddParameters(":status", status);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢訊息編號(針對收訊人)逐一
        /// </summary>
        public static InfoTable SelectBySheetReceive(string sheet_no, string receive_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Looks up a single message by receiver and sheet_no, and CreateInstance builds one
            // object from the returned table.
            iCmd.Sql = "select sheet_no,sheet_kind,send_date,send_emp,receive_emp,content,receive_date,confirm_mark from " +
                "infotable where receive_emp = :receive_emp and " + 
                "  sheet_no = :sheet_no";

            iCmd.AddParameters(":sheet_no", sheet_no);
            iCmd.AddParameters(":receive_emp", receive_emp);
            return CreateInstance(iCmd.ExecuteDataTable());
        }
        #endregion
    }
}
