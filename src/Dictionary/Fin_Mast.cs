/*
 * Maps fin_mast rows and wraps insert, update and two reads. Edit_Emp and the edit date come from
 * the EditUser_Base base class. Insert records the editing employee and stamps edit_date in SQL
 * from trunc(kimdate), while Update rewrites only the two names. Both writes return true only for
 * exactly one affected row. Reads order by fin_no or match on it.
 */
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Fin_Mast : EditUser_Base<Fin_Mast>
    {
        public Fin_Mast()
        { }
        public Fin_Mast(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }


        public string Fin_No { get; set; }
        public string Fin_Name_E { get; set; }
        public string Fin_Name_C { get; set; }
        /// <summary>
        /// Read by both queries but never written by Insert or Update.
        /// </summary>
        public string Fin_Id { get; set; }



        //插入
        public static bool Insert(Fin_Mast fm)
        {
            IDataProvider dp = CreateOracleHQ();
            // edit_date is produced by the database, not taken from the object.
            dp.Sql = "insert into fin_mast(fin_no,fin_name_e,fin_name_c,edit_emp,edit_date) values(:fin_no,:fin_name_e,:fin_name_c,:edit_emp,trunc(kimdate))";
            dp.AddParameters(":fin_no",fm.Fin_No);
            dp.AddParameters(":fin_name_e",fm.Fin_Name_E);
            dp.AddParameters(":fin_name_c",fm.Fin_Name_C);
            dp.AddParameters(":edit_emp",fm.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }
        //更新
        public static bool Update(Fin_Mast fm)
        {
            IDataProvider dp = CreateOracleHQ();
            // edit_emp and edit_date keep their inserted values; fin_no picks the row, and an
            // unknown one returns false.
            dp.Sql = "update fin_mast set fin_name_c = :fin_name_c,fin_name_e = :fin_name_e where fin_no = :fin_no";
            dp.AddParameters(":fin_name_c",fm.Fin_Name_C);
            dp.AddParameters(":fin_name_e",fm.Fin_Name_E);
            dp.AddParameters(":fin_no",fm.Fin_No);
            return dp.ExecuteNonQuery() == 1;
        }

        public static List<Fin_Mast> SelectByall()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select fin_no,fin_name_e,fin_name_c,fin_id,edit_emp,edit_date from fin_mast order by fin_no";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
       
        //通过fin_no进行查询
        public static Fin_Mast SelectByFinNo(string fin_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select fin_no,fin_name_e,fin_name_c,fin_id,edit_emp,edit_date from fin_mast where fin_no = :fin_no";
            dp.AddParameters(":fin_no",fin_no);
            return CreateInstance(dp.ExecuteDataTable());
        }

    }
}
