/*
 * Maps the acc_kind_3 table, the level under both acc_kind_1 and acc_kind_2, to objects that carry
 * both parents as loaded Acc_Kind_1 and Acc_Kind_2 objects. Each object built from a row runs two
 * more lookups, and Insert takes both parent numbers from those objects. Besides the plain
 * listing, one select returns the number folded into the name as a display label.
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
    public class Acc_Kind_3 : EditUser_Base<Acc_Kind_3>
    {
        public Acc_Kind_3() { }
        public Acc_Kind_3(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Two lookups per object: a 30-row result triggers 30 Acc_Kind_1 and 30 Acc_Kind_2
            // queries, and if each Acc_Kind_2 is built through its own row constructor it queries
            // Acc_Kind_1 once more. A DBNull in either column makes the cast throw.
            kind_1 = Acc_Kind_1.SelectByKindNo((string)table.Rows[rowIndex]["acc_kind_1_no"]);
            kind_2 = Acc_Kind_2.SelectByKindNo((string)table.Rows[rowIndex]["acc_kind_2_no"]);
        }

        public Acc_Kind_1 kind_1 { get; set; }
        public Acc_Kind_2 kind_2 { get; set; }
        public string Acc_Kind_3_No { get; set; }
        public string Acc_Kind_3_Name { get; set; }

        //新增
        public static bool Insert(Acc_Kind_3 k3)
        {
            IDataProvider dp = CreateOracleHQ();
            // kind_1 and kind_2 must both be set before this call; nothing here checks that kind_2
            // actually sits under kind_1.
            dp.Sql = "insert into Acc_Kind_3(Acc_kind_1_no,Acc_kind_2_No,Acc_Kind_3_no,Acc_Kind_3_name,edit_date,edit_emp) values(:k1_no,:k2_no,:k3_no,:k3_name,trunc(kimdate),:edit_emp)";
            dp.AddParameters(":k1_no", k3.kind_1.Acc_Kind_1_No);
            dp.AddParameters(":k2_no", k3.kind_2.Acc_Kind_2_No);
            dp.AddParameters(":k3_no", k3.Acc_Kind_3_No);
            dp.AddParameters(":k3_name", k3.Acc_Kind_3_Name);
            dp.AddParameters(":edit_emp", k3.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }

        //修改
        public static bool Update(Acc_Kind_3 k3)
        {
            IDataProvider dp = CreateOracleHQ();
            // Keyed on Acc_Kind_3_no alone; both parent numbers are left as they were inserted.
            dp.Sql = "update Acc_Kind_3 set Acc_Kind_3_name = :k3_name,edit_emp = :edit_emp,edit_date = trunc(kimdate) where Acc_Kind_3_no = :k3_no";
            dp.AddParameters(":k3_no", k3.Acc_Kind_3_No);
            dp.AddParameters(":k3_name", k3.Acc_Kind_3_Name);
            dp.AddParameters(":edit_emp", k3.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }

        //刪除
        public static bool Delete(string k3_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete Acc_Kind_3 where Acc_Kind_3_no = :k3_no";
            dp.AddParameters(":k3_no", k3_no);
            return dp.ExecuteNonQuery() == 1;
        }

        //遍歷(查詢所有)
        public static List<Acc_Kind_3> SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select Acc_kind_1_no,Acc_kind_2_No,Acc_Kind_3_no,Acc_Kind_3_name,edit_date,edit_emp from Acc_Kind_3 order by acc_kind_1_no,acc_kind_2_no,acc_kind_3_no";
            return DataEntityBase<Acc_Kind_3>.CreateInstances(dp.ExecuteDataTable());
        }

        /// <summary>
        /// Same rows and order as SelectByAll, but Acc_Kind_3_name holds the number right-padded
        /// with spaces to 10 characters followed by the name: number 5101 with name Cash gives
        /// '5101      Cash'. rpad cuts a number longer than 10 characters down to 10. Objects from
        /// here hold that label as their name, so passing one to Update would write the label back.
        /// </summary>
        public static List<Acc_Kind_3> SelectByAll_list()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select Acc_kind_1_no,Acc_kind_2_No,Acc_Kind_3_no," +
                     "rpad(Acc_Kind_3_No,10,' ') || Acc_Kind_3_name as Acc_Kind_3_name," +
                     "edit_date,edit_emp from Acc_Kind_3 order by acc_kind_1_no,acc_kind_2_no,acc_kind_3_no";
            return DataEntityBase<Acc_Kind_3>.CreateInstances(dp.ExecuteDataTable());
        }

        //按科目3編號查詢(查詢單科目3)
        public static Acc_Kind_3 SelectByKindNo(string k3_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select Acc_kind_1_No,Acc_kind_2_No,Acc_Kind_3_no,Acc_Kind_3_name,edit_date,edit_emp from Acc_Kind_3 where Acc_Kind_3_no = :k3_no";
            dp.AddParameters(":k3_no", k3_no);
            // Looks up one third-level row by its own number only, without the parent numbers.
            return DataEntityBase<Acc_Kind_3>.CreateInstance(dp.ExecuteDataTable());
        }
    }
}
