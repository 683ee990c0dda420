/*
 * Drives src's customer classes end to end against the database: customer master rows, their
 * delivery addresses, part numbers and sample parts, and quotes with their lines. Each test
 * creates its own customer through AddCustomer, then alternates src's insert and update methods
 * with selects, so each assertion checks what the calls before it left in the tables. Rows for
 * tables that src only reads go in through Db.Exec, and the quote test builds its product with
 * Products.Add. The methods ending in _Rool all take one provider, opened once by
 * Evvetia_Fun.OpenOracleProvider and reused for every call in that test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Components.Business;
using Components.Dictionary;
using Components.Function;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class CustomerJobTests
    {
        /// <summary>
        /// Sets only the number, name, abbreviation ("abbr" plus the number), sales employee and
        /// zip code, and fails the test at once if the insert returns false; the padded-string
        /// assertions in the other tests are built on this abbreviation format.
        /// </summary>
        internal static Cst_Mast AddCustomer(string no, string sales_emp)
        {
            var cst = new Cst_Mast { Cst_No = no, Cst_Name = "Customer " + no, Cst_Abbr = "abbr" + no, Sales_Emp = sales_emp, Zip_Code = 200000m };
            Assert.True(Cst_Mast.Insert(cst));
            return cst;
        }

        [Fact]
        public void Customers_are_kept_started_and_searched()
        {
            Cst_Mast cst = AddCustomer("C100", "E1");
            // Stop and Currency are not set by AddCustomer, so the insert is expected to give a
            // new customer Stop "S" and today's date.
            Assert.Equal("S", Cst_Mast.SelectByCstNo("C100").Stop);
            Assert.Equal(DateTime.Today, Cst_Mast.SelectByCstNo("C100").Currency);
            // The new customer is expected to stay out of the started list until AllowCst with "N"
            // has run.
            Assert.DoesNotContain(Cst_Mast.SelectByAll_Start(), c => c.Cst_No == "C100");
            Assert.True(Cst_Mast.AllowCst("C100", "N"));
            // Cst_Abbr in the started list is the number padded to ten characters, "C100" plus six
            // spaces, followed by the abbreviation "abbrC100".
            Assert.Equal("C100      abbrC100", Cst_Mast.SelectByAll_Start().Single(c => c.Cst_No == "C100").Cst_Abbr);
            cst.Cst_Name = "Renamed"; cst.Credit = 5000m; cst.Edit_Emp = "E2"; cst.Class = "A";
            Assert.True(Cst_Mast.Update(cst));
            Cst_Mast read = Cst_Mast.SelectByCstNo("C100");
            Assert.Equal("Renamed", read.Cst_Name);
            Assert.Equal(5000m, read.Credit);
            Assert.True(Cst_Mast.Move("C100", "Y"));
            cst.Tax_Name = "Tax Co"; cst.Bank = "Bank";
            Assert.True(Cst_Mast.Tax(cst));
            Assert.Equal("Tax Co", Cst_Mast.SelectByCstNo("C100").Tax_Name);
            // Allow is expected to read "Y" after Move with "Y" and the Tax update that follows
            // it.
            Assert.Equal("Y", Cst_Mast.SelectByCstNo("C100").Allow);
            // The two-argument Update changes only the sales employee, and SelectBySaleEmp and
            // SelectByEmpno then find the customer under E3.
            Assert.True(Cst_Mast.Update("C100", "E3"));
            Assert.Equal("C100      abbrC100", Cst_Mast.SelectBySaleEmp("E3").Single().Cst_Abbr);
            Assert.Single(Cst_Mast.SelectByEmpno("E3"));
            // The list for E3 is expected to begin with a customer numbered "*", which this test
            // never inserts, followed by C100.
            Assert.Equal(new[] { "*", "C100" }, Cst_Mast.SelectByEmp_Stop("E3", "N").Select(c => c.Cst_No));
            Assert.Contains(Cst_Mast.SelectByAll(), c => c.Cst_No == "C100");
            Assert.Contains(Cst_Mast.SelectByAll_Normal(), c => c.Cst_No == "*");
            // This pattern is matched against the abbreviation, so "abbrC1%" finds C100.
            Assert.Equal("C100", Cst_Mast.SelectByLikeCstNo("abbrC1%").Cst_No);
            // This pattern is matched against the number and name run together ("C100Renamed"),
            // and Cst_Name comes back as the number padded to fifteen characters followed by the
            // abbreviation.
            Assert.Equal("C100           abbrC100", Cst_Mast.SelectByAll_Cst_LikeCstNo("C100Ren%").Cst_Name);
            Assert.Single(Cst_Mast.SelectByLikeCstNo_All("abbrC10%"));

            // A total of 12 for C100 in cust_account_s is what places the customer in the list
            // read on the next line.
            Db.Exec("insert into cust_account_s(cst_no,total) values('C100',12)");
            Assert.Single(Cst_Mast.SelectByCstCuaccountS_CstMast_StopN(), c => c.Cst_No == "C100");
            // StopCst with "Y" is expected to put the customer in the SelectByStop list.
            Assert.True(Cst_Mast.StopCst("C100", "Y"));
            Assert.Equal("C100", Cst_Mast.SelectByStop().Single(c => c.Cst_No == "C100").Cst_No);

            // An address takes its customer from cst_mast; the first Update renames the only
            // address from "Dock 1" to "Dock 2", and the read by customer and address also returns
            // the customer's current name.
            Assert.True(Cst_Mast_D.Insert(new Cst_Mast_D { cst_mast = cst, Dlv_Addr = "Dock 1" }));
            Assert.True(Cst_Mast_D.Update(new Cst_Mast_D { cst_mast = cst, Dlv_Addr = "Dock 2" }));
            Assert.Equal("Renamed", Cst_Mast_D.SelectByCstNoDlv("C100", "Dock 2").cst_mast.Cst_Name);
            Assert.Single(Cst_Mast_D.SelectByCstNo("C100"));
            Assert.Contains(Cst_Mast_D.SelectByAll(), d => d.Dlv_Addr == "Dock 2");
            Assert.True(Cst_Mast_D.Insert(new Cst_Mast_D { cst_mast = cst, Dlv_Addr = "Dock 3" }));
            // Once the customer has two addresses, an update that gives only the customer and a
            // new address is expected to return false and leave "Dock 3" in place.
            Assert.False(Cst_Mast_D.Update(new Cst_Mast_D { cst_mast = cst, Dlv_Addr = "Dock 4" }));
            Assert.NotNull(Cst_Mast_D.SelectByCstNoDlv("C100", "Dock 3"));
            Assert.True(Cst_Mast_D.Delete("C100", "Dock 2"));
            // The second delete finds no row and is expected to return false.
            Assert.False(Cst_Mast_D.Delete("C100", "Dock 2"));
        }

        [Fact]
        public void Customer_lists_follow_their_documents()
        {
            AddCustomer("C200", "E1");
            // These rows tie C200 to a delivery fee, a delivery D200 with a finance line under the
            // same number, a return and a quote, which the four lists below read.
            Db.Exec("insert into fin_out_fee(cst_no,sheet_no) values('C200','F1')");
            Db.Exec("insert into out_stk_m(dlv_no,cst_no) values('D200','C200')");
            Db.Exec("insert into fin_stk_d(dlv_no) values('D200')");
            Db.Exec("insert into cst_retn_m(retn_no,cst_no) values('R200','C200')");
            Db.Exec("insert into cst_quote_m(quote_no,cst_no) values('Q200','C200')");
            // Here Cst_Abbr is the number padded to eight characters, "C200" plus four spaces,
            // followed by the abbreviation.
            Assert.Equal("C200    abbrC200", Cst_Mast.SelectByCstNo_DeliFee_In().Single(c => c.Cst_No == "C200").Cst_Abbr);
            // The finance line for D200 is expected to put C200 in the _In list and keep it out of
            // the _Out list.
            Assert.Contains(Cst_Mast.SelectByCstNo_FaPiao_In(), c => c.Cst_No == "C200");
            Assert.DoesNotContain(Cst_Mast.SelectByCstNo_FaPiao_Out(), c => c.Cst_No == "C200");
            Assert.Contains(Cst_Mast.SelectByCstRetn(), c => c.Cst_No == "C200");
            Assert.Contains(Cst_Mast.SelectCstQuote_Use(), c => c.Cst_No == "C200");

            Db.Exec("insert into users(empno,empnm,branch_no) values('U200','Ann','B')");
            // The date is bound as :d, passed as a name and then its value, the pairing Db.Exec
            // expects.
            Db.Exec("insert into cust_account_d(cst_no,sheet_no,amount,account_state,date_time,edit_emp) values('C200','S1',10,'P',:d,'U200')", ":d", new DateTime(2024, 3, 5));
            // Status "P" and a range from 1 to 31 March, which contains the 5 March row, give
            // exactly one row carrying the customer's abbreviation and the name of user U200.
            Evvetia_Fun row = Evvetia_Fun.SelectByCst_Status_Dime("P", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)).Single();
            Assert.Equal("abbrC200", row.cst_abbr);
            Assert.Equal(new DateTime(2024, 3, 5), row.dlv_date);
            Assert.Equal("Ann", row.EMPNM);
            // With status "Q" the same range matches nothing, so the status filters the rows as
            // well as the dates.
            Assert.Empty(Evvetia_Fun.SelectByCst_Status_Dime("Q", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
        }

        [Fact]
        public void Customer_part_numbers_and_sample_parts()
        {
            Cst_Mast cst = AddCustomer("C300", "E1");
            var part = new Cst_Part { cst_mast = cst, Pdc_0 = "W", Pdc_1 = "P", Pdc_2 = "2", Pdc_3 = "3", Pdc_4 = "4", Fin_No = "F", Part_No = "PN1", Part_Name = "bolt" };
            Assert.True(Cst_Part.Insert(part));
            Assert.True(Cst_Part.Insert(new Cst_Part { cst_mast = cst, Pdc_0 = "W", Pdc_1 = "Q", Pdc_2 = "2", Pdc_3 = "3", Pdc_4 = "4", Fin_No = "F", Part_No = "PN2" }));
            Assert.Equal("bolt", Cst_Part.SelectByCstNo_PartNo("C300", "PN1").Part_Name);
            // Part numbers come back as PN1 then PN2, and Evvetia_Fast's rows come back ordered by
            // Pdc_1, "P" before "Q".
            Assert.Equal(new[] { "PN1", "PN2" }, Cst_Part.SelectByCstNo("C300").Select(p => p.Part_No));
            Assert.Equal(new[] { "P", "Q" }, Evvetia_Fast.SelectByCstNo("C300").Select(p => p.Pdc_1));
            Assert.Single(Cst_Part.SelectByCstNo_PartNo_All("C300", "PN2"));
            // This detail matches PN1's six codes, with Kind_NO standing for Pdc_0 "W", and
            // differs from PN2 in Pdc_1.
            var detail = new Public.Pdc_Info_Detail { Kind_NO = "W", Pdc_1 = "P", Pdc_2 = "2", Pdc_3 = "3", Pdc_4 = "4", Fin_No = "F" };
            Assert.Equal("PN1", Cst_Part.SelectByCstNo_PdcInfo("C300", detail).Part_No);
            Assert.Equal("PN1", Cst_Part.SelectByCstNo_PdcInfo_PdrNo("C300", "PN1", detail).Part_No);
            Assert.Equal(2, Cst_Part.SelectByCstNoAll("C300").Count);
            // Once PN2 and then PN1 are deleted the customer has no parts left, so the two deletes
            // after them are expected to return false.
            Assert.True(Cst_Part.Delete_CstPart_PartNo(new Cst_Part { cst_mast = cst, Part_No = "PN2" }));
            Assert.True(Cst_Part.Delete(part));
            Assert.False(Cst_Part.Delete_No_PdcInfo("C300", "W", "P", "2", "3", "4", "F"));
            Assert.False(Cst_Part.Delete("C300"));

            // SP2 comes before SP1 here, so the ordered result of SelectByCstNo_Tmp shows a sort
            // by part number rather than insert order.
            var items = new List<ListViewItem>
            {
                new ListViewItem(new[] { "", "SP2", "W", "P", "2", "3", "4", "F", "sample b" }),
                new ListViewItem(new[] { "", "SP1", "V", "P", "2", "3", "4", "F", "sample a" }),
            };
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // Both rows are stored under "NTFC" and then the first row alone under C300, all
            // through the one provider opened above, with "E9" as the employee.
            Assert.True(Cst_Part.Insert_Rool(provider, "NTFC", items, "E9"));
            Assert.True(Cst_Part.Insert_Rool(provider, "C300", items.Take(1).ToList(), "E9"));
            Assert.Equal(new[] { "SP1", "SP2" }, Evvetia_Fast.SelectByCstNo_Tmp("NTFC").Select(p => p.Part_No));
            // Only SP1 and SP2 are expected, although SP2 was also stored for C300; this list's
            // order is not asserted, so the test sorts it itself.
            Assert.Equal(new[] { "SP1", "SP2" }, Evvetia_Fast.SelectByCstNo_Tmp_No().Select(p => p.Part_No).OrderBy(p => p));
        }

        [Fact]
        public void Customer_quotes_move_through_their_marks()
        {
            Cst_Mast cst = AddCustomer("C400", "E1");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var head = new Cst_Quote_M { Quote_No = "Q400", Cst_No = "C400", Req_Emp = "E1", Sales_Emp = "E1" };
            // Q400 carries employees, while Q401 has only its number and customer; both go through
            // the shared provider.
            Assert.True(Cst_Quote_M.Insert_Rool(provider, head));
            Assert.True(Cst_Quote_M.Insert_Rool(provider, new Cst_Quote_M { Quote_No = "Q401", Cst_No = "C400" }));
            Pdc_Info pi = Products.Add("QT");
            var line = new Cst_Quote_D { cst_quote_m = head, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Pdc_No = 1, Quote_Qty = 10, Exp_Date = new DateTime(2024, 6, 1), Exp_Price = 2.5m };
            Assert.True(Cst_Quote_D.Insert_Rool(provider, line));
            // No Confirm_Mark was set, so the insert is expected to give "I", and both quotes are
            // listed under "I".
            Assert.Equal("I", Cst_Quote_M.SelectByQuoteNo("Q400").Confirm_Mark);
            Assert.Equal(new[] { "Q400", "Q401" }, Cst_Quote_M.SelectByConfirmMark("I").Select(q => q.Quote_No));

            head.Confirm_Mark = "R"; head.Process_Emp = "E2"; head.Inquery_Count = 3;
            Assert.True(Cst_Quote_M.Update_Rool(provider, head));
            Assert.True(Cst_Quote_M.Update(new Cst_Quote_M { Quote_No = "Q401", Confirm_Mark = "Q" }));
            // A comma-separated mark list selects quotes with any of the marks: "R,Q" finds both
            // quotes and "R" finds only Q400.
            Assert.Equal(new[] { "Q400", "Q401" }, Cst_Quote_M.SelectByConfirmMark("R,Q").Select(q => q.Quote_No));
            Assert.Equal(new[] { "Q400" }, Cst_Quote_M.SelectByConfirmMark("R").Select(q => q.Quote_No));
            head.Confirm_Mark = "C"; head.Quote_Emp = "E3"; head.Quote_Count = 2;
            Assert.True(Cst_Quote_M.Update_Rool_Confirm(provider, head));
            head.Confirm_Mark = "A"; head.Approve_Emp = "E4";
            Assert.True(Cst_Quote_M.Update_Apply(provider, head));
            Cst_Quote_M approved = Cst_Quote_M.SelectByQuoteNo("Q400");
            Assert.Equal("E4", approved.Approve_Emp);
            // Inquery_Count still reads 3 after Update_Rool_Confirm and Update_Apply, which are
            // expected not to overwrite it, and the approval sets Approve_Date to today.
            Assert.Equal(3m, approved.Inquery_Count);
            Assert.Equal(DateTime.Today, approved.Approve_Date.Date);
            Assert.True(Cst_Quote_M.Update_LocoredM(provider, new Cst_Quote_M { Quote_No = "Q401", Confirm_Mark = "O" }));
            // Update_LocoredM moves Q401 to mark "O", and both quotes still appear in SelectByall.
            Assert.Equal(2, Cst_Quote_M.SelectByall().Count(q => q.Quote_No.StartsWith("Q40")));

            line.Status = "P"; line.Process_Qty = 8; line.Ven_No = "V1";
            Assert.True(Cst_Quote_D.Update_Rool(provider, line));
            line.Quote_Price = 3.25m; line.Order_No = "SO1";
            Assert.True(Cst_Quote_D.Update_Rool_Quote(provider, line));
            Cst_Quote_D read = Cst_Quote_D.SelectByQutoe_pdcno("Q400", 1);
            Assert.Equal(3.25m, read.Quote_Price);
            // PdcInfo_Name joins with dashes the six codes that Products.Add built from "QT":
            // QTW-QTP-QT2-QT3-QT4-QTF.
            Assert.Equal("QTW-QTP-QT2-QT3-QT4-QTF", read.PdcInfo_Name);
            Assert.Equal("E4", read.cst_quote_m.Approve_Emp);
            Assert.Single(Cst_Quote_D.SelectByQuoteNo("Q400"));
            Assert.Single(Cst_Quote_D.SelectByCstNo("C400"));
            Assert.Single(Cst_Quote_D.SelectByPdcInfo("QTW-QTP-QT2-QT3-QT4-QTF"));
            // Even with status "P" and a vendor on its line, Q400 is not expected in
            // SelectAllCstQuote_Purchase.
            Assert.DoesNotContain(Cst_Quote_D.SelectAllCstQuote_Purchase(), d => d.cst_quote_m.Quote_No == "Q400");
            Assert.Contains(Evvetia_Fun.SelectAllCstQuote_PdcInfo(), e => e.PdcInfo_Name == "QTW-QTP-QT2-QT3-QT4-QTF");

            // A goods-in row dated 2 January at price 1.75, and a delivery to C400 dated 3
            // February at price 4 and cost 2, supply the data for the two history reads below.
            Db.Exec("insert into in_stk_m(in_no,in_date) values('I400',:d)", ":d", new DateTime(2024, 1, 2));
            Db.Exec("insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price) values('I400','QTW','QTP','QT2','QT3','QT4','QTF',1.75)");
            Db.Exec("insert into out_stk_m(dlv_no,cst_no,dlv_date) values('D400','C400',:d)", ":d", new DateTime(2024, 2, 3));
            Db.Exec("insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,price,cost) values('D400','QTW','QTP','QT2','QT3','QT4','QTF',4,2)");
            // Empty strings for three of the codes still find the goods-in row, so an empty code
            // is expected to leave that part of the search open; the price and date come from
            // in_stk_d and in_stk_m.
            Evvetia_Fun bought = Evvetia_Fun.SelectByCstInqueryPdc("QTW", "QTP", "", "", "", "QTF").Single();
            Assert.Equal(1.75m, bought.Price);
            Assert.Equal(new DateTime(2024, 1, 2), bought.in_date);
            // This read gets only pdc_0 and pdc_4 and returns the delivery's cost of 2 rather than
            // its price of 4, along with the delivery date.
            Evvetia_Fun sold = Evvetia_Fun.SelectByCstInqueryPdc_Sale("QTW", "", "", "", "QT4", "").Single();
            Assert.Equal(2m, sold.Cost);
            Assert.Equal(new DateTime(2024, 2, 3), sold.dlv_date);
        }
    }
}
