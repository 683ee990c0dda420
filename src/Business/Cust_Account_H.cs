/*
 * Maps the monthly rows of cust_account_h to objects and back. Insert writes all seven columns of
 * one object, and SelectByYearMonth reads every row for one year_month value, sorted by cst_no.
 * Each object built from a row makes a further Cst_Mast.SelectByCstNo call, so reading N rows
 * issues N extra lookups. Insert reads the customer number back out of that linked object.
 */
using System.Collections.Generic;
using System.Data;
using Components.Public;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
    public class Cust_Account_H : DataEntryBase<Cust_Account_H>
    {
        public Cust_Account_H(){}
        /// <summary>
        /// Casting the Cst_No cell to string throws if the cell holds DBNull, so every row passed
        /// in needs a customer number.
        /// </summary>
        public Cust_Account_H(DataTable table, int rowIndex)
            :base(table,rowIndex)
        {
            this.cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }

        /// <summary>
        /// 客戶編號
        /// </summary>
        public Cst_Mast cst_mast { get; set; }

        /// <summary>
        /// 年月
        /// </summary>
        public string Year_Month { get; set; }

        /// <summary>
        /// 上期餘額
        /// </summary>
        public decimal Last_Total { get; set; }

        /// <summary>
        /// 本期借方
        /// </summary>
        public decimal Curr_Occur { get; set; }

        /// <summary>
        /// 本期貸方
        /// </summary>
        public decimal Curr_Income { get; set; }

        /// <summary>
        /// 本期調整
        /// </summary>
        public decimal Curr_Adjust { get; set; }

        /// <summary>
        /// 期末餘額
        /// </summary>
        public decimal Curr_Total { get; set; }

        #region SQL
        /// <summary>
        /// 新增客戶應收帳款(月)
        /// </summary>
        /// <param name="ch">應收帳款</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Insert(Cust_Account_H ch)
        {
            // This creates its own provider instead of taking one from the caller, as the
            // Rool-style methods elsewhere do.
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "insert into " +
                "cust_account_h(" +
                "cst_no," +
                "year_month," +
                "last_total," +
                "curr_occur," +
                "curr_income," +
                "curr_adjust," +
                "curr_total) " +
                "values(" +
                ":cst_no," +
                ":year_month," +
                ":last_total," +
                ":curr_occur," +
                ":curr_income," +
                ":curr_adjust," +
                ":curr_total)";

            // ch.cst_mast must be set before the call, because a null customer object throws here
            // before any SQL is sent.
            iCmd.AddParameters(":cst_no", ch.cst_mast.Cst_No);
            iCmd.AddParameters(":year_month", ch.Year_Month);
            iCmd.AddParameters(":last_total", ch.Last_Total);
            iCmd.AddParameters(":curr_occur", ch.Curr_Occur);
            iCmd.AddParameters(":curr_income", ch.Curr_Income);
            iCmd.AddParameters(":curr_adjust", ch.Curr_Adjust);
            iCmd.AddParameters(":curr_total", ch.Curr_Total);
            // Returns true only when exactly one row was affected, so any other count, including
            // zero, gives false.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 查詢客戶應收帳款(月)
        /// </summary>
        /// <param name="year_month">年月</param>
        /// <returns>客戶應收帳款(月)</returns>
        public static List<Cust_Account_H> SelectByYearMonth(string year_month)
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select " +
                "cst_no," +
                "year_month," +
                "last_total," +
                "curr_occur," +
                "curr_income," +
                "curr_adjust," +
                "curr_total" +
                " from cust_account_h where year_month = :year_month order by cst_no";

            iCmd.AddParameters(":year_month", year_month);
            // Each row becomes an object through the DataTable constructor above, which adds one
            // customer lookup per row.
            return CreateInstances(iCmd.ExecuteDataTable());
        }
        #endregion
    }
}
