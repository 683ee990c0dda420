using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// 实体类
    /// 未交数产品清单
    /// </summary>
    public class View_Loc_Undlvd_Product : DataEntryBase<View_Loc_Undlvd_Product>
    {
        public View_Loc_Undlvd_Product()
        {
        }

        /// <summary>
        /// Forwards the row to DataEntryBase. The parameterless constructor leaves quantities at
        /// zero and Rsv_Date and Move_Date at DateTime.MinValue.
        /// </summary>
        public View_Loc_Undlvd_Product(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        public String Order_no { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public Decimal Kind_No { get; set; }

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
        /// 每1000件的重量
        /// </summary>
        public String r_pdc_1000_kg { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public Decimal Order_Qty { get; set; }

        /// <summary>
        /// 已交数量
        /// </summary>
        public Decimal Dlvd_Qty { get; set; }
        
        /// <summary>
        /// 价格
        /// </summary>
        public Decimal Price { get; set; }        
        
        /// <summary>
        /// 合同号
        /// </summary>
        public String Dlvd_Mark { get; set; }

        /// <summary>
        /// 销售成本
        /// </summary>
        public Decimal Sale_Cost { get; set; }

        /// <summary>
        /// 备货数
        /// </summary>
        public Decimal Stockup_Qty { get; set; }

        /// <summary>
        /// 退库数量
        /// </summary>
        public Decimal Retn_Qty { get; set; }
        
        /// <summary>
        /// 预约数量
        /// </summary>
        public Decimal Rsv_Qty { get; set; }

        /// <summary>
        /// 预约到期日
        /// </summary>
        public DateTime Rsv_Date { get; set; }

        /// <summary>
        /// 采购数
        /// </summary>
        public Decimal Purchase_Qty { get; set; }

        /// <summary>
        /// 加工数
        /// </summary>
        public Decimal Process_Qty { get; set; }

        /// <summary>
        /// 生产数
        /// </summary>
        public Decimal Produce_Qty { get; set; }

        /// <summary>
        /// 移出数量
        /// </summary>
        public Decimal Move_Qty { get; set; }

        /// <summary>
        /// 移出日期
        /// </summary>
        public DateTime Move_Date { get; set; }

        /// <summary>
        /// 移出仓库
        /// </summary>
        public String Move_Stock { get; set; }

        /// <summary>
        /// 报价单号
        /// </summary>
        public String Quote_No { get; set; }

        /// <summary>
        /// 委托生产单
        /// </summary>
        public String Pdc_No { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 查询未交数清单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public static List<View_Loc_Undlvd_Product> SelectByOrderNo(string orderno)
        {
            IDataProvider pv = CreateOracleProvider();
            // Exact match on order_no, so a partial number returns nothing. Rows follow kind_no,
            // keeping the item order of the order. Each row carries the ordered, delivered,
            // stocked-up, returned, reserved, purchased, processed, produced and moved quantities
            // of one item.
            pv.Sql = "select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,sale_cost,stockup_qty,retn_qty,rsv_qty,rsv_date,purchase_qty,process_qty,produce_qty,move_qty,move_date,move_stock,quote_no,pdc_no,remarks as remark from view_loc_undlvd_product where order_no = :order_no order by kind_no";
            // Unlike View_Loc_Stk.SelectByOrderNo, the number is compared directly rather than
            // passed through p_view_param.
            pv.AddParameters(":order_no", orderno);
            return DataEntryBase<View_Loc_Undlvd_Product>.CreateInstances(pv.ExecuteDataTable());
        }
    }
}
