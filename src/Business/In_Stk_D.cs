/*
 * Reads and writes rows of the in_stk_d table, each a receipt line identified by the receipt
 * number, the product key pdc_0 to pdc_4 with fin_no, and store_no. The query methods open their
 * own provider and turn result rows into objects through the base class helpers. The write methods
 * take the caller's provider instead, so several writes can go through one provider. Building an
 * object from a row also loads its receipt header through In_Stk_M.SelectByInNo.
 */
namespace Components.Business
{
    #region Using Directives

    using Components.Dictionary;
    using Components.Public;
    using Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;

    #endregion


    /// <summary>
    /// 進貨單明細業務邏輯層 (In_Stk_D.cs)
    /// </summary>
    public class In_Stk_D : PdcInfo_Base<In_Stk_D>
    {
        #region Constructors

        public In_Stk_D()
        {
        }

        /// <summary>
        /// Builds a line from one result row. The row must carry an In_No column, and each query
        /// below selects it; a null value there makes the cast fail.
        /// </summary>
        public In_Stk_D(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // In_Stk_M.SelectByInNo joins the header to its lines, so it finds the header only
            // while at least one in_stk_d row with that number exists. Each object built this way
            // costs one extra query.
            this.in_stk_m = In_Stk_M.SelectByInNo((String)table.Rows[rowIndex]["In_No"]);
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// 进货单
        /// </summary>

       public In_Stk_M in_stk_m { get; set; }

        /// <summary>
        /// 库房

        /// </summary>
        public String Store_No { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Qty { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public Decimal Price { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Amount { get; set; }

        /// <summary>
        /// 退货累计数量 
        /// </summary>
        public Decimal Retn_Qty { get; set; }

        /// <summary>
        /// 入库累计数量 
        /// </summary>
        public Decimal StockUp_Qty { get; set; }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// 向资料库中加入一笔回收进货单明细资料
        /// </summary>
        public static Boolean Insert_Rool(IDataProvider ora, In_Stk_D isd)
        {
            // Writes the quantity, price and amount as the caller gives them; Amount is not
            // computed from Qty and Price here. retn_qty and stockup_qty are not in the column
            // list, so they start with whatever the table supplies.
            ora.Sql = "insert into in_stk_d"
                + "(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount)"
                + " values"
                + "(:in_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:price,:amount)";
            // in_stk_m must be set, because the receipt number is read from the header object; the
            // product key is read from the four objects held by the base class.
            ora.AddParameters(":in_no", isd.in_stk_m.In_No);
            ora.AddParameters(":pdc_0", isd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", isd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", isd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", isd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", isd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", isd.fin_mast.Fin_No);
            ora.AddParameters(":store_no", isd.Store_No);
            ora.AddParameters(":qty", isd.Qty);
            ora.AddParameters(":price", isd.Price);
            ora.AddParameters(":amount", isd.Amount);

            // Returns the provider's result flag for this one statement.
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Overwrites both accumulated quantities of one line with the object's values, matching on
        /// receipt, full product key and store. The overload below adds to stockup_qty instead of
        /// replacing it.
        /// </summary>
        public static Boolean Update_Rool(IDataProvider ora, In_Stk_D isd)
        {
            // All eight key columns are needed to reach a single line; without store_no, the same
            // product in every store of the receipt would be overwritten.
            ora.Sql = "update in_stk_d set"
                + " retn_qty = :retn_qty"
                + ",stockup_qty = :stockup_qty"
                + " where"

                + " in_no = :in_no and"
                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + "   store_no = :store_no";
            ora.AddParameters(":in_no", isd.in_stk_m.In_No);
            ora.AddParameters(":pdc_0", isd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", isd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", isd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", isd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", isd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", isd.fin_mast.Fin_No);
            ora.AddParameters(":retn_qty", isd.Retn_Qty);
            ora.AddParameters(":stockup_qty", isd.StockUp_Qty);
            ora.AddParameters(":store_no", isd.Store_No);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Update stockup_qty
        /// </summary>
        public static Boolean Update_Rool(IDataProvider ora, String inno, Stk_M sm, String storeno, Decimal qty)
        {
            // Adds to the stored value instead of replacing it, so repeated calls accumulate: a
            // stored stockup_qty of 5 with qty 3 becomes 8, and a negative qty lowers it.
            ora.Sql = "update in_stk_d set"
                + " stockup_qty = stockup_qty + :stockup_qty"
                + " where"

                + " in_no = :in_no and"
                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + "   store_no = :store_no";
            ora.AddParameters(":in_no", inno);
            // The product key comes from the Stk_M argument, while the receipt number and store
            // come from separate arguments. The line changed is the one for that product on
            // receipt inno in store storeno; if no row matches, nothing is updated.
            ora.AddParameters(":pdc_0", sm.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sm.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sm.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sm.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sm.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sm.fin_mast.Fin_No);
            ora.AddParameters(":stockup_qty", qty);    
            ora.AddParameters(":store_no", storeno);
            return ora.ExecuteSQLString();
        }

        /// <summary>
        /// 依進貨單號取得進貨明細資料
        /// </summary>
        public static List<In_Stk_D> SelectByInNo(String in_no)
        {
            // Returns every line of the receipt. There is no order by, so they come back in
            // whatever order the database yields.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
            + "store_no,qty,price,amount,retn_qty,stockup_qty "
                + "from in_stk_d where in_no = :in_no";
            ora.AddParameters(":in_no", in_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static In_Stk_D SelectByInNo_Pdcinfo(String in_no, Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            // There is no store filter here, so when one product sits in several stores on the
            // same receipt, more than one row can match, yet only a single object is built from
            // the result.
            ora.Sql = "select in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
            + "store_no,qty,price,amount,retn_qty,stockup_qty "
                + "from in_stk_d where in_no = :in_no and"

                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no";
            ora.AddParameters(":in_no", in_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static In_Stk_D SelectByInNo_Pdcinfo_StoreNo(String in_no, Pdc_Info pi, String store_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // The same lookup narrowed by store_no. With the receipt and product key, this is the
            // same eight-column key the update methods use.
            ora.Sql = "select in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
            + "store_no,qty,price,amount,retn_qty,stockup_qty "
                + "from in_stk_d where in_no = :in_no and"

                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + "   store_no = :store_no";
            ora.AddParameters(":in_no", in_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            ora.AddParameters(":store_no", store_no);
            return CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static List<In_Stk_D> SelectByPdcInfo_Max_Date(Pdc_Info pi, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Returns the lines for the product received between d1 and d2, inclusive, whose price
            // equals the highest price the subquery finds for that product and range. Ties all
            // come back, ordered by receipt date: prices 10, 12 and 12 return the two lines at 12.
            // Only the outer query joins ven_mast, so a line whose vendor has no ven_mast row
            // still counts toward the maximum but is never returned. store_no, amount and the
            // accumulated quantities are not selected.
            ora.Sql = "select m.in_no,d.qty,d.price,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no "
            + "from in_stk_d d,in_stk_m m,ven_mast v "
                + " where m.in_no = d.in_no and m.ven_no=v.ven_no and"

                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + " m.in_date between :d1 and :d2"
                + " and d.price in (select " 
                + " max(price)"
                + " from in_stk_d d,in_stk_m m"
                + " where m.in_no = d.in_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no and m.in_date between :d1 and :d2) "
                + " order by m.in_date ";
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            // Each of these parameters is used both in the outer query and in the subquery, so
            // both work on the same product and range.
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static List<In_Stk_D> SelectByPdcInfo_Min_Date(Pdc_Info pi, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Mirrors the method above with min in place of max: prices 10, 10 and 12 in range
            // return the two lines at 10, oldest receipt first.
            ora.Sql = "select m.in_no,d.qty,d.price,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no "
            + "from in_stk_d d,in_stk_m m,ven_mast v "
                + " where m.in_no = d.in_no and m.ven_no=v.ven_no and"

                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + " m.in_date between :d1 and :d2"
                + " and d.price in(select " 
                + " min(price)"
                + " from in_stk_d d,in_stk_m m"
                + " where m.in_no = d.in_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no and m.in_date between :d1 and :d2) "
                + " order by m.in_date";
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static List<In_Stk_D> SelectByVen_PdcInfo(String ven_no, Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            // Lists one vendor's lines for one product across all its receipts, oldest receipt
            // first, with no date limit.
            ora.Sql = "select d.in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
            + "store_no,qty,price,amount,retn_qty,stockup_qty "
                + "from in_stk_d d,in_stk_m m where m.in_no = d.in_no and"
                + "   pdc_0 = :pdc_0 and"
                + "   pdc_1 = :pdc_1 and"
                + "   pdc_2 = :pdc_2 and"
                + "   pdc_3 = :pdc_3 and"
                + "   pdc_4 = :pdc_4 and"
                + "   fin_no  = :fin_no and"
                + "  m.ven_no = :ven_no order by m.in_date";
            ora.AddParameters(":ven_no", ven_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// 进货单明细
        /// </summary>
        public static List<In_Stk_D> SelectByVen_Date(String ven_no, DateTime d1, DateTime d2)
        {
            // A vendor number of "*" means all vendors, and the vendor clause is left out of the
            // statement.
            String add = String.Empty;
            if (ven_no != "*")
            {
                add = "and  m.ven_no = :ven_no ";
            }
            IDataProvider ora = CreateOracleProvider();
            // Sorts by vendor and then by receipt number, so each vendor's lines are grouped
            // together within the inclusive date range.
            ora.Sql = "select m.ven_no,m.in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,"
            + "store_no,qty,price,amount,retn_qty,stockup_qty "
                + "from in_stk_d d,in_stk_m m where m.in_no = d.in_no " + add + "and m.in_date between :d1 and :d2 order by m.ven_no, m.in_no";
            // The parameter is added under the same test as the clause, which keeps the statement
            // and its parameters in step.
            if (ven_no != "*")
            {
                ora.AddParameters(":ven_no", ven_no);
            }
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion // Methods
    }
}
