/*
 * Stores customer account adjustment rows (customer, adj_date, sheet_no, amount) in
 * cust_account_a. Rows built from a DataTable load their Cst_Mast by the Cst_No column. Both
 * insert methods read the customer number from cst_mast, so it must be set first.
 */
using System;
using DataProvider.Entity;
using Components.Business;
using Interface;
using Components.Public;

namespace Components.Business
{
    public class Cust_Account_A : DataEntryBase<Cust_Account_A>
    {
        public Cust_Account_A() { }
        public Cust_Account_A(System.Data.DataTable table,int rowIndex) : base(table, rowIndex) { 
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        public Cst_Mast cst_mast { get; set; }
        public DateTime Adj_Date { get; set; }
        public string Sheet_No { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Runs on the caller's provider, so it can be part of a larger unit of work, and returns
        /// ExecuteSQLString's result.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cust_Account_A ca)
        {
            ora.Sql = "insert into cust_account_a(cst_no,adj_date,sheet_no,amount) values(:cst_no,:adj_date,:sheet_no,:amount)";
            ora.AddParameters(":cst_no", ca.cst_mast.Cst_No);
            ora.AddParameters(":adj_date", ca.Adj_Date);
            ora.AddParameters(":sheet_no", ca.Sheet_No);
            ora.AddParameters(":amount", ca.Amount);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Opens its own provider and returns true only when exactly one row is inserted.
        /// </summary>
        public static bool Insert(Cust_Account_A ca)
        {
            IDataProvider ora = Cust_Account_A.CreateOracleProvider();
            ora.Sql = "insert into cust_account_a(cst_no,adj_date,sheet_no,amount) values(:cst_no,:adj_date,:sheet_no,:amount)";
            ora.AddParameters(":cst_no", ca.cst_mast.Cst_No);
            ora.AddParameters(":adj_date", ca.Adj_Date);
            ora.AddParameters(":sheet_no", ca.Sheet_No);
            ora.AddParameters(":amount", ca.Amount);
            return ora.ExecuteNonQuery() == 1;
        }
        
    }
}
