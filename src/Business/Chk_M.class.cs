/*
 * Reads and writes the chk_m header rows that Chk_C and Chk_D rows point to by chk_no. Insert_Rool
 * and Update_Rool run on a provider the caller passes in, while Delete and the Select methods each
 * open their own through CreateOracleProvider. Insert_Rool takes the edit and check dates from
 * kimdate. Update_Rool sets confirm_mark together with approve_emp and approve_date.
 * SelectByStatus and SelectByStatus_Date list headers with a given confirm_mark, and the second is
 * also bounded by edit_date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProvider.Entity;
using DataProvider;
using System.Data;
using Interface;

namespace Components.Business
{
    public class Chk_M : DataEntryBase<Chk_M>
    {
        public Chk_M() { }

        public Chk_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Chk_No { get; set; }
        public string Chk_Emp { get; set; }
        public decimal Chk_Date { get; set; }
        public string Voucher_No { get; set; }
        public string Remarks { get; set; }
        public string Confirm_Mark { get; set; }
        public string Edit_Emp { get; set; }
        public DateTime Edit_Date { get; set; }
        public string Check_Emp { get; set; }
        public DateTime Check_Date { get; set; }
        public string Approve_Emp { get; set; }
        public string Approve_Date { get; set; }

        public static bool Insert_Rool(IDataProvider ora, Chk_M cm)
        {
            // Both edit_date and chk_date come from kimdate in the SQL, so cm.Edit_Date and
            // cm.Chk_Date are not used.
            ora.Sql = "insert into chk_m(chk_no,remarks,confirm_mark,edit_emp,edit_date,chk_emp,chk_date) "
                + "values(:chk_no,:remarks,:confirm_mark,:edit_emp,kimdate,:chk_emp,kimdate)";
            ora.AddParameters(":chk_no", cm.Chk_No);
            ora.AddParameters(":remarks", cm.Remarks);
            ora.AddParameters(":confirm_mark", cm.Confirm_Mark);
            ora.AddParameters(":edit_emp", cm.Edit_Emp);
            ora.AddParameters(":chk_emp", cm.Chk_Emp);
            return ora.ExecuteSQLString();
        }
        public static bool Update_Rool(IDataProvider ora, Chk_M cm)
        {
            // Matches on chk_no only. It replaces confirm_mark with cm.Confirm_Mark and stamps
            // approve_date from kimdate.
            ora.Sql = "update chk_m set confirm_mark = :confirm_mark, approve_emp = :approve_emp,approve_date = kimdate where chk_no = :chk_no";
            ora.AddParameters(":chk_no", cm.Chk_No);
            ora.AddParameters(":approve_emp", cm.Approve_Emp);
            ora.AddParameters(":confirm_mark", cm.Confirm_Mark);
            return ora.ExecuteSQLString();
        }

        public static Boolean Delete(String chk_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // This statement removes only the header row, with no delete on chk_c or chk_d. It
            // returns true only when exactly one header row goes.
            provider.Sql = "delete chk_m where chk_no = :chk_no";
            provider.AddParameters(":chk_no", chk_no);
            return provider.ExecuteNonQuery() == 1;
        }

        public static Chk_M SelectByChkNo(String chk_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // The query returns no chk_emp, chk_date, voucher_no, check_emp or check_date column,
            // so those properties cannot be filled from it.
            provider.Sql = "select chk_no,remarks,confirm_mark,edit_emp,edit_date,approve_emp,approve_date from chk_m where chk_no = :chk_no";
            provider.AddParameters(":chk_no", chk_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
        public static List<Chk_M> SelectByStatus(String status)
        {
            IDataProvider provider = CreateOracleProvider();
            // The status is matched exactly against confirm_mark, and results are sorted by
            // chk_no.
            provider.Sql = "select chk_no,remarks,confirm_mark,edit_emp,edit_date from chk_m where confirm_mark = :confirm_mark order by chk_no";
            provider.AddParameters(":confirm_mark", status);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Chk_M> SelectByStatus_Date(String status, DateTime d1, DateTime d2)
        {
            IDataProvider provider = CreateOracleProvider();
            // BETWEEN includes both ends, so an edit_date equal to d1 or d2 is kept. If edit_date
            // holds a time of day, a d2 at midnight leaves out the rest of that day.
            provider.Sql = "select chk_no,remarks,confirm_mark,edit_emp,edit_date from chk_m where confirm_mark = :confirm_mark and edit_date between :d1 and :d2 order by chk_no";
            provider.AddParameters(":d1", d1);
            provider.AddParameters(":d2", d2);
            provider.AddParameters(":confirm_mark", status);
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
