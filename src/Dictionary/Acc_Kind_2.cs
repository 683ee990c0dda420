/*
 * Maps the acc_kind_2 table, whose rows sit under an acc_kind_1 number, to objects that hold their
 * parent as a full Acc_Kind_1 rather than as a number. Building an object from a result row runs a
 * second query through Acc_Kind_1.SelectByKindNo, and Insert reads the parent number back out of
 * that object. Each static method opens a CreateOracleHQ provider, binds named parameters and runs
 * one statement.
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
    public class Acc_Kind_2 : EditUser_Base<Acc_Kind_2>
    {
        public Acc_Kind_2() { }
        public Acc_Kind_2(DataTable table, int rowIndex)
            : base(table, rowIndex) {
                // The cast throws InvalidCastException if the column holds DBNull, and each object
                // built here costs one extra query: a 40-row result triggers 40 lookups of
                // Acc_Kind_1.
                kind_1 = Acc_Kind_1.SelectByKindNo((string)table.Rows[rowIndex]["acc_kind_1_no"]);
        }

        /// <summary>
        /// Holds the parent level; it must be set before Insert, which reads kind_1.Acc_Kind_1_No
        /// and throws NullReferenceException on null.
        /// </summary>
        public Acc_Kind_1 kind_1 { get; set; }
        public string Acc_Kind_2_No { get; set; }
        public string Acc_Kind_2_Name { get; set; }

        //新增
        public static bool Insert(Acc_Kind_2 k2)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "insert into Acc_Kind_2(Acc_kind_1_no,Acc_Kind_2_no,Acc_Kind_2_name,edit_date,edit_emp) values(:k1_no,:k2_no,:k2_name,trunc(kimdate),:edit_emp)";
            dp.AddParameters(":k1_no", k2.kind_1.Acc_Kind_1_No);
            dp.AddParameters(":k2_no", k2.Acc_Kind_2_No);
            dp.AddParameters(":k2_name", k2.Acc_Kind_2_Name);
            dp.AddParameters(":edit_emp", k2.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }

        //修改
        public static bool Update(Acc_Kind_2 k2)
        {
            IDataProvider dp = CreateOracleHQ();
            // Only the name and edit fields change; the parent acc_kind_1_no stays as inserted,
            // and the row is found by Acc_Kind_2_no alone, so two rows sharing that number under
            // different parents would both be updated and the method would return false.
            dp.Sql = "update Acc_Kind_2 set Acc_Kind_2_name = :k2_name,edit_emp = :edit_emp,edit_date = trunc(kimdate) where Acc_Kind_2_no = :k2_no";
            dp.AddParameters(":k2_no", k2.Acc_Kind_2_No);
            dp.AddParameters(":k2_name", k2.Acc_Kind_2_Name);
            dp.AddParameters(":edit_emp", k2.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }

        //刪除
        public static bool Delete(string k2_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete Acc_Kind_2 where Acc_Kind_2_no = :k2_no";
            dp.AddParameters(":k2_no", k2_no);
            // True only when exactly one row with that number was deleted.
            return dp.ExecuteNonQuery() == 1;
        }

        //遍歷(查詢所有)
        public static List<Acc_Kind_2> SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select Acc_kind_1_no,Acc_Kind_2_no,Acc_Kind_2_name,edit_date,edit_emp from Acc_Kind_2 order by acc_kind_1_no,acc_kind_2_no";
            return DataEntityBase<Acc_Kind_2>.CreateInstances(dp.ExecuteDataTable());
        }

        //遍歴上科目1所有科目2
        public static List<Acc_Kind_2> SelectByAllKind1(string kind1_no){
            IDataProvider dp = CreateOracleHQ();
            // Filters on the parent number, so the acc_kind_1_no part of the ordering is constant
            // and rows come back in acc_kind_2_no order.
            dp.Sql = "select Acc_kind_1_no,Acc_Kind_2_no,Acc_Kind_2_name,edit_date,edit_emp from Acc_Kind_2 where acc_kind_1_no = :kind1_no order by acc_kind_1_no,acc_kind_2_no";
            dp.AddParameters(":kind1_no",kind1_no);
            return DataEntityBase<Acc_Kind_2>.CreateInstances(dp.ExecuteDataTable());
        }

        //按科目2編號查詢(查詢單科目2)
        public static Acc_Kind_2 SelectByKindNo(string k2_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select Acc_kind_1_No,Acc_Kind_2_no,Acc_Kind_2_name,edit_date,edit_emp from Acc_Kind_2 where Acc_Kind_2_no = :k2_no";
            dp.AddParameters(":k2_no", k2_no);
            return DataEntityBase<Acc_Kind_2>.CreateInstance(dp.ExecuteDataTable());
        }
    }
}
