/*
 * Maps rows of the out_stk_m table to Out_Stk_M objects and writes them back through an
 * IDataProvider. The table-row constructor copies the row through the base class and then runs a
 * second lookup to attach the customer record. Insert_Rool and Update_Rool use a provider the
 * caller passes in, so several statements can go through one provider the caller controls. The
 * Select methods each create their own provider, set parameterized SQL and turn the result table
 * into one instance or a list.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using DataProvider;
using Interface;
using System;
using DataProvider.Entity;
using System.Collections.Generic;

namespace Components.Business {
    public class Out_Stk_M : DataEntryBase<Out_Stk_M> {
        public Out_Stk_M() {
        }

        /// <summary>
        /// Every select below returns a cst_no column because this constructor reads Cst_No from
        /// the row and fetches the matching Cst_Mast, one extra query per row loaded; a row whose
        /// Cst_No is DBNull makes the string cast throw.
        /// </summary>
        public Out_Stk_M(DataTable table, int rowIndex) : base(table, rowIndex) {
            cst_mast = Cst_Mast.SelectByCstNo((String) table.Rows[rowIndex]["Cst_No"]);
        }

        #region Attribute

        public string Dlv_No {
            get; set;
        }

        public DateTime Dlv_Date {
            get; set;
        }

        public string Destination {
            get; set;
        }

        public Cst_Mast cst_mast {
            get; set;
        }

        public string Order_No {
            get; set;
        }

        public string Discard {
            get; set;
        }

        public string Voucher_No {
            get; set;
        }

        public string Remarks {
            get; set;
        }

        public string Invoice_No {
            get; set;
        }

        public string Confirm_Mark {
            get; set;
        }

        public DateTime Invoice_Date {
            get; set;
        }

        public DateTime CheckOut_Date {
            get; set;
        }

        public DateTime Voucher_Date {
            get; set;
        }

        public DateTime Bonus_Date {
            get; set;
        }

        public string OutStk_Site {
            get; set;
        }

        public string Req_No {
            get; set;
        }
        #endregion
        //CRUD
        public static bool Insert_Rool(IDataProvider ora, Out_Stk_M om) {
            // dlv_date is written from the SQL expression kimdate, not from the Dlv_Date property,
            // and only eight columns are set, so the voucher, invoice, confirm and other date
            // fields stay unset on insert.
            ora.Sql =
                "insert into out_stk_m(dlv_no,dlv_date,destination,cst_no,order_no,discard,remarks,req_no) " +
                "values (:dlv_no,kimdate,:destination,:cst_no,:order_no,:discard,:remarks,:req_no)";
            ora.AddParameters(":dlv_no", om.Dlv_No);
            ora.AddParameters(":destination", om.Destination);
            // cst_mast must be set before calling, because its Cst_No is read here and a null
            // cst_mast throws.
            ora.AddParameters(":cst_no", om.cst_mast.Cst_No);
            ora.AddParameters(":order_no", om.Order_No);
            ora.AddParameters(":discard", om.Discard);
            ora.AddParameters(":remarks", om.Remarks);
            ora.AddParameters(":req_no", om.Req_No);
            return ora.ExecuteSQLString();
        }

        public static bool Update_Rool(IDataProvider ora, Out_Stk_M om) {
            // Only discard, checkout_date and remarks change; dlv_no is the key, so a Dlv_No that
            // matches no row changes nothing.
            ora.Sql =
                "update out_stk_m set discard = :discard," +
                "checkout_date = :checkout_date," +
                "remarks = :remarks where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", om.Dlv_No);
            ora.AddParameters(":discard", om.Discard);
            ora.AddParameters(":checkout_date", om.CheckOut_Date);
            ora.AddParameters(":remarks", om.Remarks);
            return ora.ExecuteSQLString();
        }

        #region ByCST
        //根据Dlv_No获取一个出库记录
        public static Out_Stk_M SelectByDlvNo(string dlv_no) {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,dlv_date,destination,cst_no,order_no,discard,voucher_no,remarks,invoice_no," +
                      "confirm_mark,invoice_date,checkout_date,voucher_date,bonus_date,outstk_site" +
                      " from out_stk_m where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);
            // Built through DataEntityBase<Out_Stk_M>.CreateInstance from the result table; req_no
            // is not in the column list, so Req_No is not read from this query.
            return DataEntityBase<Out_Stk_M>.CreateInstance(ora.ExecuteDataTable());
        }
        public static List<Out_Stk_M> SelectByAll() {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,dlv_date,destination,cst_no,order_no,discard,voucher_no,remarks,invoice_no," +
                      "confirm_mark,invoice_date,checkout_date,voucher_date,bonus_date,outstk_site" +
                      " from out_stk_m order by dlv_no";
            return DataEntityBase<Out_Stk_M>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Out_Stk_M> SelectByPrintOrderbyDlvdate() {
            IDataProvider ora = CreateOracleProvider();
            // Keeps records whose dlv_date is no earlier than ten days before the truncated
            // kimdate, newest first with dlv_no as the tie-breaker, and reads only the four
            // columns a listing needs, cst_no included for the constructor.
            ora.Sql = "select dlv_no,dlv_date,cst_no,order_no from out_stk_m where dlv_date >= trunc(kimdate) - 10 " +
                      "order by dlv_date desc,dlv_no desc";
            return DataEntityBase<Out_Stk_M>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Out_Stk_M> SelectByOrderNo(string order_no) {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,dlv_date,destination,cst_no,order_no,discard,voucher_no,remarks,invoice_no," +
                      "confirm_mark,invoice_date,checkout_date,voucher_date,bonus_date,outstk_site" +
                      " from out_stk_m where order_no = :order_no";
            ora.AddParameters(":order_no", order_no);
            return DataEntityBase<Out_Stk_M>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Out_Stk_M> SelectByCstNo_Delay(string cst_no) {
            IDataProvider ora = CreateOracleProvider();
            // Joins customer and account rows and keeps confirmed records ('Y') whose account line
            // has check_mark 'N' and whose checkout_date either lies more than one day before to
            // 50 days after kimdate, or lies 0 to 40 plus the customer's dlv_days days after
            // dlv_date while not before kimdate. Example: with dlv_days 20 and dlv_date day 0, a
            // checkout on day 55 passes the second test if kimdate is day 55 or earlier.
            ora.Sql = "select m.dlv_no,m.cst_no,m.dlv_date,m.checkout_date from out_stk_m m, "+
            "cst_mast c,cust_account_d a where m.cst_no = :cst_no and m.cst_no=c.cst_no "+ 
            "and m.dlv_no=a.sheet_no and m.confirm_mark='Y' and a.check_mark='N' and "+
            "((m.checkout_date - kimdate > -1 and m.checkout_date - kimdate <=50)    "+ 
            "or (m.checkout_date - m.dlv_date >=0 and m.checkout_date - m.dlv_date <=40 "+ 
            "+c.dlv_days and m.checkout_date >=kimdate))";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Out_Stk_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
