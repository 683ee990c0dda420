/*
 * Maps rows of the delivery view view_loc_cst and provides three reports over a date range. The
 * first two follow the return-view queries: optional salesperson and customer clauses are appended
 * to a date filter, with parameters bound only for the clauses present. They give either totals
 * per customer and salesperson name or one row per delivery sheet. The third also classifies each
 * sheet by the delivered marks on its product lines, then filters by those classes and by an
 * amount range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// 客户发货表
    /// </summary>
    public class View_Loc_Cst : DataEntryBase<View_Loc_Cst>
    {
        public View_Loc_Cst()
        {
        }

        public View_Loc_Cst(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 发货明细表
        /// </summary>
        public String Sheet_No { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public String Cst_Orde_No { get; set; }

        /// <summary>
        /// 交货单日期
        /// </summary>
        public DateTime Dlv_Date { get; set; }

        /// <summary>
        /// 业务人员
        /// </summary>
        public String Sales_Emp { get; set; }

        /// <summary>
        /// 团队
        /// </summary>
        public String Team_No { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public String Cst_No { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public String Cst_Abbr { get; set; }

        /// <summary>
        /// 销售价X销售量
        /// </summary>
        public Decimal Amount { get; set; }

        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime D_Date { get; set; }

        /// <summary>
        /// 业务员名称
        /// </summary>
        public String EMPNM { get; set; }

        /// <summary>
        /// 约束
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// 根据业务员与客户编号统计发货表
        /// </summary>
        /// <param name="sale_emp">业务员编号</param>
        /// <param name="cst_no">客户编号</param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<View_Loc_Cst> SelectBySaleEmp_Date_Total(string sale_emp, string cst_no, DateTime d1, DateTime d2)
        {
            string sql1 = null;
            string sql2 = null;
            // A null salesperson or "*" means no salesperson filter; an empty string still adds
            // the clause.
            if (sale_emp != null)
            {
                if (sale_emp != "*")
                {
                    sql1 = " and sales_emp = :sales_emp";
                }
            }
            // Only a null customer number skips the customer filter.
            if (cst_no != null)
            {
                sql2 = " and cst_no = :cst_no";
            }
            IDataProvider pv = CreateOracleProvider();
            // Sums amount per customer and salesperson name within the inclusive date range,
            // ordered by empnm; for example, sheets of 100 and 250 for the same pair give one row
            // of 350.
            pv.Sql = "select cst_no,cst_abbr,empnm,sum(amount) as amount from view_loc_cst t where d_date between :d1 and :d2 " + sql1 + sql2 + " group by cst_no,cst_abbr,empnm order by empnm";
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
            return DataEntryBase<View_Loc_Cst>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 根据业务员 与客户号、日期 查询
        /// </summary>
        /// <param name="sale_emp">业务员编号</param>
        /// <param name="cst_no">客户编号</param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<View_Loc_Cst> SelectBySaleEmp_Date(string sale_emp, string cst_no, DateTime d1, DateTime d2)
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
            // Row-level variant that returns each delivery sheet with its amount, delivery date
            // and sheet date, ordered by salesperson name.
            pv.Sql = "select cst_no,cst_abbr,empnm,sheet_no,amount,d_date,dlv_date from view_loc_cst t where d_date between :d1 and :d2 " + sql1 + sql2 + "  order by empnm";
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
            return DataEntryBase<View_Loc_Cst>.CreateInstances(pv.ExecuteDataTable());
        }

        /// <summary>
        /// 根据业务员 与客户号、日期、发货状态 查询
        /// </summary>
        /// <param name="sale_emp">业务员编号</param>
        /// <param name="cst_no">客户编号</param>
        /// <param name="d1">开始时间</param>
        /// <param name="d2">结束时间</param>
        /// <returns></returns>
        public static List<View_Loc_Cst> SelectBylocStatus(string sale_emp, string cst_no, DateTime d1, DateTime d2,string s1,string s2,string s3,Decimal a1,Decimal a2)
        {
            // The state filter: substr takes the first character of the state, and instr looks for
            // it in the :states string, so a row passes when that character occurs there. With s1
            // "0", s2 "" and s3 "2", states is "02" and only states 0 and 2 pass.
            string sql =  "and instr(:states,substr(a.state,1,1),1) > 0 ";
            string sql1 = null;
            string sql2 = null;
            if (sale_emp != null)
            {
                if (sale_emp != "*")
                {
                    sql1 = " and sales_emp = :sales_emp ";
                }
            }
            if (cst_no != null)
            {
                sql2 = " and cst_no = :cst_no ";
            }
            string sql3 = null;
            // A negative bound turns off its side of the amount range: a1 -1 and a2 500 give only
            // " and amount <= 500".
            if (a1 >= 0)
            {
                // The bounds are written into the SQL text rather than bound; the invariant
                // culture keeps the decimal point as a dot, so 1234.5 never becomes 1234,5.
                sql3 = " and amount >= " + a1.ToString(CultureInfo.InvariantCulture);
            }

            if (a2 >= 0)
            {
                sql3 = sql3 + " and amount <= " + a2.ToString(CultureInfo.InvariantCulture);
            }

            IDataProvider pv = CreateOracleProvider();
            // Subquery a gives each sheet_no from view_loc_product in the date range one state. It
            // is '2' when the sheet has lines marked '*' and none marked 'N', '1' when it has
            // lines of both marks, and '0' when it has 'N' lines and none marked '*'. MINUS drops
            // the sheets found in the second set, and UNION removes duplicate rows. The date range
            // applies only to view_loc_product; a view_loc_cst row is kept when its sheet_no has a
            // state.
            pv.Sql = "select  " + 
                "cst_no,cst_abbr,empnm,t.sheet_no,a.state,amount,d_date,dlv_date " +
                "from view_loc_cst  t,(select sheet_no,'2' as state from( " + 
                "select  sheet_no  from" + 
                " view_loc_product where d_date between :d1 and :d2 and" + 
                " dlvd_mark ='*' minus  " + 
                "select sheet_no  from view_loc_product where d_date between :d1 and :d2 and dlvd_mark ='N') union " +  
                "select distinct a.sheet_no,'1' as state from " + 
                "(select sheet_no from view_loc_product where d_date between :d1 and :d2 " +
                "and dlvd_mark ='*' ) a, ( " + 
                "select sheet_no  from view_loc_product where d_date between :d1 and :d2 and dlvd_mark ='N') b  where" + 
                " a.sheet_no = b.sheet_no  union  select sheet_no,'0'  as state from( " + 
                " select sheet_no  from" +
                " view_loc_product where d_date between :d1 and :d2 and dlvd_mark ='N' " + 
                " minus  select sheet_no from view_loc_product where d_date between :d1 and :d2 and dlvd_mark ='*' " + 
                ")) a where " + 
                "a.sheet_no = t.sheet_no " + sql1 + sql2 + sql + sql3 + "order by cst_no ";
            pv.AddParameters(":d1", d1);
            pv.AddParameters(":d2", d2);
            // The three state flags are joined into one string; their order makes no difference to
            // instr.
            pv.AddParameters(":states", s1 + s2 + s3);
            if (sql1 != null)
            {
                pv.AddParameters(":sales_emp", sale_emp);
            }
            if (sql2 != null)
            {
                pv.AddParameters(":cst_no", cst_no);
            }
            return DataEntryBase<View_Loc_Cst>.CreateInstances(pv.ExecuteDataTable());
        }

    }
}
