/*
 * Maps the purchase_m order header to Purchase_M objects, with the vendor attached through
 * Ven_Mast when a row is loaded. Insert_Rool takes the caller's provider so it can run through the
 * same provider as the detail inserts in Purchase_D. Update, Delete and the selects each create
 * their own provider. Several selects join purchase_d to limit results to confirmed orders
 * (confirm_mark 'Y') that still have open lines, those with a null over_mark, and use distinct
 * because the join yields one row per line.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using Interface;
using System;
using Components.Public;
using System.Collections.Generic;
using DataProvider;

namespace Components.Business {
    public class Purchase_M : EditUser_Base<Purchase_M> {
        public Purchase_M() {
        }

        public Purchase_M(DataTable table, int rowIndex) : base(table, rowIndex) {
            // Every select here returns ven_no because this lookup reads it; each loaded header
            // costs one extra vendor query, and a DBNull Ven_No makes the cast throw.
            ven_mast = Ven_Mast.SelectByVenNo((String) table.Rows[rowIndex]["Ven_No"]);
        }
        #region Attribute

        public string Pur_No {
            get; set;
        }
        public Ven_Mast ven_mast {
            get; set;
        }
        public DateTime Dlv_date {
            get; set;
        }
        public string Pay_Ways {
            get; set;
        }
        public string Dlv_Addr {
            get; set;
        }
        public string Remark {
            get; set;
        }
        public string Curr_No {
            get; set;
        }
        public string Pur_Emp {
            get; set;
        }
        public string Confirm_Mark {
            get; set;
        }
        public string Approve_Emp {
            get; set;
        }
        public DateTime Pur_Date {
            get; set;
        }
        public string Deli_Method {
            get; set;
        }
        public String Deli_Fee {
            get; set;
        }
        #endregion
        /// <summary>
        /// 往加工采购主表中插入一行记录
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Purchase_M pm) {
            // edit_date and pur_date both come from the SQL expression kimdate, so the Pur_Date
            // property is not written; approve_emp is not set on insert.
            ora.Sql =
                "insert into purchase_m(pur_no,ven_no,dlv_date,pay_ways,dlv_addr,remark,curr_no,edit_emp,edit_date," +
                "confirm_mark, pur_emp,pur_date,deli_method,deli_fee) " +
                "values(:pur_no,:ven_no,:dlv_date,:pay_ways,:dlv_addr,:remark,:curr_no,:edit_emp,kimdate," +
                ":confirm_mark, :pur_emp,kimdate,:deli_method,:deli_fee)";
            ora.AddParameters(":pur_no", pm.Pur_No);
            // ven_mast must be set, since its Ven_No is read here and a null one throws.
            ora.AddParameters(":ven_no", pm.ven_mast.Ven_No);
            ora.AddParameters(":dlv_date", pm.Dlv_date);
            ora.AddParameters(":pay_ways", pm.Pay_Ways);
            ora.AddParameters(":dlv_addr", pm.Dlv_Addr);
            ora.AddParameters(":remark", pm.Remark);
            ora.AddParameters(":curr_no", pm.Curr_No);
            ora.AddParameters(":pur_emp", pm.Pur_Emp);
            ora.AddParameters(":deli_method", pm.Deli_Method);
            ora.AddParameters(":deli_fee", pm.Deli_Fee);
            // Edit_Emp is inherited from EditUser_Base.
            ora.AddParameters(":edit_emp", pm.Edit_Emp);
            ora.AddParameters(":confirm_mark", pm.Confirm_Mark);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 删除一个加工单主信息
        /// </summary>
        public static bool Delete(string pur_no) {
            var ora = CreateOracleProvider();
            // Deletes only the header; detail lines are removed separately with
            // Purchase_D.Delete_Rool. Returns true only when exactly one row went.
            ora.Sql = "delete purchase_m where pur_no = :pur_no";
            ora.AddParameters("pur_no", pur_no);
            return ora.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 更新加工采购主表
        /// </summary>
        public static bool Update(Purchase_M pm) {
            var ora = CreateOracleProvider();
            // Changes the delivery date, the editor and the confirm state, and stamps edit_date
            // with kimdate; true only when exactly one row matched pur_no.
            ora.Sql =
                "update purchase_m set dlv_date = :dlv_date,edit_date = kimdate,edit_emp = :edit_emp,confirm_mark = :confirm_mark where pur_no = :pur_no";
            ora.AddParameters(":pur_no", pm.Pur_No);
            ora.AddParameters(":edit_emp", pm.Edit_Emp);
            ora.AddParameters(":dlv_date", pm.Dlv_date);
            ora.AddParameters(":confirm_mark", pm.Confirm_Mark);
            return ora.ExecuteNonQuery() == 1;
        }
        #region ByPurNo
        /// <summary>
        /// 获取文件记录
        /// </summary>
        public static Purchase_M SelectByPurNo(string pur_no) {
            var ora = CreateOracleProvider();
            ora.Sql =
                "select pur_no,ven_no,dlv_date,pay_ways,dlv_addr,remark,edit_date,edit_emp," +
                "curr_no, pur_emp,confirm_mark,approve_emp,pur_date,deli_method,deli_fee from purchase_m where pur_no = :pur_no";
            ora.AddParameters(":pur_no", pur_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 根据供应商编号获取文件记录集合
        /// </summary>
        public static List<Purchase_M> SelectByVenNo(string ven_no) {
            var ora = CreateOracleProvider();
            // Returns each confirmed order of the vendor once, and only if at least one of its
            // lines is still open, sorted by pur_no.
            ora.Sql =
                "select distinct m.pur_no,ven_no,dlv_date,pay_ways,dlv_addr,remark,edit_date,edit_emp," +
                "curr_no, pur_emp,confirm_mark,approve_emp,pur_date,deli_method,deli_fee " +
                "from purchase_m m,purchase_d d where m.ven_no = :ven_no and   m.pur_no = d.pur_no and   m.confirm_mark = 'Y' and   d.over_mark is null order by pur_no";
            ora.AddParameters(":ven_no", ven_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        /// <summary>
        /// 获取所有记录
        /// </summary>
        public static List<Purchase_M> SelectByAll() {
            var ora = CreateOracleProvider();
            ora.Sql =
                "select pur_no,ven_no,dlv_date,pay_ways,dlv_addr,remark,edit_date,edit_emp," +
                "curr_no, pur_emp,confirm_mark,approve_emp,pur_date,deli_method,deli_fee " +
                "from purchase_m order by pur_no";
            return CreateInstances(ora.ExecuteDataTable());
        }

        #region BySTATUS
        /// <summary>
        /// 根据确认状态获取文件记录集合
        /// </summary>
        public static List<Purchase_M> SelectByConfrim_Mark(string status) {
            var ora = CreateOracleProvider();
            // status is compared for equality, so passing null matches no rows; use
            // SelectByOverMark for the open-line case.
            ora.Sql =
                "select pur_no,ven_no,dlv_date,pay_ways,dlv_addr,remark,edit_date,edit_emp," +
                "curr_no, pur_emp,confirm_mark,approve_emp,pur_date,deli_method,deli_fee " +
                "from purchase_m where confirm_mark = :confirm_mark order by pur_no ";
            ora.AddParameters(":confirm_mark", status);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 采购转入库
        public static List<Purchase_M> SelectByOverMark(string over_mark) {
            var ora = CreateOracleProvider();
            // The two branches are needed because "= null" never matches in SQL: null means
            // headers with any open line, while any other value means headers with a line carrying
            // that mark. Only pur_no and ven_no are read, newest order number first.
            if (null == over_mark) {
                ora.Sql = "select distinct m.pur_no,m.ven_no from purchase_m m,purchase_d d where m.pur_no = d.pur_no and m.confirm_mark = 'Y' and d.over_mark is null order by pur_no desc";
            } else {
                ora.Sql = "select distinct m.pur_no,m.ven_no from purchase_m m,purchase_d d where m.pur_no = d.pur_no and m.confirm_mark = 'Y' and d.over_mark = :over_mark order by pur_no desc";
                ora.AddParameters(":over_mark", over_mark);
            }
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }
}
