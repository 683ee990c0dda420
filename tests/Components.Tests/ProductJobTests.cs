/*
 * Exercises the product catalogue end to end against the test database: wire kinds, product kinds
 * and sizes are inserted, updated, searched and deleted, then full product rows seeded by
 * Products.Add are queried, repriced and joined to stock. Products.Add builds every code from one
 * prefix (for "PC": PCW, PCP, PC2, PC3, PC4, PCF), and later assertions rely on those exact codes
 * and on names such as "wire PC". Each test uses its own prefix, so rows from one test do not
 * satisfy another test's filters.
 */
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Components.Public;
using Xunit;

namespace Components.Tests
{
    /// <summary>
    /// Each fact seeds the rows it needs through the same static data classes it then reads back,
    /// so a failure points at either the write path or the query it is paired with.
    /// </summary>
    public class ProductJobTests
    {
        [Fact]
        public void Product_classes_and_sizes()
        {
            Assert.True(Wir_Kind.Insert(new Wir_Kind { Kind_No = "CW", Kind_Name = "copper" }));
            // The update replaces the name and adds a grade on the existing "CW" key; the next two
            // assertions confirm the key lookup and the full list both see the new values.
            Assert.True(Wir_Kind.Update(new Wir_Kind { Kind_No = "CW", Kind_Name = "brass", Kind_Grade = "A" }));
            Assert.Equal("brass", Wir_Kind.SelectByKindNo("CW").Kind_Name);
            Assert.Contains(Wir_Kind.SelectByAll(), k => k.Kind_No == "CW" && k.Kind_Grade == "A");
            Assert.True(Pdc_Kind.Insert(new Pdc_Kind { Pdc_1 = "CK1", Pdc_Name_C = "round" }));
            Assert.True(Pdc_Kind.Insert(new Pdc_Kind { Pdc_1 = "CK2", Pdc_Name_C = "flat" }));
            Assert.True(Pdc_Kind.Update(new Pdc_Kind { Pdc_1 = "CK1", Pdc_Name_C = "oval" }));
            Assert.Equal("oval", Pdc_Kind.SelectByPdc1("CK1").Pdc_Name_C);
            // A partial code "CK" returns both kinds in code order, so the like-search matches by
            // prefix rather than by exact code.
            Assert.Equal(new[] { "CK1", "CK2" }, Pdc_Kind.SelectBylikePdc1("CK").Select(k => k.Pdc_1));
            Assert.True(Pdc_Kind.Delete(new Pdc_Kind { Pdc_1 = "CK2" }));
            // After CK2 is deleted, exactly one "CK" kind remains, which shows the delete removed
            // only the row with that code.
            Assert.Single(Pdc_Kind.SelectByAll(), k => k.Pdc_1.StartsWith("CK"));

            Assert.True(PDC_SIZE.Insert(new PDC_SIZE { Pdc_2 = "C2", Pdc_3 = "C3", Pdc_4 = "C4", Pdc_Size = "大号", Pdc_Size_E = "large" }));
            Assert.True(PDC_SIZE.Insert(new PDC_SIZE { Pdc_2 = "C2", Pdc_3 = "C3", Pdc_4 = "C5", Pdc_Size = "小号", Pdc_Size_E = "small" }));
            Assert.True(PDC_SIZE.Update(new PDC_SIZE { Pdc_2 = "C2", Pdc_3 = "C3", Pdc_4 = "C5", Pdc_Size = "中号", Pdc_Size_E = "medium" }));
            Assert.Equal("medium", PDC_SIZE.SelectByPdc234("C2", "C3", "C5").Pdc_Size_E);
            // The size key is the triple Pdc_2, Pdc_3, Pdc_4; swapping C3 for C4 in the middle
            // position matches no row and yields null rather than an exception.
            Assert.Null(PDC_SIZE.SelectByPdc234("C2", "C4", "C5"));
            // Blank arguments act as wildcards: with only Pdc_2 = "C2" given, both sizes match,
            // whereas ("", "C3", "C4") narrows to the large one.
            Assert.Equal(2, PDC_SIZE.SelectByPdcSize("C2", "", "").Count);
            Assert.Equal("C4", PDC_SIZE.SelectByPdcSize("", "C3", "C4").Single().Pdc_4);
            Assert.Equal("C4", PDC_SIZE.SelectByPdcSize_CN("大").Single().Pdc_4);
            // Name searches match substrings, not prefixes: "med" finds "medium" here, and "arg"
            // finds "large" through F_PdcSize below.
            Assert.Equal("C5", PDC_SIZE.SelectByPdcSize_EN("med").Single().Pdc_4);
            Assert.Equal("C5", F_PdcSize.SelectByPdcSize_CN("中").Single().Pdc_4);
            Assert.Equal("C4", F_PdcSize.SelectByPdcSize_EN("arg").Single().Pdc_4);
            Assert.Equal(new[] { "C4", "C5" }, F_PdcSize.SelectByPdcSize("C2", "C3", "").Select(s => s.Pdc_4).OrderBy(x => x));

            Pdc_Info pi = Products.Add("CL");
            // A stock row for the seeded product is what makes CLW and CLP appear in the
            // Evvetia_Fun code lists checked next.
            Assert.True(Stk_M.Insert(new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 1 }));
            Assert.Contains(Evvetia_Fun.SelectByPdc0(), e => e.Pdc_0 == "CLW");
            Assert.Contains(Evvetia_Fun.SelectByPdc1(), e => e.Pdc_1 == "CLP");
        }

