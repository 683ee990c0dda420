/*
 * Runs read-only Oracle queries over order, purchase, shipment request, outsourced delivery,
 * customer part, sales and user tables, and returns each result as a list of one wide record type.
 * Every query takes the same path: get a provider from the base class, set its Sql text, add named
 * parameters, execute it to a DataTable and turn the rows into instances with CreateInstances.
 * Each query selects a different subset of columns, and so of the matching properties. The private
 * pdc_where_sql is the one shared helper. It both builds the optional part-code filter text and
 * adds that filter's parameters to the provider it is given, so it must receive the same provider
 * that later runs the query.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Interface;
using DataProvider;

namespace Components.Function
{
    /// <summary>
    /// One wide record shared by every query in this class. The properties collect columns from
    /// several tables, and each query selects only the columns for some of them.
    /// </summary>
    public class Evvetia_Fast : DataEntryBase<Evvetia_Fast>
    {
        public Evvetia_Fast()
        {
        }
        public Evvetia_Fast(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        // LOC_ORDE_M & LOC_ORDE_D Table Field
        public string Order_No { get; set; }

        // LOC_ORDE_D Table Field
        public decimal Kind_No { get; set; }

        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }

        public string Fin_No { get; set; }
        public string Dlvd_Mark { get; set; }
        public decimal Order_Qty { get; set; }

        public decimal Price { get; set; }
        public string Remarks { get; set; }

        // 판매오더 Staff / 입력자
        public decimal Rsv_Qty { get; set; }
        public decimal Quote_Price { get; set; }
        public decimal Mart_Rebate { get; set; }
        public decimal R_Pdc_1000_KG { get; set; }
        public decimal R_Pdc_1000_Wt { get; set; }
        public decimal Cost_Price { get; set; }

        //입고 예정일
        public DateTime Pdc_Dlv_Date { get; set; }

        // Purchase_d Table Field
        public string Pur_No { get; set; }
        public string Ven_No { get; set; }
        public decimal Pur_Qty { get; set; }
        public decimal In_Qty { get; set; }

        public decimal Retn_Qty { get; set; }

        //Req_Cret_D Table Field
        public string Req_No { get; set; }

        public decimal Req_Qty { get; set; }

        //Rsv 예약일
        public DateTime Rsv_Date { get; set; }

        //입력자 이름 & 입력자 사번
        public string Empnm { get; set; }
        public string Empno { get; set; }

        //만일을 위해서 설정한것.
        public decimal Cost { get; set; }

        //출고품의서 HEADER 정보
        public string Dlv_No { get; set; }

        //Out_Stk_D Table Field
        public decimal Dlvd_Qty { get; set; }

        //출하승인 Detail (Stk_Req_D)
        public string Status { get; set; }
        public decimal Prepare_qty { get; set; }
        public string Pack_Remark { get; set; }
        public DateTime Pdc_Dlv_date { get; set; }

        //반품된 정보
        public decimal R_Pdc_1000_Kg { get; set; }
        public string Over_Mark { get; set; }
        public decimal Recv_Qty { get; set; }

        //Out_Stk_Detail Table Field
        public string Ven_Abbr { get; set; }

        //Cst_Part Table Field
        public string Part_No { get; set; }
        public string Part_Name { get; set; }

        //거래처별 판매수량 / 금액
        public DateTime Dlv_Date { get; set; }
        public string Cst_Abbr { get; set; }
        public decimal S_Qty { get; set; }
        public decimal Sum_Amount { get; set; }
        public string Store_No { get; set; }
        public decimal Store_Qty { get; set; }

        #region 수주 명세서 - 조회 2012-01-19

        public static List<Evvetia_Fast> SelectByLocd_StkM_Sql(string order_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // The filter passes the order number to the database function p_view_param.set_orderno
            // and keeps rows where the function's result equals that same number. The name
            // :order_no appears twice in the text and is added once below. Rows come back sorted
            // by kind_no.
            provider.Sql = " select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,remarks,quote_price,mart_rebate,rsv_qty,R_Pdc_1000_wt,cost_price,pdc_dlv_date from view_loc_stk where p_view_param.set_orderno(:order_no) = :order_no order by kind_no";
            provider.AddParameters(":order_no", order_no);

            return CreateInstances(provider.ExecuteDataTable());
        }

        #endregion

        #region 거래처 주문잔품 현황 조회 2012-07-02 - Program : LMJC0160M

        /// <summary>
        /// Open order lines only, where dlvd_mark is 'N'. Here m is loc_orde_d, so the
        /// pdc_where_sql filters apply to detail lines. An empty argument drops that filter.
        /// </summary>
        public static List<Evvetia_Fast> SelectByLodOrde_Unfinish_Pdcinfo(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // This is called before Sql is set because it adds the :pdc_* and :fin_no parameters
            // to this same provider and returns only the matching text. If all six arguments are
            // empty it returns null, and the concatenation below then adds nothing.
            string pdc_where = pdc_where_sql(provider, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            // pdc_where_sql fragments start with "and" and end with a space. This relies on the
            // text before it ending in a space and on "order by" following with no leading space.
            provider.Sql = "select c.empnm,m.order_no,dlv_date,rsv_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty,kind_no " +
                " from loc_orde_d m,loc_orde_m d,users c " +
                " where d.order_no = m.order_no and d.edit_emp = c.empno and m.dlvd_mark = 'N' " + pdc_where +
                "order by dlv_date,order_no";

            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 구매 입고 조회
        /// <summary>
        /// ==> 입고 등록 명세서 조회 2011-12-30 # I(작업) ==> T(완료)
        /// ==> 사용자가 등록하지 않은 자료만 가지고 오도록 함
        /// </summary> 
        public static List<Evvetia_Fast> SelectByOverMark(string over_mark)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // A null mark needs its own text because comparing a column with = to a null value
            // matches no row in SQL. That branch uses "is null" and adds no parameter.
            if(over_mark == null)
            {
                // Both branches return each confirmed purchase header once per pur_no and ven_no
                // pair, provided it has at least one detail line that matches the mark. Results
                // run from the highest pur_no down.
                provider.Sql = "select distinct m.pur_no,m.ven_no from purchase_m m,purchase_d d " +
                                    " where m.pur_no = d.pur_no " +
                                    "   and m.confirm_mark = 'Y' " +
                                    "   and d.over_mark is null " +
                                    " order by pur_no desc";
            }
            else
            {
                provider.Sql = "select distinct m.pur_no,m.ven_no from purchase_m m,purchase_d d " +
                                    " where m.pur_no = d.pur_no " +
                                    "   and m.confirm_mark = 'Y' " +
                                    "   and d.over_mark = :over_mark " +
                                    " order by pur_no desc";
                provider.AddParameters(":over_mark", over_mark);
            }
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 구매 상세 입력에서 사용
        /// <summary>
        /// 구매 상세 입력에서 구매 명세 부품에 대한 판매내용을 Display
        /// </summary>
        /// <param name="pur_no">구매 명세서번호</param>
        public static List<Evvetia_Fast> SelectByPurNo_OverMarkIsNull(string pur_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // Same columns and sort as SelectByPurNo, limited to detail lines whose over_mark is
            // null.
            provider.Sql = "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date " +
                " from purchase_d " +
                " where pur_no = :pur_no " +
                "   and over_mark is null " +
                " order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":pur_no", pur_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 구매 상세 조회
        public static List<Evvetia_Fast> SelectByPurNo(string pur_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // Returns every detail line of the purchase whatever its over_mark, sorted by the six
            // part-code columns.
            provider.Sql = "select kind_no,pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date " +
                " from purchase_d " +
                " where pur_no = :pur_no " +
                " order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":pur_no", pur_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 출하승인 명세서 조회
        /// <summary>
        /// 요청서 명세번호
        /// </summary>
        /// <param name="status">(Confirm_mark)</param>
        public static List<Evvetia_Fast> SelectByStatus(string status)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // Selects only req_no and dlv_no from request headers whose confirm_mark equals the
            // status argument.
            provider.Sql = "select req_no,dlv_no from req_cret_m where confirm_mark = :status order by req_no";

            provider.AddParameters(":status", status);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 출하승인 상세 조회
        public static List<Evvetia_Fast> SelectByReqNo(string req_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // Lines of one request, sorted by the six part-code columns.
            provider.Sql = "select req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,amount,cost,cost_amt,req_qty,chk_qty,app_qty " +
                " from req_cret_d " +
                " where req_no = :req_no " +
                " order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":req_no", req_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 반품등록 명세서 - 조회
        public static List<Evvetia_Fast> SelectByOutMade()
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // Takes no parameters and has no order by clause, so row order is whatever Oracle
            // returns. Distinct lists each confirmed header once per dlv_no, ven_no and pro_no,
            // provided at least one of its detail lines has a null over_mark.
            provider.Sql = "select distinct m.dlv_no,ven_no,pro_no  from out_pro_m m,out_pro_d d " +
                " where m.dlv_no = d.dlv_no and m.confirm_mark ='Y' and d.over_mark is null ";
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 외주가공 출고등록 - 상세 조회
        public static List<Evvetia_Fast> SelectByDlvNo(string dlv_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // No order by clause, so the line order is not fixed.
            provider.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,dlvd_qty,cost,in_qty,retn_qty,over_mark,recv_qty " +
                " from out_pro_d where dlv_no = :dlv_no";

            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 수주서 품목 + 출고창고 + 비고 - 2011-12-14
        public static List<Evvetia_Fast> SelectBySaleReqNo(string req_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();
            // Only lines whose status is 'P' or 'S' are returned.
            provider.Sql = "select req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,req_qty,cost,price,prepare_qty,pack_remark,status" +
            " from stk_req_d where req_no = :req_no and status in ('P','S') order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":req_no", req_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 수주품목 창고 - 2011-12-14
        public static List<Evvetia_Fast> SelectBySaleReqNo_Store(string req_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();
            // 2012.01.16 수정 : Order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no
            provider.Sql = "select req_no,s.pdc_0,s.pdc_1,s.pdc_2,s.pdc_3,s.pdc_4,s.fin_no,req_qty,d.store_no,d.qty as store_qty,cost,price,prepare_qty,pack_remark,status " +
                " from stk_req_d s,stk_d d " +
                " where req_no = :req_no and s.pdc_0 = d.pdc_0 and s.pdc_1 = d.pdc_1 and s.pdc_2 = d.pdc_2 and s.pdc_3 = d.pdc_3 and s.pdc_4 = d.pdc_4 and s.fin_no = d.fin_no and status in ('P','S') order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":req_no", req_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 미입고 부품찾기 기준 - 2011-11-09
        public static List<Evvetia_Fast> SelectByUnInput_PrdNo(string
            pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

        // The last column is the quantity still open, renamed to pur_qty. For example, 100
        // ordered, 70 received and 10 returned gives 100 - 70 + 10 = 40. Only confirmed headers
        // and detail lines with a null over_mark count.
        provider.Sql = "select m.pur_no,V.ven_abbr,m.dlv_date,d.pdc_dlv_date,pdc_0,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pur_qty - in_qty + retn_qty as pur_qty " +
                " from purchase_d d,purchase_m m,ven_mast v" +
                " where m.confirm_mark = 'Y' and m.pur_no = d.pur_no and m.ven_no = v.ven_no and d.over_mark is null and" +
                "   pdc_0 = :pdc_0 and" +
                "   pdc_1 = :pdc_1 and" +
                "   pdc_2 = :pdc_2 and" +
                "   pdc_3 = :pdc_3 and" +
                "   pdc_4 = :pdc_4 and" +
                "   fin_no  = :fin_no";


            // Unlike pdc_where_sql, there is no skip for empty arguments here: all six parts are
            // always matched.
            provider.AddParameters(":pdc_0", pdc_0);
            provider.AddParameters(":pdc_1", pdc_1);
            provider.AddParameters(":pdc_2", pdc_2);
            provider.AddParameters(":pdc_3", pdc_3);
            provider.AddParameters(":pdc_4", pdc_4);
            provider.AddParameters(":fin_no", fin_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
#endregion

        #region 부품정보 조회
        /// <summary>
        /// Sample 등록시 - 부품에 대한 정보가 CST_PART table정보
        /// </summary>
        /// <param name="cst_no">거래처번호</param>
        public static List<Evvetia_Fast> SelectByCstNo(string cst_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            provider.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name from cst_part where cst_no = :cst_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            provider.AddParameters(":cst_no", cst_no);
            return CreateInstances(provider.ExecuteDataTable());
        }
        /// <summary>
        /// Sample 등록시 - 부품에 대한 정보가 CST_PART_TMP table정보
        /// </summary>
        /// <param name="cst_no">거래처번호</param>
        public static List<Evvetia_Fast> SelectByCstNo_Tmp(string cst_no)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            // The inner query sorts all of cst_part_tmp. rownum <= 1000 then keeps the first 1000
            // rows of the customer in that order, so a customer with 1500 rows gets 1000. Because
            // rownum starts at 1, the outer rn >= 1 keeps every one of them.
            provider.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name from ( "+
                         " Select rownum as rn, t.* from (" +
                         " select * from cst_part_tmp " +
                         " order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no " +
                         " ) t " +
                         " where cst_no = :cst_no and rownum <= 1000 " +
                         " ) where rn>=1";

            provider.AddParameters(":cst_no", cst_no);
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 2012-02-23 수정
        /// </summary>
        public static List<Evvetia_Fast> SelectByCstNo_Tmp_No()
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();
            // Reads only the CST_PART_NTFC partition, with no customer filter and no sort.
            provider.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name from cst_part_tmp PARTITION(CST_PART_NTFC) ";

            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region 판매이력 출력
        /// <summary>
        /// Customer sales lines between d1 and d2, both ends included. Here m is out_stk_d, so the
        /// pdc_where_sql filters apply to detail lines.
        /// </summary>
        public static List<Evvetia_Fast> SelectBySale_History(string cst_no, string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no, DateTime d1, DateTime d2)
        {
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleProvider();

            string pdc_where = pdc_where_sql(provider, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);

            // When cst_no is null, cst stays null and adds nothing to the concatenated SQL, so
            // every customer is included.
            string cst = null;
            if (cst_no != null)
            {
                cst = " and d.cst_no = :cst_no ";
                provider.AddParameters(":cst_no", cst_no);
            }

            // qty and amount are renamed to s_qty and sum_amount to match the S_Qty and Sum_Amount
            // properties. The d and m aliases are swapped here compared with the other queries: d
            // is the header and m is the detail.
            provider.Sql = "select c.sales_emp, c.cst_abbr,m.dlv_no,d.dlv_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,qty as s_qty,amount as sum_amount  " +
                    " from out_stk_d m,out_stk_m d,cst_mast c  " +
                    " where d.dlv_no = m.dlv_no and d.cst_no = c.cst_no " +
                    "  and d.dlv_date between :d1 and :d2 " + cst + pdc_where +
                    "order by dlv_date,dlv_no";
            provider.AddParameters(":d1", d1);
            provider.AddParameters(":d2", d2);

            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion

        #region Sum Where Sql문 조합(4) - 부품구분
        /// <summary>
        /// Builds a filter with one clause per non-empty argument, each on alias m, and adds that
        /// clause's parameter. For example, pdc_0 "" with pdc_1 "X" gives "and m.pdc_1 = :pdc_1 ",
        /// because null + text yields the text. pdc_0 "A" alone gives " and m.pdc_0 = :pdc_0 ".
        /// Only "" skips a clause. A null argument still adds its clause, bound as DBNull.Value.
        /// </summary>
        private static string pdc_where_sql(IDataProvider provider, string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            string pdc_where = null;
            if (pdc_0 != "")
            {
                pdc_where = " and m.pdc_0 = :pdc_0 ";
                provider.AddParameters(":pdc_0", (object)pdc_0 ?? DBNull.Value);
            }
            if (pdc_1 != "")
            {
                pdc_where = pdc_where + "and m.pdc_1 = :pdc_1 ";
                provider.AddParameters(":pdc_1", (object)pdc_1 ?? DBNull.Value);
            }
            if (pdc_2 != "")
            {
                pdc_where = pdc_where + "and m.pdc_2 = :pdc_2 ";
                provider.AddParameters(":pdc_2", (object)pdc_2 ?? DBNull.Value);
            }
            if (pdc_3 != "")
            {
                pdc_where = pdc_where + "and m.pdc_3 = :pdc_3 ";
                provider.AddParameters(":pdc_3", (object)pdc_3 ?? DBNull.Value);
            }
            if (pdc_4 != "")
            {
                pdc_where = pdc_where + "and m.pdc_4 = :pdc_4 ";
                provider.AddParameters(":pdc_4", (object)pdc_4 ?? DBNull.Value);
            }
            if (fin_no != "")
            {
                pdc_where = pdc_where + "and m.fin_no = :fin_no ";
                provider.AddParameters(":fin_no", (object)fin_no ?? DBNull.Value);
            }
            // Returns null when all six arguments are "".
            return pdc_where;
        }
        #endregion

        #region 사용자 입력관리 조회 - 2012-06-01
        public static List<Evvetia_Fast> SelectByJobNo(string jobno)
        {
            // Uses CreateOracleHQ, not the CreateOracleProvider that every other query in this
            // class uses.
            IDataProvider provider = DataEntryBase<Evvetia_Fast>.CreateOracleHQ();

            provider.Sql = "select u.jobno,u.empno,s.empnm from user_job u,users s where u.jobno = :jobno and u.empno = s.empno";
            provider.AddParameters(":jobno", jobno);
            return CreateInstances(provider.ExecuteDataTable());
        }
        #endregion
    }   
}
