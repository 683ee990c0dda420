/*
 * Maps rows of the customer-return view view_loc_back_cst and provides two report queries over a
 * date range. Both build their SQL by appending optional salesperson and customer clauses to a
 * fixed date filter. Each then binds only the parameters whose clause was appended, so the bind
 * names always match the text. One query totals return amounts per customer and salesperson name,
 * and the other lists the individual return rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// 客户退货表
    /// </summary>
    public class View_Loc_Back_Cst : DataEntryBase<View_Loc_Back_Cst>
    {
        public View_Loc_Back_Cst()
        {
        }

        public View_Loc_Back_Cst(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 退货号码
        /// </summary>
        public String Code { get; set; }

        /// <summary>
        /// 发货明细表
        /// </summary>
        public String Sheet_No { get; set; }

        /// <summary>
        /// 退货单号
        /// </summary>
        public String Retn_No { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public String Sales_Emp { get; set; }

        /// <summary>
        /// 客户号
        /// </summary>
        public String Cst_No { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public String Cst_Abbr { get; set; }

        /// <summary>
        /// 发货数量
        /// </summary>
        public Decimal Amount { get; set; }

        /// <summary>
        /// 退价X数量
        /// </summary>
        public Decimal Cost_Amt { get; set; }

        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime D_Date { get; set; }

        /// <summary>
        /// 业务员名称
        /// </summary>
        public String EMPNM { get; set; }

        /// <summary>
        /// 根据业务员与客户编号统计退货表
        /// </summary>
        /// <param name="sale_emp">业务员编号</param>
        /// <param name="cst_no">客户编号</param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<View_Loc_Back_Cst> SelectBySaleEmp_Date_Total(string sale_emp, string cst_no, DateTime d1, DateTime d2)
        {
            string sql1 = null;
            string sql2 = null;
            // A null salesperson or the wildcard "*" leaves sql1 null, so no salesperson filter is
            // added; any other value, including an empty string, adds the clause.
            if (sale_emp != null)
            {
                if (sale_emp != "*")
                {
                    sql1 = " and sales_emp = :sales_emp";
                }
            }
            // Only a null customer number skips the customer filter; there is no wildcard for it.
            if (cst_no != null)
            {
                sql2 = " and cst_no = :cst_no";
            }
            IDataProvider pv = CreateOracleProvider();
            // Null clause strings concatenate as nothing. BETWEEN includes both ends, so if d_date
            // holds a time of day, a d2 at midnight leaves out later rows from that day. For
            // example, two returns of 5 and 7 for one customer under one salesperson become a
            // single row with amount 12. Rows are ordered only by empnm.
            pv.Sql = "select cst_no,cst_abbr,empnm,sum(amount) as amount from view_loc_back_cst t where d_date between :d1 and :d2 " + sql1 + sql2 + " group by cst_no,cst_abbr,empnm order by empnm";
            pv.AddParameters(":d1",d1);
            pv.AddParameters(":d2",d2);
            // These are added after the dates and only when the matching clause exists, so no
            // unused bind variable is sent.
            if (sql1 != null)
            {
                pv.AddParameters(":sales_emp", sale_emp);
            }
            if (sql2 != null)
            {
                pv.AddParameters(":cst_no", cst_no);
            }
            // The query returns only cst_no, cst_abbr, empnm and amount, so no other column is
            // available for the remaining properties.
            return DataEntryBase<View_Loc_Back_Cst>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 根据业务员 与客户号、日期 查询
        /// </summary>
        /// <param name="sale_emp">业务员编号</param>
        /// <param name="cst_no">客户编号</param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<View_Loc_Back_Cst> SelectBySaleEmp_Date(string sale_emp, string cst_no, DateTime d1, DateTime d2)
        {
            string sql1 = null;
            string sql2 = null;
            if (sale_emp != null)
            {
                if (sale_emp != "*")
                {
                    sql1 = " and sales_emp = :sales_emp";
                }
            }
            if (cst_no != null)
            {
                sql2 = " and cst_no = :cst_no";
            }
            IDataProvider pv = CreateOracleProvider();
            // Uses the same filters as the totals query but without grouping: one row per return
            // with its sheet number, return number and date, ordered by salesperson name.
            pv.Sql = "select cst_no,cst_abbr,empnm,sheet_no,retn_no,amount,d_date from view_loc_back_cst t where d_date between :d1 and :d2 " + sql1 + sql2 + "  order by empnm";
            pv.AddParameters(":d1", d1);
            pv.AddParameters(":d2", d2);
            if (sql1 != null)
            {
                pv.AddParameters(":sales_emp", sale_emp);
            }
            if (sql2 != null)
            {
                pv.AddParameters(":cst_no", cst_no);
            }
            return DataEntryBase<View_Loc_Back_Cst>.CreateInstances(pv.ExecuteDataTable());
        }

    }
}
