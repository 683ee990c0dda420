/*
 * Drives sales orders and deliveries through the business classes and checks what they store and
 * report. Rows are built the way the entry screens hand them over, as ListViewItem cells or string
 * arrays, and saved with an open provider. The saved values are then read back through several
 * query classes. Each test continues from the state its earlier steps left, and both tests repeat
 * a save under a comma decimal culture to show that text amounts such as "2,5" are still read as
 * 2.5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class SalesJobTests
    {
        /// <summary>
        /// Builds one order row in the cell layout that F_LocOrde_D.Insert_All_Rool reads.
        /// </summary>
        private static ListViewItem OrderLine(Pdc_Info pi, string qty, string price, string amount, string date)
        {
            // Cells: 2-7 product, 8 qty, 9 price, 10 remarks, 12 sale cost, 13 amount, 15 date, 16 kg.
            return new ListViewItem(new[] { "", "", pi.wir_kind.Kind_No, pi.pdc_kind.Pdc_1, pi.pdc_size.Pdc_2, pi.pdc_size.Pdc_3, pi.pdc_size.Pdc_4,
                pi.fin_mast.Fin_No, qty, price, "note", "", "1.5", amount, "", date, "0.5" });
        }

        [Fact]
        public void Sales_orders_are_entered_confirmed_and_locked()
        {
            Pdc_Info pi = Products.Add("SO");
            Cst_Mast cst = CustomerJobTests.AddCustomer("C500", "E1");
            Db.Exec("insert into users(empno,empnm,branch_no) values('SA1','Audit','B')");
            // Stock of 50 at price 1.2 supplies the cost figure the price audit reports later.
            Assert.True(Stk_M.Insert(new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 50, Price = 1.2m }));
            var head = new Loc_Orde_M { Order_No = "SO500", Cst_Order_No = "PO-9", cst_mast = cst, Edit_Emp = "SA1", Pay_Days = 30, Dlv_Days = 2, Pass_Credit = "A", Confirm_Mark = "N" };
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            Assert.True(F_LocOrde_D.Insert_All_Rool(provider, head, new List<ListViewItem>
            {
                OrderLine(pi, "100", "3", "250", "2024-07-01"),
                OrderLine(pi, "4", "2", "10", "2024-07-02"),
            }));
            List<F_LocOrde_D> lines = F_LocOrde_D.SelectByOrderNo("SO500");
            // Kind numbers are assigned 1 and 2 in list order.
            Assert.Equal(new[] { 1m, 2m }, lines.Select(l => l.Kind_No));
            // The cost read back, 2.5, matches amount 250 divided by quantity 100, not the 1.5 in
            // the sale-cost cell. The second line gives 10 / 4 = 2.5 as well.
            Assert.Equal(2.5m, lines[0].Cost);
            Assert.Equal(new DateTime(2024, 7, 2), lines[1].Pdc_Dlv_Date);
            Assert.Equal("size SO", F_LocOrde_D.SelectByOrderNo_All("SO500")[0].Pdc_Size);
            // The order date is stored as today even though no date is set on the header.
            Assert.Equal(DateTime.Today, Loc_Orde_M.SelectByOrderNo("SO500").Ord_Date);
            Assert.Equal(30m, Loc_Orde_M.SelectByCstOrderNo("PO-9").Pay_Days);
            // Saved again under a comma culture: the new lines replace the old ones.
            Assert.True(Db.InCommaCulture(() => F_LocOrde_D.Insert_All_Rool(provider, head, new List<ListViewItem>
            {
                OrderLine(pi, "100", "3", "250", "2024-07-01"),
                OrderLine(pi, "4", "2", "10", "2024-07-02"),
            })));
            // The same text cells saved under the comma culture must still give a cost of 2.5 on
            // both lines.
            Assert.Equal(new[] { 2.5m, 2.5m }, F_LocOrde_D.SelectByOrderNo("SO500").Select(l => l.Cost));

            // A 0.15 sale rate for this product is what the price audit row reports as Sale_Rate.
            Db.Exec("insert into mart_discount(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,sale_rate) values('SOW','SOP','SO2','SO3','SO4','SOF',0.15)");
            head.Audit_User = "SA1"; head.Reason = "cheap";
            Assert.True(Loc_Orde_M.Update_Price(provider, head));
            // The audit row joins the auditor SA1 to its user name, the stock price 1.2 and the
            // discount rate.
            Public_Select audit = Function.Public_Select.SelectByAuditPrice("SO500")[0];
            Assert.Equal("Audit", audit.Empnm);
            Assert.Equal(1.2m, audit.Cost);
            Assert.Equal(0.15m, audit.Sale_Rate);
            Assert.Contains(Loc_Orde_M.SelectByAudit_Price(), m => m.Order_No == "SO500");
            Assert.Contains(Loc_Orde_M.SelectByAudit_Price("SA1"), m => m.Order_No == "SO500");

            head.Confirm_Mark = "Y";
            Assert.True(Loc_Orde_M.Update(head));
            Assert.True(Loc_Orde_D.Update_dlvdmark("SO500"));
            // The locked quantity is the sum of both order quantities, 100 + 4.
            Assert.Equal(104m, Loc_Orde_D.SelectByLock(pi));
            Assert.Equal(104m, Evvetia_Fun.lod_qty(pi));
            Assert.Equal(0m, Loc_Orde_D.SelectByLock_Rsv_Date(pi, DateTime.Today));
            Assert.Equal("SO500", Loc_Orde_M.SelectByUse_Out().Single(m => m.Order_No == "SO500").Order_No);
            Assert.Single(Loc_Orde_M.SelectByUse_Out_CstNo("C500"));
            Assert.Single(Loc_Orde_M.SelectByStatus("Y"), m => m.Order_No == "SO500");
            Assert.Equal(2, Evvetia_Fast.SelectByLodOrde_Unfinish_Pdcinfo("SOW", "", "", "", "", "SOF").Count);

            Loc_Orde_D first = Loc_Orde_D.SelectByOrderKindNo("SO500", 1);
            first.Dlvd_Mark = "Y"; first.Rsv_Qty = 0;
            Assert.True(Loc_Orde_D.Update(first));
            Assert.Equal(4m, Loc_Orde_D.SelectByLock(pi));
            first.Rsv_Qty = 7;
            Assert.True(Loc_Orde_D.UpdateRool(provider, first));
            Assert.Equal(1.2m, Evvetia_Fast.SelectByLocd_StkM_Sql("SO500")[0].Cost_Price);
            Assert.Equal(new[] { 1m, 2m }, View.View_Loc_Stk.SelectByOrderNo("SO500").Select(v => v.Kind_No));
            Assert.Equal("SO500", Loc_Orde_D.SelectByOrderNo_StkM("SO500")[0].loc_orde_m.Order_No);
            Assert.Equal(2, Loc_Orde_D.SelectByOrderNo("SO500").Count);

            head.Destination = "Port"; head.Deli_Fee = "9";
            Assert.True(Loc_Orde_M.Update_Rool(provider, head));
            Assert.Equal("Port", Loc_Orde_M.SelectByOrderNo("SO500").Destination);
            // All lines of SO500 are removed and then added back, one through each line class,
            // with quantities 3 and 6.
            Assert.True(Loc_Orde_D.Delete_Rool(provider, "SO500"));
            Assert.True(Loc_Orde_D.Insert_Rool(provider, new Loc_Orde_D { loc_orde_m = head, Kind_No = 1, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Order_Qty = 3, Pdc_Dlv_Date = DateTime.Today }));
            Assert.True(F_LocOrde_D.Insert_Rool(provider, new F_LocOrde_D { Order_No = "SO500", Kind_No = 2, Pdc_0 = "SOW", Pdc_1 = "SOP", Pdc_2 = "SO2", Pdc_3 = "SO3", Pdc_4 = "SO4", Fin_No = "SOF", Order_Qty = 6, Pdc_Dlv_Date = DateTime.Today }));
            Assert.Equal(new[] { 3m, 6m }, Loc_Orde_D.SelectByOrderNo("SO500").Select(l => l.Order_Qty));
            // Deleting the header makes the order unreadable by number.
            Assert.True(Loc_Orde_M.Delete("SO500"));
            Assert.Null(Loc_Orde_M.SelectByOrderNo("SO500"));
        }

        [Fact]
        public void Deliveries_prepare_request_lines_and_keep_their_log()
        {
            Pdc_Info pi = Products.Add("DL");
            Cst_Mast cst = CustomerJobTests.AddCustomer("C600", "E1");
            // The request line starts at 100 requested and 60 prepared.
            Db.Exec("insert into stk_req_d(req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,req_qty,prepare_qty,status) values('RQ6','DLW','DLP','DL2','DL3','DL4','DLF',100,60,'P')");
            var head = new Out_Stk_M { Dlv_No = "DV600", cst_mast = cst, Order_No = "SO6", Req_No = "RQ6", Destination = "Dock" };
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // The array columns are six product keys, the store, quantity 30, cost 2 and price
            // 2.5.
            var lines = new ArrayList { new[] { "DLW", "DLP", "DL2", "DL3", "DL4", "DLF", "S1", "30", "2", "2.5" } };
            Assert.True(F_OutStk_M.Insert_List_ALL(provider, head, lines));
            Assert.Equal("F", Db.Scalar("select status from stk_req_d where req_no = 'RQ6'"));
            head.Dlv_No = "DV601";
            // In the cell layout the quantity sits in cell 8, the store in 9, the cost in 12 and
            // the price in 13.
            var items = new List<ListViewItem> { new ListViewItem(new[] { "", "DLW", "DLP", "DL2", "DL3", "DL4", "DLF", "", "10", "S1", "", "", "2", "2.5" }) };
            Assert.True(F_OutStk_M.Insert_Double_ALL(provider, head, items));
            Db.Exec("update stk_req_d set status = 'S' where req_no = 'RQ6' and status = 'Y'");
            // Prepared quantity reaches 100: 60 + 30 from DV600 + 10 from DV601.
            Assert.Equal(100m, Evvetia_Fast.SelectBySaleReqNo("RQ6").Single().Prepare_qty);

            Out_Stk_D line = Out_Stk_D.SelectByDlvNo("DV600").Single();
            // Amount is 30 × 2.5 and Cost_Amt is 30 × 2.
            Assert.Equal(75m, line.Amount);
            Assert.Equal(60m, line.Cost_Amt);
            Finance.Out_Stk total = Finance.Out_Stk.SelectByDlvNo_CostAmt("DV601");
            // 25 is 10 × 2.5 and 20 is 10 × 2 for DV601.
            Assert.Equal(25m, total.Amount);
            Assert.Equal(20m, total.Cost_Amt);
            Assert.Equal("C600", F_OutStk_M.SelectByDlvNo("DV600").Cst_No);
            Assert.Equal(new[] { "DV601", "DV600" }, F_OutStk_M.SelectByPrintOrderbyDlvdate().Where(m => m.Cst_No == "C600").Select(m => m.Dlv_No));
            Assert.Equal(new[] { "DV601", "DV600" }, Out_Stk_M.SelectByPrintOrderbyDlvdate().Where(m => m.cst_mast.Cst_No == "C600").Select(m => m.Dlv_No));
            // Moving DV600 back 11 days takes it out of the F_OutStk_M print list. The list below
            // still expects both DV600 and DV601 for order SO6.
            Db.Exec("update out_stk_m set dlv_date = dlv_date - interval 11 day where dlv_no = 'DV600'");
            Assert.DoesNotContain(F_OutStk_M.SelectByPrintOrderbyDlvdate(), m => m.Dlv_No == "DV600");
            Assert.Equal(2, Out_Stk_M.SelectByOrderNo("SO6").Count);
            Assert.Contains(Out_Stk_M.SelectByAll(), m => m.Dlv_No == "DV601");
            Assert.Equal("kind DL", F_OutStk_D.SelectByDlvNo("DV600").Single().Pdc_Name_C);
            Assert.Equal(2.5m, Out_Stk_D.SelectByDlvNo_PdcInfo("DV601", pi).Price);

            head.Dlv_No = "DV602";
            Assert.True(Out_Stk_M.Insert_Rool(provider, head));
            Assert.True(Out_Stk_D.Insert_Rool(provider, new Out_Stk_D { out_stk_m = head, Pdc_0 = "DLW", Pdc_1 = "DLP", Pdc_2 = "DL2", Pdc_3 = "DL3", Pdc_4 = "DL4", Fin_No = "DLF", Qty = 1, Price = 4 }));
            Assert.Equal(4m, Out_Stk_D.SelectByDlvNo_PdcInfo("DV602", pi).Price);
            Assert.True(Out_Stk_C.Insert_Rool(provider, new Out_Stk_C { out_stk_m = head, Process = "Y" }));
            head.Discard = "D"; head.CheckOut_Date = DateTime.Today.AddDays(20);
            Assert.True(Out_Stk_M.Update_Rool(provider, head));
            Assert.Equal("D", Out_Stk_M.SelectByDlvNo("DV602").Discard);

            // A confirmed delivery dated five days ago with an unchecked account row is reported
            // as delayed for C600.
            Db.Exec("update out_stk_m set confirm_mark = 'Y', dlv_date = :d where dlv_no = 'DV602'", ":d", DateTime.Today.AddDays(-5));
            Db.Exec("insert into cust_account_d(cst_no,sheet_no,check_mark) values('C600','DV602','N')");
            Assert.Equal("DV602", Out_Stk_M.SelectByCstNo_Delay("C600").Single().Dlv_No);
            // A checkout date 60 days ahead makes the same delivery no longer delayed.
            Db.Exec("update out_stk_m set checkout_date = :d where dlv_no = 'DV602'", ":d", DateTime.Today.AddDays(60));
            Assert.Empty(Out_Stk_M.SelectByCstNo_Delay("C600"));

            Evvetia_Fast sale = Evvetia_Fast.SelectBySale_History("C600", "DLW", "", "", "", "", "", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(1)).First();
            Assert.Equal("abbrC600", sale.Cst_Abbr);
            Db.Exec("insert into out_pro_d(dlv_no,pdc_0,store_no,dlvd_qty,cost) values('OP6','DLW','S9',3,1)");
            Assert.Equal("S9", Evvetia_Fast.SelectByDlvNo("OP6").Single().Store_No);

            head.Dlv_No = "DV603";
            // The price is written "2,5", which the comma culture reads as 2.5, giving 3 × 2.5 =
            // 7.5.
            var comma = new ArrayList { new[] { "DLW", "DLP", "DL2", "DL3", "DL4", "DLF", "S1", "3", "2", "2,5" } };
            Assert.True(Db.InCommaCulture(() => F_OutStk_M.Insert_List_ALL(provider, head, comma)));
            Assert.Equal(7.5m, Out_Stk_D.SelectByDlvNo("DV603").Single().Amount);
            head.Dlv_No = "DV604";
            items = new List<ListViewItem> { new ListViewItem(new[] { "", "DLW", "DLP", "DL2", "DL3", "DL4", "DLF", "", "3", "S1", "", "", "2", "2,5" }) };
            Assert.True(Db.InCommaCulture(() => F_OutStk_M.Insert_Double_ALL(provider, head, items)));
            Assert.Equal(7.5m, Out_Stk_D.SelectByDlvNo("DV604").Single().Amount);
        }
    }
}
