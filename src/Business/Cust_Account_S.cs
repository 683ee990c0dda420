/*
 * Reads and writes the per-customer receivable summary in cust_account_s. Insert and Update create
 * their own provider and report success only when exactly one row changes. Insert_Income_Rool and
 * Update_Rool run on a provider the caller passes in and return its ExecuteSQLString result. The
 * select methods differ only in their filters: all rows, total above zero or at most zero,
 * customers whose cst_mast stop flag is 'Y' or 'S', one sales_emp, or start_receivable above zero.
 * Every object built from a row looks up its customer again through Cst_Mast.SelectByCstNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using DataProvider.Entity;
namespace Components.Business
{
    public class Cust_Account_S : EditUser_Base<Cust_Account_S>
    {
        public Cust_Account_S() { }
        public Cust_Account_S(DataTable table, int rowIndex)
            :base(table,rowIndex)
        {
            // Every row must carry a non-null Cst_No, because the string cast throws on DBNull.
            // This also holds for the narrow stop queries, which select c.cst_no for that reason.
            this.cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }

        // <summary>
        //客戶編號
        // <summary>
        public Cst_Mast cst_mast { get; set; }
        
        // <summary>
        //期初日期
        // <summary>
        public DateTime Init_Date { get; set; }
        
        // <summary>
        //系統期初
        // <summary>
        public decimal Sys_Init { get; set; }
        
        // <summary>
        //系統調整
        // <summary>
        public decimal Sys_Adj { get; set; }
        
        // <summary>
        //期初帳款
        // <summary>
        public decimal Receivable { get; set; }
        
        // <summary>
        //累積收款
        // <summary>
        public decimal Income { get; set; }
        
        // <summary>
        //累積退貨
        // <summary>
        public decimal Return { get; set; }
        
        // <summary>
        //已出貨未請款
        // <summary>
        public decimal Check_Out { get; set; }
        
        // <summary>
        //未出貨已訂
        // <summary>
        public decimal NoCheck_Out { get; set; }
        
        // <summary>
        //實質應收帳款
        // <summary>
        public decimal Total { get; set; }
        
        // <summary>
        //授信額度
        // <summary>
        public decimal Borrow { get; set; }
        
        // <summary>
        //未入帳發票總額
        // <summary>
        public decimal Invoice_Init { get; set; }

        #region SQL
        /// <summary>
        /// 建立客戶應收帳款
        /// </summary>
        /// <param name="cs">客戶應收帳款</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Insert(Cust_Account_S cs)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // The statement lists fourteen columns but binds only twelve. init_date and edit_date
            // both come from trunc(kimdate), which the database evaluates, so the Init_Date held
            // on cs is never written.
            iCmd.Sql = "insert into cust_account_s(" +
                "cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init" +
                ") values(" +
                ":cst_no," +
                "trunc(kimdate)," +
                ":sys_init," +
                ":sys_adj," +
                ":receivable," +
                ":income," +
                ":return," +
                ":check_out," +
                ":nocheck_out," +
                ":total," +
                ":edit_emp," +
                "trunc(kimdate)," +
                ":borrow," +
                ":invoice_init)";

            // cs.cst_mast must be non-null, since its Cst_No is read here.
            iCmd.AddParameters(":cst_no", cs.cst_mast.Cst_No);
            iCmd.AddParameters(":sys_init", cs.Sys_Init);
            iCmd.AddParameters(":sys_adj", cs.Sys_Adj);
            iCmd.AddParameters(":receivable", cs.Receivable);
            iCmd.AddParameters(":income", cs.Income);
            iCmd.AddParameters(":return", cs.Return);
            iCmd.AddParameters(":check_out", cs.Check_Out);
            iCmd.AddParameters(":nocheck_out", cs.NoCheck_Out);
            iCmd.AddParameters(":total", cs.Total);
            // Edit_Emp comes from the EditUser_Base side of the object, not from the fields
            // declared in this class.
            iCmd.AddParameters(":edit_emp", cs.Edit_Emp);
            iCmd.AddParameters(":borrow", cs.Borrow);
            iCmd.AddParameters(":invoice_init", cs.Invoice_Init);
            // Returns true only when exactly one row is inserted.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 新增客戶應收帳款 只有收款扣入用 在其他程式用有交易
        /// </summary>
        /// <param name="cs">客戶應收帳款</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Insert_Income_Rool(IDataProvider ora, Cust_Account_S cs)
        {
            // Writes only cst_no, init_date, total, income, edit_date and edit_emp, so every other
            // column gets whatever the table supplies for unlisted columns. init_date is truncated
            // with trunc(kimdate), while edit_date takes kimdate as it is.
            ora.Sql = "insert into cust_account_s(" +
                "cst_no," +
                "init_date," +
                "total," +
                "income," +
                "edit_date," +
                "edit_emp) values(" +
                ":cst_no," +
                "trunc(kimdate)," +
                ":total," +
                ":income," +
                "kimdate," +
                ":edit_emp)";

            // This method neither creates the provider nor does anything with it after executing,
            // so what happens to the change afterwards is up to the caller.
            ora.AddParameters(":cst_no", cs.cst_mast.Cst_No);
            ora.AddParameters(":total", cs.Total);
            ora.AddParameters(":income", cs.Income);
            ora.AddParameters(":edit_emp", cs.Edit_Emp);
            // Returns ExecuteSQLString's own result, with no row-count check like the one in
            // Insert.
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 修改客戶應收帳款
        /// </summary>
        /// <param name="cs">客戶應收帳款</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Update(Cust_Account_S cs)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Sets nine columns and matches the row by cst_no. receivable, return, invoice_init
            // and init_date are left unchanged, and edit_date is stamped with kimdate.
            iCmd.Sql = "update cust_account_s set " +
                "income = :income, " +
                "check_out = :check_out, " +
                "nocheck_out = :nocheck_out, " +
                "sys_init = :sys_init, " +
                "sys_adj = :sys_adj," +
                "borrow = :borrow," +
                "total = :total," +
                "edit_emp = :edit_emp," +
                "edit_date = kimdate " +
                "where cst_no = :cst_no";

            // Every value is taken from cs, so a field left at its default overwrites the stored
            // one. For example, a Borrow of 0 on cs sets borrow to 0.
            iCmd.AddParameters(":cst_no", cs.cst_mast.Cst_No);
            iCmd.AddParameters(":edit_emp", cs.Edit_Emp);
            iCmd.AddParameters(":income", cs.Income);
            iCmd.AddParameters(":check_out", cs.Check_Out);
            iCmd.AddParameters(":nocheck_out", cs.NoCheck_Out);
            iCmd.AddParameters(":borrow", cs.Borrow);
            iCmd.AddParameters(":total", cs.Total);
            iCmd.AddParameters(":sys_init", cs.Sys_Init);
            iCmd.AddParameters(":sys_adj", cs.Sys_Adj);
            // Returns false when no row has that cst_no, because an update never creates a missing
            // row; Insert does that.
            return iCmd.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 修改客戶應收帳款用Roul
        /// </summary>
        /// <param name="cs">客戶應收帳款</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Update_Rool(IDataProvider ora, Cust_Account_S cs)
        {
            // Same statement and columns as Update, but it runs on the caller's provider and
            // reports through ExecuteSQLString instead of comparing a row count with one.
            ora.Sql = "update cust_account_s set " +
                "income = :income, " +
                "check_out = :check_out, " +
                "nocheck_out = :nocheck_out, " +
                "sys_init = :sys_init, " +
                "sys_adj = :sys_adj," +
                "borrow = :borrow," +
                "total = :total," +
                "edit_emp = :edit_emp," +
                "edit_date = kimdate " +
                "where cst_no = :cst_no";

            ora.AddParameters(":cst_no", cs.cst_mast.Cst_No);
            ora.AddParameters(":edit_emp", cs.Edit_Emp);
            ora.AddParameters(":income", cs.Income);
            ora.AddParameters(":check_out", cs.Check_Out);
            ora.AddParameters(":nocheck_out", cs.NoCheck_Out);
            ora.AddParameters(":borrow", cs.Borrow);
            ora.AddParameters(":total", cs.Total);
            ora.AddParameters(":sys_init", cs.Sys_Init);
            ora.AddParameters(":sys_adj", cs.Sys_Adj);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 客戶應收帳款是否檢查完畢
        /// </summary>
        /// <returns>成功 : true, 失敗 : false</returns>
        public static bool Update_Receivable()
        {
            IDataProvider iCmd = CreateOracleProvider();
            // The statement has no where clause, so ready_init becomes 1 on every row of
            // cust_account_s at once.
            iCmd.Sql = "update cust_account_s set ready_init = 1 ";
            // Returns true when at least one row changed, so an empty table gives false.
            return iCmd.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// 用客戶編號查詢客戶應收帳款
        /// </summary>
        /// <param name="cst_no">客號</param>
        /// <returns>客戶應收帳款</returns>
        public static Cust_Account_S SelectByCstNo(string cst_no)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Selects the same fourteen columns that Insert lists, for a single customer number.
            iCmd.Sql = "select cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init " +
                "from cust_account_s where cst_no = :cst_no";

            iCmd.AddParameters(":cst_no", cst_no);
            // CreateInstance turns the table into one object, and that object's constructor then
            // fetches the Cst_Mast for this same cst_no again.
            return CreateInstance(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢客戶應收全部
        /// </summary>
        /// <returns>客戶應收帳款(全部)</returns>
        public static List<Cust_Account_S> SelectByAll()
        {
            IDataProvider iCmd = CreateOracleProvider();
            // No filter is applied: every customer's row, with the full fourteen-column set,
            // sorted by cst_no.
            iCmd.Sql = "select cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init " +
                "from cust_account_s order by cst_no ";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// Keeps only rows whose total is above zero. SelectByAll_NoTotal takes total &lt;= 0, so
        /// each row lands in exactly one of the two: a total of 0 or -120 goes there, and 35 comes
        /// here.
        /// </summary>
        public static List<Cust_Account_S> SelectByAll_Total()
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init " +
                "from cust_account_s where total > 0" +
                "order by cst_no ";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// The complement of SelectByAll_Total: rows whose total is zero or negative.
        /// </summary>
        public static List<Cust_Account_S> SelectByAll_NoTotal()
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init " +
                "from cust_account_s where total <= 0" +
                "order by cst_no ";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢停用客戶應收帳款(餘額為零)
        /// </summary>
        /// <returns>客戶應收帳款</returns>
        public static List<Cust_Account_S> SelectByStop_NoTotal()
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Joins cust_account_s to cst_mast and keeps customers whose stop flag is 'Y' or 'S'
            // and whose total is exactly 0. Only cst_no and total are selected, so these are the
            // only two values the objects get from the row.
            iCmd.Sql = "select c.cst_no,s.total from cust_account_s s,cst_mast c " +
                "where total  = 0 and " +
                "c.cst_no in(select cst_no from cst_mast where stop='Y' or stop='S') " +
                "and c.cst_no=s.cst_no";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// Same join and stop filter as SelectByStop_NoTotal, but with total != 0. A negative total
        /// such as -50 is therefore included here, whereas SelectByAll_Total needs total &gt; 0.
        /// </summary>
        public static List<Cust_Account_S> SelectByStop_Total()
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select c.cst_no,s.total from cust_account_s s,cst_mast c " +
                "where total  != 0 and " +
                "c.cst_no in(select cst_no from cst_mast where stop='Y' or stop='S') " +
                "and c.cst_no=s.cst_no";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// The union of the two queries above: every stopped customer that has a cust_account_s
        /// row, whatever its total.
        /// </summary>
        public static List<Cust_Account_S> SelectByStop()
        {
            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select c.cst_no,s.total from cust_account_s s,cst_mast c " +
                "where c.cst_no in(select cst_no from cst_mast where stop='Y' or stop='S') " +
                "and c.cst_no=s.cst_no";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢客戶應收(營業員)
        /// </summary>
        /// <param name="sales_emp">營業員</param>
        /// <returns>客戶應收帳款</returns>
        public static List<Cust_Account_S> SelectByAll(string sales_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Joins on cst_no and filters by the customer's sales_emp in cst_mast. Unlike the
            // unfiltered SelectByAll, edit_emp and edit_date are not selected.
            iCmd.Sql = "select m.cst_no,init_date,sys_init,sys_adj,receivable,income,return," +
                " check_out,nocheck_out,total,borrow,invoice_init " +
                "from cust_account_s m,cst_mast d where m.cst_no = d.cst_no" +
                " and d.sales_emp = :sales_emp order by cst_no ";

            iCmd.AddParameters(":sales_emp", sales_emp);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢客戶應收(實質)(營業員)
        /// </summary>
        /// <param name="sales_emp">營業員</param>
        /// <returns>客戶應收帳款</returns>
        public static List<Cust_Account_S> SelectByAll_Total(string sales_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Adds total > 0 to the per-salesperson query, mirroring SelectByAll_Total.
            iCmd.Sql = "select m.cst_no,init_date,sys_init,sys_adj,receivable,income,return," +
                " check_out,nocheck_out,total,borrow,invoice_init " +
                "from cust_account_s m,cst_mast d where total > 0 and m.cst_no = d.cst_no" +
                " and d.sales_emp = :sales_emp order by cst_no ";

            iCmd.AddParameters(":sales_emp", sales_emp);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢客戶應收(非實質)(營業員)
        /// </summary>
        /// <param name="sales_emp">營業員</param>
        /// <returns>客戶應收帳款</returns>
        public static List<Cust_Account_S> SelectByAll_NoTotal(string sales_emp)
        {
            IDataProvider iCmd = CreateOracleProvider();
            // Adds total <= 0, so for one sales_emp this query and the one above split the rows of
            // SelectByAll(sales_emp) between them.
            iCmd.Sql = "select m.cst_no,init_date,sys_init,sys_adj,receivable,income,return," +
                " check_out,nocheck_out,total,borrow,invoice_init " +
                "from cust_account_s m,cst_mast d where total <= 0 and m.cst_no = d.cst_no" +
                " and d.sales_emp = :sales_emp order by cst_no ";

            iCmd.AddParameters(":sales_emp", sales_emp);
            return CreateInstances(iCmd.ExecuteDataTable());
        }

        /// <summary>
        /// 查詢有期初款的客戶
        /// </summary>
        /// <returns>客戶應收帳款</returns>
        public static List<Cust_Account_S> SelectByReceivable()
        {
            IDataProvider iCmd = CreateOracleProvider();
            // The filter and sort use start_receivable and start_date, neither of which is read
            // into the objects.
            iCmd.Sql = "select " +
                "cst_no," +
                "init_date," +
                "sys_init," +
                "sys_adj," +
                "receivable," +
                "income," +
                "return," +
                " check_out," +
                "nocheck_out," +
                "total," +
                "edit_emp," +
                "edit_date," +
                "borrow," +
                "invoice_init " +
                "from cust_account_s where start_receivable > 0 order by start_date";

            return CreateInstances(iCmd.ExecuteDataTable());
        }

        #endregion
    }
}
