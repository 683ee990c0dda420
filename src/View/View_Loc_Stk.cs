/*
 * Maps the rows of view_loc_stk returned for one order. Because the class derives from
 * PdcInfo_Base, building each row from a table also runs the product lookups of that base on the
 * code columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;
using Components.Public;

namespace Components.View
{
    /// <summary>
    /// 辅助类组装未出库库的产品
    /// </summary>
    public class View_Loc_Stk : PdcInfo_Base<View_Loc_Stk>
    {
        public View_Loc_Stk()
        {
        }

        /// <summary>
        /// Runs the row constructor of PdcInfo_Base, which fills the fields and then performs the
        /// product lookups.
        /// </summary>
        public View_Loc_Stk(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }


        /// <summary>
        /// 序号
        /// </summary>
        public Decimal Kind_No { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public String Dlvd_Mark { get; set; }
               
        /// <summary>
        /// 订量
        /// </summary>
        public Decimal Order_Qty { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public Decimal Price { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remarks { get; set; }

        /// <summary>
        /// 预约量
        /// </summary>
        public Decimal Rsv_Qty { get; set; }

        /// <summary>
        /// 报价
        /// </summary>
        public Decimal Quote_Price { get; set; }
        
        /// <summary>
        /// 额外折扣
        /// </summary>
        public Decimal Mart_Rebate { get; set; }

        /// <summary>
        /// 每1000件的重量
        /// </summary>
        public Decimal R_Pdc_1000_KG { get; set; }
        
        /// <summary>
        /// /每千个的重量
        /// </summary>
        public Decimal R_Pdc_1000_Wt { get; set; }  

        /// <summary>
        /// 成本
        /// </summary>
        public Decimal Cost_Price { get; set; }
        
        /// <summary>
        /// 交货日期
        /// </summary>
        public DateTime Pdc_Dlv_Date { get; set; }


        /// <summary>
        /// 根据订单编号查询产品
        /// </summary>
        public static List<View_Loc_Stk> SelectByOrderNo(string order_no)
        {
            IDataProvider pv = CreateOracleProvider();
            // The filter calls the database function p_view_param.set_orderno with the order
            // number and keeps the rows where its result equals that same number. The view is not
            // filtered on its order_no column here. Rows come back ordered by kind_no.
            pv.Sql = "select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,remarks,quote_price,mart_rebate,rsv_qty,R_Pdc_1000_wt,cost_price,pdc_dlv_date from view_loc_stk where p_view_param.set_orderno(:order_no) = :order_no order by kind_no";
            // One bound value serves both uses of :order_no.
            pv.AddParameters(":order_no", order_no);
            return DataEntryBase<View_Loc_Stk>.CreateInstances(pv.ExecuteDataTable());
        }

        

    }
}
