/*
 * Builds one stock snapshot for a single product identified by its six code columns. Quantity and
 * price come from stk_m, and open reserved and stocked-up order quantities, pending request
 * quantity and prepared material quantity come from three other tables. A single static query
 * gathers it all with a cross join of four subqueries.
 */
using System;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// 辅助类(装载单零件清单视图)
    /// </summary>
    public class View_Pdf_UseQty:DataEntryBase<View_Pdf_UseQty>
    {
        public View_Pdf_UseQty()
        {
        }
        public View_Pdf_UseQty(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 产品分类1
        /// </summary>
        public String Pdc_0 { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public String Pdc_1 { get; set; }

        /// <summary>
        /// 出厂编号
        /// </summary>
        public String Pdc_2 { get; set; }

        /// <summary>
        /// 规格型号2
        /// </summary>
        public String Pdc_3 { get; set; }

        /// <summary>
        /// 分类3
        /// </summary>
        public String Pdc_4 { get; set; }

        /// <summary>
        /// 财务编号
        /// </summary>
        public String Fin_No { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public Decimal Qty { get; set; }

        /// <summary>
        /// 预约量
        /// </summary>
        public Decimal Rsv_Qty { get; set; }

        /// <summary>
        /// 请示量
        /// </summary>
        public Decimal Req_Qty { get; set; }

        /// <summary>
        /// 备料量
        /// </summary>
        public Decimal Prepare_Qty { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public Decimal Order_Qty { get; set; }

        /// <summary>
        /// 备货量
        /// </summary>
        public Decimal StockUp_Qty { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public Decimal Price { get; set; }

        /// <summary>
        /// 根据产品编号查询子件库存
        /// </summary>
        /// <param name="pdc_0"></param>
        /// <param name="pdc_1"></param>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <param name="fin_no"></param>
        /// <returns></returns>
        public static View_Pdf_UseQty SelectpdcStkinfo(String pdc_0, String pdc_1, String pdc_2, String pdc_3, String pdc_4, String fin_no)
        {
            IDataProvider pv = CreateOracleProvider();
            // B, C and D aggregate without GROUP BY, so each yields exactly one row, and NVL turns
            // an empty sum into 0. The result therefore has one row per matching stk_m row, and
            // none when stk_m has no row for the product. For example, two counted loc_orde_d
            // lines with rsv_qty 3 and 5 give rsv_qty 8, and no STK_REQ_D rows gives req_qty 0.
            // Only loc_orde_d lines with dlvd_mark 'N' and rsv_qty above 0 count, and D sums
            // stk_down_d rows whose status occurs in 'DNQS'.
            pv.Sql = "select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no,qty,price,stockup_qty,rsv_qty,req_qty,prepare_qty from (select PDC_0,PDC_1,PDC_2,PDC_3,PDC_4,FIN_NO,qty,price from stk_m where pdc_0 = :pdc_0 and pdc_1= :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no) A, (select NVL(sum(stockup_qty),0) as stockup_qty, NVL(sum(rsv_qty),0) as rsv_qty from loc_orde_d where dlvd_mark ='N' and rsv_qty >0 and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no) B, (select NVL(sum(req_QTY), 0) AS REQ_QTY FROM STK_REQ_D WHERE STATUS ='P' and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no) C, (select NVL(sum(prepare_qty),0) as prepare_qty from stk_down_d where instr('DNQS', STATUS,1)>0 and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no) D";
            // Each parameter is added once, although every name appears in all four subqueries.
            pv.AddParameters(":pdc_0", pdc_0);
            pv.AddParameters(":pdc_1", pdc_1);
            pv.AddParameters(":pdc_2", pdc_2);
            pv.AddParameters(":pdc_3", pdc_3);
            pv.AddParameters(":pdc_4", pdc_4);
            pv.AddParameters(":fin_no", fin_no);
            // CreateInstance, singular, turns the table into one entity rather than a list.
            return DataEntityBase<View_Pdf_UseQty>.CreateInstance(pv.ExecuteDataTable());
        }
    }
}
