/*
 * Tests for accounts payable against the shared test database. They cover returns to vendors, the
 * vendor ledger with its aging and balance rows, and vendor invoices moving from pending to
 * applied. Each test makes its own vendor through PurchaseJobTests.AddVendor and passes an
 * IDataProvider to the Rool and provider-taking methods. Confirmation and backdating are done with
 * SQL text given to Db.Exec, and the date windows run from yesterday to tomorrow so rows written
 * today fall inside them.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.Finance;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class PayableJobTests
    {
        [Fact]
        public void Returns_to_vendors_move_from_unchecked_to_invoiced()
        {
            Pdc_Info pi = Products.Add("VR");
            Ven_Mast ven = PurchaseJobTests.AddVendor("V400");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // A return is saved as a head (M), its lines (D) and a C row, all through the same
            // provider. The sums below are read back from the saved lines.
            var head = new Ven_Retn_M { Retn_No = "VR400", In_No = "IN400", ven_mast = ven, Retn_Emp = "E1", Retn_Date = DateTime.Today };
            Assert.True(Ven_Retn_M.Insert_Rool(provider, head));
            Assert.True(Ven_Retn_D.Insert_Rool(provider, new Ven_Retn_D { ven_retn_m = head, Pdc_0 = "VRW", Pdc_1 = "VRP", Pdc_2 = "VR2", Pdc_3 = "VR3", Pdc_4 = "VR4", Fin_No = "VRF", Store_No = "S1", Qty = 2, Price = 3, Amount = 6 }));
            Assert.True(Ven_Retn_C.Insert_Rool(provider, new Ven_Retn_C { ven_retn_m = head, Process = "Y" }));
            DateTime d1 = DateTime.Today.AddDays(-1), d2 = DateTime.Today.AddDays(1);
            // Sum_Amount is expected to total the lines' Amount, here one line of 2 × 3 = 6.
            Assert.Equal(6m, Ven_Retn_M.SelectByUnCheck("V400", d1, d2).Single().Sum_Amount);
            Assert.Equal(6m, Ven_Retn_M.SelectByRetn_No("VR400").Sum_Amount);
            Assert.Single(Ven_Retn_M.SelectByIn_No("IN400"));
            Assert.Single(Ven_Retn_M.SelectByVenNo_Date("V400", d1, d2));
            Assert.Equal("S1", Ven_Retn_D.SelectByRetnNo("VR400").Single().Store_No);

            head.Voucher_No = "VV1";
            Assert.True(Ven_Retn_M.Update_Rool(provider, head));
            // Setting confirm_mark to 'Y' moves the return from the unchecked list to the
            // checked-but-not-invoiced list.
            Db.Exec("update ven_retn_m set confirm_mark = 'Y' where retn_no = 'VR400'");
            Assert.Empty(Ven_Retn_M.SelectByUnCheck("V400", d1, d2));
            Assert.Single(Ven_Retn_M.SelectByCheck_Unvoice("V400", d1, d2));
            // The invoice's Sheet_No is the return number and its Amount is negative. Once it
            // exists, the return leaves the uninvoiced list and shows VI400 in the invoiced list.
            Assert.True(Vend_Invoice.Insert_Rool(provider, new Vend_Invoice { Sheet_No = "VR400", Voucher_No = "VV1", Invoice_No = "VI400", Invoice_Date = DateTime.Today, Amount = -6, ven_mast = ven }));
            Assert.Empty(Ven_Retn_M.SelectByCheck_Unvoice("V400", d1, d2));
            Assert.Equal("VI400", Ven_Retn_M.SelectByCheck_Voice("V400", d1, d2).Single().Invoice_No);
        }

        [Fact]
        public void Payables_age_and_balance_per_vendor()
        {
            Ven_Mast ven = PurchaseJobTests.AddVendor("V500");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // In the ledger rows, positive amounts raise what is owed and the negative P2 payment
            // lowers it. The state strings are what SelectByVen_State filters on.
            Assert.True(Vend_Account_D.Insert(provider, new Vend_Account_D { ven_mast = ven, Account_State = "出账", Sheet_No = "P1", Amount = 80, Edit_Emp = "E1" }));
            Assert.True(Vend_Account_D.Insert(provider, new Vend_Account_D { ven_mast = ven, Account_State = "付款", Sheet_No = "P2", Amount = -30, Pay_Date = DateTime.Today, CheckOut_Date = DateTime.Today }));
            Assert.True(Vend_Account_D.Insert(provider, new Vend_Account_D { ven_mast = ven, Account_State = "出账", Sheet_No = "P3", Amount = 15 }));
            // Moving P3's date_time back 70 days puts it in an older aging bucket than P1 and P2.
            Db.Exec("update vend_account_d set date_time = date_time - interval 70 day where sheet_no = 'P3'");
            Assert.Equal(DateTime.Today, Vend_Account_D.SelectBySheetNo("P2").Pay_Date);
            // An unset Pay_Date is expected to come back as DateTime.MinValue, not null.
            Assert.Equal(DateTime.MinValue, Vend_Account_D.SelectBySheetNo("P1").Pay_Date);
            Fin_Ven_Stock aging = Fin_Ven_Stock.SelectByAll().Single(a => a.ven_mast.Ven_No == "V500");
            // The recent rows net 80 − 30 = 50 in M30, and the backdated P3 alone gives M90 = 15.
            Assert.Equal(50m, aging.M30);
            Assert.Equal(15m, aging.M90);

            Vend_Account_D p3 = Vend_Account_D.SelectBySheetNo("P3");
            // Marking P3 checked with a checkout date removes it from aging, so M90 falls to 0.
            p3.Check_Mark = "Y"; p3.CheckOut_Date = DateTime.Today;
            Assert.True(Vend_Account_D.Update(p3));
            Assert.Equal(0m, Fin_Ven_Stock.SelectByAll().Single(a => a.ven_mast.Ven_No == "V500").M90);
            Assert.Equal(3, Vend_Account_D.SelectByVenNo("V500").Count);
            Assert.Equal(2, Vend_Account_D.SelectByVen_State("V500", "出账").Count);
            // Only two rows fall in the window, because P3's date was moved 70 days back.
            Assert.Equal(2, Vend_Account_D.SelectByVen_Date("V500", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Count);
            Assert.True(Vend_Account_D.Delete("P2"));
            Assert.False(Vend_Account_D.Delete("P2"));

            // Update must overwrite Total and add Return on the same vendor row. The read-back
            // expects 65 and 2.
            var balance = new Vend_Account_S { ven_mast = ven, Sys_Init = 5, Income = 10, Total = 95, Edit_Emp = "E1" };
            Assert.True(Vend_Account_S.Insert_Rool(provider, balance));
            balance.Total = 65; balance.Return = 2;
            Assert.True(Vend_Account_S.Update(provider, balance));
            Assert.Equal(65m, Vend_Account_S.SelectByVenNo("V500").Total);
            Assert.Equal(2m, Vend_Account_S.SelectByVenNo("V500").Return);
            Assert.Contains(Vend_Account_S.SelectByAll(), s => s.ven_mast.Ven_No == "V500");
            Assert.True(Vend_Account_H.Insert(new Vend_Account_H { ven_mast = ven, Year_Month = "202406", Last_Total = 1, Curr_Total = 65 }));
            Assert.Equal(65m, Vend_Account_H.SelectByYearMonth("202406").Single().Curr_Total);

            // Only P1 comes back for V500. P2 is a payment and P3 lies outside the window. A null
            // vendor number searches every vendor, so P1 appears among them.
            var rows = Vend_Invoice.SelectByInvoice_Custaccount("V500", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            Assert.Equal(new[] { "P1" }, rows.Select(r => r.Sheet_No));
            Assert.Single(Vend_Invoice.SelectByInvoice_Custaccount(null, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)), r => r.Sheet_No == "P1");
        }

        [Fact]
        public void Vendor_invoices_are_applied_and_removed()
        {
            Ven_Mast ven = PurchaseJobTests.AddVendor("V600");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            Db.Exec("insert into in_stk_m(in_no,ven_no) values('IN600','V600')");
            // Voucher_No "*" marks the invoice as not yet applied. SelectBySheetNo_Un finds it by
            // sheet number until Update_Rool fills in the invoice.
            Assert.True(Vend_Invoice.Insert_Rool_Un(provider, new Vend_Invoice { Sheet_No = "IN600", Voucher_No = "*", Amount = 50, ven_mast = ven }));
            Assert.Equal(50m, Vend_Invoice.SelectBySheetNo_Un("IN600").Amount);
            // Applying the invoice sets the number, date and final amount. The pending "*" row
            // then no longer exists, so SelectBySheetNo_Un returns null.
            Assert.True(Vend_Invoice.Update_Rool(provider, new Vend_Invoice { Sheet_No = "IN600", Voucher_No = "VC600", Invoice_No = "VI600", Invoice_Date = new DateTime(2024, 7, 1), Amount = 48 }));
            Assert.Null(Vend_Invoice.SelectBySheetNo_Un("IN600"));
            Vend_Invoice applied = Vend_Invoice.SelectBySheetNo_InvoceNo("IN600", "VI600");
            Assert.Equal(48m, applied.Amount);
            // Voucher_Date was never supplied, yet today is expected, so the update stamps it.
            // Ven_Abbr comes from the vendor that AddVendor created.
            Assert.Equal(DateTime.Today, applied.Voucher_Date);
            Assert.Equal("vabbrV600", applied.ven_mast.Ven_Abbr);
            Assert.Single(Vend_Invoice.SelectBySheetNo("IN600"));
            Assert.Single(Vend_Invoice.SelectByInvoiceNo("VI600"));
            Assert.Contains(Vend_Invoice.SelectByAll(), i => i.Invoice_No == "VI600");
            Assert.Equal(48m, Vend_Invoice.SelectByInvoice_Custaccount("V600", new DateTime(2024, 6, 1), new DateTime(2024, 7, 31)).Single().Amount);
            // Delete_Rool removes by sheet and voucher pair through the provider, while Delete
            // removes by invoice number and leaves IN600 with no invoices.
            Assert.True(Vend_Invoice.Insert_Rool(provider, new Vend_Invoice { Sheet_No = "IN601", Voucher_No = "VC601", Invoice_No = "VI601", Amount = 1, ven_mast = ven }));
            Assert.True(Vend_Invoice.Delete_Rool(provider, "IN601", "VC601"));
            Assert.True(Vend_Invoice.Delete("VI600"));
            Assert.Empty(Vend_Invoice.SelectBySheetNo("IN600"));
        }
    }
}
