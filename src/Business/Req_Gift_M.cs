/*
 * Maps one gift request header row of req_gift_m onto properties and offers static reads and
 * writes over that table. The insert and the update run on an IDataProvider that the caller passes
 * in, and they return its ExecuteSQLString result. The three Select methods open their own
 * provider through CreateOracleProvider and turn the returned DataTable into entries with
 * CreateInstance or CreateInstances. The insert does not write the approval fields, such as
 * confirm mark, approver and approve date; Update_Rool is the path that sets them on an existing
 * request number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataProvider.Entity;
using Interface;
namespace Components.Business
{
    //赠品申请单
   public class Req_Gift_M : DataEntryBase<Req_Gift_M>
    {
        public Req_Gift_M() { }

        /// <summary>
        /// Builds an entry from row rowIndex of a result table, and leaves all population to the
        /// base constructor.
        /// </summary>
        public Req_Gift_M(DataTable table, int rowIndex)
            : base(table, rowIndex) { }

        public string Req_No
        {
            get;
            set;
        }

        public DateTime Req_Date
        {
            get;
            set;
        }

        public string Confirm_Mark
        {
            get;
            set;
        }

        public string Req_Emp
        {
            get;
            set;
        }

        public string Approve_Emp
        {
            get;
            set;
        }

        public DateTime Approve_Date
        {
            get;
            set;
        }

        public DateTime Edit_Date
        {
            get;
            set;
        }

        public string Edit_Emp
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public string Req_Name
        {
            get;
            set;
        }

        public string Req_Label
        {
            get;
            set;
        }

        public string Req_Branch
        {
            get;
            set;
        }

        public string Consign_Branch
        {
            get;
            set;
        }

        public string Output_Branch
        {
            get;
            set;
        }

        public string Deli_Method
        {
            get;
            set;
        }

        public string Deli_Fee
        {
            get;
            set;
        }
        public string Destination
        {
            get;
            set;
        }
        public string Contact_Man
        {
            get;
            set;
        }
        public string Contact_Tel
        {
            get;
            set;
        }
        public string Check_Emp
        {
            get;
            set;
        }
        public DateTime Check_Date
        {
            get;
            set;
        }


        public static bool Insert_Rool(IDataProvider ora, Req_Gift_M rcm)
        {
            // req_date and edit_date take the SQL term kimdate rather than a bound value, so the
            // Req_Date and Edit_Date properties are ignored here. Confirm_mark, approve_date,
            // destination, contact_man, contact_tel, check_emp and check_date are not in the
            // column list, so on insert they take whatever the table supplies for them.
            ora.Sql = "insert into Req_Gift_M(req_no,req_date,req_emp,approve_emp,edit_date,edit_emp,remark,req_name,req_label,req_branch,consign_branch,output_branch,deli_method,deli_fee) values(:req_no,kimdate,:req_emp,:approve_emp,kimdate,:edit_emp,:remark,:req_name,:req_label,:req_branch,:consign_branch,:output_branch,:deli_method,:deli_fee)";
            ora.AddParameters(":req_no", rcm.Req_No);
            ora.AddParameters(":req_emp", rcm.Req_Emp);
            ora.AddParameters(":approve_emp", rcm.Approve_Emp);
            ora.AddParameters(":edit_emp", rcm.Edit_Emp);
            ora.AddParameters(":remark", rcm.Remark);
            ora.AddParameters(":req_name", rcm.Req_Name);
            ora.AddParameters(":req_label", rcm.Req_Label);
            ora.AddParameters(":req_branch", rcm.Req_Branch);
            ora.AddParameters(":consign_branch", rcm.Consign_Branch);
            ora.AddParameters(":output_branch", rcm.Output_Branch);
            ora.AddParameters(":deli_method", rcm.Deli_Method);
            ora.AddParameters(":deli_fee", rcm.Deli_Fee);
            return ora.ExecuteSQLString();
        }

        public static bool Update_Rool(IDataProvider ora, Req_Gift_M rgm)
        {
            // Keyed only on req_no, so it rewrites the four approval columns on every row carrying
            // that number. An unknown req_no changes no row.
            ora.Sql = "update req_gift_m set confirm_mark = :confirm_mark,approve_emp = :approve_emp,approve_date = :approve_date,remark = :remark where req_no = :req_no";
            ora.AddParameters(":req_no", rgm.Req_No);
            ora.AddParameters(":approve_emp", rgm.Approve_Emp);
            ora.AddParameters(":approve_date", rgm.Approve_Date);
            ora.AddParameters(":confirm_mark", rgm.Confirm_Mark);
            ora.AddParameters(":remark", rgm.Remark);
            return ora.ExecuteSQLString();
        }


        public static Req_Gift_M SelectByReqNo(string req_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // Reads every column the class has a property for, unlike the two list queries below,
            // so this is the lookup that yields a fully filled entry.
            dp.Sql = "select req_no,req_date,req_emp,approve_emp,approve_date,edit_date,edit_emp,remark,req_name,req_label,req_branch,consign_branch,output_branch,deli_method,deli_fee, contact_man,contact_tel,destination,check_emp,check_date,confirm_mark from req_gift_m where req_no = :req_no";
            dp.AddParameters(":req_no", req_no);
            return CreateInstance(dp.ExecuteDataTable());
        }
        public static List<Req_Gift_M> SelectByConfirm_Mark(string status)
        {
            IDataProvider dp = CreateOracleProvider();
            // Only four columns come back, so entries in this list lack the branch, delivery,
            // contact and approval fields. The match on confirm_mark is exact, and a row with a
            // null mark matches no status value.
            dp.Sql = "select req_no,req_name,req_date,remark from req_gift_m where confirm_mark = :status order by req_no";
            dp.AddParameters(":status", status);
            return CreateInstances(dp.ExecuteDataTable());
        }
        public static List<Req_Gift_M> SelectByDate(DateTime d1, DateTime d2)
        {
            IDataProvider dp = CreateOracleProvider();
            // between is inclusive at both ends and compares full date-times. If d2 holds
            // midnight, a request stamped later that same day is left out, and if d1 is after d2
            // no rows come back.
            dp.Sql = "select req_no,req_name,req_date,remark,confirm_mark from req_gift_m where req_date between :d1 and :d2 order by req_no";
            dp.AddParameters(":d1", d1);
            dp.AddParameters(":d2", d2);
            return CreateInstances(dp.ExecuteDataTable());
        }
    }
}
