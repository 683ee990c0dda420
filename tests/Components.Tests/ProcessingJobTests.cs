/*
 * Tests for outsourced processing and gift requests against the shared test database. A processing
 * order (Process_M with Process_D lines) pairs old product codes with new ones. Goods go out with
 * Out_Pro, come back processed with In_Pro or unprocessed with Pro_Retn, and the dispatch line's
 * quantities then close the order. Gift requests are approved, then given out with Out_Gift. Every
 * document is saved as head, lines and a C row through one IDataProvider.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class ProcessingJobTests
    {
        [Fact]
        public void Outsourced_processing_sends_receives_and_returns_goods()
        {
            Ven_Mast ven = PurchaseJobTests.AddVendor("V800");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // Retn_Date is set, but no order date is given. SelectByDate(today, today) below still
            // finds the order, so the date is stamped on insert.
            var order = new Process_M { Pro_No = "PR800", ven_mast = ven, Pro_Emp = "E1", Edit_Emp = "E1", Retn_Date = new DateTime(2024, 9, 1) };
            Assert.True(Process_M.Insert_Rool(provider, order));
            var line = new Process_D { process_m = order, Kind_No = 1, Pdc_0 = "PW", Pdc_1 = "PP", Pdc_2 = "P2", Old_Pdc_3 = "O3", New_Pdc_3 = "N3", Pdc_4 = "P4", Old_Fin_No = "OF", New_Fin_No = "NF", Pro_Qty = 10, Price_kind = "K", Price = 4 };
            Assert.True(Process_D.Insert_Rool(provider, line));
            // A line can be found by its old code set or its new code set. Each lookup returns the
            // other side: the new Pdc_3 from old codes, and the old one from new codes.
            Assert.Equal("N3", Process_D.SelectByProNo_OldPdc("PR800", "PW", "PP", "P2", "O3", "P4", "OF").New_Pdc_3);
            Assert.Equal("O3", Process_D.SelectByProNo_NewPdc("PR800", "PW", "PP", "P2", "N3", "P4", "NF").Old_Pdc_3);
            // Approval is done with Update_Audit, which writes Confirm_Mark and Approve_Emp. After
            // it, the status lookups find PR800 under "Y".
            Assert.Single(Process_M.SelectByDate(DateTime.Today, DateTime.Today), p => p.Pro_No == "PR800");
            Assert.Single(Process_M.SelectByVenNo("V800"));
            order.Confirm_Mark = "Y"; order.Approve_Emp = "E2";
            Assert.True(Process_M.Update_Audit(order));
            Assert.Equal("E2", Process_M.SelectByProNo("PR800").Approve_Emp);
            Assert.Single(Process_M.SelectByStatus("Y"), p => p.Pro_No == "PR800");
            Assert.Single(Process_M.SelectByDateStatus(DateTime.Today, DateTime.Today, "Y"), p => p.Pro_No == "PR800");
            // PR801 is confirmed but has no vendor, so it is the only row SelectByStatus_UnVen
            // returns.
            Db.Exec("insert into process_m(pro_no,confirm_mark) values('PR801','Y')");
            Assert.Equal("PR801", Process_M.SelectByStatus_UnVen("Y").Single().Pro_No);
            Assert.Contains(Process_M.SelectByAll(), p => p.Pro_No == "PR800");
            // A line with Dlvd_Mark "N" and some delivered quantity makes the order show in
            // SelectByUse_Out. SelectByProStatus filters lines by that mark.
            line.Dlvd_Mark = "N"; line.Dlvd_Qty = 3; line.StockUp_Qty = 0;
            Assert.True(Process_D.Update_Rool(provider, line));
            Assert.Single(Process_M.SelectByUse_Out(), p => p.Pro_No == "PR800");
            Assert.Equal(3m, Process_D.SelectByProStatus("PR800", "N").Single().Dlvd_Qty);
            Assert.Equal(10m, Process_D.SelectByProNo_KindNo("PR800", 1).Pro_Qty);

            var outM = new Out_Pro_M { Dlv_No = "OP800", ven_mast = ven, process_m = order, Destination = "Plant" };
            Assert.True(Out_Pro_M.Insert_Rool(provider, outM));
            // The dispatch line carries the old Pdc_3 "O3" and Fin_No "OF", meaning the goods
            // leave in their pre-processing form.
            var outD = new Out_Pro_D { out_pro_m = outM, Pdc_0 = "PW", Pdc_1 = "PP", Pdc_2 = "P2", Pdc_3 = "O3", Pdc_4 = "P4", Fin_No = "OF", Store_No = "A1", Dlvd_Qty = 10, Cost = 2 };
            Assert.True(Out_Pro_D.Insert_Rool(provider, outD));
            Assert.True(Out_Pro_C.Insert_Rool(provider, new Out_Pro_C { out_pro_m = outM, Process = "Y" }));
            Db.Exec("update out_pro_m set confirm_mark = 'Y' where dlv_no = 'OP800'");
            Assert.Single(Out_Pro_M.SelectByOutMade(), o => o.Dlv_No == "OP800");
            Assert.Single(Evvetia_Fast.SelectByOutMade(), o => o.Dlv_No == "OP800");
            Assert.Single(Out_Pro_M.SelectByUnfinish("V800"));
            Assert.Contains(Ven_Mast.SelectByProcess_UnFinish(), v => v.Ven_No == "V800");
            Assert.Equal("PR800", Out_Pro_M.SelectByDlvNo("OP800").process_m.Pro_No);
            Assert.Single(Out_Pro_M.SelectByProNo("PR800"));
            // Empty strings act as wildcards. Filtering on just Pdc_0, or just Pdc_1, finds the
            // one unfinished PR800 line.
            Assert.Equal("PR800", Process_D.SelectByUnFinsh("PW", "", "", "", "", "").Single().process_m.Pro_No);
            Assert.Single(Process_D.SelectByUnFinsh_Pro("PR800"));
            Assert.Single(Process_D.SelectByUnFinsh_date(DateTime.Today.AddDays(1)));
            Assert.Single(Process_D.SelectByUnFinsh("", "PP", "", "", "", ""));
            // A matching line is added to PR801 before the next query. SelectByUnInput_ProNo then
            // searches by the new codes and returns the dispatch quantity 10.
            Assert.True(Process_D.Insert_Rool(provider, new Process_D { process_m = new Process_M { Pro_No = "PR801" }, Kind_No = 1, Pdc_0 = "PW", Pdc_1 = "PP", Pdc_2 = "P2", Old_Pdc_3 = "O3", New_Pdc_3 = "N3", Pdc_4 = "P4", Old_Fin_No = "OF", New_Fin_No = "NF" }));
            // The query is given the new codes N3 and NF, but returns the dispatch line, which
            // holds the old codes. So it joins through the processing line's old-to-new mapping.
            Assert.Equal(10m, Out_Pro_D.SelectByUnInput_ProNo(new Public.Pdc_Info_Detail { Kind_NO = "PW", Pdc_1 = "PP", Pdc_2 = "P2", Pdc_3 = "N3", Pdc_4 = "P4", Fin_No = "NF" }).Single().Dlvd_Qty);

            var inM = new In_Pro_M { In_No = "IP800", ven_mast = ven, out_pro_m = outM };
            Assert.True(In_Pro_M.Insert_Rool(provider, inM));
            // Receipt lines use the new codes and 7 units. Amount 28 is 7 × the order price 4.
            Assert.True(In_Pro_D.Insert_Rool(provider, new In_Pro_D { in_pro_m = inM, wir_kind = new Wir_Kind { Kind_No = "PW" }, pdc_kind = new Pdc_Kind { Pdc_1 = "PP" }, pdc_size = new PDC_SIZE { Pdc_2 = "P2", Pdc_3 = "N3", Pdc_4 = "P4" }, fin_mast = new Fin_Mast { Fin_No = "NF" }, Store_No = "A1", Qty = 7, Amount = 28 }));
            Assert.True(In_Pro_C.Insert_Rool(provider, new In_Pro_C { in_pro_m = inM, Process = "Y" }));
            Assert.Equal("IP800", In_Pro_M.SelectByProNo("PR800").Single().In_No);
            Assert.Equal("OP800", In_Pro_M.SelectByInNo("IP800").out_pro_m.Dlv_No);
            Assert.Equal(28m, In_Pro_D.SelectByInNo("IP800").Single().Amount);
            Assert.Contains(Evvetia_Fun.SelectByProIn(), e => e.in_no == "IP800");

            // The return goes against the same dispatch and holds the old codes, for the 3 units
            // that came back unprocessed.
            var retn = new Pro_Retn_M { Retn_No = "PT800", ven_mast = ven, out_pro_m = outM, Remarks = "bad" };
            Assert.True(Pro_Retn_M.Insert_Rool(provider, retn));
            Assert.True(Pro_Retn_D.Insert_Rool(provider, new Pro_Retn_D { pro_retn_m = retn, wir_kind = new Wir_Kind { Kind_No = "PW" }, pdc_kind = new Pdc_Kind { Pdc_1 = "PP" }, pdc_size = new PDC_SIZE { Pdc_2 = "P2", Pdc_3 = "O3", Pdc_4 = "P4" }, fin_mast = new Fin_Mast { Fin_No = "OF" }, Qty = 3 }));
            Assert.True(Pro_Retn_C.Insert_Rool(provider, new Pro_Retn_C { pro_retn_m = retn, Process = "Y" }));
            Assert.Equal("bad", Pro_Retn_M.SelectByRetnNo("PT800").Remarks);

            // 7 received plus 3 returned equals the 10 sent. With Over_Mark "Y", the dispatch
            // drops out of SelectByUnfinish.
            outD.In_Qty = 7; outD.Retn_Qty = 3; outD.Recv_Qty = 10; outD.Over_Mark = "Y";
            Assert.True(Out_Pro_D.Update_Rool(provider, outD));
            Assert.Equal(7m, Out_Pro_D.SelectByDlvNo_PdcInfo("OP800", new Pdc_Info { wir_kind = new Wir_Kind { Kind_No = "PW" }, pdc_kind = new Pdc_Kind { Pdc_1 = "PP" }, pdc_size = new PDC_SIZE { Pdc_2 = "P2", Pdc_3 = "O3", Pdc_4 = "P4" }, fin_mast = new Fin_Mast { Fin_No = "OF" } }).In_Qty);
            Assert.Empty(Out_Pro_M.SelectByUnfinish("V800"));
            // The plain Update, with no provider, is used to clear Over_Mark, and the line stays
            // readable by dispatch number.
            outD.Over_Mark = null;
            Assert.True(Out_Pro_D.Update(outD));
            Assert.Single(Out_Pro_D.SelectByDlvNo("OP800"));
            // Lines are deleted before their order head.
            Assert.True(Process_D.Delete("PR800"));
            Assert.True(Process_M.Delete("PR800"));
        }

        [Fact]
        public void Gifts_are_requested_confirmed_and_given_out()
        {
            Pdc_Info pi = Products.Add("GF");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // The request head and lines are saved through the provider. The line takes its
            // product parts from the Pdc_Info that Products.Add returned.
            var request = new Req_Gift_M { Req_No = "GR1", Req_Emp = "E1", Req_Name = "fair", Req_Label = "L", Remark = "expo" };
            Assert.True(Req_Gift_M.Insert_Rool(provider, request));
            var line = new Req_Gift_D { reg_gift_m = request, Kind_No = 1, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Req_Qty = 5 };
            Assert.True(Req_Gift_D.Insert_Rool(provider, line));
            // The quantities step down from requested 5 to checked 5 to approved 4. Amount 8 is
            // approved 4 × cost 2.
            line.Chk_Qty = 5; line.App_Qty = 4; line.Cost = 2; line.Amount = 8;
            Assert.True(Req_Gift_D.Update_Rool(provider, line));
            Assert.Equal(4m, Req_Gift_D.SelectByReq_Kind("GR1", 1).App_Qty);
            Assert.Equal("fair", Req_Gift_D.SelectByReqNo("GR1").Single().reg_gift_m.Req_Name);
            // Setting Confirm_Mark, Approve_Emp and Approve_Date is what makes
            // SelectByConfirm_Mark("Y") return the request.
            request.Confirm_Mark = "Y"; request.Approve_Emp = "E2"; request.Approve_Date = new DateTime(2024, 9, 2);
            Assert.True(Req_Gift_M.Update_Rool(provider, request));
            Assert.Equal(new DateTime(2024, 9, 2), Req_Gift_M.SelectByReqNo("GR1").Approve_Date);
            Assert.Single(Req_Gift_M.SelectByConfirm_Mark("Y"), r => r.Req_No == "GR1");
            Assert.Single(Req_Gift_M.SelectByDate(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)), r => r.Req_No == "GR1");

            // Gift issue refers to the request only by Req_No text. Its line gives 4 units at cost
            // 2, so Cst_Amt is 8.
            var give = new Out_Gift_M { Dlv_No = "GO1", Req_No = "GR1", Emp_No = "E3", Req_Name = "fair" };
            Assert.True(Out_Gift_M.Insert_Rool(provider, give));
            Assert.True(Out_Gift_D.Insert_Rool(provider, new Out_Gift_D { out_gift_m = give, Pdc_0 = "GFW", Pdc_1 = "GFP", Pdc_2 = "GF2", Pdc_3 = "GF3", Pdc_4 = "GF4", Fin_No = "GFF", Store_No = "A1", Qty = 4, Cost = 2, Cst_Amt = 8 }));
            Assert.True(Out_Gift_C.Insert_Rool(provider, new Out_Gift_C { out_gift_m = give, Process = "Y" }));
            Assert.Equal("E3", Out_Gift_M.SelectByDlvNo("GO1").Emp_No);
            Assert.Single(Out_Gift_M.SelectByReqNo("GR1"));
            Assert.Equal(8m, Out_Gift_D.SelectByDlvNo("GO1").Single().Cst_Amt);
        }
    }
}
