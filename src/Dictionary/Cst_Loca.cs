/*
 * Maps cst_loca rows to Cst_Loca objects and wraps the table's insert, update and delete, a
 * filtered list, a full list and a single lookup. Each method opens its own provider from
 * CreateOracleHQ, binds named parameters and runs one statement. Writes report success only when
 * exactly one row changes. The edit date is set by the database rather than taken from Edit_Date.
 * Query results become objects through the base class's CreateInstance or CreateInstances.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Cst_Loca:DataEntryBase<Cst_Loca>
    {
        public Cst_Loca()
        { }
        /// <summary>
        /// Passes the table and row index to the base constructor; this class adds no per-row work
        /// of its own.
        /// </summary>
        public Cst_Loca(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }


        public string Loca_No { get; set; }
        public string Loca_Name { get; set; }
        public DateTime Edit_Date { get; set; }
        public string Edit_Emp { get; set; }



        //插入
        public static bool Insert(Cst_Loca loca)
        {
            IDataProvider dp = CreateOracleHQ();
            // edit_date comes from trunc(kimdate) inside the SQL, so loca.Edit_Date is never read
            // on insert.
            dp.Sql = "insert into cst_loca(loca_no,loca_name,edit_date,edit_emp) values(:loca_no,:loca_name,trunc(kimdate),:edit_emp)";
            dp.AddParameters(":loca_no", loca.Loca_No);
            dp.AddParameters(":loca_name", loca.Loca_Name);
            dp.AddParameters(":edit_emp", loca.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }
        //更新
        public static bool Update(Cst_Loca loca)
        {
            IDataProvider dp = CreateOracleHQ();
            // loca_no is only the match key and cannot be changed here; a code with no row affects
            // 0 rows, so the call returns false.
            dp.Sql = "update cst_loca set loca_name = :loca_name,edit_date = trunc(kimdate),edit_emp = :edit_emp where loca_no = :loca_no";
            dp.AddParameters(":loca_no", loca.Loca_No);
            dp.AddParameters(":loca_name", loca.Loca_Name);
            dp.AddParameters(":edit_emp", loca.Edit_Emp);
            return dp.ExecuteNonQuery() == 1;
        }
        //删除
        public static bool Delete(string loca_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete cst_loca where loca_no = :loca_no";
            dp.AddParameters(":loca_no", loca_no);
            // A loca_no with no row deletes nothing and returns false.
            return dp.ExecuteNonQuery() == 1;
        }
        //查询所有
        public static List<Cst_Loca>SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            // Keeps only codes exactly two characters long, so "01" is returned and "0101" is not;
            // SelectByAllStar runs the same query without this filter.
            dp.Sql = "select loca_no,loca_name,edit_date,edit_emp from cst_loca where length(loca_no) = 2 order by loca_no";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //查询所有
        public static List<Cst_Loca> SelectByAllStar()
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select loca_no,loca_name,edit_date,edit_emp from cst_loca order by loca_no";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //查询
        public static Cst_Loca SelectByLocaNo(string loca_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "select loca_no,loca_name,edit_date,edit_emp from cst_loca where loca_no = :loca_no";
            dp.AddParameters(":loca_no", loca_no);
            // Exact match on loca_no; the resulting table is handed to CreateInstance for the
            // single result.
            return CreateInstance(dp.ExecuteDataTable());
        }
    }

}
