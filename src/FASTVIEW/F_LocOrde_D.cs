/*
 * Stores and reads the detail lines of orders in loc_orde_d. Insert_Rool writes one line from an
 * F_LocOrde_D on a provider the caller supplies. Insert_All_Rool rewrites a whole order, header
 * and lines, from ListView rows, reading each field by its subitem index. The two select methods
 * fill instances through DataEntryBase. SelectByOrderNo reads loc_orde_d columns only, and
 * SelectByOrderNo_All adds names and sizes from the product tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.FASTVIEW
{
    public class F_LocOrde_D:DataEntryBase<F_LocOrde_D>
    {
        public F_LocOrde_D()
        {
        }

        public F_LocOrde_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        public string Order_No { get; set; }
        /// <summary>
        /// Serves as the line number within an order. Insert_All_Rool writes 1 for the first
        /// ListView row, 2 for the second and so on, and both select methods sort by it.
        /// </summary>
        public decimal Kind_No { get; set; }
        public string Pdc_0 { get; set; }
        /// <summary>
        /// Kind_Name, Kind_Grade, Pdc_Size, Pdc_Name_C and Fin_Name_C are filled only by
        /// SelectByOrderNo_All.
        /// </summary>
        public string Kind_Name { get; set; }
        public string Kind_Grade { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Pdc_Size { get; set; }
        public string Pdc_Name_C { get; set; }
        public string Fin_No { get; set; }
        public string Fin_Name_C { get; set; }
        public decimal R_Pdc_1000_KG { get; set; }
        public decimal Order_Qty { get; set; }
        public decimal Dlvd_Qty { get; set; }
        public decimal Price { get; set; }
        public string Dlvd_Mark { get; set; }
        public decimal Sale_Cost { get; set; }
        public decimal Stockup_Qty { get; set; }
        public decimal Retn_Qty { get; set; }
        /// <summary>
        /// 预订量
        /// </summary>
        public decimal Rsv_Qty { get; set; }
        public DateTime Rsv_Date { get; set; }
        public decimal Purchase_Qty { get; set; }
        public decimal Process_Qty { get; set; }
        public decimal Produce_Qty { get; set; }
        public decimal Move_Qty { get; set; }
        public string Move_Stock { get; set; }
        public DateTime Move_Date { get; set; }
        public string Quote_No { get; set; }
        public decimal Pdc_No { get; set; }
        public string Remarks { get; set; }
        public decimal Quote_Price { get; set; }
        public decimal Mart_Rebate { get; set; }
        public decimal R_Pdc_1000_Wt { get; set; }
        public DateTime Pdc_Dlv_Date { get; set; }
        public decimal Cost { get; set; }
        #region public static bool Insert_Rool(IDataProvider ora,F_LocOrde_D loc)

        /// <summary>
        /// Binds all fifteen columns from loc. Kind_No is whatever the caller set, because nothing
        /// here numbers the line. pdc_dlv_date is bound as a DateTime here, whereas Insert_All_Rool
        /// passes text through TO_DATE.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, F_LocOrde_D loc)
        {
            ora.Sql =
          @"insert into loc_orde_d(kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,
                               price,sale_cost,remarks,pdc_dlv_date,cost) values(:kind_no,:order_no,:pdc_0,
                               :pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:r_pdc_1000_kg,:order_qty,
                               :price,:sale_cost,:remarks,:pdc_dlv_date,:cost) "; 
                              
            ora.AddParameters(":order_no", loc.Order_No);
            ora.AddParameters(":kind_no", loc.Kind_No);
            ora.AddParameters(":pdc_0", loc.Pdc_0);
            ora.AddParameters(":pdc_1", loc.Pdc_1);
            ora.AddParameters(":pdc_2", loc.Pdc_2);
            ora.AddParameters(":pdc_3", loc.Pdc_3);
            ora.AddParameters(":pdc_4", loc.Pdc_4);
            ora.AddParameters(":fin_no", loc.Fin_No);
            ora.AddParameters(":r_pdc_1000_kg", loc.R_Pdc_1000_KG);
            ora.AddParameters(":order_qty", loc.Order_Qty);
            ora.AddParameters(":price", loc.Price);
            ora.AddParameters(":sale_cost",loc.Sale_Cost);
            ora.AddParameters(":remarks", loc.Remarks);
            ora.AddParameters(":pdc_dlv_date",loc.Pdc_Dlv_Date);
            ora.AddParameters(":cost", loc.Cost);

            return ora.ExecuteSQLString();


        }

        #endregion

        #region public static bool Insert_All_Rool(IDataProvider ora,Business.Loc_Orde_M lom,List<ListViewItem> list)

        /// <summary>
        /// Rewrites an order in one block. It deletes the loc_orde_m header and the loc_orde_d
        /// lines for order_no, then inserts the header and its lines. dlv_date and ord_date are
        /// both trunc(kimdate). Pay_Days and Dlv_Days go into the text as literals.
        /// </summary>
        public static bool Insert_All_Rool(IDataProvider ora, Business.Loc_Orde_M lom, List<ListViewItem> list)
        {
            string sql = "begin ";
            // Both deletes come before the inserts. Saving an order that already exists therefore
            // replaces it instead of adding a second header, and a new order number simply deletes
            // nothing.
            sql = sql + " delete loc_orde_m where order_no = :order_no;";
            sql = sql + " delete loc_orde_d where order_no = :order_no;";

            sql = sql + "insert into loc_orde_m(order_no,cst_order_no,cst_no,dlv_date,ord_date,destination," +
                      "edit_date,edit_emp,deli_method, remark,pay_ways,deli_fee,pay_days,dlv_days,pass_credit," +
                      "confirm_mark) values(:order_no,:cst_order_no,:cst_no,trunc(kimdate),trunc(kimdate),:destination,kimdate,:edit_emp," +
                       ":deli_method,:remark,:pay_ways,:deli_fee," + lom.Pay_Days.ToString(CultureInfo.InvariantCulture) + "," + lom.Dlv_Days.ToString(CultureInfo.InvariantCulture) + ",:pass_credit,:confirm_mark);";
            for (int i = 0; i <= list.Count - 1; i++)
            {
                // SubItems[8] holds the quantity and [13] the amount. decimal.Parse reads them
                // with the current culture and throws FormatException on empty or non-numeric text
                // while the SQL is still being built, so nothing has been sent yet.
                decimal qty = decimal.Parse(list[i].SubItems[8].Text); //数量
                decimal amount = decimal.Parse(list[i].SubItems[13].Text); //美金金额

                // Gives the cost per unit of quantity: an amount of 1200 on a quantity of 400
                // gives 3. A quantity of 0 throws DivideByZeroException. The result goes into the
                // cost column as an invariant-culture literal, not as a bound value.
                decimal kg_price = amount / qty;  //公斤单价计算

                // kind_no is the literal i + 1, so lines are numbered from 1. The delivery date
                // passes through TO_DATE with 'YYYY-MM-DD', so SubItems[15] must hold a
                // dash-separated year-month-day text, or Oracle rejects the block.
                sql = sql + "insert into loc_orde_d(kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,"+
                     "price,sale_cost,remarks,pdc_dlv_date,cost) values("+(i+1).ToString()+",:order_no,:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i +
                     ",:r_pdc_1000_kg_" + i + ",:order_qty_" + i + ",:price_" + i + ",:sale_cost_" + i + ",:remarks_" + i + ",TO_DATE(:pdc_dlv_date_" + i + ",'YYYY-MM-DD')," + kg_price.ToString(CultureInfo.InvariantCulture)  + ");";

            }
            sql = sql + " end;";
            ora.Sql = sql;

            ora.AddParameters(":order_no", lom.Order_No);
            ora.AddParameters(":cst_order_no", lom.Cst_Order_No);
            ora.AddParameters(":cst_no", lom.cst_mast.Cst_No);
            ora.AddParameters(":destination", lom.Destination);
            ora.AddParameters(":edit_emp", lom.Edit_Emp);
            ora.AddParameters(":deli_method", lom.Deli_Method);
            ora.AddParameters(":remark", lom.Remark);
            ora.AddParameters(":pay_ways", lom.Pay_Ways);
            ora.AddParameters(":deli_fee", lom.Deli_Fee);
            ora.AddParameters(":pass_credit", lom.Pass_Credit);
            ora.AddParameters(":confirm_mark", lom.Confirm_Mark);
            // The subitem map is: 2 to 6 for pdc_0 to pdc_4, 7 for fin_no, 8 for order_qty, 9 for
            // price, 10 for remarks, 12 for sale_cost, 15 for the delivery date and 16 for
            // r_pdc_1000_kg. The numeric columns are bound as the raw subitem text.
            for (int i = 0; i <= list.Count - 1; i++)
            {
                ora.AddParameters(":pdc_0_" + i, list[i].SubItems[2].Text);
                ora.AddParameters(":pdc_1_" + i, list[i].SubItems[3].Text);
                ora.AddParameters(":pdc_2_" + i, list[i].SubItems[4].Text);
                ora.AddParameters(":pdc_3_" + i, list[i].SubItems[5].Text);
                ora.AddParameters(":pdc_4_" + i, list[i].SubItems[6].Text);
                ora.AddParameters(":fin_no_" + i, list[i].SubItems[7].Text);
                ora.AddParameters(":r_pdc_1000_kg_" + i, list[i].SubItems[16].Text);
                ora.AddParameters(":order_qty_" + i, list[i].SubItems[8].Text);
                ora.AddParameters(":price_" + i, list[i].SubItems[9].Text);
                ora.AddParameters(":sale_cost_" + i, list[i].SubItems[12].Text);
                ora.AddParameters(":remarks_" + i, list[i].SubItems[10].Text);
                ora.AddParameters(":pdc_dlv_date_" + i, list[i].SubItems[15].Text);
            }

            return ora.ExecuteSQLString();


        }

        #endregion


        #region public static List<F_LocOrde_D> SelectByOrderNo(string order_no)
        /// <summary>
        /// Returns every loc_orde_d column for one order, sorted by kind_no. order_no in the ORDER
        /// BY does not change the order, because the filter fixes it to one value.
        /// </summary>
        public static List<F_LocOrde_D> SelectByOrderNo(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select kind_no,order_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,r_pdc_1000_kg,order_qty,dlvd_qty,price,dlvd_mark,sale_cost,
                stockup_qty,retn_qty,rsv_qty,rsv_date,purchase_qty,process_qty,produce_qty,move_qty,move_date,move_stock,quote_no,pdc_no,remarks,pdc_dlv_date,cost
                from loc_orde_d where order_no = :order_no  order by order_no,kind_no";

            ora.AddParameters(":order_no", order_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region public static List<F_LocOrde_D> SelectByOrderNo_All(string order_no)
        /// <summary>
        /// Uses inner joins: wir_kind on kind_no = pdc_0, pdc_kind on pdc_1, pdc_size on pdc_2 to
        /// pdc_4, and fin_mast on fin_no. A line with no match in any of these tables is dropped,
        /// so this can return fewer lines than SelectByOrderNo for the same order.
        /// </summary>
        public static List<F_LocOrde_D> SelectByOrderNo_All(string order_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select d.kind_no, order_no,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,kind_name,kind_grade,pdc_size,pdc_name_c,r_pdc_1000_kg,fin_name_c
                    ,dlvd_mark,rsv_qty,order_qty,price,pdc_dlv_date,cost from loc_orde_d d,pdc_size p,pdc_kind k, wir_kind w ,fin_mast f
                   where order_no = :order_no and w.kind_no = d.pdc_0 and d.pdc_2 = p.pdc_2 and d.pdc_3 = p.pdc_3 and d.pdc_4 = p.pdc_4 and 
                   d.pdc_1 = k.pdc_1 and f.fin_no = d.fin_no order by d.kind_no";

            ora.AddParameters(":order_no", order_no);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

    }

}
