/*
 * Maps rows of the cst_quote_m quote header table and moves each header through its stages by
 * rewriting confirm_mark. An insert starts a header with quote_kind '0' and confirm_mark 'I'. Each
 * later update writes a new confirm_mark from the object together with the employee, comment and
 * count columns of its stage. The stage dates come from kimdate inside the SQL, not from the
 * DateTime properties. Most write methods use a provider supplied by the caller, while Update and
 * the selects create their own.
 */
using System;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;
using Components.Public;
using System.Data.OracleClient;

namespace Components.Business
{
    public class Cst_Quote_M : DataEntryBase<Cst_Quote_M>
    {
        public Cst_Quote_M() { }
        public Cst_Quote_M(System.Data.DataTable table, int rowIndex) : base(table,rowIndex) { }

        public string Quote_No { get; set; }
        public string Quote_Kind { get; set; }
        public string Cst_No { get; set; }
        public string Cst_Kind { get; set; }
        public string Cst_Name { get; set; }
        public string Confirm_Mark { get; set; }
        public DateTime Req_Date { get; set; }
        public string Req_Emp { get; set; }
        public string Approve_Emp { get; set; }
        public DateTime Approve_Date { get; set; }
        public string Approve_Comment { get; set; }
        public string Process_Emp { get; set; }
        public DateTime Process_Date { get; set; }
        public string Process_Comment { get; set; }
        public string Remarks { get; set; }
        public string Cst_Contact { get; set; }
        public string Cst_Tel { get; set; }
        public string Cst_Fax { get; set; }
        public string Sales_Emp { get; set; }
        public string Branch_No { get; set; }
        public decimal Inquery_Valid_Days { get; set; }
        public decimal Quote_Valid_Days { get; set; }
        public decimal Inquery_Count { get; set; }
        public decimal Quote_Count { get; set; }
        public string Quote_Comment { get; set; }
        public DateTime Quote_Date { get; set; }
        public string Quote_Emp { get; set; }
        
       
        /// <summary>
        /// req_date is taken from kimdate, and quote_kind and confirm_mark are literals, so the
        /// Req_Date, Quote_Kind and Confirm_Mark properties are not written. Cst_Kind and Cst_Name
        /// are not stored either.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora,Cst_Quote_M cm)
        {
            ora.Sql = "insert into cst_quote_m(quote_no,quote_kind,cst_no,confirm_mark,req_date,req_emp,process_emp,remarks,cst_contact,cst_tel,cst_fax,sales_emp,branch_no) values(:quote_no,'0',:cst_no,'I',kimdate,:req_emp,:process_emp,:remarks,:cst_contact,:cst_tel,:cst_fax,:sales_emp,:branch_no)";
            ora.AddParameters(":quote_no", cm.Quote_No);
            ora.AddParameters(":cst_no", cm.Cst_No);
            ora.AddParameters(":req_emp", cm.Req_Emp);
            ora.AddParameters(":process_emp", cm.Process_Emp);
            ora.AddParameters(":remarks", cm.Remarks);
            ora.AddParameters(":cst_contact", cm.Cst_Contact);
            ora.AddParameters(":cst_tel", cm.Cst_Tel);
            ora.AddParameters(":cst_fax", cm.Cst_Fax);
            ora.AddParameters(":sales_emp", cm.Sales_Emp);
            ora.AddParameters(":branch_no", cm.Branch_No);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Records the processing stage. process_date is stamped from kimdate, and the inquery
        /// columns are bound from Inquery_Valid_Days and Inquery_Count.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Cst_Quote_M cm)
        {
            ora.Sql = "update cst_quote_m set confirm_mark = :confirm_mark, process_emp = :pemp,process_comment = :pment,inquery_valid_days = :qvd,inquery_count = :qcount,process_date = kimdate where quote_no = :quote_no";
            ora.AddParameters(":quote_no", cm.Quote_No);
            ora.AddParameters(":confirm_mark", cm.Confirm_Mark);
            ora.AddParameters(":pemp", cm.Process_Emp);
            ora.AddParameters(":pment", cm.Process_Comment);
            ora.AddParameters(":qvd", cm.Inquery_Valid_Days);
            ora.AddParameters(":qcount", cm.Inquery_Count);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Records the quote stage, with quote_date from kimdate. The valid-days and count values
        /// come from the Quote_ properties, not the Inquery_ ones.
        /// </summary>
        public static bool Update_Rool_Confirm(IDataProvider ora, Cst_Quote_M cqm)
        {
            ora.Sql = "update cst_quote_m set confirm_mark = :confirm_mark,quote_emp = :quote_emp,quote_date = kimdate,quote_comment = :qcomm,quote_valid_days = :vad,quote_count = :quote_count where quote_no = :quote_no";
            ora.AddParameters(":quote_no", cqm.Quote_No);
            ora.AddParameters(":confirm_mark", cqm.Confirm_Mark);
            ora.AddParameters(":quote_emp", cqm.Quote_Emp);
            ora.AddParameters(":qcomm", cqm.Quote_Comment);
            ora.AddParameters(":vad", cqm.Quote_Valid_Days);
            ora.AddParameters(":quote_count", cqm.Quote_Count);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Runs the same statement as Update, but on the caller's provider through ExecuteSQLString
        /// instead of checking the affected row count.
        /// </summary>
        public static bool Update_LocoredM(IDataProvider ora, Cst_Quote_M cqm)
        {
            ora.Sql = "update cst_quote_m set confirm_mark = :confirm_mark  where quote_no = :quote_no";
            ora.AddParameters(":quote_no", cqm.Quote_No);
            ora.AddParameters(":confirm_mark", cqm.Confirm_Mark);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Returns true only when exactly one row changes. An unknown quote_no updates zero rows
        /// and returns false.
        /// </summary>
        public static bool Update(Cst_Quote_M cqm)
        {
            IDataProvider ora = Cst_Quote_M.CreateOracleProvider();
            ora.Sql = "update cst_quote_m set confirm_mark = :confirm_mark  where quote_no = :quote_no";
            ora.AddParameters(":quote_no", cqm.Quote_No);
            ora.AddParameters(":confirm_mark", cqm.Confirm_Mark);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Records approval with approve_date from kimdate. Approve_Comment is not written.
        /// </summary>
        public static bool Update_Apply(IDataProvider ora, Cst_Quote_M cqm)
        {
            ora.Sql = "update cst_quote_m set confirm_mark = :confirm_mark,approve_emp = :approve_emp,approve_date = kimdate where quote_no = :quote_no";
            ora.AddParameters(":quote_no", cqm.Quote_No);
            ora.AddParameters(":confirm_mark", cqm.Confirm_Mark);
            ora.AddParameters(":approve_emp", cqm.Approve_Emp);
            return ora.ExecuteSQLString();
        }
        public static Cst_Quote_M SelectByQuoteNo(string quote_no)
        {
            IDataProvider ora = Cst_Quote_M.CreateOracleProvider();
            // cst_kind, cst_name and branch_no are not selected, so a header loaded here does not
            // read them.
            ora.Sql = "select quote_no,quote_kind,cst_no,confirm_mark,req_date,req_emp,approve_emp,approve_date,approve_comment,process_emp,process_date,process_comment,quote_emp,quote_date,quote_comment,remarks,cst_contact,cst_tel,cst_fax,sales_emp,inquery_valid_days,quote_valid_days,inquery_count,quote_count from cst_quote_m where quote_no = :quote_no";
            ora.AddParameters(":quote_no", quote_no);
            return DataEntityBase<Cst_Quote_M>.CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// The exact string "R,Q" switches to an OR over the two marks with no bound parameter. Any
        /// other value is bound as a single mark, so "R" matches only R, and "Q,R" is compared as
        /// one literal mark. The parameter is added only in the second branch, so the bind list
        /// always matches the placeholders. Only quote_no is selected.
        /// </summary>
        public static List<Cst_Quote_M> SelectByConfirmMark(string status)
        {
            string sql = null;
            if (status == "R,Q") sql = " confirm_mark = 'R' or confirm_mark = 'Q'";
            else sql = " confirm_mark = :confirm_mark";
            IDataProvider ora = Cst_Quote_M.CreateOracleProvider();
            ora.Sql = "select quote_no from cst_quote_m where " + sql + " order by quote_no";
            if (status != "R,Q") ora.AddParameters(":confirm_mark", status);
            return DataEntityBase<Cst_Quote_M>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cst_Quote_M> SelectByall()
        {
            IDataProvider ora = Cst_Quote_M.CreateOracleProvider();
            // Returns every header, but reads only quote_no from each, sorted by quote number.
            ora.Sql = "select quote_no from cst_quote_m  order by quote_no";
            return DataEntityBase<Cst_Quote_M>.CreateInstances(ora.ExecuteDataTable());
        }
    }
}
