/*
 * Models a request header tied to an Out_Stk_M delivery by dlv_no, together with its workflow:
 * requester, checker, QA, processor and approver, each with a date and a comment, plus
 * confirm_mark and retn_type. Insert_Rool and Update_Rool work on a provider the caller owns; the
 * other writes and reads open their own. Update rewrites every workflow column at once, Update_Fei
 * only the approval columns and the mark, and Update_Rool only the mark. SelectByReqNo loads a
 * full header, while SelectByStatus and SelectByDlvNo return only the number and the delivery.
 */
using System;
using System.Collections.Generic;
using DataProvider.Entity;
using System.Data;
using Interface;
using Components.Business;

namespace Components.Business
{
    public class Req_Cret_M:DataEntryBase<Req_Cret_M>
    {
        public Req_Cret_M() { }
        public Req_Cret_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Each header built from a row triggers a lookup of its delivery by Dlv_No; a DBNull
            // Dlv_No makes the string cast throw.
            out_stk_m = Out_Stk_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        public string Req_No { get; set; }

        public Out_Stk_M out_stk_m { get; set; }

        public string Req_Qa_No { get; set; }

        public string Reason { get; set; }

        public string Confirm_Mark { get; set; }

        public string Req_Emp { get; set; }

        public DateTime Req_Date { get; set; }

        public string Check_Emp { get; set; }

        public DateTime Check_Date { get; set; }

        public string Qa_Emp { get; set; }

        public DateTime Qa_Date { get; set; }

        public string Approve_Emp { get; set; }

        public DateTime Approve_Date { get; set; }

        public string Process_Emp { get; set; }

        public DateTime Process_Date { get; set; }

        public string Qa_Comment { get; set; }

        public string Process_Comment { get; set; }

        public string Check_Comment { get; set; }

        public string Approve_Comment { get; set; }

        public string Retn_Type { get; set; }

        public static bool Insert_Rool(IDataProvider ora, Req_Cret_M rcm)
        {
            // req_date is taken from kimdate in the SQL; the other dates, the comments, req_qa_no
            // and confirm_mark are not set here.
            ora.Sql = "insert into req_cret_m(req_no,dlv_no,reason,req_emp,req_date,qa_emp,retn_type,check_emp) values(:req_no,:dlv_no,:reason,:req_emp,kimdate,:qa_emp,:retn_type,:check_emp)";
            ora.AddParameters(":req_no",rcm.Req_No);
            ora.AddParameters(":dlv_no",rcm.out_stk_m.Dlv_No);
            ora.AddParameters(":reason",rcm.Reason);
            ora.AddParameters(":req_emp",rcm.Req_Emp);
            ora.AddParameters(":qa_emp",rcm.Qa_Emp);
            ora.AddParameters(":retn_type",rcm.Retn_Type);
            ora.AddParameters(":check_emp",rcm.Check_Emp);
            return ora.ExecuteSQLString();
        }

        public static bool Update(Req_Cret_M rcm)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_M>.CreateOracleProvider();
            // Every QA, process, check and approve column is overwritten with the object's current
            // values, so the object must already hold the fields it is not meant to change, as one
            // loaded by SelectByReqNo does. An unset date would be sent as DateTime.MinValue.
            // Reason, req_emp, req_date, dlv_no and retn_type are left untouched, and the result
            // is true only when exactly one row changed.
            ora.Sql = "update req_cret_m set qa_date = :qa_date,qa_comment = :qa_comment,req_qa_no = :req_qa_no,process_emp = :process_emp, process_date = :process_date,process_comment = :process_comment,check_emp = :check_emp,check_date = :check_date,check_comment = :check_comment, approve_emp = :approve_emp, approve_date = :approve_date,approve_comment = :approve_comment, qa_emp = :qa_emp,confirm_mark = :confirm_mark where req_no = :req_no";
            ora.AddParameters(":req_no",rcm.Req_No);
            ora.AddParameters(":confirm_mark",rcm.Confirm_Mark);
            ora.AddParameters(":qa_comment",rcm.Qa_Comment); 
            ora.AddParameters(":qa_date",rcm.Qa_Date);
            ora.AddParameters(":req_qa_no",rcm.Req_Qa_No);
            ora.AddParameters(":qa_emp",rcm.Qa_Emp);
            ora.AddParameters(":process_emp",rcm.Process_Emp);
            ora.AddParameters(":process_date",rcm.Process_Date);
            ora.AddParameters(":process_comment",rcm.Process_Comment);
            ora.AddParameters(":check_emp",rcm.Check_Emp);
            ora.AddParameters(":check_date",rcm.Check_Date);
            ora.AddParameters(":check_comment",rcm.Check_Comment);
            ora.AddParameters(":approve_emp",rcm.Approve_Emp);
            ora.AddParameters(":approve_date",rcm.Approve_Date);
            ora.AddParameters(":approve_comment",rcm.Approve_Comment);
            return ora.ExecuteNonQuery() == 1;
        }

        public static bool Update_Fei(Req_Cret_M rcm)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_M>.CreateOracleProvider();
            // Writes only the approval fields and confirm_mark and leaves the check, QA and
            // process columns as they are; the result is true only when exactly one row changed.
            ora.Sql = "update req_cret_m set approve_emp = :approve_emp, approve_date = :approve_date,approve_comment = :approve_comment,confirm_mark = :confirm_mark where req_no = :req_no";
            ora.AddParameters(":req_no", rcm.Req_No);
            ora.AddParameters(":confirm_mark",rcm.Confirm_Mark);
            ora.AddParameters(":approve_emp",rcm.Approve_Emp);
            ora.AddParameters(":approve_date",rcm.Approve_Date);
            ora.AddParameters(":approve_comment",rcm.Approve_Comment);
            return ora.ExecuteNonQuery() == 1;
        }

        public static bool Update_Rool(IDataProvider ora, Req_Cret_M rcm)
        {
            // Changes only confirm_mark; the result comes from ExecuteSQLString on the caller's
            // provider, not from a row count.
            ora.Sql = "update req_cret_m set confirm_mark = :confirm_mark where req_no = :req_no";
            ora.AddParameters(":req_no",rcm.Req_No);
            ora.AddParameters(":confirm_mark",rcm.Confirm_Mark);
            return ora.ExecuteSQLString();
        }

        public static List<Req_Cret_M> SelectByStatus(string status)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_M>.CreateOracleProvider();
            // Only req_no and dlv_no are read, so the returned headers carry no workflow fields;
            // dlv_no is still needed for the row constructor's delivery lookup.
            ora.Sql = "select req_no,dlv_no from req_cret_m where confirm_mark = :status order by req_no";
            ora.AddParameters(":status",status);
            return CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Req_Cret_M> SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_M>.CreateOracleProvider();
            ora.Sql = "select req_no,dlv_no from req_cret_m where dlv_no = :dlv_no order by req_no";
            ora.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        public static Req_Cret_M SelectByReqNo(string req_no)
        {
            IDataProvider ora = DataEntryBase<Req_Cret_M>.CreateOracleProvider();
            // Reads every column the class maps, so a header loaded here can be edited and passed
            // to Update without losing fields.
            ora.Sql = "select req_no,dlv_no,req_qa_no,reason,confirm_mark,req_emp,req_date,check_emp,check_date,qa_emp,qa_date,approve_emp,approve_date,process_emp,process_date, qa_comment,process_comment,check_comment,approve_comment,retn_type from req_cret_m where req_no = :req_no";
            ora.AddParameters(":req_no",req_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
    }
}
