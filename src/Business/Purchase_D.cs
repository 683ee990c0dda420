/*
 * Maps purchase_d detail lines, keyed by pur_no and kind_no, to Purchase_D objects and writes them
 * back. The product columns pdc_0 to pdc_4 and fin_no are written and matched from the inherited
 * wir_kind, pdc_kind, pdc_size and fin_mast objects. Loading a row through the table constructor
 * also loads its Purchase_M header. Methods ending in _Rool take the caller's provider, while the
 * others create one of their own. A null over_mark marks a line as still open; most selects filter
 * on that, and Update is the method that sets it.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using Interface;
using Components.Dictionary;
using Components.Public;
using Components.View;
using System;
using System.Collections.Generic;

namespace Components.Business {
    public class Purchase_D : PdcInfo_Base<Purchase_D> {
        public Purchase_D() {
        }

        public Purchase_D(DataTable table, int rowIndex) : base(table, rowIndex) {
            // Each row loaded triggers Purchase_M.SelectByPurNo, which in turn loads the vendor,
            // so a list of N lines costs N header lookups plus their vendor lookups. Every select
            // in this class returns a pur_no column for this reason, and a DBNull Pur_No makes the
            // cast throw.
            purchase_m = Purchase_M.SelectByPurNo((String) table.Rows[rowIndex]["Pur_No"]);

          
        }
        #region Attribute

        /// <summary>
        /// Pdc_0 to Pdc_4 and Fin_No are plain strings; the insert and lookup methods here read the
        /// product values from the inherited objects instead.
        /// </summary>
        public string Pdc_0 {
            get; set;
        }
        public string Pdc_1 {
            get; set;
        }
        public string Pdc_2 {
            get; set;
        }
        public string Pdc_3 {
            get; set;
        }
        public string Pdc_4 {
            get; set;
        }

        public string Fin_No {
            get; set;
        }

        public Purchase_M purchase_m {
            get; set;
        }
        public decimal Kind_No {
            get; set;
        }
        /// <summary>
        /// Inserted and selected as r_pdc_1000_kg alongside the quantities.
        /// </summary>
        public decimal R_Pdc_1000_Kg {
            get; set;
        }
        public decimal Pur_Qty {
            get; set;
        }
        public decimal Recv_Qty {
            get; set;
        }
        public decimal Retn_Qty {
            get; set;
        }
        public decimal Price {
            get; set;
        }
        public String Over_Mark {
            get; set;
        }

        public decimal In_Qty {
            get; set;
        }
        public DateTime Dlv_date {
            get; set;
        }
        public DateTime Pdc_Dlv_date {
            get; set;
        }
        #endregion
        /// <summary>
        /// 往加工采购明细中插入一行记录
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Purchase_D pd) {
            // Writes twelve columns; recv_qty, retn_qty, in_qty and over_mark are left out, so a
            // new line starts with no receipts and as an open line.
            ora.Sql = "insert into purchase_d(kind_no,pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"+
            "r_pdc_1000_kg,pur_qty,price,pdc_dlv_date) "+
            "values(:kind_no,:pur_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,"+
            ":r_pdc_1000_kg,:pur_qty,:price,:pdc_dlv_date) ";
            ora.AddParameters(":kind_no", pd.Kind_No);
            // purchase_m, wir_kind, pdc_kind, pdc_size and fin_mast must all be set, since a
            // property of each is read and a null one throws.
            ora.AddParameters(":pur_no", pd.purchase_m.Pur_No);
            ora.AddParameters(":pdc_0", pd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pd.fin_mast.Fin_No);
            ora.AddParameters(":r_pdc_1000_kg", pd.R_Pdc_1000_Kg);
            ora.AddParameters(":pur_qty", pd.Pur_Qty);
            ora.AddParameters(":price", pd.Price);
            ora.AddParameters(":pdc_dlv_date", pd.Pdc_Dlv_date);

            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// 更新加工采购明细
        /// </summary>
        public static bool Update(Purchase_D pd) {
            var ora = CreateOracleProvider();
            // Sets only over_mark for one line; true only when exactly one row changed, so a
            // missing pur_no/kind_no pair returns false.
            ora.Sql =
                "update purchase_d set over_mark = :over_mark where pur_no = :pur_no and   kind_no = :kind_no";
            ora.AddParameters(":pur_no", pd.purchase_m.Pur_No);
            ora.AddParameters(":kind_no", pd.Kind_No);
            ora.AddParameters(":over_mark", pd.Over_Mark);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// 更新加工采购明细
        /// </summary>
        public static bool Update_DelayDate(string pur_no, decimal kindno,DateTime dlvdate) {
            var ora = CreateOracleProvider();
            // Moves the line's pdc_dlv_date; same one-row rule as Update, with the key passed as
            // plain values so no Purchase_D is needed.
            ora.Sql =
                "update purchase_d set pdc_dlv_date = :pdc_dlv_date where pur_no = :pur_no and   kind_no = :kind_no";
            ora.AddParameters(":pur_no", pur_no);
            ora.AddParameters(":kind_no", kindno);
            ora.AddParameters(":pdc_dlv_date", dlvdate);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// 更新加工采购详细的入库数量
        /// </summary>
        public static bool Update_qty_Rool(IDataProvider ora, Purchase_D pd) {
            // Overwrites in_qty, recv_qty and retn_qty with the totals held on pd rather than
            // adding to the stored values, so the caller must pass the new totals.
            ora.Sql = "update purchase_d set in_qty = :in_qty"+
                ",recv_qty = :recv_qty,retn_qty = :retn_qty where pur_no = :pur_no and   kind_no = :kind_no";
            ora.AddParameters(":pur_no",pd.purchase_m.Pur_No);
            ora.AddParameters(":kind_no",pd.Kind_No);
            ora.AddParameters(":in_qty",pd.In_Qty);
            ora.AddParameters(":recv_qty",pd.Recv_Qty);
            ora.AddParameters(":retn_qty",pd.Retn_Qty);
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// 删除采购单号下的所有加工采购明细
        /// </summary>
        public static bool Delete_Rool(IDataProvider ora, string pur_no) {
            // Removes every line of the order at once; no line-level key is used.
            ora.Sql = "delete purchase_d where pur_no = :pur_no ";
            ora.AddParameters(":pur_no", pur_no);
            return ora.ExecuteSQLString();
        }

        #region ByPur_No
        /// <summary>
        /// 根据采购单号获取所有加工采购明细集合
        /// </summary>
        public static List<Purchase_D> SelectByPurNo(string pur_no) {
            var ora = CreateOracleProvider();
            // Lines come back sorted by product columns and then fin_no, not by kind_no.
            ora.Sql =
                "select kind_no,pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where pur_no = :pur_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":pur_no", pur_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 根据采购单号获取所有加工采购明细集合中未完毕的记录
        /// </summary>
        public static List<Purchase_D> SelectByPurNo_OverMarkIsNull(string pur_no) {
            var ora = CreateOracleProvider();
            // Same as SelectByPurNo but only open lines, those whose over_mark is null.
            ora.Sql =
                "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where pur_no = :pur_no and   over_mark is null order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":pur_no", pur_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        /// <summary>
        /// 获取所有加工采购明细集合中未完毕的记录
        /// </summary>
        public static List<Purchase_D> SelectByPurNo_OverMarkIsNull() {
            var ora = CreateOracleProvider();
            // Open lines across all orders, in product order.
            ora.Sql =
                "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where over_mark is null order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 获取所有加工采购明细集合中未完毕的记录
        /// </summary>
        public static List<Purchase_D> SelectBySql(string sql) {
            var ora = CreateOracleProvider();
            // The caller's text is appended directly after the over_mark filter, so it must
            // continue the statement, such as an extra "and" condition or an order by.
            ora.Sql =
                "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where over_mark is null " + sql;
            return CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Purchase_D> SelectByDlvDate(DateTime dlv_date) {
            IDataProvider ora = CreateOracleProvider();
            // Joins the header and returns m.dlv_date, the header delivery date, in place of
            // pdc_dlv_date; keeps open lines whose header date is on or before dlv_date, earliest
            // first.
            ora.Sql = "select kind_no, d.pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                      "price,over_mark,in_qty, m.dlv_date from purchase_d d,purchase_m m where over_mark is null and "+ 
                      " m.pur_no = d.pur_no and "+
                      " m.dlv_date <= :dlv_date order by m.dlv_date";
            ora.AddParameters(":dlv_date", dlv_date);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #region ByPur_No_KindNo
        /// <summary>
        /// 根据采购单号,品种规格（序号）获取一个采购明细记录
        /// </summary>
        public static Purchase_D SelectByPurNo_KindNo(string pur_no, decimal kind_no) {
            var ora = CreateOracleProvider();
            // pur_no plus kind_no identify one line, the same key the update methods use.
            ora.Sql =
                "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where pur_no = :pur_no and   kind_no = :kind_no";
            ora.AddParameters(":pur_no", pur_no);
            ora.AddParameters(":kind_no", kind_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 根据采购单号,产品规格获取一个采购明细记录
        /// </summary>
        public static Purchase_D SelectByPurNo_PdcInfo(string pur_no, Pdc_Info pi) {
            var ora = CreateOracleProvider();
            // Finds a line by the order plus all six product values rather than kind_no, so it can
            // be used to see whether a product is already on an order.
            ora.Sql =
                "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty," +
                "price,over_mark,in_qty,pdc_dlv_date from purchase_d where pur_no = :pur_no and  pdc_0 = :pdc_0 and "+ 
                " pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and " +
                " pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            ora.AddParameters(":pur_no", pur_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询有库存的选料库存记录
        public static List<Purchase_D> SelectByUnInput_PrdNo(Pdc_Info m) {
            var ora = CreateOracleProvider();
            // Outstanding quantity per open line of a confirmed order is returned under the name
            // pur_qty as pur_qty - in_qty + retn_qty; for example 100 ordered, 60 in and 5
            // returned gives 45. In SQL a null in any of the three makes the result null.
            ora.Sql =
                "select m.pur_no,pdc_0,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pur_qty - in_qty + retn_qty as pur_qty from purchase_d d,purchase_m m where m.confirm_mark = 'Y' and m.pur_no = d.pur_no and d.over_mark is null and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";

            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Purchase_D> SelectByUnInput_PrdNo(View_Pdf_UseQty m)
        {
            var ora = CreateOracleProvider();
            // Same query as the Pdc_Info overload, with the six product values read from the
            // view's own string properties.
            ora.Sql =
                "select m.pur_no,pdc_0,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pur_qty - in_qty + retn_qty as pur_qty from purchase_d d,purchase_m m where m.confirm_mark = 'Y' and m.pur_no = d.pur_no and d.over_mark is null and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";

            ora.AddParameters(":pdc_0", m.Pdc_0);
            ora.AddParameters(":pdc_1", m.Pdc_1);
            ora.AddParameters(":pdc_2", m.Pdc_2);
            ora.AddParameters(":pdc_3", m.Pdc_3);
            ora.AddParameters(":pdc_4", m.Pdc_4);
            ora.AddParameters(":fin_no", m.Fin_No);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion
    }
}
