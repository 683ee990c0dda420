/*
 * Reads and writes the cst_type code table: insert, update and delete by type_no, plus a full list
 * and a single lookup. Each call uses its own provider from CreateOracleHQ with named parameters.
 * Insert and Update stamp edit_date in SQL from trunc(kimdate), so the Edit_Date property is read
 * back by queries but never written. Writes return true only when exactly one row is affected.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Cst_Type:DataEntryBase<Cst_Type>
    {
        public Cst_Type()
        { }
        public Cst_Type(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }


        public string Type_No { get; set; }
        public string Type_Name { get; set; }
        public DateTime Edit_Date { get; set; }
        public string Edit_Emp { get; set; }


        public static bool Insert(Cst_Type type)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "insert into cst_type(type_no,type_name,edit_date,edit_emp) values(:type_no,:type_name,trunc(kimdate),:edit_emp)";
            dp.AddParameters(":type_no", type.Type_No);
            dp.AddParameters(":type_name", type.Type_Name);
            dp.AddParameters(":edit_emp", type.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }
        public static bool Update(Cst_Type type)
        {
            IDataProvider dp = CreateOracleHQ();
            // Only type_name and the edit fields change. type_no is the match key, so an unknown
            // code affects no row and returns false.
            dp.Sql = "update cst_type set type_name = :type_name,edit_date = trunc(kimdate),edit_emp = :edit_emp where type_no = :type_no";
            dp.AddParameters(":type_no",type.Type_No);
            dp.AddParameters(":type_name",type.Type_Name);
            dp.AddParameters(":edit_emp",type.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string type_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete cst_type where type_no = :type_no";
            dp.AddParameters(":type_no",type_no);
            // A type_no with no row deletes nothing and returns false.
            return dp.ExecuteNonQuery() == 1;
        }
        public static List<Cst_Type>SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            // There is no filter and no ORDER BY, so row order is whatever the database returns.
            dp.Sql = "select type_no,type_name,edit_date,edit_emp from cst_type";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        public static Cst_Type SelectBytypeNo(string type_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select type_no,type_name,edit_date,edit_emp from cst_type where type_no = :type_no";
            dp.AddParameters(":type_no", type_no);
            return CreateInstance(dp.ExecuteDataTable());
        }
    }
}