        [Fact]
        public void Product_catalogue_loads_its_classes()
        {
            Pdc_Info pi = Products.Add("PC");
            Assert.Equal("wire PC", pi.wir_kind.Kind_Name);
            Assert.Equal("size PC", pi.pdc_size.Pdc_Size);
            Assert.Equal("acc PC", pi.acc_kind_3.Acc_Kind_3_Name);
            Assert.Equal("kg", pi.Unit);
            Assert.Equal("PC2", Pdc_Info.SelectByW_P_P_F(pi.wir_kind, pi.pdc_kind, pi.pdc_size, pi.fin_mast).pdc_size.Pdc_2);
            Assert.Contains(Pdc_Info.SelectByAll(), p => p.fin_mast.Fin_No == "PCF");
            // Part number and barcode are written directly to pdc_info because the insert path
            // leaves them unset, and SelectByPartNo needs a value to find.
            Db.Exec("update pdc_info set pdc_part_no = 'PART-PC', barcode = '690123' where pdc_0 = 'PCW'");
            Assert.Equal("PCP", Pdc_Info.SelectByPartNo("PART-PC").pdc_kind.Pdc_1);
            Assert.Equal("690123", Pdc_Info.SelectByPartNo("PART-PC").Bar_Code);

            pi.Stop_Yn = "Y";
            Assert.True(Pdc_Info.Update_Start_Stop(pi));
            // Blank arguments leave those key parts unfiltered, so this rate change reaches the
            // product through PCP and PCF alone; the read-back shows Mart_Rebate 0.9.
            Assert.True(Pdc_Info.Update_SaleRate("", "PCP", "", "", "", "PCF", 0.9m));
            Assert.Equal(0.9m, Pdc_Info.SelectByPdc123456("PCW", "PCP", "PC2", "PC3", "PC4", "PCF").Mart_Rebate);
            Assert.True(Pdc_Info.Update_Price_Rate("PCW", "PCP", "PC2", "PC3", "PC4", "PCF", 12.5m, 0.8m));
            // Update_SafeQty returns the number of rows changed, here 1, so a filter that matches
            // nothing would show up as 0 rather than false.
            Assert.Equal(1, Pdc_Info.Update_SafeQty("PCW", "PCP", "", "", "", "", 7m));
            // The second argument "PC" still finds product kind PCP, so this query matches a
            // partial kind code.
            Assert.Equal(7m, Evvetia_Fun.SelectByPdc_Sql("PCW", "PC", "", "", "", "").Single().Safe_Qty);
            Assert.True(Pdc_Info.Update_Pdc_SafeQty("PCW", "PCP", "PC2", "PC3", "PC4", "PCF", 9m));
            Assert.Equal(9m, Evvetia_Fun.SelectByPdc_Sql("PCW", "", "", "", "", "PCF").Single().Safe_Qty);
            Assert.Equal(1, Pdc_Info.Update_SafeQty("", "PCP", "", "", "", "", 8m));
            Assert.Equal(8m, Evvetia_Fun.SelectByPdc_Sql("", "PC", "", "", "", "").Single().Safe_Qty);

            Evvetia_Fun row = Evvetia_Fun.SelectByPdcInfo_Sql("", "PC%", "", "", "", "", "Y").Single();
            Assert.Equal(12.5m, row.Quote_Price);
            Assert.Equal(0.8m, row.Mart_Rebate);
            Assert.Empty(Evvetia_Fun.SelectByPdcInfo_Sql("PCW", "", "", "", "", "", "N"));
            Assert.Single(Evvetia_Fun.SelectByPdcInfo_Sql("", "", "PC2", "", "", "", null));
            Assert.Single(Evvetia_Fun.SelectByPdcInfo_All("", "", "", "PC3", "", "PCF"));
            Assert.Empty(Evvetia_Fun.SelectByPdcInfo_All("", "", "", "PC3", "", "XX"));
            // Count_SelectByPdcInfo_All returns a collection whose Count is the number of matching
            // products: 1 for the PC4 filter, 0 once the finish is the unknown "XX".
            Assert.Equal(1, Evvetia_Fun.Count_SelectByPdcInfo_All("", "PC%", "", "", "PC4", "").Count);
            Assert.Equal(0, Evvetia_Fun.Count_SelectByPdcInfo_All("PCW", "", "", "", "", "XX").Count);

            Pdc_Info_Detail detail = Pdc_Info_Detail.SelectByPrdNo("PCW", "PCP", "PC2", "PC3", "PC4", "PCF");
            Assert.Equal("kind PC", detail.Pdc_Name_C);
            Assert.Equal("fin PC", detail.Fin_Name_C);
            Pdc_Info_Detail weight = Pdc_Info_Detail.SelectByPrdNo_Weight("PCW", "PCP", "PC2", "PC3", "PC4", "PCF");
            Assert.Equal("acc PC", weight.Acc_Kind_3_Name);
            Assert.Equal(12.5m, weight.Quote_Price);
            Assert.Equal("Y", weight.Stop_Yn);

            Db.Exec("insert into stk_d(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no) values('PCW','PCP','PC2','PC3','PC4','PCF',5,'S2')");
            Db.Exec("insert into stk_d(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no) values('PCW','PCP','PC2','PC3','PC4','PCF',3,'S1')");
            Assert.Equal(new[] { "S1", "S2" }, Evvetia_Fun.SelectByall_Store("PCW", "", "", "", "", "", "").Select(e => e.Store_No));
            Assert.Equal(3m, Evvetia_Fun.SelectByAll("", "PCP", "", "", "", "PCF", "S1").Single().Qty);

            // Deleting through the Pdc_Info object removes the row found by all six key parts,
            // which the null lookup confirms.
            Assert.True(Pdc_Info.Delete(pi));
            Assert.Null(Pdc_Info.SelectByPdc123456("PCW", "PCP", "PC2", "PC3", "PC4", "PCF"));
        }

