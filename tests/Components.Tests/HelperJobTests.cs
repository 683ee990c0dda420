/*
 * Tests for the stateless helpers, none of which touch the database. They check Evvetia_Fun's
 * Chinese money wording, thousands formatting, calendar boundaries and code-to-name lookups,
 * MenuPower.ConverType, the two Reverser comparers and the CreateInstance(s) mappers that build
 * objects from a DataTable. The calendar test recomputes its expectations from DateTime.Today, so
 * it holds on any run date. Nothing here depends on the order in which the tests run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Components;
using Components.Dictionary;
using Components.Function;
using Xunit;

namespace Components.Tests
{
    public class HelperJobTests
    {
        [Fact]
        public void ConvertSum_and_Fin_Amount_write_amounts()
        {
            // The digits are grouped by four, 1234 then 56 for jiao and fen, and the 萬 and 億 units
            // appear only when their group is non-zero. So 1000500 keeps 萬, then needs a 零 for the
            // empty thousands and hundreds place.
            Assert.Equal("壹仟贰佰叁拾肆圆伍角陆分", Evvetia_Fun.ConvertSum("1234.56"));
            Assert.Equal("壹佰圆整", Evvetia_Fun.ConvertSum("100"));
            Assert.Equal("壹仟贰佰叁拾肆萬伍仟陆佰柒拾捌圆整", Evvetia_Fun.ConvertSum("12345678"));
            Assert.Equal("壹佰億圆整", Evvetia_Fun.ConvertSum("10000000000"));
            Assert.Equal("壹佰萬圆整", Evvetia_Fun.ConvertSum("1000000"));
            Assert.Equal("壹仟贰佰萬圆整", Evvetia_Fun.ConvertSum("12000000"));
            Assert.Equal("壹佰萬零伍佰圆整", Evvetia_Fun.ConvertSum("1000500"));
            Assert.Equal("壹億贰仟萬圆整", Evvetia_Fun.ConvertSum("120000000"));
            // Zero and text that is not a number give the same message, so callers cannot tell
            // them apart. The next case, 10^12, is just past the accepted range.
            Assert.Equal("输入的不是正数字！", Evvetia_Fun.ConvertSum("0"));
            Assert.Equal("输入的不是正数字！", Evvetia_Fun.ConvertSum("abc"));
            Assert.Equal("数字太大，无法换算，请输入一万亿元以下的金额", Evvetia_Fun.ConvertSum("1000000000000"));
            // The expected strings show two decimals with thousands separators. 1234567.891 drops
            // its third decimal, and whole numbers like 999 still get ".00".
            Assert.Equal("1,234,567.89", Evvetia_Fun.Fin_Amount(1234567.891m));
            Assert.Equal("12,345.60", Evvetia_Fun.Fin_Amount(12345.6m));
            Assert.Equal("999.00", Evvetia_Fun.Fin_Amount(999m));
        }

        [Fact]
        public void Calendar_helpers_count_from_today()
        {
            DateTime today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so shifting by 6 mod 7 measures how far back Monday
            // is. Sunday gives 6 days back, Wednesday (3) gives 2, and Monday gives 0.
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            Assert.Equal(monday, Evvetia_Fun.ThisWeekFirstDay.Date);
            Assert.Equal(monday.AddDays(-7), Evvetia_Fun.LastWeekFirstDay.Date);
            Assert.Equal(monday.AddDays(-1), Evvetia_Fun.LastWeekLastDay.Date);
            DateTime first = new DateTime(today.Year, today.Month, 1);
            Assert.Equal(first, Evvetia_Fun.ThisMonthFirstDay.Date);
            Assert.Equal(first.AddMonths(-1), Evvetia_Fun.LastMonthFirstDay.Date);
            Assert.Equal(first.AddDays(-1), Evvetia_Fun.LastMonthLastDay.Date);
            Assert.Equal(new DateTime(today.Year, 1, 1), Evvetia_Fun.ThisYearFirstDay.Date);
            Assert.Equal(new DateTime(today.Year - 1, 1, 1), Evvetia_Fun.LastYearFirstDay.Date);
            Assert.Equal(new DateTime(today.Year - 1, 12, 31), Evvetia_Fun.LastYearLastDay.Date);
            // Unlike the other boundaries, this one is a fixed date and does not move with today.
            Assert.Equal(new DateTime(2012, 12, 31), Evvetia_Fun.Date_UseBefore);
        }

        [Fact]
        public void Code_names_map_known_codes_only()
        {
            Assert.Equal("销售", Evvetia_Fun.OutPut_Type("1"));
            // Codes that are not known give an empty string, not null or an exception. ConverType
            // below is the exception and returns null.
            Assert.Equal("", Evvetia_Fun.OutPut_Type("9"));
            Assert.Equal("销售退货-非品质客诉", Evvetia_Fun.InPut_Type("N"));
            Assert.Equal("", Evvetia_Fun.InPut_Type("X"));
            Assert.Equal("启用中", Evvetia_Fun.CstMast_Status("N"));
            Assert.Equal("已停用", Evvetia_Fun.CstMast_Status("S"));
            Assert.Equal("未启用", Evvetia_Fun.CstMast_Status(null));
            Assert.Equal("ADMIN", MenuPower.ConverType(1));
            Assert.Null(MenuPower.ConverType(3));
        }

        [Fact]
        public void Both_reversers_sort_rows_by_a_property()
        {
            var rows = new List<Deli_Method>
            {
                new Deli_Method { Method_No = "b" }, new Deli_Method { Method_No = "C" }, new Deli_Method { Method_No = "a" }
            };
            // Ordinal comparison would put "C" before the lowercase letters. The expected a, b, C
            // order shows that this comparer does not compare ordinally.
            rows.Sort(new Components.Reverser<Deli_Method>(typeof(Deli_Method), "Method_No", ReverserInfo.Direction.ASC));
            Assert.Equal(new[] { "a", "b", "C" }, rows.ConvertAll(r => r.Method_No));
            rows.Sort(new Components.Reverser<Deli_Method>(typeof(Deli_Method), "Method_No", ReverserInfo.Direction.DESC));
            Assert.Equal(new[] { "C", "b", "a" }, rows.ConvertAll(r => r.Method_No));
            rows.Sort(new Components.Public.Reverser<Deli_Method>(typeof(Deli_Method), "Method_No", Components.Public.ReverserInfo.Direction.ASC));
            Assert.Equal(new[] { "a", "b", "C" }, rows.ConvertAll(r => r.Method_No));
            // This Public overload is built from a sample row instead of a Type, and still reads
            // the property by name.
            rows.Sort(new Components.Public.Reverser<Deli_Method>(rows[0], "Method_No", Components.Public.ReverserInfo.Direction.DESC));
            Assert.Equal(new[] { "C", "b", "a" }, rows.ConvertAll(r => r.Method_No));
            // The list is in descending order at this point, so "none" is expected to sort
            // ascending, not leave the order unchanged.
            rows.Sort(new Components.Public.Reverser<Deli_Method>(typeof(Deli_Method), "Method_No", Components.Public.ReverserInfo.Direction.none));
            Assert.Equal(new[] { "a", "b", "C" }, rows.ConvertAll(r => r.Method_No));
        }

        [Fact]
        public void CreateInstances_fills_rows_from_a_table()
        {
            var table = new DataTable();
            table.Columns.Add("CAR_NAME", typeof(string));
            table.Columns.Add("LIMIT_WEIGHT", typeof(decimal));
            table.Columns.Add("REMARK", typeof(string));
            // A DBNull cell is expected to come back as a null property. The second row's "small"
            // shows that non-null values still map.
            table.Rows.Add("truck", 2.5m, DBNull.Value);
            table.Rows.Add("van", 1m, "small");
            var cars = Components.Business.Car_Mast.CreateInstances(table);
            Assert.Equal(2, cars.Count);
            Assert.Equal("truck", cars[0].Car_Name);
            Assert.Equal(2.5m, cars[0].Limit_Weight);
            Assert.Null(cars[0].Remark);
            Assert.Equal("small", cars[1].Remark);
            var bills = new DataTable();
            // Lower-case "no" must map onto the No property, so the column-to-property match for
            // BillNo_M does not depend on case.
            bills.Columns.Add("no", typeof(string));
            bills.Columns.Add("EDIT_DATE", typeof(DateTime));
            bills.Rows.Add("B1", new DateTime(2024, 5, 6));
            BillNo_M bill = BillNo_M.CreateInstance(bills);
            Assert.Equal("B1", bill.No);
            Assert.Equal(new DateTime(2024, 5, 6), bill.Edit_Date);
            // A table with no columns or rows gives null, not an empty object.
            Assert.Null(Components.Business.Car_Mast.CreateInstance(new DataTable()));
        }
    }
}
