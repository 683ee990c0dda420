/*
 * Reads delivery headers from out_stk_m and writes whole deliveries, each in one PL/SQL block.
 * Both writers build the same block: the out_stk_m header; then for each line an update of the
 * matching stk_req_d request line and an out_stk_d insert; and last an out_stk_c row with process
 * 'Y'. They differ only in where the line values come from, a list of string arrays or a list of
 * ListView rows. Both take the provider from the caller and return the result of ExecuteSQLString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.FASTVIEW
{
    public class F_OutStk_M:DataEntryBase<F_OutStk_M>
    {
        public F_OutStk_M()
        {
        }

        public F_OutStk_M(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Dlv_No { get; set; }
        public DateTime Dlv_Date { get; set; }
        public string Cst_No { get; set; }
        public string Order_No { get; set; }
        public string Remarks { get; set; }
        public string Destination { get; set; }


        #region public static List<F_OutStk_M> SelectByPrintOrderbyDlvdate()
        /// <summary>
        /// Lists headers whose dlv_date is on or after trunc(kimdate) minus 10 days. Newest dates
        /// come first, and within a date the highest dlv_no comes first. There is no upper bound,
        /// so later dates are included too.
        /// </summary>
        public static List<F_OutStk_M> SelectByPrintOrderbyDlvdate()
        {
            IDataProvider ora = CreateOracleProvider();

            ora.Sql=@"select dlv_no,dlv_date,cst_no,order_no from out_stk_m 
where dlv_date >= trunc(kimdate) - 10 order by dlv_date desc,dlv_no desc";
           
             
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region public static F_OutStk_M SelectByDlvNo(string dlv_no)

        /// <summary>
        /// Reads one header by dlv_no, including remarks and destination, which the list query
        /// leaves out.
        /// </summary>
        public static F_OutStk_M SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora=CreateOracleProvider();
            ora.Sql = @"select dlv_no,dlv_date,cst_no,order_no,remarks,Destination from out_stk_m
                        where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);

            return CreateInstance(ora.ExecuteDataTable());
 
        }

        #endregion

        #region public static bool Insert_List_ALL(IDataProvider ora, Business.Out_Stk_M osm, ArrayList list_sqd)

        /// <summary>
        /// Each list_sqd entry must be a string[] laid out as: 0 to 4 for pdc_0 to pdc_4, 5 for
        /// fin_no, 6 for store_no, 7 for quantity, 8 for cost and 9 for price. Any other element
        /// type fails the cast with InvalidCastException. All lines share :dlv_no and :req_no.
        /// </summary>
        public static bool Insert_List_ALL(IDataProvider ora, Business.Out_Stk_M osm, ArrayList list_sqd)
        {
            string sql = "begin ";
           

            sql = sql +"insert into out_stk_m(dlv_no,dlv_date,destination,cst_no,order_no,discard,remarks,req_no) values("
                  + ":dlv_no,kimdate,:destination,:cst_no,:order_no,:discard,:remarks,:req_no);";

            for (int i = 0; i <= list_sqd.Count - 1; i++)
            {
                //更新备货单明细表备货数量
                string[] s_sqdd = (string[])list_sqd[i];

                // Raises prepare_qty by the line quantity and sets status. Oracle evaluates every
                // SET expression on the row's values from before the update. With req_qty 10 and
                // prepare_qty 6, a quantity of 4 gives 10 and 'Y', while 3 gives 9 and 'F'. If no
                // stk_req_d row matches req_no and the product key, nothing is updated and the
                // block goes on.
                sql = sql + "update stk_req_d set prepare_qty = prepare_qty + :qty_" + i + ",status = case when req_qty = prepare_qty +:qty_" + i + " then 'Y' else 'F' end where " +
                            "req_no = :req_no and   pdc_0 = :pdc_0_" + i + " and   pdc_1 = :pdc_1_" + i + " and   pdc_2 = :pdc_2_" + i + " and   pdc_3 = :pdc_3_" + i +
                            " and   pdc_4 = :pdc_4_" + i + " and   fin_no  = :fin_no_" + i + ";";

                //出仓金额赋值变量(非常重要)
                decimal amount = decimal.Parse(s_sqdd[7]) * decimal.Parse(s_sqdd[9]);
                //成本金额赋值变量
                decimal cost_amount = decimal.Parse(s_sqdd[7]) * decimal.Parse(s_sqdd[8]);

                // amount is quantity times price, and cost_amt is quantity times cost. Both go
                // into the text as invariant-culture literals: a quantity of 5 at price 12.5 and
                // cost 10 gives 62.5 and 50. The qty, price and cost values themselves are bound.
                sql = sql + " insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt) values(:dlv_no,:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i + ",:store_no_" + i + ",:qty_" + i + ",:price_" + i + ","+amount.ToString(CultureInfo.InvariantCulture)+",:cost_" + i + ","+cost_amount.ToString(CultureInfo.InvariantCulture)+");";

            }

            // Reuses :dlv_no, so the out_stk_c row gets the header's number with process 'Y' and
            // kimdate.
            sql = sql + "insert into out_stk_c(dlv_no,process,dlv_date) values(:dlv_no,'Y',kimdate);";
            sql = sql + " end;";
            ora.Sql = sql;

            ora.AddParameters(":dlv_no", osm.Dlv_No);
            ora.AddParameters(":destination", osm.Destination);
            ora.AddParameters(":cst_no", osm.cst_mast.Cst_No);
            ora.AddParameters(":order_no", osm.Order_No);
            ora.AddParameters(":discard", osm.Discard);
            ora.AddParameters(":remarks", osm.Remarks);
            ora.AddParameters(":req_no", osm.Req_No);
            // Reads each entry again with the same index and parses quantity, price and cost the
            // same way, so :qty_i, :price_i and :cost_i hold the numbers used in that line's
            // literals.
            for (int i = 0; i <= list_sqd.Count - 1; i++)
            {
                string[] s_sqdd = (string[])list_sqd[i];

                ora.AddParameters(":pdc_0_" + i, s_sqdd[0]);
                ora.AddParameters(":pdc_1_" + i, s_sqdd[1]);
                ora.AddParameters(":pdc_2_" + i, s_sqdd[2]);
                ora.AddParameters(":pdc_3_" + i, s_sqdd[3]);
                ora.AddParameters(":pdc_4_" + i, s_sqdd[4]);
                ora.AddParameters(":fin_no_" + i, s_sqdd[5]);
                ora.AddParameters(":store_no_" + i, s_sqdd[6]);
                ora.AddParameters(":qty_" + i, decimal.Parse(s_sqdd[7]));
                ora.AddParameters(":price_" + i, decimal.Parse(s_sqdd[9]));
                ora.AddParameters(":cost_" + i, decimal.Parse(s_sqdd[8]));
            }

            return ora.ExecuteSQLString();


        }

        #endregion

        #region public static bool Insert_Double_ALL(IDataProvider ora, Business.Out_Stk_M osm, List<ListViewItem> list)

        /// <summary>
        /// Builds the same block as Insert_List_ALL, but each row is a ListViewItem laid out as: 1
        /// to 5 for pdc_0 to pdc_4, 6 for fin_no, 8 for quantity, 9 for store_no, 12 for cost and
        /// 13 for price. A row with fewer than 14 subitems, or with non-numeric text in 8, 12 or
        /// 13, throws while the SQL is built, before anything runs.
        /// </summary>
        public static bool Insert_Double_ALL(IDataProvider ora, Business.Out_Stk_M osm, List<ListViewItem> list)
        {
            string sql = "begin ";


            sql = sql + "insert into out_stk_m(dlv_no,dlv_date,destination,cst_no,order_no,discard,remarks,req_no) values("
                  + ":dlv_no,kimdate,:destination,:cst_no,:order_no,:discard,:remarks,:req_no);";

            for (int i = 0; i <= list.Count - 1; i++)
            {
                //更新备货单明细表备货数量
                sql = sql + "update stk_req_d set prepare_qty = prepare_qty + :qty_" + i + ",status = case when req_qty = prepare_qty +:qty_" + i + " then 'Y' else 'F' end where " +
                            "req_no = :req_no and   pdc_0 = :pdc_0_" + i + " and   pdc_1 = :pdc_1_" + i + " and   pdc_2 = :pdc_2_" + i + " and   pdc_3 = :pdc_3_" + i +
                            " and   pdc_4 = :pdc_4_" + i + " and   fin_no  = :fin_no_" + i + ";";

                //出仓金额赋值变量(非常重要)
                decimal amount = decimal.Parse(list[i].SubItems[8].Text) * decimal.Parse(list[i].SubItems[13].Text);

                //成本金额赋值变量
                decimal cost_amount = decimal.Parse(list[i].SubItems[8].Text) * decimal.Parse(list[i].SubItems[12].Text);  //数量*成本

                sql = sql + " insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount,cost,cost_amt) values(:dlv_no,:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i + ",:store_no_" + i + ",:qty_" + i + ",:price_" + i + "," + amount.ToString(CultureInfo.InvariantCulture) + ",:cost_" + i + "," + cost_amount.ToString(CultureInfo.InvariantCulture) + ");";

            }
            sql = sql + "insert into out_stk_c(dlv_no,process,dlv_date) values(:dlv_no,'Y',kimdate);";
            sql = sql + " end;";
            ora.Sql = sql;

            ora.AddParameters(":dlv_no", osm.Dlv_No);
            ora.AddParameters(":destination", osm.Destination);
            ora.AddParameters(":cst_no", osm.cst_mast.Cst_No);
            ora.AddParameters(":order_no", osm.Order_No);
            ora.AddParameters(":discard", osm.Discard);
            ora.AddParameters(":remarks", osm.Remarks);
            ora.AddParameters(":req_no", osm.Req_No);
            for (int i = 0; i <= list.Count - 1; i++)
            {
                ora.AddParameters(":pdc_0_" + i, list[i].SubItems[1].Text);
                ora.AddParameters(":pdc_1_" + i, list[i].SubItems[2].Text);
                ora.AddParameters(":pdc_2_" + i, list[i].SubItems[3].Text);
                ora.AddParameters(":pdc_3_" + i, list[i].SubItems[4].Text);
                ora.AddParameters(":pdc_4_" + i, list[i].SubItems[5].Text);
                ora.AddParameters(":fin_no_" + i, list[i].SubItems[6].Text);
                ora.AddParameters(":store_no_" + i, list[i].SubItems[9].Text);
                ora.AddParameters(":qty_" + i, decimal.Parse(list[i].SubItems[8].Text));
                ora.AddParameters(":price_" + i, decimal.Parse(list[i].SubItems[13].Text));
                ora.AddParameters(":cost_" + i, decimal.Parse(list[i].SubItems[12].Text));
            }

            return ora.ExecuteSQLString();

        }

        #endregion

    }

}
