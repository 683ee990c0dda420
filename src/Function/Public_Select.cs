/*
 * Loads the price-audit lines of one order, joining each order line with the auditor's name, the
 * stock cost, the quoted price, the rebate and the rate.
 */
using System.Collections.Generic;
using System.Data;
using Interface;

namespace Components.Function
{
    public class Public_Select : Public.Pdc_Info_Nbase<Public_Select>
    {
        public Public_Select() { }
        public Public_Select(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {

        }

        public decimal Order_Qty { get; set; }//数量
        public decimal Price { get; set; }//销售单价
        public decimal Cost { get; set; }//成本
        public decimal Sale_Cost { get; set; }//销售成本
        public decimal Quote_Price { get; set; }//市场报价
        public decimal Mart_Rebate { get; set; }//厂家返利
        public decimal Sale_Rate { get; set; }//毛利率
        /// <summary>
        /// Holds u.empnm, the name of the user recorded in the order's audit_user column.
        /// </summary>
        public string Empnm { get; set; }

        public static List<Public_Select> SelectByAuditPrice(string order_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // The implicit inner joins drop any order line that lacks a matching users, pdc_info,
            // mart_discount or stk_m row. An order whose pass_credit is not 'A' returns an empty
            // list. nvl turns a null stk_m price into 0, which is exposed as Cost.
            provider.Sql =
                "select u.empnm,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,d.order_qty,d.price,d.sale_cost,nvl(l.price,0) cost,i.quote_price,i.mart_rebate,x.sale_rate " +
                "from loc_orde_m m,loc_orde_d d,stk_m l,users u,pdc_info i,mart_discount x " +
                "where m.order_no = d.order_no and m.audit_user=u.empno and m.pass_credit='A' and m.order_no= :order_no " +
                "and d.pdc_0=i.pdc_0 and d.pdc_1=i.pdc_1 and d.pdc_2=i.pdc_2 and d.pdc_3=i.pdc_3 and d.pdc_4=i.pdc_4 and d.fin_no=i.fin_no " +
                "and d.pdc_0=x.pdc_0 and d.pdc_1=x.pdc_1 and d.pdc_2=x.pdc_2 and d.pdc_3=x.pdc_3 and d.pdc_4=x.pdc_4 and d.fin_no=x.fin_no and d.pdc_0=l.pdc_0 and d.pdc_1=l.pdc_1 and d.pdc_2=l.pdc_2 and d.pdc_3=l.pdc_3 and d.pdc_4=l.pdc_4 and d.fin_no=l.fin_no";
            provider.AddParameters(":order_no", order_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
