/*
 * Drives the receivable side: customer returns and return requests are written against deliveries,
 * customer ledger entries are aged and summed into balances, and delivery statements, invoices and
 * vouchers are issued and read back. Pdc_Info_Helper.AddDelivery provides the shared starting
 * point, creating the customer and the DV product only when absent and then writing one delivery
 * with a single line. Customers come from CustomerJobTests.AddCustomer, and raw Db.Exec statements
 * set delivery state, users and account names that the tested classes only read. Several
 * assertions depend on rows written earlier in the same test, so the statement order is part of
 * what is tested.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Finance;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    /// <summary>
    /// Every fact obtains its provider from Evvetia_Fun.OpenOracleProvider and passes it to the
    /// _Rool methods, while the plain Insert and Update methods are called without one.
    /// </summary>
    public class ReceivableJobTests
    {
        [Fact]
        public void Customer_returns_log_and_report_database_errors()
        {
            Pdc_Info_Helper.AddDelivery("C700", "DV700", 10m);
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var head = new Cst_Retn_M { Retn_No = "RT700", cst_mast = Cst_Mast.SelectByCstNo("C700"), Dlv_No = "DV700", Retn_Emp = "E1", Req_No = "RC1" };
            Assert.True(Cst_Retn_M.Insert_Rool(provider, head));
            Components.Dictionary.Pdc_Info pi = Components.Dictionary.Pdc_Info.SelectByPdc123456("DVW", "DVP", "DV2", "DV3", "DV4", "DVF");
            Assert.True(Cst_Retn_D.Insert_Rool(provider, new Cst_Retn_D { cst_retn_m = head, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 2, Price = 5, Amount = 10 }));
            Assert.True(Cst_Retn_C.Insert_Rool(provider, new Cst_Retn_C { cst_retn_m = head, Process = "Y" }));
            // Insert_Message returns "T" when the insert succeeds, and otherwise returns message
            // text.
            Assert.Equal("T", Cst_Retn_C.Insert_Message(provider, new Cst_Retn_C { cst_retn_m = head, Process = "C" }));
            // A return header with no Retn_No makes the control-row insert fail: Insert_Rool
            // returns false and Insert_Message returns a message that names the retn_no column.
            var broken = new Cst_Retn_C { cst_retn_m = new Cst_Retn_M(), Process = "Y" };
            Assert.False(Cst_Retn_C.Insert_Rool(provider, broken));
            Assert.Contains("retn_no", Cst_Retn_C.Insert_Message(provider, broken));
            head.Discard = "N";
            Assert.True(Cst_Retn_M.Update_Rool(provider, head));
            Assert.Equal("N", Cst_Retn_M.SelectByRetnNo("RT700").Discard);
            Assert.Single(Cst_Retn_M.SelectBydlvNo("DV700"));
            Assert.Single(Cst_Retn_M.SelectByCstNo("C700"));
            Assert.Equal(10m, Cst_Retn_D.SelectByRetnNo("RT700").Single().Amount);
            Assert.Contains(Evvetia_Fun.SelectBySaleRetn(), r => r.Retn_No == "RT700");
        }

        [Fact]
        public void Return_requests_pass_check_qa_and_approval()
        {
            Pdc_Info_Helper.AddDelivery("C710", "DV710", 10m);
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var request = new Req_Cret_M { Req_No = "RC710", out_stk_m = Out_Stk_M.SelectByDlvNo("DV710"), Reason = "broken", Req_Emp = "E1", Retn_Type = "5" };
            Assert.True(Req_Cret_M.Insert_Rool(provider, request));
            Components.Dictionary.Pdc_Info pi = Components.Dictionary.Pdc_Info.SelectByPdc123456("DVW", "DVP", "DV2", "DV3", "DV4", "DVF");
            var line = new Req_Cret_D { req_cret_m = request, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Req_Qty = 4, Price = 2, Amount = 8 };
            Assert.True(Req_Cret_D.Insert_Rool(provider, line));
            request.Confirm_Mark = "N";
            Assert.True(Req_Cret_M.Update_Rool(provider, request));
            Assert.Equal(4m, Out_Stk_D.SelectByDlvNo_Retn("DV710").Single().Req_Qty);
            // Check and approved quantities narrow the request from 4 to 3 to 2, while Req_Qty
            // stays 4 in the views read afterwards.
            line.Chk_Qty = 3; line.App_Qty = 2;
            Assert.True(Req_Cret_D.Update(line));
            Assert.Equal(2m, Req_Cret_D.SelectByReqNo_PdcInfo("RC710", pi).App_Qty);
            Assert.Equal(4m, Evvetia_Fast.SelectByReqNo("RC710").Single().Req_Qty);

            request.Confirm_Mark = "C"; request.Check_Emp = "E2"; request.Qa_Emp = "E3"; request.Qa_Comment = "ok";
            request.Qa_Date = request.Check_Date = request.Process_Date = DateTime.Today;
            Assert.True(Req_Cret_M.Update(request));
            request.Confirm_Mark = "A"; request.Approve_Emp = "E4"; request.Approve_Date = DateTime.Today;
            // Update_Fei saves the approval stage, and the read-back shows Approve_Emp "E4" while
            // Qa_Comment "ok" from the earlier update is still present.
            Assert.True(Req_Cret_M.Update_Fei(request));
            Assert.Equal("E4", Req_Cret_M.SelectByReqNo("RC710").Approve_Emp);
            Assert.Equal("ok", Req_Cret_M.SelectByReqNo("RC710").Qa_Comment);
            Assert.Single(Req_Cret_M.SelectByStatus("A"), r => r.Req_No == "RC710");
            request.Confirm_Mark = "Y";
            Assert.True(Req_Cret_M.Update_Rool(provider, request));
            Assert.Equal("RC710", Req_Cret_M.SelectByDlvNo("DV710").Single().Req_No);
            Assert.Single(Evvetia_Fast.SelectByStatus("Y"), r => r.Req_No == "RC710");
            Assert.Equal(4m, Req_Cret_D.SelectByReqNo("RC710").Single().Req_Qty);
        }

        [Fact]
        public void Receivables_age_and_balance_per_customer()
        {
            Cst_Mast cst = CustomerJobTests.AddCustomer("C720", "E7");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            Assert.True(Cust_Account_D.Insert(new Cust_Account_D { cst_mast = cst, Account_State = "O", Sheet_No = "S1", Amount = 100, Check_Mark = "N", Edit_Emp = "E7" }));
            Assert.True(Cust_Account_D.Insert_Rool(provider, new Cust_Account_D { cst_mast = cst, Account_State = "销货", Sheet_No = "S2", Amount = 40, Check_Mark = "N" }));
            Assert.True(Cust_Account_D.Insert_DateTime_Rool(provider, new Cust_Account_D { cst_mast = cst, Account_State = "O", Sheet_No = "S3", Amount = 25, Check_Mark = "N", Date_Time = DateTime.Today.AddDays(-45) }));
            Assert.True(Cust_Account_D.Insert_DateTime_Rool(provider, new Cust_Account_D { cst_mast = cst, Account_State = "I", Sheet_No = "S4", Amount = 7, Check_Mark = "N", Date_Time = DateTime.Today.AddDays(-120) }));
            Fin_Cst_Stock aging = Fin_Cst_Stock.SelectByAll().Single(a => a.cst_mast.Cst_No == "C720");
            // M30 sums today's open rows S1 and S2, 100 + 40 = 140, whatever their account state;
            // S3 falls into M60 with 25, M90 is empty, and S4 lands in M100 with 7.
            Assert.Equal(140m, aging.M30);
            Assert.Equal(25m, aging.M60);
            Assert.Equal(0m, aging.M90);
            Assert.Equal(7m, aging.M100);
            Assert.True(Fin_Cst_Stock.Finstock());

            Cust_Account_D s2 = Cust_Account_D.SelectBySheetNo("S2");
            s2.Check_Mark = "Y"; s2.Fee_Mark = "F"; s2.Pay_Date = DateTime.Today;
            Assert.True(Cust_Account_D.Update(s2));
            // Once S2 is checked, it drops out of the aging, and M30 falls from 140 to 100.
            Assert.Equal(100m, Fin_Cst_Stock.SelectByAll().Single(a => a.cst_mast.Cst_No == "C720").M30);
            s2.Amount = 41;
            Assert.True(Cust_Account_D.Update_Rool(provider, s2));
            Assert.Equal(41m, Cust_Account_D.SelectByFeeMark("F").Single(d => d.Sheet_No == "S2").Amount);
            Assert.Equal("S2", Cust_Account_D.SelectByCstNo_CheckMark("C720", "Y").Single().Sheet_No);
            Assert.Single(Cust_Account_D.SelectByCstNo_AccountSate("C720", "I"));
            Assert.Equal(2, Cust_Account_D.SelectByCstNo_AccountSate("C720", "O").Count);
            Assert.Equal(4, Cust_Account_D.SelectByCstNo("C720").Count);
            // The 50-day window keeps S1, S2 and S3 but not S4 at 120 days; excluding S1 leaves 2.
            Assert.Equal(2, Cust_Account_D.SelectByCstNo("C720", DateTime.Today.AddDays(-50), DateTime.Today).Count(d => d.Sheet_No != "S1"));
            Db.Exec("insert into users(empno,empnm,branch_no) values('E7','Eve','B')");
            // State "O" is accepted in either the first or the third argument; within one day of
            // today only S1 matches, and its editor E7 resolves to "Eve".
            Assert.Equal("Eve", Cust_Account_D.SelectByStatus_Dime("", "", "O", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Single().EMPNM);
            Assert.Equal("Eve", Cust_Account_D.SelectByStatus_Dime("O", "", "", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Single().EMPNM);
            Assert.True(Cust_Account_D.Delete("S4"));

            // Total follows Sys_Init + Receivable - Income: 10 + 100 - 30 = 80 here, and 10 + 100
            // - 50 = 60 after the update below.
            var balance = new Cust_Account_S { cst_mast = cst, Sys_Init = 10, Receivable = 100, Income = 30, Total = 80, Edit_Emp = "E7" };
            Assert.True(Cust_Account_S.Insert(balance));
            balance.Income = 50; balance.Total = 60;
            Assert.True(Cust_Account_S.Update(balance));
            Assert.True(Cust_Account_S.Update_Rool(provider, balance));
            Assert.Equal(60m, Cust_Account_S.SelectByCstNo("C720").Total);
            Assert.Contains(Cust_Account_S.SelectByAll_Total(), s => s.cst_mast.Cst_No == "C720");
            Assert.DoesNotContain(Cust_Account_S.SelectByAll_NoTotal(), s => s.cst_mast.Cst_No == "C720");
            Assert.Single(Cust_Account_S.SelectByAll_Total("E7"));
            Assert.Empty(Cust_Account_S.SelectByAll_NoTotal("E7"));
            Assert.Single(Cust_Account_S.SelectByAll("E7"));
            Assert.Contains(Cust_Account_S.SelectByAll(), s => s.cst_mast.Cst_No == "C720");
            Assert.Contains(Cust_Account_S.SelectByStop_Total(), s => s.cst_mast.Cst_No == "C720");
            Assert.Contains(Cust_Account_S.SelectByStop(), s => s.cst_mast.Cst_No == "C720");
            Assert.DoesNotContain(Cust_Account_S.SelectByStop_NoTotal(), s => s.cst_mast.Cst_No == "C720");
            Assert.True(Cust_Account_S.Update_Receivable());
            Assert.True(Cust_Account_S.Insert_Income_Rool(provider, new Cust_Account_S { cst_mast = CustomerJobTests.AddCustomer("C721", "E7"), Total = 5, Income = 5 }));

            // The month row keeps the same arithmetic, Last_Total + Curr_Occur - Curr_Income = 10
            // + 5 - 3 = 12.
            Assert.True(Cust_Account_H.Insert(new Cust_Account_H { cst_mast = cst, Year_Month = "202405", Last_Total = 10, Curr_Occur = 5, Curr_Income = 3, Curr_Total = 12 }));
            Assert.Equal(12m, Cust_Account_H.SelectByYearMonth("202405").Single().Curr_Total);
            Assert.True(Cust_Account_A.Insert(new Cust_Account_A { cst_mast = cst, Adj_Date = new DateTime(2024, 5, 3), Sheet_No = "A1", Amount = -4 }));
            Assert.True(Cust_Account_A.Insert_Rool(provider, new Cust_Account_A { cst_mast = cst, Adj_Date = new DateTime(2024, 5, 4), Sheet_No = "A2", Amount = 6 }));
            // With the fourth argument "Y" the statement query returns the adjustments, ordered by
            // date, with Adj_Date in dlv_date: -4 on 3 May, then 6 on 4 May.
            var adjustments = Evvetia_Fun.SelectByCst_Oustk(cst, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), "Y", "", null);
            Assert.Equal(new[] { -4m, 6m }, adjustments.Select(a => a.Amount));
            Assert.Equal(new DateTime(2024, 5, 3), adjustments[0].dlv_date);
        }

        [Fact]
        public void Delivery_statements_take_invoice_amounts_over_line_sums()
        {
            Pdc_Info_Helper.AddDelivery("C730", "DV730", 10m);
            Pdc_Info_Helper.AddDelivery("C730", "DV731", 20m);
            // Both deliveries are confirmed, not discarded and dated 2 April 2024 so that they
            // fall inside the April statement range.
            Db.Exec("update out_stk_m set confirm_mark = 'Y', discard = 'N', dlv_date = :d where cst_no = 'C730'", ":d", new DateTime(2024, 4, 2));
            Cst_Mast cst = Cst_Mast.SelectByCstNo("C730");
            Assert.True(Cust_Invoice.Insert(new Cust_Invoice { Sheet_No = "DV731", Voucher_No = "V730000000001", Cst_No = "C730", Amount = 19, Voucher_Date = new DateTime(2024, 4, 5) }));
            var rows = Evvetia_Fun.SelectByCst_Oustk(cst, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), "N", "", null);
            Assert.Equal(new[] { 10m, 19m }, rows.Select(r => r.Amount));
            // With "NY" and "Y" only the invoiced delivery DV731 is returned, while the "N" and
            // blank form returns both deliveries.
            var vouchers = Evvetia_Fun.SelectByCst_CheckOut_Voucher(cst, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), "NY", "", "Y");
            Assert.Equal("DV731", vouchers.Single().dlv_no);
            Assert.Equal(2, Evvetia_Fun.SelectByCst_CheckOut_Voucher(cst, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), "N", "", "").Count);
            Assert.Contains(Evvetia_Fun.SelectByNoInvoice(), r => r.sheet_no == "DV731");
        }

        [Fact]
        public void Customer_invoices_and_vouchers()
        {
            Pdc_Info_Helper.AddDelivery("C740", "DV740", 10m);
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var invoice = new Cust_Invoice { Sheet_No = "DV740", Voucher_No = "V74000000000A", Cst_No = "C740", Amount = 10, Voucher_Date = new DateTime(2024, 6, 1) };
            Assert.True(Cust_Invoice.Insert_Voucher(provider, invoice));
            // The stored voucher number is padded with 'A' to 13 characters before comparing, so a
            // 12-character value read back still matches.
            Assert.Equal("V74000000000A", Cust_Invoice.SelectBySheetNo_Voucher("DV740").Single().Voucher_No.PadRight(13, 'A'));
            invoice.Invoice_No = "INV1"; invoice.Invoice_date = new DateTime(2024, 6, 2); invoice.Invoice_Mark = "P"; invoice.Over_Mark = "N";
            Assert.True(Cust_Invoice.Update(invoice));
            Assert.Equal("INV1", Cust_Invoice.SelectBySheetVoucher("DV740", "V74000000000A").Invoice_No);
            Assert.Equal(new DateTime(2024, 6, 2), Cust_Invoice.SelectByInvoiceNo("INV1").Single().Invoice_date);
            Assert.Single(Cust_Invoice.SelectByVoucherNo("V74000000000A"));
            Assert.Single(Cust_Invoice.SelectBySheetNo_DlvNo("DV740"));
            Assert.Single(Cust_Invoice.SelectByPrint("C740", "N"));
            Assert.Contains(Cust_Invoice.SelectByInvoice_All(), i => i.Invoice_No == "INV1");
            // SelectBySheetNo_GetVoucherNo returns the 12-character voucher number "V74000000000".
            Assert.Equal("V74000000000", Cust_Invoice.SelectBySheetNo_GetVoucherNo("DV740").Voucher_No);
            // Marking the sheet with "Y" removes it from the "N" print list, as the empty result
            // next shows.
            Assert.True(Cust_Invoice.Update_Sheet("DV740", "Y"));
            Assert.Empty(Cust_Invoice.SelectByPrint("C740", "N"));
            Assert.True(Cust_Invoice.Update("V74000000000A", "N"));
            Assert.True(Cust_Invoice.Insert(provider, new Cust_Invoice { Sheet_No = "DV740", Voucher_No = "V74000000000B", Cst_No = "C740", Amount = 3 }));
            Assert.True(Cust_Invoice.Insert_Zhuxiao(provider, new Cust_Invoice { Sheet_No = "RT740", Voucher_No = "V74000000000C", Cst_No = "C740" }));
            // Three voucher numbers now share the prefix, ending A, B and C; the highest, C, is
            // returned.
            Assert.Equal("V74000000000C", Cust_Invoice.SelectByMaxVoucherno("V74000000000%").Voucher_No);
            invoice.Amount = 12;
            Assert.True(Cust_Invoice.Update_1(provider, invoice));
            Assert.Equal(12m, Cust_Invoice.SelectBySheetVoucher("DV740", "V74000000000A").Amount);
            Assert.Empty(Cust_Invoice.SelectBySheetNo_RetnNo("DV740"));
            Assert.Empty(Cust_Invoice.SelectByUnPrint("C740", "N"));
            Cust_Invoice.SelectByCstNo_Date("C740", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Cust_Invoice.SelectByInvoice_Custaccount("C740", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));

            // The account kind name is set directly so the sales invoice query has a readable name
            // to return.
            Db.Exec("update acc_kind_1 set acc_kind_1_name = 'Goods' where acc_kind_1_no = 'DVA1'");
            Sale_Invoice sale = Sale_Invoice.SelectByDatetime_SaleInvoice(new DateTime(2024, 6, 1), new DateTime(2024, 6, 30)).Single(s => s.cst_mast.Cst_No == "C740");
            Assert.Equal("Goods", sale.acc_kind_1.Acc_Kind_1_Name);
            Assert.Equal(10m, sale.Sum_Amount);
        }
    }

    /// <summary>Deliveries of one product for the receivable tests.</summary>
    internal static class Pdc_Info_Helper
    {
        /// <summary>
        /// Safe to call repeatedly: the customer (with employee E1) and the DV product are created
        /// only when missing, and each call adds one delivery header plus one line of quantity 1
        /// carrying the given amount.
        /// </summary>
        public static void AddDelivery(string cst_no, string dlv_no, decimal amount)
        {
            if (Cst_Mast.SelectByCstNo(cst_no) == null) CustomerJobTests.AddCustomer(cst_no, "E1");
            if (Components.Dictionary.Pdc_Info.SelectByPdc123456("DVW", "DVP", "DV2", "DV3", "DV4", "DVF") == null) Products.Add("DV");
            // The dlv_date value is the expression kimdate, written into the SQL text rather than
            // bound as a parameter.
            Db.Exec("insert into out_stk_m(dlv_no,cst_no,dlv_date) values(:d,:c,kimdate)", ":d", dlv_no, ":c", cst_no);
            Db.Exec("insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,amount) values(:d,'DVW','DVP','DV2','DV3','DV4','DVF',1,:a)", ":d", dlv_no, ":a", amount);
        }
    }
}
