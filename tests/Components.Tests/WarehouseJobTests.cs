/*
 * Follows warehouse sheets through Oracle: shelving-in jobs and their put-away sheets with
 * processing prices, shelving-out sheets with per-store preparation, and stock takes with their
 * differences and log. Heads are inserted before lines, and each line holds its head object.
 * Writes go through Insert_Rool and Update_Rool with the provider opened at the start of the test.
 * Line statuses decide which Select methods still return a sheet, so each test changes a status
 * and checks that the sheet leaves or stays in those lists.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Components.Public;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class WarehouseJobTests
    {
        [Fact]
        public void Stock_jobs_are_shelved_in_and_priced()
        {
            Pdc_Info pi = Products.Add("UP");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // Both the job and the put-away sheet carry OP1, the delivery number the out_pro_m row
            // below links to processing order PR1.
            var job = new Stk_Job_M { Job_No = "J1", Job_Emp = "E1", Sheet_Kind = "0", Sheet_No = "OP1", Dlv_No = "OP1" };
            Assert.True(Stk_Job_M.Insert_Rool(provider, job));
            // A line in status U keeps J1 in SelectByJob_Status("U") and SelectUp. Setting the
            // line to Y removes it from SelectByJobNo_Up.
            var jobLine = new Stk_Job_D { stk_job_m = job, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 5, Status = "U" };
            Assert.True(Stk_Job_D.Insert_Rool(provider, jobLine));
            Assert.Single(Stk_Job_M.SelectByJob_Status("U"), j => j.Job_No == "J1");
            Assert.Contains(Stk_Job_M.SelectUp(), j => j.Job_No == "J1");
            Assert.Single(Stk_Job_D.SelectByJobNo_Up("J1"));
            jobLine.Status = "Y";
            Assert.True(Stk_Job_D.Update_Rool(provider, jobLine));
            Assert.Empty(Stk_Job_D.SelectByJobNo_Up("J1"));
            Assert.Equal("Y", Stk_Job_D.SelectByJobNo_PdcInfo("J1", pi).Status);
            Assert.Equal("E1", Stk_Job_D.SelectByJobNo("J1").Single().stk_job_m.Job_Emp);
            // Seeds an employee holding job STK, so both job lookups can be checked for that name.
            Db.Exec("insert into users(empno,empnm,branch_no) values('J9','Joe','B')");
            Db.Exec("insert into user_job(empno,jobno) values('J9','STK')");
            Assert.Equal("Joe", Evvetia_Fun.SelectByJobNo("STK", "STK_M").Single(e => e.EMPNO == "J9").EMPNM);
            Assert.Equal("Joe", Evvetia_Fast.SelectByJobNo("STK").Single(e => e.Empno == "J9").Empnm);

            var up = new Stk_Up_M { Up_No = "UP1", Up_Emp = "E1", stk_job_m = job, Sheet_Kind = "0", Sheet_No = "OP1" };
            Assert.True(Stk_Up_M.Insert_Rool(provider, up));
            var upLine = new Stk_Up_D { stk_up_m = up, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 5, Price = 2, Status = "A" };
            Assert.True(Stk_Up_D.Insert_Rool(provider, upLine));
            Assert.Single(Stk_Up_M.SelectByCanUp(), u => u.Up_No == "UP1");
            // A status argument of AB still returns UP1, whose only line has status A.
            Assert.Single(Stk_Up_M.SelectByUp_Status("AB"), u => u.Up_No == "UP1");
            Assert.Single(Stk_Up_D.SelectByUpNo_Status("UP1", "A"));
            // Marking the line S with real quantity 4 and cost 1.5 takes it out of the status A
            // list. The head update then records IN-UP while keeping the link to J1.
            upLine.Status = "S"; upLine.Real_Qty = 4; upLine.Cost = 1.5m;
            Assert.True(Stk_Up_D.Update_Rool(provider, upLine));
            Assert.Empty(Stk_Up_D.SelectByUpNo_Status("UP1", "A"));
            Assert.Equal(4m, Stk_Up_D.SelectByUpNo_PrdNo("UP1", pi).Real_Qty);
            Assert.Single(Stk_Up_D.SelectByUpNo("UP1"));
            up.In_No = "IN-UP"; up.Up_Emp = "E2";
            Assert.True(Stk_Up_M.Update_Rool(provider, up));
            Assert.Equal("IN-UP", Stk_Up_M.SelectByUpNo("UP1").In_No);
            Assert.Equal("J1", Stk_Up_M.SelectByUpNo("UP1").stk_job_m.Job_No);

            Db.Exec("insert into out_pro_m(dlv_no,pro_no) values('OP1','PR1')");
            // The old codes X3 and XF differ from the product, so price 9 is found through
            // new_pdc_3 and new_fin_no. The return-price query finds nothing.
            Db.Exec("insert into process_d(pro_no,pdc_0,pdc_1,pdc_2,new_pdc_3,pdc_4,new_fin_no,old_pdc_3,old_fin_no,price_kind,price) values('PR1','UPW','UPP','UP2','UP3','UP4','UPF','X3','XF','K',9)");
            Assert.Equal(9m, Stk_Up_D.SelectByUpNo_Price("UP1").Single().price_pro);
            Assert.Empty(Stk_Up_D.SelectByUpNo_Price_Retn("UP1"));
        }

        [Fact]
        public void Shelving_out_prepares_store_quantities()
        {
            Pdc_Info pi = Products.Add("DN");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var down = new Stk_Down_M { Down_No = "DN1", Req_No = "RQ-DN" };
            Assert.True(Stk_Down_M.Insert_Rool(provider, down));
            // Preparing 6 in status N counts 6 as not yet out. Status Y with Down_Qty 6 brings
            // that to 0 and removes the line from SelectByDownNo_Use.
            var line = new Stk_Down_D { stk_down_m = down, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, PrePare_Qty = 6, Req_Qty = 6, Status = "N" };
            Assert.True(Stk_Down_D.Insert_Rool(provider, line));
            Assert.Equal(6m, Stk_Down_M.SelectByPrd_UnOut(pi).prepare_qty);
            Assert.Equal("RQ-DN", Stk_Down_M.SelectByDownNo("DN1").Req_No);
            Assert.Single(Stk_Down_D.SelectByDownNo_Use("DN1"));
            Assert.Single(Stk_Down_M.SelectByUse_UP(), d => d.Down_No == "DN1");
            line.Status = "Y"; line.Down_Qty = 6;
            Assert.True(Stk_Down_D.Update_Rool(provider, line));
            Assert.Equal(0m, Stk_Down_M.SelectByPrd_UnOut(pi).prepare_qty);
            Assert.Equal(6m, Stk_Down_D.SelectByDownNo_PrdNo("DN1", pi).Down_Qty);
            Assert.Empty(Stk_Down_D.SelectByDownNo_Use("DN1"));

            // Store A1 holds 9. After Down_Qty is set to 5, the read row shows 5 taken down,
            // StkM_Qty 9 and PrePare_Qty still 6.
            Assert.True(Stk_D.Insert_Rool(provider, new Stk_D { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Store_No = "A1", Qty = 9 }));
            var store = new Stk_Down_S { stk_down_m = down, Pdc_0 = "DNW", Pdc_1 = "DNP", Pdc_2 = "DN2", Pdc_3 = "DN3", Pdc_4 = "DN4", Fin_No = "DNF", Store_No = "A1", PrePare_Qty = 6 };
            Assert.True(Stk_Down_S.Insert_Rool(provider, store));
            store.Down_Qty = 5;
            Assert.True(Stk_Down_S.Update_Rool(provider, store));
            Stk_Down_S read = Stk_Down_S.SelectByDown_pdc("DN1", pi).Single();
            Assert.Equal(5m, read.Down_Qty);
            Assert.Equal(9m, read.StkM_Qty);
            Assert.Equal(6m, Stk_Down_S.SelectByDwon_Pdc_Store("DN1", pi, "A1").PrePare_Qty);
        }

        [Fact]
        public void Stock_takes_record_differences_and_their_log()
        {
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var take = new Chk_M { Chk_No = "CK1", Remarks = "year end", Confirm_Mark = "N", Edit_Emp = "E1", Chk_Emp = "E1" };
            Assert.True(Chk_M.Insert_Rool(provider, take));
            // The caller supplies the differences: 8 counted against 10 on record gives Err_Qty
            // −2, and at price 3, Err_Amount −6.
            Assert.True(Chk_D.Insert_Rool(provider, new Chk_D { chk_m = take, Pdc_0 = "KW", Pdc_1 = "KP", Pdc_2 = "K2", Pdc_3 = "K3", Pdc_4 = "K4", Fin_No = "KF", Store_No = "A1", Stk_Qty = 10, Chk_Qty = 8, Err_Qty = -2, Price = 3, Err_Amount = -6 }));
            // No date is set on the log row, yet chk_date reads back as today, so the insert
            // stamps the current date.
            Assert.True(Chk_C.Insert_Rool(provider, new Chk_C { chk_m = take, Process = "N" }));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Db.Scalar("select chk_date from chk_c where chk_no = 'CK1'")).Date);
            Assert.Equal(-6m, Chk_D.SelectByChkNo("CK1").Single().Err_Amount);
            Assert.Single(Chk_M.SelectByStatus("N"), c => c.Chk_No == "CK1");
            Assert.Single(Chk_M.SelectByStatus_Date("N", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)), c => c.Chk_No == "CK1");
            Assert.Equal(-2m, F_Chk_D.SelectByChkNo("CK1").Single().Err_Qty);
            Assert.Single(F_Chk_D.SelectByStatus("N"), c => c.Chk_No == "CK1");
            Assert.Single(F_Chk_D.SelectByStatus_Date("N", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)), c => c.Chk_No == "CK1");
            // Kind_NO carries the pdc_0 code. Together with store A1, it selects the counted 8.
            var detail = new Pdc_Info_Detail { Kind_NO = "KW", Pdc_1 = "KP", Pdc_2 = "K2", Pdc_3 = "K3", Pdc_4 = "K4", Fin_No = "KF" };
            Assert.Equal(8m, F_Chk_D.SelectByChkNo("CK1", "A1", detail).Chk_Qty);
            // Confirming with Y and an approver removes CK1 from the status N list. The second
            // Delete returns false.
            take.Confirm_Mark = "Y"; take.Approve_Emp = "E2";
            Assert.True(Chk_M.Update_Rool(provider, take));
            Assert.Equal("E2", Chk_M.SelectByChkNo("CK1").Approve_Emp);
            Assert.DoesNotContain(Chk_M.SelectByStatus("N"), c => c.Chk_No == "CK1");
            Assert.True(Chk_M.Delete("CK1"));
            Assert.False(Chk_M.Delete("CK1"));
        }
    }
}
