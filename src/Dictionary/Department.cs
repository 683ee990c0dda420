/*
 * Holds the department table's number and name pairs. It offers insert, update and delete, and
 * three lookups: all rows, by deptno and by deptname. Every method builds a fresh provider through
 * the inherited static CreateOracleHQ, whether or not it is qualified with
 * DataEntryBase<Department>. Each then binds its named parameters and runs one statement. Writes
 * succeed only when exactly one row is affected.
 */
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Department : DataEntryBase<Department>
    {
        public Department()
        { }
        public Department(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }


        public string DeptNo { get; set; }
        public string DeptName { get; set; }

        //插入方法
        public static bool Insert(Department dep)
        {
            IDataProvider dp = DataEntryBase<Department>.CreateOracleHQ();
            dp.Sql = "insert into department(deptno,deptname) values(:deptno,:deptname)";
            dp.AddParameters(":deptno",dep.DeptNo);
            dp.AddParameters(":deptname",dep.DeptName);
            return dp.ExecuteNonQuery() == 1;
        }

        //更新方法
        public static bool Update(Department dep)
        {
            IDataProvider dp = DataEntryBase<Department>.CreateOracleHQ();
            // deptno is the key, so only deptname can change; an unknown deptno updates nothing
            // and returns false.
            dp.Sql = "update department set deptname = :deptname where deptno = :deptno";
            dp.AddParameters(":deptno", dep.DeptNo);
            dp.AddParameters(":deptname", dep.DeptName);
            return dp.ExecuteNonQuery() == 1;
        }
        //根据部门编號刪除
        public static bool Delete(string deptno)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete department where deptno = :deptno";
            // Returns false when no department has this deptno.
            dp.AddParameters(":deptno", deptno);
            return dp.ExecuteNonQuery() == 1;
        }

        public static List<Department> SelectByAllDepartment()
        {
            IDataProvider dp = DataEntryBase<Department>.CreateOracleHQ();
            // Unfiltered and unordered.
            dp.Sql = "select deptno,deptname from department";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }
        //根据部门编號进行查询
        public static Department SelectByDetpno(string deptno)
        {
            IDataProvider dp = DataEntryBase<Department>.CreateOracleHQ();
            dp.Sql = "select deptno,deptname from department where deptno = :deptno";
            dp.AddParameters(":deptno",deptno);
            return CreateInstance(dp.ExecuteDataTable());
        }
        //利用部门名称进行查询
        public static Department SelectByDetpName(string deptname)
        {
            IDataProvider dp = DataEntryBase<Department>.CreateOracleHQ();
            // Matches the name exactly, so any difference in case or spacing finds nothing. If
            // several departments share a name, more than one row reaches CreateInstance.
            dp.Sql = "select deptno,deptname from department where deptname = :deptname";
            dp.AddParameters(":deptname",deptname);
            return CreateInstance(dp.ExecuteDataTable());
        }
        public void test()
        { 
        }
    }
}
