/*
 * Maps stk_req_m, the header of a goods request with its requester, source sheet, delivery method
 * and destination details. Insert_Rool writes a header on the caller's provider, filling the date
 * from kimdate in the SQL and two columns from a fixed literal rather than from the object. The
 * select methods read headers by sheet number, by request number, all at once, or as the distinct
 * request numbers whose lines carry a given status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Stk_Req_M : DataEntryBase<Stk_Req_M>
    {
        public Stk_Req_M() { }
        public Stk_Req_M(DataTable table, int rowIndex)
            : base(table, rowIndex) { }

        public string Req_No { get; set; }
        public DateTime Req_Date { get; set; }
        public string Req_Emp { get; set; }
        public string Req_Stk { get; set; }
        public string Sheet_No { get; set; }
        public string Cst_Order_No { get; set; }
        public string Sheet_Kind { get; set; }
        public string Sheet_Branch { get; set; }
        public string Deli_Method { get; set; }
        public string Deli_Fee { get; set; }
        public string Dest_Name { get; set; }
        public string Dest_Addr { get; set; }
        public string Dest_Contact { get; set; }
        public string Dest_Tel { get; set; }
        public string Down_Remark { get; set; }
        public string Out_Remark { get; set; }
        public DateTime Deli_Date { get; set; }
        public static bool Insert_Rool(IDataProvider ora, Stk_Req_M sm)
        {
            // req_date is not bound from Req_Date; the statement writes kimdate as it stands in
            // the SQL. req_stk and sheet_branch both get the same literal, so the object's Req_Stk
            // and Sheet_Branch are not used. Cst_Order_No and Deli_Date are not written at all.
            ora.Sql = "insert into stk_req_m(req_no,"
                + "                   req_date,"
                + "                   req_emp,"
                + "                   sheet_no,"
                + "                   sheet_kind,"
                + "                   deli_method,"
                + "                   deli_fee," 
                + "                   dest_name,"
                + "                   dest_addr,"
                + "                   dest_contact,"
                + "                   dest_tel,"
                + "                   down_remark," 
                + "                   out_remark,"
                + "                   req_stk,"
                + "                   sheet_branch)"
                + " values("
                + ":req_no," 
                + "kimdate,"
                + ":req_emp,"
                + ":sheet_no,"
                + ":sheet_kind,"
                + ":deli_method,"
                + ":deli_fee," 
                + ":dest_name,"
                + ":dest_addr,"
                + ":dest_contact,"
                + ":dest_tel,"
                + ":down_remark," 
                + ":out_remark,"
                + "'SHANGXSH','SHANGXSH')";
            ora.AddParameters(":req_no", sm.Req_No);
            ora.AddParameters(":req_emp", sm.Req_Emp);
            ora.AddParameters(":sheet_no", sm.Sheet_No);
            ora.AddParameters(":sheet_kind", sm.Sheet_Kind);
            ora.AddParameters(":deli_method", sm.Deli_Method);
            ora.AddParameters(":deli_fee", sm.Deli_Fee);
            ora.AddParameters(":dest_name", sm.Dest_Name);
            ora.AddParameters(":dest_addr", sm.Dest_Addr);
            ora.AddParameters(":dest_contact", sm.Dest_Contact);
            ora.AddParameters(":dest_Tel", sm.Dest_Tel);
            ora.AddParameters(":down_remark", sm.Down_Remark);
            ora.AddParameters(":out_remark", sm.Out_Remark);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Returns every header with no filter or ordering; cst_order_no and req_stk are not
        /// selected.
        /// </summary>
        public static List<Stk_Req_M> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select req_no,"
                + "                   req_date,"
                + "                   req_emp,"
                + "                   sheet_no,"
                + "                   sheet_kind,"
                + "                   sheet_branch,"
                + "                   deli_method,"
                + "                   deli_fee," 
                + "                   dest_name,"
                + "                   dest_addr,"
                + "                   dest_contact,"
                + "                   dest_tel,"
                + "                   down_remark," 
                + "                   out_remark,"
                + "                   deli_date from stk_req_m";
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Finds a header by its source sheet number rather than by req_no.
        /// </summary>
        public static Stk_Req_M SelectBySheetNo(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select req_no,"
                + "                   req_date,"
                + "                   req_emp,"
                + "                   sheet_no,"
                + "                   sheet_kind,"
                + "                   sheet_branch,"
                + "                   deli_method,"
                + "                   deli_fee," 
                + "                   dest_name,"
                + "                   dest_addr,"
                + "                   dest_contact,"
                + "                   dest_tel,"
                + "                   down_remark," 
                + "                   out_remark,"
                + "                   deli_date " 
                + " from stk_req_m where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// The argument is matched against req_no, although it is named sheet_no and bound to the
        /// :sheet_no placeholder. Stk_Req_D and Stk_Req_S call this from their DataTable
        /// constructors to attach their master.
        /// </summary>
        public static Stk_Req_M SelectByReq_No(string sheet_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select req_no,"
                + "                   req_date,"
                + "                   req_emp,"
                + "                   sheet_no,"
                + "                   sheet_kind,"
                + "                   sheet_branch,"
                + "                   deli_method,"
                + "                   deli_fee," 
                + "                   dest_name,"
                + "                   dest_addr,"
                + "                   dest_contact,"
                + "                   dest_tel,"
                + "                   down_remark," 
                + "                   out_remark,"
                + "                   deli_date " 
                + " from stk_req_m where req_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Joins headers to their lines and keeps requests with at least one line in the given
        /// status; distinct leaves one row per request even when several lines match. Only req_no
        /// is selected, so the other fields are not in the result table. For example, status 'F'
        /// returns requests with any line still being prepared.
        /// </summary>
        public static List<Stk_Req_M> SelectByStatus(string status)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct m.req_no from stk_req_m m,stk_req_d d where m.req_no = d.req_no and d.status = :status ";
            ora.AddParameters(":status", status);
            return CreateInstances(ora.ExecuteDataTable());
        }
    }
}
