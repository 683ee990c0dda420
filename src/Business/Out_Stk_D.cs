/*
 * Maps rows of out_stk_d, the line items of a delivery, and offers one insert plus lookups by
 * delivery number or by the product key pdc_0 to pdc_4 plus fin_no. The product key comes from a
 * Pdc_Info's wir_kind, pdc_kind, pdc_size and fin_mast parts, or from a Pdc_Info_Detail's flat
 * fields. The table-row constructor attaches the delivery header by running a separate Out_Stk_M
 * query for each row. Insert_Rool reads the delivery number back from that header, so it must be
 * set before inserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Interface;
using DataProvider.Entity;
using Components.Dictionary;
using Components.Public;

namespace Components.Business
{
    /// <summary>
    /// 出库单明细项
    /// </summary>
    public class Out_Stk_D:PdcInfo_Base<Out_Stk_D>
    {
        /// <summary>
        /// 销售出库单明细项
        /// </summary>
        public Out_Stk_D()
        {
        }

        /// <summary>
        /// 根据数据表和行词典创建对象
        /// </summary>
        /// <param name="table">相应的数据表</param>
        /// <param name="rowIndex">数据在表中的行词典</param>
        public Out_Stk_D(DataTable table,int rowIndex)
            :base(table,rowIndex)
        {
            // Runs one extra header query per row built this way, so a list of N rows triggers N
            // lookups. The string cast fails if Dlv_No is missing from the row or is DBNull, which
            // is why every query here selects dlv_no.
            out_stk_m = Out_Stk_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        /// <summary>
        /// 出库单
        /// </summary>
        public Out_Stk_M out_stk_m { get; set; }

        /// <summary>
        /// Pdc_0 through Pdc_4 with Fin_No form the product key that the queries match exactly.
        /// Pdc_0 is compared against wir_kind.Kind_No.
        /// </summary>
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string Store_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
        public decimal Cost_Amt { get; set; }
        /// <summary>
        /// Loaded by the select queries but not written by Insert_Rool, so new line items rely on
        /// the table's default.
        /// </summary>
        public decimal Retn_Qty { get; set; }
        public decimal Sale_Cost { get; set; }

        /// <summary>
        /// Not a column of out_stk_d: only SelectByDlvNo_Retn fills it, as the summed req_qty of
        /// matching request lines.
        /// </summary>
        public decimal Req_Qty { get; set; }
        #region 插入记录
        /// <summary>
        /// Takes the delivery number from od.out_stk_m, so a null header throws before anything
        /// runs. Executes on the caller's provider, and retn_qty and req_qty are not inserted.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Out_Stk_D od)
        {
            ora.Sql = "insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,sale_cost) values(:dlv_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:price,:amount,:cost,:cost_amt,:sale_cost)";
            ora.AddParameters(":dlv_no", od.out_stk_m.Dlv_No);
            ora.AddParameters(":pdc_0", od.Pdc_0);
            ora.AddParameters(":pdc_1", od.Pdc_1);
            ora.AddParameters(":pdc_2", od.Pdc_2);
            ora.AddParameters(":pdc_3", od.Pdc_3);
            ora.AddParameters(":pdc_4", od.Pdc_4);
            ora.AddParameters(":fin_no", od.Fin_No);
            ora.AddParameters(":store_no", od.Store_No);
            ora.AddParameters(":qty", od.Qty);
            ora.AddParameters(":price", od.Price);
            ora.AddParameters(":amount", od.Amount);
            ora.AddParameters(":cost", od.Cost);
            ora.AddParameters(":cost_amt", od.Cost_Amt);
            ora.AddParameters(":sale_cost", od.Sale_Cost);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 根据出库单号查询
        public static List<Out_Stk_D> SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Sorted by the product key so items of a delivery come out in a stable order.
            ora.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost from out_stk_d where dlv_no = :dlv_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":dlv_no", dlv_no);
           return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据出库单号 出库项查询 
        public static Out_Stk_D SelectByDlvNo_PdcInfo(string dlv_no, Pdc_Info sd)
        {
            IDataProvider ora = CreateOracleProvider();
            // All seven key columns must match exactly. Each used part of the Pdc_Info must be
            // non-null, or reading its field throws before the query runs.
            ora.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost from out_stk_d where dlv_no = :dlv_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            ora.AddParameters(":dlv_no", dlv_no);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 退换货单
        public static List<Out_Stk_D> SelectByDlvNo_Retn(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Joins each delivery item to request lines of that delivery whose header confirm_mark
            // is 'N' or 'D' and that share the product key. req_qty is summed per item; for
            // example request rows of 3 and 2 give Req_Qty 5. Items with no such request line are
            // left out.
            ora.Sql = "select o.dlv_no,o.pdc_0,o.pdc_1,o.pdc_2,o.pdc_3,o.pdc_4,o.fin_no,o.qty,o.retn_qty,o.price,sum(d.req_qty) as req_qty from  out_stk_d o,req_cret_d d,req_cret_m m where o.dlv_no = m.dlv_no and m.req_no = d.req_no and (m.confirm_mark = 'N' or m.confirm_mark = 'D') and o.pdc_0 = d.pdc_0 and o.pdc_1 = d.pdc_1 and o.pdc_2=d.pdc_2 and o.pdc_3 = d.pdc_3 and o.pdc_4 = d.pdc_4 and o.fin_no=d.fin_no and m.dlv_no = :dlv_no group by o.dlv_no,o.pdc_0,o.pdc_1,o.pdc_2,o.pdc_3,o.pdc_4,o.fin_no,o.qty,o.retn_qty,o.price";
            ora.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据出库项和日期取得最高单价
        public static List<Out_Stk_D> SelectByPdcInfo_Max_Date(Pdc_Info pi, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Returns every delivery item in the date range whose price equals the highest price
            // for that product in the range, so ties yield several rows. For example prices 10, 12
            // and 12 give two rows at 12, ordered by delivery date. Only the selected columns are
            // loaded.
            ora.Sql = "select m.dlv_no,d.qty,d.price,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no from out_stk_d d,out_stk_m m,cst_mast v  where m.dlv_no = d.dlv_no and m.cst_no=v.cst_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and m.dlv_date between :d1 and :d2 and d.price in (select  max(price) from out_stk_d d,out_stk_m m where m.dlv_no = d.dlv_no and  pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no and m.dlv_date between :d1 and :d2)  order by m.dlv_date ";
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
        #endregion

        #region 根据出库项和日期取得最小单价
        public static List<Out_Stk_D> SelectByPdcInfo_Min_Date(Pdc_Info pi, DateTime d1, DateTime d2)
        {
            IDataProvider ora = CreateOracleProvider();
            // Mirror of the highest-price query using MIN, with the same tie behaviour and date
            // ordering.
            ora.Sql = "select m.dlv_no,d.qty,d.price,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no from out_stk_d d,out_stk_m m,cst_mast v  where m.dlv_no = d.dlv_no and m.cst_no=v.cst_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and m.dlv_date between :d1 and :d2 and d.price in(select  min(price) from out_stk_d d,out_stk_m m where m.dlv_no = d.dlv_no and  pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no and m.dlv_date between :d1 and :d2)  order by m.dlv_date";
            ora.AddParameters(":pdc_0",pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1",pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no",pi.fin_mast.Fin_No);
            ora.AddParameters(":d1",d1);
            ora.AddParameters(":d2",d2);
            return CreateInstances(ora.ExecuteDataTable());
        }
#endregion
        #region 根据客户和出库项取得销售明细
        public static List<Out_Stk_D> SelectByCst_PdcInfo(string cst_no, Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            // Lists every delivery item of this product for the customer, oldest delivery date
            // first.
            ora.Sql = "select d.dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost from out_stk_d d,out_stk_m m where m.dlv_no = d.dlv_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no and  m.cst_no = :cst_no order by m.dlv_date";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 根据客户和出库项取得最近一次售价
        public static Out_Stk_D SelectByLastPrice_PdcInfo(string cst_no, Pdc_Info_Detail sd)
        {
            IDataProvider ora = CreateOracleProvider();
            // Treats the highest delivery number for this customer and product as the latest,
            // using a string comparison rather than delivery date. The outer filter then returns
            // that delivery's line for the product.
            ora.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost from out_stk_d  where dlv_no in( select max(m.dlv_no) from out_stk_d t,out_stk_m m where m.dlv_no = t.dlv_no and m.cst_no = :cst_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no) and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":pdc_0", sd.Kind_NO);
            ora.AddParameters(":pdc_1", sd.Pdc_1);
            ora.AddParameters(":pdc_2", sd.Pdc_2);
            ora.AddParameters(":pdc_3", sd.Pdc_3);
            ora.AddParameters(":pdc_4", sd.Pdc_4);
            ora.AddParameters(":fin_no", sd.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion
    }
}
