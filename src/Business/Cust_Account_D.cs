/*
 * Maps rows of the cust_account_d ledger, where each row is found by sheet_no and tied to a
 * customer by cst_no. Rows built from a DataTable load their Cst_Mast, one query per row. The
 * insert and update methods come in pairs: one uses a provider passed in, the other opens its own
 * and checks the affected row count. The selects filter by customer, by account_state, by check or
 * fee mark, and by date range. Several selects bind the account_state values "销货", "退货" and "借贷"
 * as fixed parameters.
 */
using System;
using System.Collections.Generic;
using Interface;
using Components.Public;
using DataProvider.Entity;
using System.Windows.Forms;

namespace Components.Business
{
    public class Cust_Account_D : DataEntryBase<Cust_Account_D>
    {
        public Cust_Account_D() { }
        public Cust_Account_D(System.Data.DataTable table,int rowIndex) : base(table, rowIndex) {
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        public Cst_Mast cst_mast { get; set; }
        public DateTime Pay_Date { get; set; }
        public DateTime Date_Time { get; set; }
        public string Account_State { get; set; }
        public string Sheet_No { get; set; }
        public string Edit_Emp { get; set; }
        public decimal Amount { get; set; }
        public string Sum_Mark { get; set; }
        public string Check_Mark { get; set; }
        public string Income_Mark { get; set; }
        public string Fee_Mark { get; set; }

        /// <summary>
        /// Only SelectByStatus_Dime returns an empnm column, taken from the users join.
        /// </summary>
        public string EMPNM { get; set; }
        /// <summary>
        /// date_time is taken from trunc(kimdate), which is the date with the time cut off, so the
        /// Date_Time property is ignored here. Success is any row count above zero, unlike Update
        /// and Delete, which require exactly one.
        /// </summary>
        public static bool Insert(Cust_Account_D cd)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "insert into cust_account_d(cst_no,date_time,account_state,sheet_no,amount,pay_date,edit_emp,check_mark) values(:cst_no,trunc(kimdate),:account_state,:sheet_no,:amount,:pay_date,:edit_emp,:check_mark)";
            ora.AddParameters(":cst_no", cd.cst_mast.Cst_No);
            ora.AddParameters(":account_state", cd.Account_State);
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            ora.AddParameters(":amount", cd.Amount);
            ora.AddParameters(":edit_emp", cd.Edit_Emp);
            ora.AddParameters(":check_mark", cd.Check_Mark);
            ora.AddParameters(":pay_date", cd.Pay_Date);
            return ora.ExecuteNonQuery() > 0;
        }
        /// <summary>
        /// Writes the same columns as Insert, with date_time from trunc(kimdate), but on the
        /// caller's provider.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cust_Account_D cd)
        {
            ora.Sql = "insert into cust_account_d(cst_no,date_time,account_state,sheet_no,amount,pay_date,edit_emp,check_mark) values(:cst_no,trunc(kimdate),:account_state,:sheet_no,:amount,:pay_date,:edit_emp,:check_mark)";
            ora.AddParameters(":cst_no", cd.cst_mast.Cst_No);
            ora.AddParameters(":account_state", cd.Account_State);
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            ora.AddParameters(":amount", cd.Amount);
            ora.AddParameters(":edit_emp", cd.Edit_Emp);
            ora.AddParameters(":check_mark", cd.Check_Mark);
            ora.AddParameters(":pay_date", cd.Pay_Date);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Unlike the two other inserts, date_time comes from the Date_Time property and
        /// income_mark is written, while pay_date is not written at all.
        /// </summary>
        public static bool Insert_DateTime_Rool(IDataProvider ora, Cust_Account_D cd)
        {
            ora.Sql = "insert into cust_account_d(cst_no,date_time,account_state,sheet_no,amount, edit_emp,income_mark,check_mark) values(:cst_no,:date_time,:account_state,:sheet_no,:amount,:edit_emp,:income_mark,:check_mark)";
            ora.AddParameters(":cst_no", cd.cst_mast.Cst_No);
            ora.AddParameters(":account_state", cd.Account_State);
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            ora.AddParameters(":amount", cd.Amount);
            ora.AddParameters(":edit_emp", cd.Edit_Emp);
            ora.AddParameters(":check_mark", cd.Check_Mark);
            ora.AddParameters(":date_time", cd.Date_Time);
            ora.AddParameters(":income_mark", cd.Income_Mark);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Updates every row with this sheet_no. If two rows share it, both change, but the method
        /// returns false because the count is not 1.
        /// </summary>
        public static bool Update(Cust_Account_D cd)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "update cust_account_d set edit_emp = :edit_emp,fee_mark = :fee_mark,check_mark = :check_mark,pay_date = :pay_date where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            ora.AddParameters(":fee_mark", cd.Fee_Mark);
            ora.AddParameters(":edit_emp", cd.Edit_Emp);
            ora.AddParameters(":check_mark", cd.Check_Mark);
            ora.AddParameters(":pay_date", cd.Pay_Date);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Overwrites every mutable column of the matching rows except cst_no, so each property
        /// must hold its intended value before the call.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Cust_Account_D cd)
        {
            ora.Sql = "update cust_account_d set pay_date = :pay_date,date_time = :date_time,account_state = :account_state,amount = :amount, edit_emp = :edit_emp,sum_mark = :sum_mark,check_mark = :check_mark,income_mark = :income_mark,fee_mark = :fee_mark where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", cd.Sheet_No);
            ora.AddParameters(":pay_date", cd.Pay_Date);
            ora.AddParameters(":date_time", cd.Date_Time);
            ora.AddParameters(":account_state", cd.Account_State);
            ora.AddParameters(":amount", cd.Amount);
            ora.AddParameters(":edit_emp", cd.Edit_Emp);
            ora.AddParameters(":sum_mark", cd.Sum_Mark);
            ora.AddParameters(":check_mark", cd.Check_Mark);
            ora.AddParameters(":income_mark", cd.Income_Mark);
            ora.AddParameters(":fee_mark", cd.Fee_Mark);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Returns true only when exactly one row is removed. Rows still get deleted when the count
        /// differs, even though the result is false.
        /// </summary>
        public static bool Delete(string sheet_no)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "delete cust_account_d where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Returns a single object for one sheet number through CreateInstance.
        /// </summary>
        public static Cust_Account_D SelectBySheetNo(string sheet_no)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where sheet_no = :sheet_no";
            ora.AddParameters(":sheet_no", sheet_no);
            return DataEntityBase<Cust_Account_D>.CreateInstance(ora.ExecuteDataTable());
        }
        public static List<Cust_Account_D> SelectByCstNo(string cst_no)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where cst_no = :cst_no order by ord_date";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Only rows whose account_state is "销货" are returned, whatever fee_mark is passed.
        /// </summary>
        public static List<Cust_Account_D> SelectByFeeMark(string fee_mark)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where account_state = :account_state and fee_mark = :fee_mark order by sheet_no";
            ora.AddParameters(":fee_mark", fee_mark);
            ora.AddParameters(":account_state", "销货");
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cust_Account_D> SelectByCstNo_AccountSate(string cst_no,string account_state)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where cst_no = :cst_no and account_state = :account_state order by date_time";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":account_state", account_state);
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Lists rows of the three fixed account states for one customer whose check_mark equals
        /// the given value, ordered by date_time.
        /// </summary>
        public static List<Cust_Account_D> SelectByCstNo_CheckMark(string cst_no, string check_mark)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where cst_no = :cst_no and account_state in( :a1,:a2,:a3) and check_mark = :check_mark order by date_time";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":check_mark", check_mark);
            ora.AddParameters(":a1", "销货");
            ora.AddParameters(":a2", "退货");
            ora.AddParameters(":a3", "借贷");
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cust_Account_D> SelectByCstNo(string cst_no,DateTime d1,DateTime d2)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            // Both sides are turned into yyyymmdd text. Fixed-width digits sort the same as dates,
            // so the range covers whole days inclusive: with d1 and d2 on the same day, rows at
            // any time that day match.
            ora.Sql = "select cst_no,pay_date,date_time,account_state,sheet_no,amount,edit_emp, sum_mark,check_mark,income_mark,fee_mark from cust_account_d where cst_no = :cst_no and to_char(date_time,'yyyymmdd') between to_char(:d1,'yyyymmdd') and to_char(:d2,'yyyymmdd') order by date_time";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Cust_Account_D> SelectByStatus_Dime(string a1, string a2, string a3,DateTime d1,DateTime d2)
        {
            IDataProvider ora = Cust_Account_D.CreateOracleProvider();
            // Here date_time is compared with full timestamps, so a d2 at midnight leaves out
            // later rows on that day. The inner joins drop rows that have no matching customer or
            // user. To filter on fewer states, repeat a value, so a1=a2=a3="退货" matches one state.
            ora.Sql = "select d.cst_no,c.cst_abbr,d.pay_date,d.date_time,d.account_state,d.sheet_no,d.amount,d.edit_emp,u.empnm from cust_account_d d,cst_mast c,users u where date_time between :d1 and :d2 and d.account_state in (:a1,:a2,:a3)  and d.cst_no = c.cst_no  and d.edit_emp = u.empno  order by date_time";
            ora.AddParameters(":a1", a1);
            ora.AddParameters(":a2", a2);
            ora.AddParameters(":a3", a3);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return DataEntityBase<Cust_Account_D>.CreateInstances(ora.ExecuteDataTable());
        }
    }
}
