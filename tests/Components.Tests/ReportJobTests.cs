/*
 * Runs the finance and report queries against small sets of rows and checks the totals they
 * return. Each test creates its product, customer or vendor through shared helpers, often adds
 * source rows directly with SQL through Db.Exec, and then reads them back through the report
 * views. The keys used (F900, DV900, SR-*, PR-*, C9xx, V920) are separate for each test, so the
 * checks on single rows and totals only see that test's data. Later steps in a test depend on the
 * rows earlier steps left behind.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.Finance;
using Components.Function;
using Components.View;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class ReportJobTests
    {
        [Fact]
        public void Delivery_fees_and_costed_lines()
        {
            Pdc_Info pi = Products.Add("FE");
            Cst_Mast cst = CustomerJobTests.AddCustomer("C900", "E1");
            // Amount 100, Cost_Amt 60 and Deli_Fee 15 are chosen so that the two derived columns
            // asserted below can be traced by hand.
            var fee = new Fin_Out_Fee { Sheet_No = "F900", cst_mast = cst, Amount = 100, Cost_Amt = 60, Deli_Fee = 15, Pay_Date = new DateTime(2024, 3, 4), Car_Name = "truck" };
            Assert.True(Fin_Out_Fee.Insert(fee));
            Fin_Out_Fee read = Fin_Out_Fee.SelectBySheetNo("F900");
            // 40 is Amount minus Cost_Amt, 100 − 60.
            Assert.Equal(40m, read.Mao_Li);
            // 25 is the 40 above minus Deli_Fee, 40 − 15.
            Assert.Equal(25m, read.Jin_Li);
            // The same object is changed and passed to Update, so the update is matched by the
            // unchanged Sheet_No.
            fee.Car_Name = "van"; fee.Deli_Fee = 20;
            Assert.True(Fin_Out_Fee.Update(fee));
            Assert.Equal(20m, Fin_Out_Fee.SelectByCarName("van").Single().Deli_Fee);
            Assert.Single(Fin_Out_Fee.SelectByCstNo_Dlvdate("C900", new DateTime(2024, 3, 4), new DateTime(2024, 3, 4)));
            // The date range starts the day after Pay_Date, so no fee may match it.
            Assert.Empty(Fin_Out_Fee.SelectByDlvdate(new DateTime(2024, 3, 5), new DateTime(2024, 3, 9)));
            Assert.Contains(Fin_Out_Fee.SelectByAll(), f => f.Sheet_No == "F900");
            Assert.True(Fin_Out_Fee.Delete("F900"));
            // A second delete of the same sheet returns false because no row is left to remove.
            Assert.False(Fin_Out_Fee.Delete("F900"));

            // The helper creates the delivery DV900 and the DV-prefixed product that the lines
            // below refer to.
            Pdc_Info_Helper.AddDelivery("C900", "DV900", 10m);
            Out_Stk_M delivery = Out_Stk_M.SelectByDlvNo("DV900");
            Pdc_Info dv = Pdc_Info.SelectByPdc123456("DVW", "DVP", "DV2", "DV3", "DV4", "DVF");
            var line = new Fin_Stk_D { out_stk_m = delivery, pdc_info = dv, Price = 2.5m, Cost = 1 };
            // The assertions that follow expect the largest Kind_No on DV900 to be 2 after this
            // insert, and the amount of kind 1 to be 10.
            Assert.True(Fin_Stk_D.Insert(line, 4, 1));
            Assert.Equal(2m, Fin_Stk.SelectByMaxKind_No("DV900").Kind_No);
            Assert.Equal(10m, Fin_Stk_D.SelectByDlv_Kindno("DV900", 1).Amount);
            line.Kind_No = 1;
            Assert.True(Fin_Stk_D.Update(line, 6));
            Fin_Stk_D updated = Fin_Stk_D.SelectByDlvNo("DV900").Single();
            // 15 is the new quantity 6 times Price 2.5.
            Assert.Equal(15m, updated.Amount);
            // 6 is quantity 6 times Cost 1.
            Assert.Equal(6m, updated.Cost_Amt);
            Assert.Equal("DVW", updated.pdc_info.wir_kind.Kind_No);
            Assert.Contains(Cst_Mast.SelectByCstNo_FaPiao_In(), c => c.Cst_No == "C900");

            // Qty 6 × Price 2.5 gives Amount 15, matching the costed line updated above.
            Assert.True(Fin_Stk_Y.Insert(new Fin_Stk_Y { out_stk_m = delivery, pdc_info = dv, Kind_No = 1, Invoice_No = "INV9", Invoice_Code = "A", Qty = 6, Price = 2.5m, Amount = 15 }));
            Assert.Equal("INV9", Fin_Stk.SelectByDlvNo("DV900").Single().Invoice_No);
            // Update renames the invoice number on the existing rows rather than adding new ones,
            // so exactly one row is found under INV10.
            Assert.True(Fin_Stk_Y.Update("INV9", "INV10"));
            Assert.Single(Fin_Stk_Y.SelectByInvoiceNo("INV10"));
            Assert.Single(Fin_Stk_Y.SelectByInvoiceNo_Code("INV10", "A"));
            Assert.Equal(15m, Fin_Stk_Y.SelectByDlvNo("DV900").Single().Amount);
            // Deleting the line leaves DV900 with no costed lines.
            Assert.True(Fin_Stk_D.Delete(updated));
            Assert.Empty(Fin_Stk_D.SelectByDlvNo("DV900"));
        }

        [Fact]
        public void Sales_reports_total_orders_deliveries_and_returns()
        {
            Pdc_Info pi = Products.Add("RP");
            // The salesman row is added directly so that name lookups and per-employee filters
            // have SR1 to join to.
            Db.Exec("insert into users(empno,empnm,branch_no) values('SR1','Rita','B')");
            Cst_Mast cst = CustomerJobTests.AddCustomer("C910", "SR1");
            Assert.True(Cst_Mast.AllowCst("C910", "N"));
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var order = new Loc_Orde_M { Order_No = "SR-O1", cst_mast = cst, Confirm_Mark = "Y", Pay_Days = 0, Dlv_Days = 0 };
            // Insert_Rool takes the open provider, so header and lines are written through the
            // same provider.
            Assert.True(Loc_Orde_M.Insert_Rool(provider, order));
            // Two lines of 10 × 3 each give the 60 asserted for the order total.
            foreach (var kind in new[] { 1m, 2m })
                Assert.True(Loc_Orde_D.Insert_Rool(provider, new Loc_Orde_D { loc_orde_m = order, Kind_No = kind, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Order_Qty = 10, Price = 3, Remarks = "line " + kind }));
            Assert.True(Loc_Orde_D.Update_dlvdmark("SR-O1"));
            // The window runs from yesterday to tomorrow, so it covers the date given to the order
            // as it is saved.
            DateTime d1 = DateTime.Today.AddDays(-1), d2 = DateTime.Today.AddDays(1);
            Assert.Equal(60m, View_Loc_Cst.SelectBySaleEmp_Date_Total("SR1", "C910", d1, d2).Single().Amount);
            // "*" is passed in place of a salesman number, and the row for C910 is still found.
            Assert.Equal("Rita", View_Loc_Cst.SelectBySaleEmp_Date("*", null, d1, d2).Single(v => v.Cst_No == "C910").EMPNM);
            // With no line delivered, the status column reads "0". The three string arguments are
            // the status codes to include, and -1, -1 is passed for the last two range arguments.
            Assert.Equal("0", View_Loc_Cst.SelectBylocStatus("SR1", null, d1, d2, "0", "1", "2", -1, -1).Single().state);
            Db.Exec("update loc_orde_d set dlvd_mark = '*' where order_no = 'SR-O1' and kind_no = 1");
            // With one of the two lines marked '*', the status becomes "1" and only that code is
            // requested.
            Assert.Equal("1", View_Loc_Cst.SelectBylocStatus("SR1", "C910", d1, d2, "", "1", "", 0, 100).Single().state);
            // The same query is run under a culture that writes decimals with a comma, with a
            // fractional lower bound of 0.5, and must still return the order.
            Assert.Single(Db.InCommaCulture(() => View_Loc_Cst.SelectBylocStatus("SR1", "C910", d1, d2, "", "1", "", 0.5m, 100)));
            // Asking only for "0" and "2" leaves out the partly delivered order.
            Assert.Empty(View_Loc_Cst.SelectBylocStatus("SR1", "C910", d1, d2, "0", "", "2", -1, -1));
            Assert.Single(View_Loc_Undlvd.SelectByAll(), v => v.Order_No == "SR-O1");
            // Only kind 2 is still undelivered because kind 1 was marked above.
            Assert.Equal(2m, View_Loc_Undlvd_Product.SelectByOrderNo("SR-O1").Single().Kind_No);
            Assert.Equal("line 2", View_Loc_Undlvd_Product.SelectByOrderNo("SR-O1").Single().Remark);
            Db.Exec("update loc_orde_d set dlvd_mark = '*' where order_no = 'SR-O1'");
            // Once every line is marked, the status reaches "2" and the order leaves the
            // undelivered list.
            Assert.Equal("2", View_Loc_Cst.SelectBylocStatus(null, "C910", d1, d2, "2", "", "", -1, -1).Single().state);
            Assert.DoesNotContain(View_Loc_Undlvd.SelectByAll(), v => v.Order_No == "SR-O1");

            // Two deliveries in February and March 2024 feed the per-month and per-year totals
            // below.
            Db.Exec("insert into out_stk_m(dlv_no,cst_no,dlv_date) values('SR-D1','C910',:d)", ":d", new DateTime(2024, 2, 10));
            Db.Exec("insert into out_stk_m(dlv_no,cst_no,dlv_date) values('SR-D2','C910',:d)", ":d", new DateTime(2024, 3, 10));
            Db.Exec("insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost_amt) values('SR-D1','RPW','RPP','RP2','RP3','RP4','RPF',10,10,100,75)");
            Db.Exec("insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost_amt) values('SR-D2','RPW','RPP','RP2','RP3','RP4','RPF',5,10,50,40)");
            DateTime y1 = new DateTime(2024, 1, 1), y2 = new DateTime(2024, 12, 31);
            // The six -1 arguments are passed as range bounds that no row should fall outside, so
            // every row for C910 is kept.
            View_Loc_Out_Cst total = View_Loc_Out_Cst.SelectBySaleEmp_Date_Total("SR1", "C910", y1, y2, -1, -1, -1, -1, -1, -1).Single();
            // 150 is 100 + 50 from the two delivery lines.
            Assert.Equal(150m, total.Amount);
            // Profit 35 is 150 minus the cost 75 + 40.
            Assert.Equal(35m, total.Profit);
            // 35 / 150 = 23.333…, shown as a percentage rounded to two places.
            Assert.Equal(23.33m, total.Profit_Rate);
            // A lower bound of 200 on the first range argument is above the total of 150, so
            // nothing comes back.
            Assert.Empty(View_Loc_Out_Cst.SelectBySaleEmp_Date_Total("SR1", "C910", y1, y2, 200, -1, -1, -1, -1, -1));
            // The profit rates per delivery are 25 for SR-D1 ((100 − 75) / 100) and 20 for SR-D2
            // ((50 − 40) / 50). Only 25 falls in the 22–30 range.
            Assert.Equal(new[] { 25m }, View_Loc_Out_Cst.SelectBySaleEmp_Date("SR1", null, y1, y2, -1, -1, -1, -1, 22, 30).Select(v => v.Profit_Rate));
            Assert.Equal(150m, View_Loc_Out_Cst.SelectBySaleEmp_Year_Total("SR1", "2024").Single().Amount);
            Assert.Equal(new[] { "2024-02", "2024-03" }, View_Loc_Out_Cst.SelectBySaleEmp_Month_Total("SR1", y1, y2).Select(v => v.c_date).OrderBy(c => c));
            // Months come back as two-digit strings, and index 1 is March, whose only delivery is
            // worth 50.
            Assert.Equal(new[] { "02", "03" }, Evvetia_Fun.SelectBySaleAmount("SR1", "2024").Select(e => e.D_Date));
            Assert.Equal(50m, Evvetia_Fun.SelectBySaleAmount("SR1", "2024")[1].Amount);
            Assert.Contains(Users.SelectBySaleStatistic_SaleEmp(), u => u.EMPNO == "SR1");
            Assert.Contains(Cst_Mast.SelectByAllStart_Star(), c => c.Cst_No == "C910");
            Assert.Contains(Cst_Mast.SelectBySaleStatistciEmp("SR1"), c => c.Cst_No == "C910");

            View_Loc_Out_Product byName = View_Loc_Out_Product.SelectByDateTime_PdcName("RPW", "", "", "", "", "", y1, y2).Single();
            // Both delivery lines have the same product, so quantity adds to 10 + 5 and profit to
            // 25 + 10.
            Assert.Equal(15m, byName.Qty);
            Assert.Equal(35m, byName.Profit);
            Assert.Equal("size RP", View_Loc_Out_Product.SelectByDateTime_PdcName_PdcSize("", "RPP", "", "", "", "", y1, y2).Single().Pdc_Size);
            Assert.Equal("C910", View_Loc_Out_Product.SelectByCstNo_DateTime_PdcName_PdcSize("C910", "", "", "", "", "", "", y1, y2).Single().Cst_No);
            Assert.Equal(150m, View_Loc_Out_Product.SelectByCstNo_DateTime_PdcName("C910", "", "", "", "", "", "RPF", y1, y2).Single().Sum_Amount);
            // The sale history lists each of the two deliveries as its own row.
            Assert.Equal(2, View_Loc_Out_Product.SelectBySale_History("C910", "RPW", "", "", "", "", "", y1, y2).Count);

            Db.Exec("insert into cst_retn_m(retn_no,cst_no,dlv_no,retn_date) values('SR-R1','C910','SR-D1',:d)", ":d", new DateTime(2024, 4, 1));
            // The return is priced at 10 and points back at delivery SR-D1.
            Db.Exec("insert into cst_retn_d(retn_no,pdc_0,qty,amount,cost_amt) values('SR-R1','RPW',1,10,7.5)");
            View_Loc_Back_Cst back = View_Loc_Back_Cst.SelectBySaleEmp_Date("SR1", "C910", y1, y2).Single();
            // Sheet_No on the return report holds the delivery number, not the return number.
            Assert.Equal("SR-D1", back.Sheet_No);
            Assert.Equal(10m, back.Amount);
            // "*" with a null customer asks for all salesmen and customers, and C910's row is then
            // picked out.
            Assert.Equal(10m, View_Loc_Back_Cst.SelectBySaleEmp_Date_Total("*", null, y1, y2).Single(b => b.Cst_No == "C910").Amount);
        }

        [Fact]
        public void Purchase_and_stock_reports()
        {
            Pdc_Info pi = Products.Add("PR");
            Ven_Mast ven = PurchaseJobTests.AddVendor("V920");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var head = new Purchase_M { Pur_No = "PR-P1", ven_mast = ven, Confirm_Mark = "Y" };
            Assert.True(Purchase_M.Insert_Rool(provider, head));
            Assert.True(Purchase_D.Insert_Rool(provider, new Purchase_D { purchase_m = head, Kind_No = 1, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Pur_Qty = 8, Price = 2 }));
            DateTime d1 = DateTime.Today.AddDays(-1), d2 = DateTime.Today.AddDays(1);
            // The purchase date is reset so that the purchase falls inside the
            // yesterday-to-tomorrow window the queries use.
            Db.Exec("update purchase_m set pur_date = kimdate where pur_no = 'PR-P1'");
            // 16 is Pur_Qty 8 times Price 2.
            Assert.Equal(16m, View_Pur_Product.SelectByVen_Date("V920", d1, d2).Single().Amount);
            Assert.Equal("size PR", View_Pur_Product.SelectByVen_Date_Pdc("V920", d1, d2).Single().Pdc_Size);

            Db.Exec("insert into in_stk_m(in_no,ven_no,in_date) values('PR-I1','V920',kimdate)");
            Db.Exec("insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount) values('PR-I1','PRW','PRP','PR2','PR3','PR4','PRF',5,2,10)");
            // The goods receipt is 5 × 2 = 10 and is read through several groupings of the same
            // receipt line.
            Assert.Equal(10m, View_Pur_In_Product.SelectByVen_Date_PdcInfo("V920", d1, d2).Single(v => v.Ven_No == "V920").Amount);
            Assert.Equal(5m, View_Pur_In_Product.SelectByVen_Date("V920", d1, d2).Single(v => v.Ven_No == "V920").Qty);
            Assert.Equal("PR-I1", View_Pur_In_Product.SelectByVen_Date_InNo("V920", d1, d2).Single(v => v.Ven_No == "V920").Sheet_No);
            Assert.Contains(View_Pur_In_Product.SelectByPdcName_Pdc("V920", d1, d2), v => v.Qty == 5m);
            Assert.Contains(View_Pur_In_Product.SelectByPdcName_Pdc_Size("V920", d1, d2), v => v.Pdc_Size == "size PR");

            Db.Exec("insert into ven_retn_m(retn_no,ven_no,retn_date) values('PR-R1','V920',kimdate)");
            Db.Exec("insert into ven_retn_d(retn_no,pdc_0,qty,amount) values('PR-R1','PRW',1,2)");
            // The vendor return of amount 2 is found by date alone and then narrowed to V920.
            Assert.Equal(2m, View_pur_back_Ven.SelectByDate(d1, d2).Single(v => v.Ven_No == "V920").Amount);

            // A safety quantity of 20 is set above what is available, so the product should show
            // up in the stock warning.
            Assert.True(Pdc_Info.Update_Pdc_SafeQty("PRW", "PRP", "PR2", "PR3", "PR4", "PRF", 20));
            // Stock on hand becomes 6.
            Assert.True(Stk_M.Insert(new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 6 }));
            View_Stk_Warning warning = View_Stk_Warning.SelectAll_NoQty().Single(w => w.Pdc_0 == "PRW");
            Assert.Equal(8m, warning.Purchase_Qty);
            // 14 is the stock 6 plus the 8 still on the open purchase order. Since 14 is below the
            // safety quantity of 20, the product is listed.
            Assert.Equal(14m, warning.V_Qty);
            Assert.Single(View_Stk_Warning.SelectAll_NoQty_pdc_1("PRP"));
            Assert.Single(View_Stk_Warning.SelectAll_SQL("PRW", "", "", "", "", "PRF"));
            Assert.Contains(View_Stk_Warning.SelectAll(), w => w.Pdc_0 == "PRW");
            // A safety quantity of 10, below the 14 available, takes the product off the warning
            // list.
            Assert.True(Pdc_Info.Update_Pdc_SafeQty("PRW", "PRP", "PR2", "PR3", "PR4", "PRF", 10));
            Assert.DoesNotContain(View_Stk_Warning.SelectAll_NoQty(), w => w.Pdc_0 == "PRW");

            CustomerJobTests.AddCustomer("C920", "E1");
            Db.Exec("insert into loc_orde_m(order_no,cst_no) values('PR-O','C920')");
            // An open order line with 4 reserved and 1 stocked-up, and not yet delivered, supplies
            // the reserved figures read next.
            Db.Exec("insert into loc_orde_d(order_no,kind_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty,stockup_qty,dlvd_mark) values('PR-O',1,'PRW','PRP','PR2','PR3','PR4','PRF',4,1,'N')");
            View_Pdf_UseQty use = View_Pdf_UseQty.SelectpdcStkinfo("PRW", "PRP", "PR2", "PR3", "PR4", "PRF");
            // Qty is the stock of 6 inserted above, while reserved and stocked-up come from the
            // order line.
            Assert.Equal(6m, use.Qty);
            Assert.Equal(4m, use.Rsv_Qty);
            Assert.Equal(1m, use.StockUp_Qty);
            Assert.Equal(0m, use.Req_Qty);
            // The usage record read above is passed back in as the product key to find the order
            // line and the purchase line that hold this product.
            Assert.Single(Loc_Orde_D.SelectByPrdNo(use));
            Assert.Single(Purchase_D.SelectByUnInput_PrdNo(use));
            Assert.Single(View_Loc_Out_Product.SelectByLodOrde_Unfinish_Pdcinfo(use), v => v.Sheet_No == "PR-O");
        }
    }
}
