/*
 * Maps rows of the LOC_ORDE_D order-line table to objects and holds the static SQL routines that
 * insert, update, delete and query those lines through IDataProvider. A line is keyed by order_no
 * plus kind_no, and each instance built from a row loads its parent Loc_Orde_M with a further
 * query on Order_No. Methods that take an IDataProvider argument run on the caller's provider and
 * return ExecuteSQLString's result, so several statements can be issued on one provider. The
 * others open their own provider with CreateOracleProvider. The two SelectByLock methods add up
 * the reserved quantities of open lines for one product key.
 */
using Components.Public;
using DataProvider.Entity;
using Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Components.Business
{
    /// <summary>
    /// 表名:LOC_ORDE_D
    /// Version:1.0
    /// createDate:2012-09-05
    /// </summary>
    public class Loc_Orde_D : PdcInfo_Base<Loc_Orde_D>
    {
        #region 构造函数
        public Loc_Orde_D() { }
        /// <summary>
        /// Builds a line from row rowIndex of table, passing both to the base constructor before
        /// the parent lookup below.
        /// </summary>
        public Loc_Orde_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Runs one extra query per row to load the parent order, and that order's constructor
            // can query Cst_Mast in turn, so a list of N lines triggers N parent lookups. The cast
            // needs a string Order_No column, which every select in this class returns; a DBNull
            // value there fails the cast.
            loc_orde_m = Loc_Orde_M.SelectByOrderNo((string)table.Rows[rowIndex]["Order_No"]);
        }
        /// <summary>
        /// 外键表:LOC_ORDE_M
        /// </summary>
        public Loc_Orde_M loc_orde_m { get; set; }
        #endregion

        #region Public Property

        /// <summary>
        /// KIND_NO[PK] 
        /// </summary>
        public decimal Kind_No { get; set; }

        /// <summary>
        /// 线1000单价 线1000价
        /// </summary>
        public decimal R_Pdc_1000_KG { get; set; }

        /// <summary>
        /// 订货长度 订货数
        /// </summary>
        public decimal Order_Qty { get; set; }

        /// <summary>
        /// 交货长度
        /// </summary>
        public decimal Dlvd_Qty { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 交纳标记 ( YN )
        /// </summary>
        public string Dlvd_Mark { get; set; }

        /// <summary>
        /// Bound by Insert_Rool and selected by SelectByOrderNo and SelectByOrderKindNo, but not by
        /// SelectByOrderNo_StkM.
        /// </summary>
        public decimal Sale_Cost { get; set; }
        /// <summary>
        /// 备货量 备货数
        /// </summary>
        public decimal Stockup_Qty { get; set; }

        /// <summary>
        /// 退货量 退货数
        /// </summary>
        public decimal Retn_Qty { get; set; }

        /// <summary>
        /// 发赁量 已分配数
        /// </summary>
        public decimal Rsv_Qty { get; set; }
        /// <summary>
        /// 发赁日期
        /// </summary>
        public DateTime Rsv_Date { get; set; }

        /// <summary>
        /// 采购量 已采购数
        /// </summary>
        public decimal Purchase_Qty { get; set; }

        /// <summary>
        /// 加工量 已加工数
        /// </summary>
        public decimal Process_Qty { get; set; }

        /// <summary>
        /// 生产量 已生产数
        /// </summary>
        public decimal Produce_Qty { get; set; }

        /// <summary>
        /// 调拨长度
        /// </summary>
        public decimal Move_Qty { get; set; }

        /// <summary>
        /// 调拨仓库
        /// </summary>
        public string Move_Stock { get; set; }

        /// <summary>
        /// 调拨日期
        /// </summary>
        public DateTime Move_Date { get; set; }

        /// <summary>
        /// 报价NO
        /// </summary>
        public string Quote_No { get; set; }

        /// <summary>
        /// 产品NO
        /// </summary>
        public decimal Pdc_No { get; set; }

        /// <summary>
        /// 指定事项
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 报价 
        /// </summary>
        public decimal Quote_Price { get; set; }

        /// <summary>
        /// 回扣
        /// </summary>
        public decimal Mart_Rebate { get; set; }

        /// <summary>
        /// 单重
        /// </summary>
        public decimal R_Pdc_1000_Wt { get; set; }

        /// <summary>
        /// 交货期
        /// </summary>
        public DateTime Pdc_Dlv_Date { get; set; }
        #endregion




        /// <summary>
        /// Inserts one line on the caller's provider. order_no comes from loc_orde_m, and the
        /// product key pdc_0..pdc_4 and fin_no come from the nested wir_kind, pdc_kind, pdc_size
        /// and fin_mast objects, so all of these must be set or a NullReferenceException is thrown.
        /// Stock-up, reservation, delivery and movement columns are not written here.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Loc_Orde_D loc)
        {
            ora.Sql = "insert into loc_orde_d(kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,price,sale_cost,remarks,pdc_dlv_date) " +
                      "values(:kind_no,:order_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:r_pdc_1000_kg,:order_qty,:price,:sale_cost,:remarks,:pdc_dlv_date) ";
            ora.AddParameters(":order_no", loc.loc_orde_m.Order_No);
            ora.AddParameters(":kind_no", loc.Kind_No);
            ora.AddParameters(":pdc_0", loc.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", loc.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", loc.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", loc.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", loc.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", loc.fin_mast.Fin_No);
            ora.AddParameters(":r_pdc_1000_kg", loc.R_Pdc_1000_KG);
            ora.AddParameters(":order_qty", loc.Order_Qty);
            ora.AddParameters(":price", loc.Price);
            ora.AddParameters(":sale_cost", loc.Sale_Cost);
            ora.AddParameters(":remarks", loc.Remarks);
            ora.AddParameters(":pdc_dlv_date", loc.Pdc_Dlv_Date);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Removes every line of the given order in one statement on the caller's provider;
        /// Loc_Orde_M.Delete removes only the master row.
        /// </summary>
        public static bool Delete_Rool(IDataProvider ora, string order_no)
        {
            ora.Sql = "delete  loc_orde_d where order_no = :order_no";
            ora.AddParameters(":order_no", order_no);
            return ora.ExecuteSQLString();
        }

        #region Function
        /// <summary>
        /// Writes the stock-up, reservation and delivery-mark fields of the line found by its
        /// parent's Order_No and its Kind_No, using a new provider. Returns true only when exactly
        /// one row changed, so a missing line gives false.
        /// </summary>
        public static bool Update(Loc_Orde_D ld)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update loc_orde_d set stockup_qty = :stockup_qty,rsv_qty = :rsv_qty,rsv_date = :rsv_date,dlvd_mark = :dlvd_mark where order_no = :order_no and kind_no = :kind_no";
            ora.AddParameters(":order_no", ld.loc_orde_m.Order_No);
            ora.AddParameters(":kind_no", ld.Kind_No);
            ora.AddParameters(":stockup_qty", ld.Stockup_Qty);
            ora.AddParameters(":rsv_qty", ld.Rsv_Qty);
            ora.AddParameters(":rsv_date", ld.Rsv_Date);
            ora.AddParameters(":dlvd_mark", ld.Dlvd_Mark);
            return ora.ExecuteNonQuery() == 1 ? true : false;
        }
        /// <summary>
        /// Resets every line of an order: dlvd_mark becomes 'N', rsv_qty is set back to order_qty,
        /// and rsv_date is set to the master's ord_date read by the subquery. Returns true when at
        /// least one line changed and false for an order with no lines. Example: a line with
        /// order_qty 50 and rsv_qty 20 ends with rsv_qty 50.
        /// </summary>
        public static bool Update_dlvdmark(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update loc_orde_d set dlvd_mark = 'N',rsv_qty = order_qty,rsv_date = (select ord_date from loc_orde_m where order_no = :order_no) where order_no = :order_no ";
            ora.AddParameters(":order_no", order_no);
            return ora.ExecuteNonQuery() >= 1 ? true : false;
        }
        /// <summary>
        /// Runs the same statement as Update, but on the caller's provider, and returns
        /// ExecuteSQLString's result instead of checking the affected-row count.
        /// </summary>
        public static bool UpdateRool(IDataProvider ora, Loc_Orde_D ld)
        {
            ora.Sql = "update loc_orde_d set stockup_qty = :stockup_qty,rsv_qty = :rsv_qty,rsv_date = :rsv_date,dlvd_mark = :dlvd_mark where order_no = :order_no and kind_no = :kind_no";
            ora.AddParameters(":order_no", ld.loc_orde_m.Order_No);
            ora.AddParameters(":kind_no", ld.Kind_No);
            ora.AddParameters(":stockup_qty", ld.Stockup_Qty);
            ora.AddParameters(":rsv_qty", ld.Rsv_Qty);
            ora.AddParameters(":rsv_date", ld.Rsv_Date);
            ora.AddParameters(":dlvd_mark", ld.Dlvd_Mark);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Passing "*" drops the where clause and returns every line of every order; any other
        /// value filters on order_no. A null str adds nothing to the concatenation, so
        /// SelectByOrderNo("*") ends in "from loc_orde_d  order by order_no,kind_no".
        /// </summary>
        public static List<Loc_Orde_D> SelectByOrderNo(string order_no)
        {
            string str = null;
            if (order_no != "*")
                str = "where order_no = :order_no ";
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,sale_cost,stockup_qty,retn_qty,rsv_qty,rsv_date,purchase_qty,process_qty,produce_qty,move_qty,move_date,move_stock,quote_no,pdc_no,remarks,pdc_dlv_date from loc_orde_d " + str + " order by order_no,kind_no";
            // Repeats the test above, so the parameter is bound only when the SQL contains
            // :order_no; a null order_no is bound as an empty string.
            if (order_no != "*")
                ora.AddParameters(":order_no", order_no ?? string.Empty);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Inner-joins the order's lines with pdc_info on all six product-key columns, so lines
        /// without a matching pdc_info row are left out. Adds quote_price, mart_rebate,
        /// R_Pdc_1000_Wt and stkm_price, and leaves the stock-up, reservation and movement columns
        /// unselected. Rows are sorted by kind_no.
        /// </summary>
        public static List<Loc_Orde_D> SelectByOrderNo_StkM(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select kind_no,order_no,D.pdc_0,D.pdc_1,D.pdc_2,D.pdc_3,D.pdc_4,d.fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,d.price,dlvd_mark,remarks,p.quote_price,p.mart_rebate,R_Pdc_1000_Wt,stkm_price from pdc_info p, loc_orde_d d where d.order_no = :order_no " +
                      "AND d.pdc_0 = p.pdc_0 and d.pdc_1 = p.pdc_1 and d.pdc_2 = p.pdc_2 and d.pdc_3 = p.pdc_3 and d.pdc_4 = p.pdc_4 and d.fin_no = p.fin_no " +
                      "order by kind_no ";
            ora.AddParameters(":order_no", order_no);
            return CreateInstances(ora.ExecuteDataTable());
        }



        /// <summary>
        /// Fetches the single line keyed by order number and kind number.
        /// </summary>
        public static Loc_Orde_D SelectByOrderKindNo(string order_no, decimal kind_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,sale_cost,stockup_qty,retn_qty,rsv_qty,rsv_date,purchase_qty,process_qty,produce_qty,move_qty,move_date,move_stock,quote_no,pdc_no,remarks,pdc_dlv_date from loc_orde_d where order_no = :order_no and kind_no = :kind_no";
            ora.AddParameters(":order_no", order_no);
            ora.AddParameters(":kind_no", kind_no);
            return CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Finds open reservations for one product: lines whose dlvd_mark is 'N' and whose rsv_qty
        /// is above zero, matching all six key values taken from pi's nested objects. Only
        /// order_no, the key columns, rsv_qty and rsv_date are selected.
        /// </summary>
        public static List<Loc_Orde_D> SelectByPrdNo(Components.Dictionary.Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty,rsv_date from loc_orde_d where dlvd_mark = 'N' and rsv_qty > 0 and "
                + " pdc_0 = :pdc_0 and "
                + " pdc_1 = :pdc_1 and "
                + " pdc_2 = :pdc_2 and "
                + " pdc_3 = :pdc_3 and "
                + " pdc_4 = :pdc_4 and"
                + " fin_no = :fin_no";
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);

            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Runs the same query as the Pdc_Info overload, with the key read from the view's flat
        /// Pdc_0..Pdc_4 and Fin_No properties.
        /// </summary>
        public static List<Loc_Orde_D> SelectByPrdNo(Components.View.View_Pdf_UseQty pi)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty,rsv_date from loc_orde_d where dlvd_mark = 'N' and rsv_qty > 0 and "
                + " pdc_0 = :pdc_0 and "
                + " pdc_1 = :pdc_1 and "
                + " pdc_2 = :pdc_2 and "
                + " pdc_3 = :pdc_3 and "
                + " pdc_4 = :pdc_4 and"
                + " fin_no = :fin_no";
            ora.AddParameters(":pdc_0", pi.Pdc_0);
            ora.AddParameters(":pdc_1", pi.Pdc_1);
            ora.AddParameters(":pdc_2", pi.Pdc_2);
            ora.AddParameters(":pdc_3", pi.Pdc_3);
            ora.AddParameters(":pdc_4", pi.Pdc_4);
            ora.AddParameters(":fin_no", pi.Fin_No);

            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Sums rsv_qty over the open lines that SelectByPrdNo returns; no matching lines give 0.
        /// Example: lines reserving 5 and 3 give 8.
        /// </summary>
        public static decimal SelectByLock(Components.Dictionary.Pdc_Info pi)
        {
            decimal lockqty = 0;
            List<Loc_Orde_D> list = SelectByPrdNo(pi);
            for (int i = 0; i <= list.Count - 1; i++ )
            {
                lockqty += list[i].Rsv_Qty;
            }
            return lockqty;
        }
        /// <summary>
        /// Works like SelectByLock, but counts only lines whose rsv_date is strictly earlier than
        /// d1, time part included. Example: with d1 at midnight on the 10th, a line reserved on the
        /// 9th for 5 counts and one dated the 10th for 3 does not, giving 5.
        /// </summary>
        public static decimal SelectByLock_Rsv_Date(Components.Dictionary.Pdc_Info pi,DateTime d1)
        {
            decimal lockqty = 0;
            List<Loc_Orde_D> list = SelectByPrdNo(pi);
            for (int i = 0; i <= list.Count - 1; i++)
            {
                if (list[i].Rsv_Date < d1)
                {
                    lockqty += list[i].Rsv_Qty;
                }
            }
            return lockqty;
        }
        #endregion
    }
}
