/*
 * Maintains the wir_kind lookup, which holds a kind number with a name and a grade in two sets of
 * columns, the plain ones and the _E ones. It uses providers from CreateOracleHQ, and each method
 * opens its own provider and runs one statement. The EditUser_Base base supplies Edit_Emp, which
 * Insert records along with edit_date. Update changes only the name and grade columns, so edit_emp
 * and edit_date keep the values Insert wrote. Both reads also return edit_emp and edit_date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProvider.Entity;
using System.Data;
using Interface;
using Components.Public;

namespace Components.Dictionary
{
    public class Wir_Kind : EditUser_Base<Wir_Kind>
    {
        public Wir_Kind() { }

        public Wir_Kind(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Kind_No { get; set; }
        public string Kind_Name { get; set; }
        public string Kind_Grade { get; set; }
        public string Kind_Name_E { get; set; }
        public string Kind_Grade_E { get; set; }


        public static Boolean Insert(Wir_Kind wk)
        {
            IDataProvider provider = CreateOracleHQ();
            // edit_date is trunc(kimdate), so only the date part is stored, without the time.
            provider.Sql = "insert into wir_kind(kind_no,kind_name,kind_grade,kind_name_e,kind_grade_e,edit_emp,edit_date) "
                + "values(:kind_no,:kind_name,:kind_grade,:kind_name_e,:kind_grade_e,:edit_emp,trunc(kimdate))";
            provider.AddParameters(":kind_no", wk.Kind_No);
            provider.AddParameters(":kind_name", wk.Kind_Name);
            provider.AddParameters(":kind_grade", wk.Kind_Grade);
            provider.AddParameters(":kind_name_e", wk.Kind_Name_E);
            provider.AddParameters(":kind_grade_e", wk.Kind_Grade_E);
            provider.AddParameters(":edit_emp", wk.Edit_Emp);
            // True only if exactly one row was inserted.
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Update(Wir_Kind wk)
        {
            IDataProvider provider = CreateOracleHQ();
            // kind_no is the match key and is never changed here. The result is true only when
            // exactly one row was updated, so an unknown kind_no gives false.
            provider.Sql = "update wir_kind set kind_name = :kind_name,kind_name_e = :kind_name_e,kind_grade = :kind_grade,kind_grade_e = :kind_grade_e where kind_no = :kind_no";
            provider.AddParameters(":kind_no", wk.Kind_No);
            provider.AddParameters(":kind_name", wk.Kind_Name);
            provider.AddParameters(":kind_name_e", wk.Kind_Name_E);
            provider.AddParameters(":kind_grade", wk.Kind_Grade);
            provider.AddParameters(":kind_grade_e", wk.Kind_Grade_E);
            return provider.ExecuteNonQuery() == 1;
        }

        public static List<Wir_Kind> SelectByAll()
        {
            IDataProvider provider = CreateOracleHQ();
            // Returns every kind sorted by kind_no, including the edit columns written by Insert.
            provider.Sql = "select kind_no,kind_name,kind_grade,kind_name_e,kind_grade_e,edit_emp,edit_date from wir_kind order by kind_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static Wir_Kind SelectByKindNo(string kind_no)
        {
            IDataProvider provider = CreateOracleHQ();
            // Same columns as SelectByAll for one kind_no, and the table goes to CreateInstance.
            provider.Sql = "select kind_no,kind_name,kind_grade,kind_name_e,kind_grade_e,edit_emp,edit_date from wir_kind where kind_no = :kind_no";
            provider.AddParameters(":kind_no", kind_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
