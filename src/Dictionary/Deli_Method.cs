/*
 * Reads and writes the deli_method table of method numbers and names through the base class's
 * Oracle provider, with a new provider for each call. Each write compares the affected-row count
 * to 1, so both a missing key and a statement touching several rows give false. Reads turn rows
 * into Deli_Method objects via CreateInstances or CreateInstance, and the full list is ordered by
 * method_no.
 */
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Deli_Method :DataEntryBase<Deli_Method>
    {
        public Deli_Method()
        { }
        public Deli_Method(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }


        public string Method_No { get; set; }
        public string Method_Name { get; set; }


        //插入方法
        public static bool Insert(Deli_Method de)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "insert into deli_method(method_no,method_name) values(:method_no,:method_name)";
            dp.AddParameters(":method_no",de.Method_No);
            dp.AddParameters(":method_name",de.Method_Name);
            return dp.ExecuteNonQuery() == 1;
        }
        //根据方式编號刪除
        public static bool Delete(string method_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete deli_method where method_no = :method_no";
            dp.AddParameters(":method_no",method_no);
            return dp.ExecuteNonQuery() == 1;
        }
        //更新
        public static bool Update(Deli_Method de)
        {
            IDataProvider dp = CreateOracleHQ();
            // Only method_name is updated; method_no selects the row and cannot be changed through
            // this call.
            dp.Sql = "update deli_method set method_name = :method_name where method_no = :method_no";
            dp.AddParameters(":method_no",de.Method_No);
            dp.AddParameters(":method_name",de.Method_Name);
            return dp.ExecuteNonQuery() == 1;
        }
        public static List<Deli_Method>SelectByAll()
        {
            IDataProvider dp = CreateOracleHQ();
            // Ordered by method_no, so codes come back in the database's string order for that
            // column.
            dp.Sql = "select method_no,method_name from deli_method order by method_no";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        public static Deli_Method SelectByMethodNo(string method_no)
        {
            IDataProvider dp = CreateOracleHQ();
            // Exact match on method_no; the resulting table goes to CreateInstance for the single
            // result.
            dp.Sql = "select method_no,method_name from deli_method where method_no = :method_no";
            dp.AddParameters(":method_no",method_no);
            return CreateInstance(dp.ExecuteDataTable());
        }
    }
}
