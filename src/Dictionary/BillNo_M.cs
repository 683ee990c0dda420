/*
 * Reads and writes rows of billno_m, each keyed by no and holding an order_no and an order_type,
 * through static methods that open a CreateOracleHQ provider per call. It derives from User_Base
 * rather than EditUser_Base and has no delete method. Insert and Update stamp edit_date from
 * kimdate without trunc, so any time part is kept.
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
    public class BillNo_M : User_Base<BillNo_M>
    {
        public BillNo_M() { }
        public BillNo_M(DataTable table, int rowIndex)
            : base(table,rowIndex)
        { 
        }
        public string Order_No { get; set; }
        public string No { get; set; }
        public string Order_Type { get; set; }

        //增加
        public static bool Insert(BillNo_M bmw)
        {  
            IDataProvider dpd = CreateOracleHQ();
            dpd.Sql = "insert into billno_m(no,order_no,order_type,edit_emp,edit_date)values(:no,:order_no,:order_type,:edit_emp,kimdate)";
            dpd.AddParameters(":no", bmw.No);
            dpd.AddParameters(":order_no", bmw.Order_No);
            dpd.AddParameters(":order_type", bmw.Order_Type);
            dpd.AddParameters(":edit_emp", bmw.Edit_Emp);
            return dpd.ExecuteNonQuery() == 1;
        }
        //修改
        public static bool Update(BillNo_M bmw)
        {
            IDataProvider dpd = CreateOracleHQ();
            // No is only the key and is never changed here; a no with no matching row makes the
            // method return false.
            dpd.Sql = "update billno_m set order_no = :order_no,order_type= :order_type,edit_emp = :edit_emp,edit_date = kimdate where no = :no";
            dpd.AddParameters(":order_type", bmw.Order_Type);
            dpd.AddParameters(":order_no",bmw.Order_No);
            dpd.AddParameters(":edit_emp", bmw.Edit_Emp);
            dpd.AddParameters(":no", bmw.No);
            return dpd.ExecuteNonQuery() == 1;
        }


        //遍历
        public static List<BillNo_M> SelectByAll()
        {
            IDataProvider dpd = CreateOracleHQ();
            // No order by, so the row order is whatever the database returns.
            dpd.Sql = "select no,order_no,order_type,edit_emp,edit_date from billno_m ";
            return DataEntityBase<BillNo_M>.CreateInstances(dpd.ExecuteDataTable());
        }

        //单据查询
        public static BillNo_M SelectByNo(string no)
        {
            IDataProvider dpd = CreateOracleHQ();
            // Looks up one bill by its no key.
            dpd.Sql = "select no,order_no,order_type,edit_emp,edit_date from billno_m where no = :no";
            dpd.AddParameters(":no", no);
            return DataEntityBase<BillNo_M>.CreateInstance(dpd.ExecuteDataTable());

        }
        
    }
}
