/*
 * Keeps the acc_kind_1 table, the level whose number Acc_Kind_2 and Acc_Kind_3 rows carry as
 * acc_kind_1_no, in step with objects of this class through static insert, update, delete and
 * select methods. Each method opens its own provider from CreateOracleHQ, binds named parameters
 * and runs one statement. The writes report success only when exactly one row was affected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;
using Components.Public;


namespace Components.Dictionary
{
    public class Acc_Kind_1 : EditUser_Base<Acc_Kind_1>
    {
        public Acc_Kind_1() { }
        public Acc_Kind_1(DataTable table, int rowIndex)
            : base(table, rowIndex){}

        public string Acc_Kind_1_No { get; set; }
        public string Acc_Kind_1_Name { get; set; }


        //新增
        public static bool Insert(Acc_Kind_1 k1)
        {
            IDataProvider dp = CreateOracleHQ();
            // edit_date is not taken from the object: the database fills it from kimdate passed
            // through trunc, while edit_emp comes from the caller.
            dp.Sql = "insert into acc_kind_1(acc_kind_1_no, acc_kind_1_name, edit_date, edit_emp) values(:k1_no, :k1_name, trunc(kimdate), :edit_emp)";
            dp.AddParameters(":k1_no", k1.Acc_Kind_1_No);
            dp.AddParameters(":k1_name", k1.Acc_Kind_1_Name);
            dp.AddParameters(":edit_emp", k1.Edit_Emp);
            // True only when exactly one row went in; exceptions raised by the provider are not
            // caught here and reach the caller.
            return dp.ExecuteNonQuery() == 1;
        }

        //修改
        public static bool Update(Acc_Kind_1 k1)
        {
            IDataProvider dp = CreateOracleHQ();
            // Acc_Kind_1_No is used only to find the row and is never changed, so renumbering
            // means deleting and inserting again.
            dp.Sql = "update acc_kind_1 set acc_kind_1_name = :k1_name,edit_emp = :edit_emp,edit_date = trunc(kimdate) where acc_kind_1_no = :k1_no";
            dp.AddParameters(":k1_no", k1.Acc_Kind_1_No);
            dp.AddParameters(":k1_name", k1.Acc_Kind_1_Name);
            dp.AddParameters(":edit_emp", k1.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }

        //刪除
        public static bool Delete(string k1_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete acc_kind_1 where acc_kind_1_no = :k1_no";
            dp.AddParameters(":k1_no", k1_no);
            // Returns false when no row has the given number, so a missing key is told apart from
            // a completed delete.
            return dp.ExecuteNonQuery() == 1;
        }

        //遍歷(查詢所有)
        public static List<Acc_Kind_1> SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select acc_kind_1_no,acc_kind_1_name,edit_date,edit_emp from acc_kind_1 order by acc_kind_1_no";
            // Sorted by acc_kind_1_no, so the list comes back in number order.
            return DataEntityBase<Acc_Kind_1>.CreateInstances(dp.ExecuteDataTable());
        }

        //按科目1編號查詢(查詢單科目1)
        public static Acc_Kind_1 SelectByKindNo(string k1_no)
        {
            IDataProvider dp = CreateOracleHQ();
            // Acc_Kind_2 and Acc_Kind_3 call this from their row constructors to fill their kind_1
            // property.
            dp.Sql = "select acc_kind_1_no,acc_kind_1_name,edit_date,edit_emp from acc_kind_1 where acc_kind_1_no = :k1_no";
            dp.AddParameters(":k1_no", k1_no);
            return DataEntityBase<Acc_Kind_1>.CreateInstance(dp.ExecuteDataTable());
        }
    }

}
