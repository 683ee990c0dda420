using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// One stock-warning row per product, keyed by Pdc_0 to Pdc_4 and Fin_No and read from
    /// View_Stk_Warning.
    /// </summary>
    public class View_Stk_Warning : DataEntryBase<View_Stk_Warning>
    {
        public View_Stk_Warning()
        {
        }

        public View_Stk_Warning(DataTable table, int rowIndex)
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
        /// 采购未交量
        /// </summary>
        public Decimal Purchase_Qty { get; set; }

        /// <summary>
        /// 采购加工量
        /// </summary>
        public Decimal Process_Qty { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public Decimal Order_Qty { get; set; }

        /// <summary>
        /// 预约量
        /// </summary>
        public Decimal Rsv_Qty { get; set; }

        /// <summary>
        /// 备货量
        /// </summary>
        public Decimal Stockup_Qty { get; set; }

        /// <summary>
        /// 已交数量
        /// </summary>
        public Decimal Dlvd_Qty { get; set; }

        /// <summary>
        /// 虚库数量
        /// </summary>
        public Decimal V_Qty { get; set; }

        /// <summary>
        /// 安全库存
        /// </summary>
        public Decimal Safe_Qty { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public Decimal R_Pdc_1000_KG { get; set; }

        /// <summary>
        /// 查询所有产品信息
        /// </summary>
        /// <returns></returns>
        public static List<View_Stk_Warning> SelectAll()
        {
            IDataProvider pv = CreateOracleProvider();
            // Reads the whole view. Rows sort by the six key columns, so each product appears in a
            // fixed place.
            pv.Sql = "select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no,purchase_qty,process_qty,order_qty,rsv_qty,stockup_qty,dlvd_qty,qty，safe_qty,v_qty from View_Stk_Warning order by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no";
            return DataEntryBase<View_Stk_Warning>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 查询只显示虚庫低于安全库存
        /// </summary>
        /// <returns></returns>
        public static List<View_Stk_Warning> SelectAll_NoQty()
        {
            IDataProvider pv = CreateOracleProvider();
            // Same columns and ordering as SelectAll, limited by comparing v_qty with safe_qty.
            pv.Sql = "select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no,purchase_qty,process_qty,order_qty,rsv_qty,stockup_qty,dlvd_qty,qty，safe_qty,v_qty  from View_Stk_Warning where v_qty < = safe_qty order by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no";
            return DataEntryBase<View_Stk_Warning>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 只按种类查询(读取电机下的库存)
        /// </summary>
        /// <param name="pdc_1"></param>
        /// <returns></returns>
        public static List<View_Stk_Warning> SelectAll_NoQty_pdc_1(string pdc_1)
        {
            IDataProvider pv = CreateOracleProvider();
            // pdc_1 is matched exactly here, whereas SelectAll_SQL matches it with like.
            pv.Sql = "select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no,purchase_qty,process_qty,order_qty,rsv_qty,stockup_qty,dlvd_qty,qty，safe_qty,v_qty  from View_Stk_Warning where pdc_1 = :pdc_1 and v_qty < = safe_qty order by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no";
            pv.AddParameters(":pdc_1",pdc_1);
            return DataEntryBase<View_Stk_Warning>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 根据按钮功能组装SQL
        /// </summary>
        /// <param name="pdc_0"></param>
        /// <param name="pdc_1"></param>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <param name="fin_no"></param>
        /// <returns></returns>
        public static List<View_Stk_Warning> SelectAll_SQL(String pdc_0, String pdc_1, String pdc_2, String pdc_3, String pdc_4, String fin_no)
        {
            IDataProvider pv = CreateOracleProvider();
            // pdc_where_sql must run on this same provider before the query executes, because it
            // adds the parameters for the clauses it returns. With every filter empty it returns
            // null, and null concatenates as nothing. That leaves only v_qty < safe_qty, a
            // strictly-less-than test unlike the other two queries.
            string sql = pdc_where_sql(pv, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            // The fragment starts with "and" and ends with a space, so it slots between the fixed
            // condition and order by.
            pv.Sql = "select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no,purchase_qty,process_qty,order_qty,rsv_qty,stockup_qty,dlvd_qty,qty，safe_qty,v_qty,R_Pdc_1000_KG  from View_Stk_Warning where v_qty <  safe_qty  " + sql + "order by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no";
            return DataEntryBase<View_Stk_Warning>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 按钮查询功能SQL
        /// </summary>
        /// <param name="pv"></param>
        /// <param name="pdc_0"></param>
        /// <param name="pdc_1"></param>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <param name="fin_no"></param>
        /// <returns></returns>
        private static string pdc_where_sql(IDataProvider pv, String pdc_0, String pdc_1, String pdc_2, String pdc_3, String pdc_4, String fin_no)
        {
            // Only an empty string skips a filter; null passes the != "" test and adds its clause.
            // Example: pdc_0 "", pdc_1 "Y%" and the rest "" gives "and pdc_1 like :pdc_1 ". So
            // pdc_1 accepts like wildcards, while every other column needs an exact value.
            String t_sql = null;
                if (pdc_0 != "")
                {
                    t_sql = " and pdc_0 = :pdc_0 ";
                    pv.AddParameters(":pdc_0", pdc_0);
                }
                if (pdc_1 != "")
                {
                    t_sql = t_sql + "and pdc_1 like :pdc_1 ";
                    pv.AddParameters(":pdc_1", pdc_1);
                }
                if (pdc_2 != "")
                {
                    t_sql = t_sql + "and pdc_2 = :pdc_2 ";
                    pv.AddParameters(":pdc_2", pdc_2);
                }
                if (pdc_3 != "")
                {
                    t_sql = t_sql + "and pdc_3 = :pdc_3 ";
                    pv.AddParameters(":pdc_3", pdc_3);
                }
                if (pdc_4 != "")
                {
                    t_sql = t_sql + "and pdc_4 = :pdc_4 ";
                    pv.AddParameters(":pdc_4", pdc_4);
                }
                if (fin_no != "")
                {
                    t_sql = t_sql + "and fin_no = :fin_no ";
                    pv.AddParameters(":fin_no", fin_no);
                }
            return t_sql;
            
        }

    }
}