        [Fact]
        public void Product_processes_map_old_finish_to_new()
        {
            Pdc_Info pi = Products.Add("PP");
            // Two mappings share wire and kind codes but differ in old and new finish, so every
            // per-column search below can be told apart by its count.
            Assert.True(Pdc_Process.Insert(new Pdc_Process { Pdc_0 = "PPW", Pdc_1 = "PPP", Old_Fin_No = "OLD", New_Fin_No = "PPF" }));
            Assert.True(Pdc_Process.Insert(new Pdc_Process { Pdc_0 = "PPW", Pdc_1 = "PPP", Old_Fin_No = "OLD2", New_Fin_No = "NEW2" }));
            Assert.Equal(2, Pdc_Process.SelectByPdc_0("PPW").Count);
            Assert.Equal(2, Pdc_Process.SelectByPdc_1("PPP").Count);
            Assert.Equal("PPF", Pdc_Process.SelectByFin_No("OLD").Single().New_Fin_No);
            Assert.Equal("OLD2", Pdc_Process.SelectByNew_Fin_No("NEW2").Single().Old_Fin_No);
            Assert.Equal(2, Pdc_Process.SelectByPdc_0_1("PPW", "PPP").Count);
            Assert.Single(Pdc_Process.SelectByPdc_0_1_Finno("PPW", "PPP", "OLD"));
            Assert.Single(Pdc_Process.SelectByPdc_0_1_Finno_New("PPW", "PPP", "OLD2", "NEW2"));
            Assert.Equal(2, Pdc_Process.SelectByAll().Count(p => p.Pdc_0 == "PPW"));
            // Only the OLD to PPF mapping comes back, and PPF is the finish the product was
            // created with; the OLD2 to NEW2 mapping has no product with finish NEW2.
            Evvetia_Fun row = Evvetia_Fun.SelectByPdc_Process_Sql("PPW", "", "", "", "", "").Single();
            Assert.Equal("OLD", row.Fin_No);
            Assert.Equal("PPF", row.New_Fin_No);
            // Filtering on OLD2 returns nothing, consistent with the query returning only mappings
            // that reach an existing product row.
            Assert.Empty(Evvetia_Fun.SelectByPdc_Process_Sql("", "PPP", "", "", "", "OLD2"));
        }
    }
}
