/*
 * Maps rows of the car_mast table to Car_Mast objects and back. Each static method gets a new
 * provider from CreateOracleProvider, sets one parameterized SQL statement, binds values by name
 * and runs it at once, so calls share no state. Writes report success as a bool. Reads pass the
 * result table to CreateInstances or CreateInstance, which build the objects.
 */
using System.Collections.Generic;
using System.Linq;
using DataProvider.Entity;
using System.Data;
using Interface;

namespace Components.Business
{
    public class Car_Mast : DataEntryBase<Car_Mast>
    {
        public Car_Mast() { }

        public Car_Mast(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Car_Name { get; set; }
        public decimal Limit_Weight { get; set; }
        public string Fee_Kind { get; set; }
        public string Deli_Kind { get; set; }
        public string Remark { get; set; }

        public static bool Insert(Car_Mast cm)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "insert into car_mast(car_name,limit_weight,fee_kind,deli_kind,remark) values(:car_name,:limit_weight,:fee_kind,:deli_kind,:remark)";
            provider.AddParameters(":car_name", cm.Car_Name);
            provider.AddParameters(":limit_weight", cm.Limit_Weight);
            provider.AddParameters(":fee_kind", cm.Fee_Kind);
            provider.AddParameters(":deli_kind", cm.Deli_Kind);
            provider.AddParameters(":remark", cm.Remark);
            // True only when exactly one row was inserted.
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string car_name)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "delete car_mast where car_name = :car_name";
            provider.AddParameters(":car_name", car_name);
            // Matches on car_name alone and returns true only when exactly one row is removed, so
            // a name with no row gives false.
            return provider.ExecuteNonQuery() == 1;
        }

        public static List<Car_Mast> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select car_name,limit_weight,fee_kind,deli_kind,remark from car_mast";
            // Reads every row without a filter, and the five columns match the five properties.
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static Car_Mast SelectByCarName(string car_name)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select car_name,limit_weight,fee_kind,deli_kind,remark from car_mast where car_name = :car_name";
            provider.AddParameters(":car_name", car_name);
            // Same columns as SelectByAll, narrowed to one car_name, and the table goes to
            // CreateInstance instead of CreateInstances.
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
