/*
 * Maps stk_save, which holds a safety quantity per product number together with the last editor
 * and edit date. It offers insert, update, delete and lookups. Each method gets its own provider
 * from CreateOracleProvider. Writes report success only when exactly one row changed, and both
 * Insert and Update take edit_date from kimdate in the SQL rather than from Edit_Date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Stk_Save : DataEntryBase<Stk_Save>
    {
        public Stk_Save() { }
        public Stk_Save(DataTable table, int rowIndex)
            : base(table, rowIndex) { }
        /// <summary>
        /// 品號
        /// </summary>
        public string Prd_No { get; set; }
        /// <summary>
        /// 安全量
        /// </summary>
        public decimal Save_Qty { get; set; }
        
        /// <summary>
        /// 最近編輯者
        /// </summary>
        public string Edit_Emp { get; set; }
        /// <summary>
        /// 最近編輯日期
        /// </summary>
        public DateTime Edit_Date { get; set; }
        /// <summary>
        /// Binds only prd_no, save_qty and edit_emp. Returns true only when ExecuteNonQuery reports
        /// a single inserted row.
        /// </summary>
        public static bool Insert(Stk_Save save)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into stk_save(prd_no,"
                + "                   save_qty,"
                + "                   edit_date,"
                + "                   edit_emp)"
                + " values("
                + ":prd_no,"
                + ":save_qty,"
                + "kimdate,"
                + ":edit_emp)";
            ora.AddParameters(":prd_no", save.Prd_No);
            ora.AddParameters(":save_qty", save.Save_Qty);
            ora.AddParameters(":edit_emp", save.Edit_Emp);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Updates by prd_no only. When no row exists for the product, zero rows change and the
        /// method returns false, so Insert must be called first for a new product.
        /// </summary>
        public static bool Update(Stk_Save save)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update stk_save set save_qty = :save_qty, edit_emp = :edit_emp,edit_date = kimdate where prd_no = :prd_no";
            ora.AddParameters(":prd_no", save.Prd_No);
            ora.AddParameters(":save_qty", save.Save_Qty);
            ora.AddParameters(":edit_emp", save.Edit_Emp);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Takes the product number directly rather than an object, and returns false when nothing
        /// was deleted.
        /// </summary>
        public static bool Delete(string prd_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete stk_save where prd_no = :prd_no";
            ora.AddParameters(":prd_no", prd_no);
            return (ora.ExecuteNonQuery() == 1);
        }
        /// <summary>
        /// Returns the single record for one product number, built by CreateInstance from the
        /// result table.
        /// </summary>
        public static Stk_Save SelectByPrdNo(string prd_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select prd_no,"
                + "                   save_qty,"
                + "                   edit_date,"
                + "                   edit_emp" 
                + " from stk_save where prd_no = :prd_no";
            ora.AddParameters(":prd_no", prd_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Returns every record with no filter or ordering.
        /// </summary>
        public static List<Stk_Save> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select prd_no,"
                + "                   save_qty,"
                + "                   edit_date,"
                + "                   edit_emp" 
                + " from stk_save ";
            return CreateInstances(ora.ExecuteDataTable());
        }
    }
}
