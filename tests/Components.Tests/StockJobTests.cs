/*
 * Checks stock held per product and per store, the usable-stock figure, month-end and movement
 * history, stock ageing and the goods-request flow against Oracle. Each test creates a product
 * with Products.Add. The raw Db.Exec inserts repeat the part codes that product is expected to
 * carry (for example SSW, SSP … SSF for SS), so the seeded rows count towards it. Writes through
 * Insert_Rool and Update_Rool all receive the provider opened at the start of the test. Assertions
 * rely on rows left by earlier statements, so order matters.
 */
using System;
using System.Linq;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Finance;
using Components.Function;
using Components.Public;
using Interface;
using Xunit;

namespace Components.Tests
{
    public class StockJobTests
    {
        /// <summary>
        /// Copies the product's four part objects and fin_mast into a store row. Qty 0 suffices
        /// when the row only serves as a key for Delete.
        /// </summary>
        private static Stk_D StoreRow(Pdc_Info pi, string store, decimal qty)
        {
            return new Stk_D { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Store_No = store, Qty = qty };
        }

        [Fact]
        public void Usable_stock_is_on_hand_less_commitments_never_below_zero()
        {
            Pdc_Info pi = Products.Add("US");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            var stock = new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 100, Price = 2, Amount = 200 };
            Assert.True(Stk_M.Insert(stock));
            // Seeds a reservation of 30 with dlvd_mark N.
            Db.Exec("insert into loc_orde_d(order_no,kind_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,rsv_qty,dlvd_mark) values('US1',1,'USW','USP','US2','US3','US4','USF',30,'N')");
            // sd_qty later reports 20, so only the 销1 row counts there and the A1 row of 70 does
            // not.
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "销1", 20)));
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "A1", 70)));
            // Seeds requests of 10 in status P and 4 in status S, plus a shelving-out of 5 in
            // status N. req_qty filters by status, so each status is read separately.
            Db.Exec("insert into stk_req_d(req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,req_qty,status) values('USR','USW','USP','US2','US3','US4','USF',10,'P')");
            Db.Exec("insert into stk_req_d(req_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,req_qty,status) values('USS','USW','USP','US2','US3','US4','USF',4,'S')");
            Db.Exec("insert into stk_down_d(down_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,prepare_qty,status) values('USD','USW','USP','US2','US3','US4','USF',5,'N')");
            Assert.Equal(100m, Evvetia_Fun.sm_qty(pi));
            Assert.Equal(20m, Evvetia_Fun.sd_qty(pi));
            Assert.Equal(10m, Evvetia_Fun.req_qty(pi, "P"));
            Assert.Equal(4m, Evvetia_Fun.req_qty(pi, "S"));
            Assert.Equal(5m, Evvetia_Fun.down_qty(pi));
            // The expected 35 equals 100 − 30 − 20 − 10 − 5. The status S request of 4 and the A1
            // row of 70 do not enter it.
            Assert.Equal(35m, Evvetia_Fun.Use_Stk(pi));
            Assert.Equal(10m, Evvetia_Fun.SelectByPrdNo_Status("USW", "USP", "US2", "US3", "US4", "USF", "P").Req_Qty);
            // Lowering on-hand stock to 50 makes the same deductions exceed it (50 − 65 = −15),
            // and Use_Stk returns 0 rather than a negative value.
            stock.Qty = 50;
            Assert.True(Stk_M.Update(stock));
            Assert.Equal(0m, Evvetia_Fun.Use_Stk(pi));
        }

        [Fact]
        public void Stock_per_store_moves_and_sums()
        {
            Pdc_Info pi = Products.Add("SS");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            Assert.True(Stk_M.Insert(new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Qty = 12, Price = 3, Amount = 36 }));
            // The stores end up as A1 7, B1 4 (after the update) and 备2 6. SelectByStore_Nor_Qty
            // returns 11 = 7 + 4, so the 备2 row is left out of that sum.
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "A1", 7)));
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "B1", 5)));
            Assert.True(Stk_D.Update_Rool(provider, StoreRow(pi, "B1", 4)));
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "备2", 6)));
            Assert.Equal(11m, Stk_D.SelectByStore_Nor_Qty(pi).Qty);
            // With 备2 deleted, a leading store code selects rows: A sums to 7 from A1, and B
            // matches only B1.
            Assert.True(Stk_D.Delete(StoreRow(pi, "备2", 0)));
            Assert.Equal(7m, Stk_D.SelectByStore_SumQty(pi, "A").Qty);
            Assert.Single(Stk_D.SelectByStore_Qty(pi, "B"));
            Assert.Equal(4m, Stk_D.SelectByPrd_Store(pi, "B1").Qty);
            Assert.Equal(2, Stk_D.SelectByPrdUse_Status(pi).Count);
            // Update_Pdc_Store moves this product's B1 row to C1. Update_Store then renames store
            // C1 to C2 without naming a product, so the row ends at C2 with quantity 4.
            Assert.True(Stk_D.Update_Pdc_Store(provider, "SSW", "SSP", "SS2", "SS3", "SS4", "SSF", "B1", "C1"));
            Assert.True(Stk_D.Update_Store("C1", "C2"));
            Assert.Equal("SSW", Stk_D.SelectByStoreNo("C2").Single().wir_kind.Kind_No);
            // SelectByAllStore must list A1 before C2, so the order is part of what is checked.
            Assert.Equal(new[] { "A1", "C2" }, Evvetia_Fun.SelectByAllStore().Select(s => s.Store_No).Where(s => s == "A1" || s == "C2"));
            Assert.Contains(Stk_D.SelectByAll(), d => d.Store_No == "C2");
            Assert.Equal(4m, F_Stk_D.SelectByStoreNo("C2").Single().Qty);
            // Empty part arguments leave those parts unfiltered, so SSW with SSF matches both
            // remaining store rows.
            Assert.Equal(2, F_Stk_D.SelectByPdcInfo_Store("SSW", "", "", "", "", "SSF").Count);
            Assert.Equal(2, F_Stk_D.SelectByPrdUse_Status(Pdc_Info_Detail.SelectByPrdNo("SSW", "SSP", "SS2", "SS3", "SS4", "SSF")).Count);
            Assert.Equal("A1", F_Stk_D.SelectByPrd("SSW", "SSP", "SS2", "SS3", "SS4", "SSF").Store_No);
            Assert.Contains(F_Stk_D.SelectByAll(), d => d.Store_No == "A1" && d.Pdc_0 == "SSW");
            Assert.True(Stk_D.Delete(StoreRow(pi, "C2", 0)));

            // The product total stays 12 at price 3, amount 36, after store rows were deleted.
            Assert.Equal(12m, Stk_M.SelectByPdc123456("SSW", "SSP", "SS2", "SS3", "SS4", "SSF").Qty);
            Assert.Contains(Stk_M.SelectByStock_Qty(), m => m.wir_kind.Kind_No == "SSW");
            Assert.DoesNotContain(Stk_M.SelectByStock_NoQty(), m => m.wir_kind.Kind_No == "SSW");
            Assert.Contains(Stk_M.SelectByAll(), m => m.wir_kind.Kind_No == "SSW");
            Assert.Equal(36m, Evvetia_Fun.SelectByStkM_Sql("SSW", "", "", "", "", "").Single().Amount);

            // A delivery of 1 on 10 January lets SelectByHoard as of 1 June return the product
            // with Sum_Amount 36. With no receipt yet, In_Date is DateTime.MinValue. As of 1
            // January, before the delivery, nothing is returned.
            Db.Exec("insert into out_stk_m(dlv_no,cst_no,dlv_date) values('SSD','C',:d)", ":d", new DateTime(2024, 1, 10));
            Db.Exec("insert into out_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty) values('SSD','SSW','SSP','SS2','SS3','SS4','SSF',1)");
            F_Stk_D hoard = F_Stk_D.SelectByHoard("SSW", "", "", "", "", "", new DateTime(2024, 6, 1)).Single();
            Assert.Equal(36m, hoard.Sum_Amount);
            Assert.Equal(DateTime.MinValue, hoard.In_Date);
            Assert.Empty(F_Stk_D.SelectByHoard("SSW", "", "", "", "", "", new DateTime(2024, 1, 1)));

            // With no receipt, the whole 36 sits in M100. After a receipt dated 40 days ago it
            // moves to M60 and M100 drops to 0, so the bucket follows the receipt date.
            Fin_Stk_Stock aging = Fin_Stk_Stock.SelectByAll().Single(a => a.Pdc_0 == "SSW");
            Assert.Equal(36m, aging.M100);
            Db.Exec("insert into in_stk_m(in_no,in_date) values('SSI',:d)", ":d", DateTime.Today.AddDays(-40));
            Db.Exec("insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty) values('SSI','SSW','SSP','SS2','SS3','SS4','SSF',12)");
            aging = Fin_Stk_Stock.SelectByAll().Single(a => a.Pdc_0 == "SSW");
            Assert.Equal(36m, aging.M60);
            Assert.Equal(0m, aging.M100);

            // Update on the same Prd_No replaces Save_Qty 4 with 6. The second Delete returns
            // false once the row is gone.
            Assert.True(Stk_Save.Insert(new Stk_Save { Prd_No = "SSW-1", Save_Qty = 4, Edit_Emp = "E1" }));
            Assert.True(Stk_Save.Update(new Stk_Save { Prd_No = "SSW-1", Save_Qty = 6, Edit_Emp = "E2" }));
            Assert.Equal(6m, Stk_Save.SelectByPrdNo("SSW-1").Save_Qty);
            Assert.Contains(Stk_Save.SelectByAll(), s => s.Prd_No == "SSW-1");
            Assert.True(Stk_Save.Delete("SSW-1"));
            Assert.False(Stk_Save.Delete("SSW-1"));
            Assert.True(Stk_M.Delete(new Stk_M { wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast }));
        }

        [Fact]
        public void Month_end_stock_and_movements_filter_by_their_dates()
        {
            // With yyyy 2024 and mm 02 only the February row (7) is picked. With only pdc_1 given
            // and every other argument empty, both months return.
            Db.Exec("insert into eom_stk(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,yyyy,mm) values('EW','EP','E2','E3','E4','EF',5,'2024','01')");
            Db.Exec("insert into eom_stk(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,yyyy,mm) values('EW','EP','E2','E3','E4','EF',7,'2024','02')");
            Assert.Equal(7m, Eom_Stk.SelectByPdcInfo("EW", "", "", "", "", "EF", "2024", "02").Single().Qty);
            Assert.Equal(2, Eom_Stk.SelectByPdcInfo("", "EP", "", "", "", "", "", "").Count);

            Db.Exec("insert into stk_io(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,yy,mm,dd,sheet_no,code,qty) values('IW','IP','I2','I3','I4','IF','2024','05','06','S1','IN1',3)");
            Db.Exec("insert into stk_io(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,yy,mm,dd,sheet_no,code,qty) values('IW','IP','I2','I3','I4','IF','2024','05','07','S2','OUT1',4)");
            Db.Exec("insert into stk_io(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,yy,mm,dd,sheet_no,code,qty) values('IW','IP','I2','I3','I4','IF','2024','06','01','S3','IN2',5)");
            var moves = Stk_Io.SelectByCode_Pdc("I", "IW", "", "", "", "", "", new DateTime(2024, 5, 1), new DateTime(2024, 5, 31));
            Assert.Equal("S1", moves.Single().Sheet_No);
            Assert.Equal(2, Stk_Io.SelectByCode_Pdc("IO", "", "", "", "", "", "IF", new DateTime(2024, 5, 1), new DateTime(2024, 5, 31)).Count);

            // No date is set here, yet the row is found in a window around today and not in one
            // starting tomorrow, so the stored date is the day of the insert.
            Assert.True(Stor_Adj.Insert(new Stor_Adj { Pdc_0 = "AW", Pdc_1 = "AP", Pdc_2 = "A2", Pdc_3 = "A3", Pdc_4 = "A4", Fin_No = "AF", Old_Store_No = "A1", New_Store_No = "B1", Qty = 2, Reason = "move" }));
            Stor_Adj adj = Stor_Adj.SelectByDate("AW", "", "", "", "", "", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Single();
            Assert.Equal("B1", adj.New_Store_No);
            Assert.Empty(Stor_Adj.SelectByDate("AW", "", "", "", "", "", DateTime.Today.AddDays(1), DateTime.Today.AddDays(2)));
        }

        [Fact]
        public void Goods_requests_are_prepared_store_by_store()
        {
            Pdc_Info pi = Products.Add("GQ");
            IDataProvider provider = Evvetia_Fun.OpenOracleProvider();
            // Builds the head, a line for 10 in status P, a planned take of 4 from store A1, and
            // an A1 stock row of 8.
            var head = new Stk_Req_M { Req_No = "GQ1", Req_Emp = "E1", Sheet_No = "SO-GQ", Sheet_Kind = "1", Dest_Tel = "123" };
            Assert.True(Stk_Req_M.Insert_Rool(provider, head));
            var line = new Stk_Req_D { stk_req_m = head, wir_kind = pi.wir_kind, pdc_kind = pi.pdc_kind, pdc_size = pi.pdc_size, fin_mast = pi.fin_mast, Req_Qty = 10, Price = 2, Status = "P" };
            Assert.True(Stk_Req_D.Insert_Rool(provider, line));
            Assert.True(Stk_Req_S.Insert_Rool(provider, new Stk_Req_S { stk_Req_m = head, Pdc_0 = "GQW", Pdc_1 = "GQP", Pdc_2 = "GQ2", Pdc_3 = "GQ3", Pdc_4 = "GQ4", Fin_No = "GQF", Store_No = "A1", Down_Qty = 4 }));
            Assert.True(Stk_D.Insert_Rool(provider, StoreRow(pi, "A1", 8)));
            Assert.Equal("123", Stk_Req_M.SelectByReq_No("GQ1").Dest_Tel);
            Assert.Equal("GQ1", Stk_Req_M.SelectBySheetNo("SO-GQ").Req_No);
            Assert.Contains(Stk_Req_M.SelectByAll(), m => m.Req_No == "GQ1");
            Assert.Single(Stk_Req_M.SelectByStatus("P"), m => m.Req_No == "GQ1");
            // N_Qty reports the requested 10, and Store_Qty the 8 held in A1.
            Assert.Equal(10m, F_Stk_D.SelectByStkReq_No("GQ1").Single().N_Qty);
            Assert.Equal(8m, Evvetia_Fast.SelectBySaleReqNo_Store("GQ1").Single().Store_Qty);

            // Prepared amounts add up: 6 of 10 leaves status F, and a further 4 brings Prepare_qty
            // to 10 and the status to Y. After that, SelectBySaleReqNo returns nothing for GQ1.
            Assert.True(Stk_Req_D.Update_Rool(provider, "GQ1", "GQW", "GQP", "GQ2", "GQ3", "GQ4", "GQF", 6));
            Assert.Equal("F", Stk_Req_D.SelectByReqNo_PrdNo("GQ1", pi).Status);
            Assert.True(Stk_Req_D.Update_Rool(provider, "GQ1", "GQW", "GQP", "GQ2", "GQ3", "GQ4", "GQF", 4));
            Stk_Req_D done = Stk_Req_D.SelectByReqNo("GQ1").Single();
            Assert.Equal(10m, done.Prepare_qty);
            Assert.Equal("Y", done.Status);
            Assert.Empty(Evvetia_Fast.SelectBySaleReqNo("GQ1"));
            Assert.Equal(10m, F_Stk_Req_D.SelectByReqNo_PrdNo("GQ1", Pdc_Info_Detail.SelectByPrdNo("GQW", "GQP", "GQ2", "GQ3", "GQ4", "GQF")).Prepare_Qty);
        }
    }
}
