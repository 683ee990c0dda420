/*
 * Handles customer return headers in cst_retn_m, keyed by retn_no. Insert_Rool and Update_Rool run
 * on a provider the caller supplies, so they can share a connection with the cst_retn_d line
 * inserts. The read methods open their own provider. The table constructor loads the header's
 * Cst_Mast by Cst_No, one extra query per header row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using DataProvider.Entity;
using Interface;
using DataProvider;
using Components.Dictionary;


namespace Components.Business
{
    public class Cst_Retn_M:DataEntryBase<Cst_Retn_M>
    {
        public Cst_Retn_M()
        {
        }

        public Cst_Retn_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Casts the Cst_No column straight to string, so every select feeding this constructor
            // must include cst_no and return a non-null value.
            this.cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        public string Retn_No { get; set; }
        public DateTime Retn_Date { get; set; }
        public Cst_Mast cst_mast { get; set; }
        public Users users { get; set; }
        public string Dlv_No { get; set; }
        public string Voucher_No { get; set; }
        public string Remarks { get; set; }
        public string Confirm_Mark { get; set; }
        public DateTime Voucher_Date { get; set; }
        public string Invoice_No { get; set; }
        public DateTime Invoice_Date { get; set; }
        public string Discard { get; set; }
        public string Req_No { get; set; }
        public string Retn_Emp { get; set; }
        
        #region Method
        /// <summary>
        /// Writes only the opening fields. retn_date comes from the identifier kimdate, and
        /// voucher, invoice, confirm_mark and discard are not set here. Update_Rool later sets
        /// discard.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cst_Retn_M crm)
        {
            ora.Sql = "insert into cst_retn_m(retn_no,retn_date,cst_no,dlv_no,remarks,req_no,retn_emp) values(:retn_no,kimdate,:cst_no,:dlv_no,:remarks,:req_no,:retn_emp)";
            ora.AddParameters(":retn_no", crm.Retn_No);
            ora.AddParameters(":cst_no", crm.cst_mast.Cst_No);
            ora.AddParameters(":dlv_no", crm.Dlv_No);
            ora.AddParameters(":remarks",crm.Remarks);
            ora.AddParameters(":req_no",crm.Req_No);
            ora.AddParameters(":retn_emp",crm.Retn_Emp);
            return ora.ExecuteSQLString();
        }
        public static Cst_Retn_M SelectByRetnNo(string retn_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select retn_no,retn_date,cst_no,retn_emp,dlv_no,voucher_no,remarks,confirm_mark,voucher_date
                        ,invoice_no,invoice_date,discard,req_no,retn_emp
                         from cst_retn_m where retn_no = :retn_no";
            ora.AddParameters(":retn_no", retn_no);
            return DataEntityBase<Cst_Retn_M>.CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Selects only retn_no, retn_date, cst_no and dlv_no, sorted by retn_no. The other
        /// properties are not read from the database in this query.
        /// </summary>
        public static List<Cst_Retn_M> SelectBydlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select retn_no,retn_date,cst_no,dlv_no from cst_retn_m where dlv_no = :dlv_no order by retn_no";
            ora.AddParameters(":dlv_no", dlv_no);
            return DataEntityBase<Cst_Retn_M>.CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Changes only the discard column of the header that matches Retn_No. The caller supplies
        /// and runs the provider.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora,Cst_Retn_M cm)
        {
            ora.Sql = "update cst_retn_m set discard = :discard where retn_no = :retn_no";
            ora.AddParameters(":retn_no", cm.Retn_No);
            ora.AddParameters(":discard", cm.Discard);
            return ora.ExecuteSQLString();
        }


        #region 退货统计查询
        /// <summary>
        /// Returns every return header for one customer, in no set order, each with its customer
        /// loaded again through the row constructor.
        /// </summary>
        public static List<Cst_Retn_M> SelectByCstNo(string cst_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select retn_no,retn_date,cst_no,retn_emp,dlv_no,voucher_no,remarks,confirm_mark,voucher_date
                        ,invoice_no,invoice_date,discard,req_no,retn_emp
                         from cst_retn_m where cst_no = :cst_no";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Cst_Retn_M>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
        #endregion
    }
}
