/*
 * Covers the purchasing side: vendors are created, renamed, stopped and searched; purchase orders
 * are entered with lines, confirmed, received in part and closed; and goods-received sheets are
 * posted, topped up, checked against vendor invoices and dated. Header and line rows are written
 * through a provider from Evvetia_Fun.OpenOracleProvider, while direct Db.Exec statements fill
 * tables and columns the classes do not write (users, vendor accounts, invoices, dates).
 * Quantities on purchase lines feed Evvetia_Fun.Read_qty, so the order of insert, update and
 * read-back matters for the expected numbers. Headers must exist before the lines that point to
 * them, and deletion runs lines first, then header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    /// <summary>
    /// AddVendor is reused by other test classes to obtain a vendor with a known abbreviation
    /// "vabbr" + number, 30 pay days and Stop "N".
    /// </summary>
    public class PurchaseJobTests
    {
        /// <summary>
        /// Asserts the insert succeeded before returning, so a caller never receives a vendor
        /// object that was not stored.
        /// </summary>
        internal static Ven_Mast AddVendor(string no)
        {
            var ven = new Ven_Mast { Ven_No = no, Ven_Name = "Vendor " + no, Ven_Abbr = "vabbr" + no, Stop = "N", Pay_Days = 30 };
            Assert.True(Ven_Mast.Insert_Rool(Evvetia_Fun.OpenOracleProvider(), ven));
            return ven;
        }

        [Fact]
        public void Vendors_are_kept_stopped_and_searched()
        {
            Ven_Mast ven = AddVendor("V100");
            AddVendor("V101");
            ven.Ven_Name = "Renamed"; ven.Stop = "Y";
            Assert.True(Ven_Mast.Update(ven));
            Assert.Equal("Renamed", Ven_Mast.SelectByVenNo("V100").Ven_Name);
            // The vendor was stopped by setting Stop to "Y" and saving it through Update.
            Assert.Contains(Ven_Mast.SelectByStop(), v => v.Ven_No == "V100");
            // Setting stop to null directly shows that SelectByStop also returns vendors whose
            // stop column is null, not only those marked "Y".
            Db.Exec("update ven_mast set stop = null where ven_no = 'V101'");
            Assert.Contains(Ven_Mast.SelectByStop(), v => v.Ven_No == "V101");
            Assert.DoesNotContain(Ven_Mast.SelectByStart(), v => v.Ven_No == "V100");
            // SelectByAll returns the abbreviation combined with the vendor number, so "vabbrV100"
            // comes back as "V100    vabbrV100".
            Assert.Equal("V100    vabbrV100", Ven_Mast.SelectByAll().Single(v => v.Ven_No == "V100").Ven_Abbr);
            Assert.Contains(Ven_Mast.SelectByAll_Star(), v => v.Ven_No == "*");
            // The pattern is matched against the abbreviation, not the vendor number; it fits both
            // V100 and V101, and the single-row form is expected to return V100 while the list
            // form returns both.
            Assert.Equal("V100", Ven_Mast.SelectByLikeVenNo("vabbrV10%").Ven_No);
            Assert.Equal(2, Ven_Mast.SelectByLikeVenNo_All("vabbrV10%").Count);
            // A vendor account total row is what makes V100 appear in
            // SelectByVenAccount_S_Venmast.
            Db.Exec("insert into vend_account_s(ven_no,total) values('V100',5)");
            Assert.Single(Ven_Mast.SelectByVenAccount_S_Venmast(), v => v.Ven_No == "V100");
            Assert.Contains(Ven_Mast.SelectByAll_Purchase(), v => v.Ven_No == "V100");
            Db.Exec("insert into users(empno,empnm,branch_no) values('D1','Dee','B')");
            Db.Exec("insert into users(empno,empnm,branch_no) values('D2','Dan','B')");
            // The entry is dated 5 March 2024 and edited by D1, so the March range with state "P"
            // yields one row whose EMPNM resolves to "Dee" through the users table.
            Db.Exec("insert into vend_account_d(ven_no,sheet_no,amount,account_state,date_time,edit_emp) values('V100','VS1',10,'P',:d,'D1')", ":d", new DateTime(2024, 3, 5));
            Assert.Equal("Dee", Evvetia_Fun.SelectByVend_Status_Dime("P", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)).Single().EMPNM);
            Assert.True(Ven_Mast.Delete("V101"));
            // Deleting an already deleted vendor returns false, so Delete reports whether a row
            // was actually removed.
            Assert.False(Ven_Mast.Delete("V101"));
        }

        [Fact]
        public void Purchase_orders_are_entered_received_and_closed()
        {
            Pdc_Info pi = Products.Add("PU");
            Ven_Mast ven = AddVendor("V200");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var head = new Purchase_M { Pur_No = "PO200", ven_mast = ven, Dlv_date = new DateTime(2024, 8, 1), Pur_Emp = "D1", Edit_Emp = "D2", Confirm_Mark = "N" };
            Assert.True(Purchase_M.Insert_Rool(provider, head));
            var line = new Purchase_D { purchase_m = head, Kind_No = 1, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Pur_Qty = 50, Price = 3, Pdc_Dlv_date = new DateTime(2024, 8, 2) };
            Assert.True(Purchase_D.Insert_Rool(provider, line));
            // The second line uses a size (X2, X3, X4) that exists nowhere in the catalogue, so
            // line-level queries can be told apart from catalogue-joined ones.
            Assert.True(Purchase_D.Insert_Rool(provider, new Purchase_D { purchase_m = head, Kind_No = 2, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = new PDC_SIZE { Pdc_2 = "X2", Pdc_3 = "X3", Pdc_4 = "X4" }, fin_mast = pi.fin_mast, Pur_Qty = 5 }));
            Assert.Equal("vabbrV200", Purchase_M.SelectByPurNo("PO200").ven_mast.Ven_Abbr);
            head.Confirm_Mark = "Y";
            Assert.True(Purchase_M.Update(head));
            Assert.Contains(Purchase_M.SelectByConfrim_Mark("Y"), m => m.Pur_No == "PO200");
            Assert.Single(Purchase_M.SelectByVenNo("V200"));
            Assert.Contains(Purchase_M.SelectByAll(), m => m.Pur_No == "PO200");
            Assert.Contains(Purchase_M.SelectByOverMark(null), m => m.Pur_No == "PO200");
            Assert.Contains(Evvetia_Fast.SelectByOverMark(null), m => m.Pur_No == "PO200");
            Assert.DoesNotContain(Purchase_M.SelectByOverMark("Y"), m => m.Pur_No == "PO200");
            Assert.Contains(Ven_Mast.SelectByPurchaseNoConfirm(), v => v.Ven_No == "V200");

            // Read_qty reports the quantity still open for the product: 50 ordered minus 0
            // received is 50, and after In_Qty = 20 is saved it becomes 50 - 20 = 30.
            Assert.Equal(50m, Evvetia_Fun.Read_qty(pi));
            Assert.Equal(50m, Purchase_D.SelectByUnInput_PrdNo(pi).Single().Pur_Qty);
            Assert.Equal("vabbrV200", Evvetia_Fast.SelectByUnInput_PrdNo("PUW", "PUP", "PU2", "PU3", "PU4", "PUF").Single().Ven_Abbr);
            line.In_Qty = 20; line.Recv_Qty = 20; line.Retn_Qty = 0;
            // In_Qty, Recv_Qty and Retn_Qty are all assigned before saving, so the row holds
            // defined values for the receipt and return fields.
            Assert.True(Purchase_D.Update_qty_Rool(provider, line));
            Assert.Equal(30m, Evvetia_Fun.Read_qty(pi));
            Assert.True(Purchase_D.Update_DelayDate("PO200", 1, new DateTime(2024, 9, 1)));
            Assert.Equal(new DateTime(2024, 9, 1), Purchase_D.SelectByPurNo_KindNo("PO200", 1).Pdc_Dlv_date);
            // The F_Purchase_D form overwrites the delay date set two lines earlier, so the
            // read-back expects 3 September, not 1 September.
            Assert.True(F_Purchase_D.Update_DelayDate(new F_Purchase_D { Pur_No = "PO200", Kind_No = 1, Pdc_Dlv_date = new DateTime(2024, 9, 3) }));
            Assert.Equal(new DateTime(2024, 9, 3), F_Purchase_D.SelectByPurNo_KindNo("PO200", 1).Pdc_Dlv_date);
            Assert.Equal(20m, Purchase_D.SelectByPurNo_PdcInfo("PO200", pi).In_Qty);
            Assert.Equal(2, Purchase_D.SelectByPurNo("PO200").Count);
            Assert.Equal(2, Evvetia_Fast.SelectByPurNo("PO200").Count);
            Assert.Equal("size PU", F_Purchase_D.SelectByPurNo_All("PO200").Single(d => d.Kind_No == 1).Pdc_Size);
            Assert.Equal("Dan", F_Purchase_D.SelectByPurNo("PO200").EditName);

            Assert.True(F_Purchase_D.Update(new F_Purchase_D { Pur_No = "PO200", Kind_No = 2, Over_Mark = "Y" }));
            Assert.Equal(new[] { 1m }, Purchase_D.SelectByPurNo_OverMarkIsNull("PO200").Select(d => d.Kind_No));
            Assert.Contains(Purchase_M.SelectByOverMark("Y"), m => m.Pur_No == "PO200");
            Assert.Equal(new[] { 1m }, Evvetia_Fast.SelectByPurNo_OverMarkIsNull("PO200").Select(d => d.Kind_No));
            Assert.Equal(new[] { 1m }, F_Purchase_D.SelectByPurNo_OverMarkIsNull("PO200").Select(d => d.Kind_No));
            Assert.Contains(Purchase_D.SelectByPurNo_OverMarkIsNull(), d => d.purchase_m.Pur_No == "PO200");
            Assert.Contains(F_Purchase_D.SelectByPurNo_OverMarkIsNull(), d => d.Pur_No == "PO200");
            // The line is found by its own size codes X2, X3, X4, giving Kind_No 2 even though
            // that size has no catalogue entry.
            Assert.Equal(2m, F_Purchase_D.SelectByPurNo_PdcInfo("PO200", "PUW", "PUP", "X2", "X3", "X4", "PUF").Kind_No);
            Assert.Contains(Purchase_D.SelectByDlvDate(new DateTime(2024, 8, 1)), d => d.Kind_No == 1);
            Assert.Contains(F_Purchase_D.SelectByDlvDate(new DateTime(2024, 8, 1)), d => d.Kind_No == 1);
            Assert.Single(Purchase_D.SelectBySql(" and pur_no = 'PO200'"));
            Assert.Single(F_Purchase_D.SelectBySql(" and d.pur_no = 'PO200'"));
            // Update_Pm changes header fields through the line-level class; the read-back through
            // Purchase_M shows the delivery date moved to 9 August.
            Assert.True(F_Purchase_D.Update_Pm(new F_Purchase_D { Pur_No = "PO200", Edit_Emp = "D1", Dlv_Date = new DateTime(2024, 8, 9), Confirm_Mark = "Y" }));
            Assert.Equal(new DateTime(2024, 8, 9), Purchase_M.SelectByPurNo("PO200").Dlv_date);

            var items = Evvetia_Fun.SelectByPurchase_StkM_Pdc_Sql("PUW", "", "", "", "", "PUF");
            Assert.Single(items);
            // No stock row was inserted for this product, and the expected Qty is 0.
            Assert.Equal(0m, items[0].Qty);
            // Lines are deleted before the header, and the null lookup afterwards shows the header
            // is gone too.
            Assert.True(Purchase_D.Delete_Rool(provider, "PO200"));
            Assert.True(Purchase_M.Delete("PO200"));
            Assert.Null(Purchase_M.SelectByPurNo("PO200"));
        }

        [Fact]
        public void Goods_received_against_a_purchase()
        {
            Pdc_Info pi = Products.Add("GR");
            Ven_Mast ven = AddVendor("V300");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var head = new In_Stk_M { In_No = "IN300", ven_mast = ven, Pur_No = "PO300", Ven_Dlv_No = "VD1" };
            var lines = new List<F_Instk_D>
            {
                new F_Instk_D { In_No = "IN300", Pdc_0 = "GRW", Pdc_1 = "GRP", Pdc_2 = "GR2", Pdc_3 = "GR3", Pdc_4 = "GR4", Fin_No = "GRF", Store_No = "S1", Qty = 10, Price = 2, Amount = 20 },
                new F_Instk_D { In_No = "IN300", Pdc_0 = "GRW", Pdc_1 = "GRP", Pdc_2 = "GR2", Pdc_3 = "GR3", Pdc_4 = "GR4", Fin_No = "GRF", Store_No = "S2", Qty = 3.2m, Price = 2.5m, Amount = 8 },
            };
            Assert.True(Db.InCommaCulture(() => F_Instk_D.Insert_List_ALL(provider, head, lines, new In_Stk_C { in_stk_m = head, Process = "Y" })));
            Assert.Contains(In_Stk_D.SelectByInNo("IN300"), d => d.Price == 2.5m);
            Db.Exec("insert into users(empno,empnm,branch_no) values('G1','Gus','B')");
            // PO300 is created only after the receipt, yet both lines then show "Gus", so the
            // buyer's name is joined in at read time through Pur_No.
            Assert.True(Purchase_M.Insert_Rool(provider, new Purchase_M { Pur_No = "PO300", ven_mast = ven, Pur_Emp = "G1" }));
            Assert.Equal(new[] { "Gus", "Gus" }, F_Instk_D.SelectByInNo("IN300").Select(d => d.Pur_EmpNm));
            // In_Date was never set on the header, yet it reads back as today.
            Assert.Equal(DateTime.Today, In_Stk_M.SelectByInNo("IN300").In_Date.Date);
            Assert.Single(In_Stk_M.SelectByPurNo("PO300"));

            Stk_M stock = new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast };
            // Two calls with 6 and 3 leave StockUp_Qty at 9, so this overload adds to the stored
            // quantity.
            Assert.True(In_Stk_D.Update_Rool(provider, "IN300", stock, "S1", 6));
            Assert.True(In_Stk_D.Update_Rool(provider, "IN300", stock, "S1", 3));
            In_Stk_D s1 = In_Stk_D.SelectByInNo_Pdcinfo_StoreNo("IN300", pi, "S1");
            Assert.Equal(9m, s1.StockUp_Qty);
            s1.Retn_Qty = 1; s1.StockUp_Qty = 2;
            // The overload taking the whole row instead writes its values as they are, so
            // StockUp_Qty becomes 2 rather than 9 + 2.
            Assert.True(In_Stk_D.Update_Rool(provider, s1));
            Assert.Equal(2m, In_Stk_D.SelectByInNo_Pdcinfo_StoreNo("IN300", pi, "S1").StockUp_Qty);
            Assert.Equal(2, In_Stk_D.SelectByInNo("IN300").Count);
            Assert.NotNull(In_Stk_D.SelectByInNo_Pdcinfo("IN300", pi));
            Assert.Equal(2, In_Stk_D.SelectByVen_PdcInfo("V300", pi).Count);
            Assert.Equal(2, In_Stk_D.SelectByVen_Date("V300", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Count);
            Assert.NotEmpty(In_Stk_D.SelectByPdcInfo_Max_Date(pi, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            Assert.NotEmpty(In_Stk_D.SelectByPdcInfo_Min_Date(pi, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            Assert.Equal("IN300", F_Instk_D.SelectByPur_LastDay("GRW", "GRP", "GR2", "GR3", "GR4", "GRF").In_No);
            Assert.Equal(2, Evvetia_Fun.SelectByInStkD_Sql("V300", "GRW", "", "", "", "", "", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Count);
            // "*" as vendor number disables the vendor filter; here the finish GRF alone matches
            // both lines.
            Assert.Equal(2, Evvetia_Fun.SelectByInStkD_Sql("*", "", "", "", "", "", "GRF", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Count);
            Assert.Equal(2, Evvetia_Fun.SelectByPurchase_Pdcinfo("GRW", "", "", "", "", "").Count);
            Assert.Contains(Evvetia_Fun.SelectByPurIn(), e => e.in_no == "IN300");

            head.Voucher_No = "VC1"; head.Confirm_Mark = "Y";
            Assert.True(In_Stk_M.Update_Rool(provider, head));
            // The confirm mark is also written directly to in_stk_m, so the status query below
            // sees "Y".
            Db.Exec("update in_stk_m set confirm_mark = 'Y' where in_no = 'IN300'");
            Assert.Contains(Evvetia_Fun.SelectByPurchase_Retn_Status("Y"), e => e.in_no == "IN300");
            Assert.Single(In_Stk_M.SelectByCheck("V300"));
            Assert.Empty(In_Stk_M.SelectByUnCheck("V300"));
            Db.Exec("insert into vend_invoice(ven_no,invoice_no,amount) values('V300','VI0',5)");
            // Sum_Amount is the sum of the line amounts, 20 + 8 = 28; the vendor invoice just
            // inserted has a vendor number but no sheet number and does not change it.
            Assert.Equal(28m, In_Stk_M.SelectByCheck_Date_Unvoice("V300", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Single().Sum_Amount);
            // This invoice is tied to sheet IN300 by sheet_no, and SelectByCheck_Date still
            // reports Sum_Amount 28 for the checked sheet.
            Db.Exec("insert into vend_invoice(sheet_no,invoice_no,amount) values('IN300','VI1',28)");
            Assert.Equal(28m, In_Stk_M.SelectByCheck_Date("V300", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Single().Sum_Amount);

            var single = new F_Instk_D { In_No = "IN301", Pdc_0 = "GRW", Pdc_1 = "GRP", Pdc_2 = "GR2", Pdc_3 = "GR3", Pdc_4 = "GR4", Fin_No = "GRF", Store_No = "S3", Qty = 1, Price = 2, Amount = 2 };
            Assert.True(F_Instk_D.Insert_Rool(provider, single));
            single.Price = 2.5m;
            Assert.True(Db.InCommaCulture(() => F_Instk_D.Insert_List_Rool(provider, new List<F_Instk_D> { single })));
            Assert.Contains(In_Stk_D.SelectByInNo("IN301"), d => d.Price == 2.5m);
            Assert.True(In_Stk_M.Insert_Rool(provider, new In_Stk_M { In_No = "IN301", ven_mast = ven }));
            Assert.True(In_Stk_C.Insert_Rool(provider, new In_Stk_C { in_stk_m = new In_Stk_M { In_No = "IN301" }, Process = "Y" }));
            Assert.True(In_Stk_D.Insert_Rool(provider, new In_Stk_D { in_stk_m = new In_Stk_M { In_No = "IN301" }, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Store_No = "S4", Qty = 5 }));
            // IN301 ends up with three lines: the S3 line at price 2, the S3 line at price 2.5,
            // and the S4 line inserted directly.
            Assert.Equal(3, In_Stk_D.SelectByInNo("IN301").Count);
            // Moving IN300 back one day makes IN301 the most recent receipt, so the last-day
            // lookup now returns IN301 instead of IN300.
            Db.Exec("update in_stk_m set in_date = :d where in_no = 'IN300'", ":d", DateTime.Today.AddDays(-1));
            Assert.Equal("IN301", F_Instk_D.SelectByPur_LastDay("GRW", "GRP", "GR2", "GR3", "GR4", "GRF").In_No);
        }
    }
}
