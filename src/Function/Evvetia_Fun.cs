/*
 * Holds a wide row entity and a set of static helpers for an inventory, purchasing and receivables
 * program backed by Oracle. Most methods build a SQL string, bind parameters on a provider from
 * CreateOracleProvider or CreateOracleHQ, run ExecuteDataTable and turn the rows into Evvetia_Fun
 * objects. Each query therefore fills only the properties for the columns it selects and leaves
 * the others at their defaults. Queries keyed by the product fields pdc_0 to pdc_4 and fin_no add
 * one clause per non-empty argument and rely on AddPdcParameters to bind the same set. Other
 * helpers spell money in Chinese capital numerals, add thousands separators, work out calendar
 * boundaries from the current clock, map sheet codes to labels, estimate usable stock from several
 * quantity sources and list server names from the local tnsnames.ora file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;
using Components.Business;
using Components.Dictionary;

namespace Components.Function
{
  /// <summary>
  /// Each instance is one result row. The properties cover the columns of all the queries below,
  /// and no query is required to set all of them.
  /// </summary>
  public  class Evvetia_Fun : DataEntryBase<Evvetia_Fun> 
     {
      /// <summary>
      /// Receives the count(*) column, aliased as count, from Count_SelectByPdcInfo_All.
      /// </summary>
      public int Count { get; set; }
         public Evvetia_Fun()
         { }

         /// <summary>
         /// Passes the source table and row index straight to the DataEntryBase constructor and
         /// adds no work of its own.
         /// </summary>
         public Evvetia_Fun(DataTable table, int rowIndex)
            : base(table, rowIndex)
         {
         }

         /// <summary>
         /// Filled by NewOrderNo from the order_no column that the database function returns.
         /// </summary>
         public string Order_No { get; set; }
         /// <summary>
         /// Set by SelectAllCstQuote_PdcInfo to the six product fields joined with '-'. For
         /// example, "A", "B", "C", "D", "E" and "F" give "A-B-C-D-E-F".
         /// </summary>
         public string PdcInfo_Name { get; set; }
         public decimal Cost { get; set; }
         public string Pdc_0 { get; set; }
         public string Pdc_1 { get; set; }
         public string Pdc_2 { get; set; }
         public string Pdc_3 { get; set; }
         public string Pdc_4 { get; set; }
         /// <summary>
         /// SelectByPdc_Process_Sql fills this with pdc_process.old_fin_no, while New_Fin_No
         /// carries the finish number the product row actually uses.
         /// </summary>
         public string Fin_No { get; set; }
         public string New_Fin_No { get; set; }
         public decimal Qty { get; set; }
         public decimal Price { get; set; }
         public decimal Safe_Qty { get; set; }
         public string Store_No { get; set; }
         public string in_no { get; set; }
         public DateTime in_date { get; set; }
         public string ven_no { get; set; }
         public string cst_no { get; set; }
         public string cst_abbr { get; set; }
         public string discard { get; set; }
         public string dlv_no { get; set; }
         public DateTime dlv_date { get; set; }
         public DateTime checkout_date { get; set; }
         public string invoice_no { get; set; }
         public DateTime invoice_date { get; set; }
         public string Retn_No { get; set; }
         public string voucher_no { get; set; }
         public DateTime voucher_date { get; set; }
         public string sheet_no { get; set; }
         public decimal Amount { get; set; }
         /// <summary>
         /// Text, not a date: SelectBySaleAmount puts the two-digit month here, such as "03".
         /// </summary>
         public string D_Date { get; set; }
         /// <summary>
         /// Set from the summed req_qty of SelectByPrdNo_Status and read back by req_qty.
         /// </summary>
         public decimal Req_Qty { get; set; }
         public string Acc_Kind_3_No { get; set; }
         /// <summary>
         /// SelectAccKindNo3 fills this with the code padded to ten characters followed by the
         /// name, so the code shows first when listed.
         /// </summary>
         public string Acc_Kind_3_Name { get; set; }
         public string account_state { get; set; }
         public string EMPNO { get; set; }
         public string EMPNM { get; set; }
         public string Ven_Abbr { get; set; }
         public decimal Quote_Price { get; set; }
         public decimal Mart_Rebate { get; set; }
         #region 金额转换为中文大写
         /// <summary>
         ///  转换美金之钱数到中文 
         /// </summary>
         /// <param name="str">需要转换的字符</param>
         /// <returns>大写钱数</returns>
         public static string ConvertSum(string str)
         {
             // Works on the text as typed: the integer part goes to ConvertData with 圆 appended,
             // and the decimal part, if any, goes to ConvertXiaoShu. For "1234.56" this gives
             // 壹仟贰佰叁拾肆圆伍角陆分, and for "1234" it gives 壹仟贰佰叁拾肆圆整. Non-positive or unparsable input
             // returns a message string instead of throwing, so callers cannot treat every result
             // as numerals.
             if (!IsPositveDecimal(str))
                 return "输入的不是正数字！";
             // The bound keeps the integer part at twelve digits or fewer, the longest that
             // ConvertData handles through its 億 branch.
             if (Double.Parse(str) > 999999999999.99)
                 return "数字太大，无法换算，请输入一万亿元以下的金额";

             char[] sp = new char[1] { '.' };
             string[] strInt;
             strInt = str.Split(sp);

             // No '.' means a whole amount, so the 整 ending is used and no 角 or 分 is produced.
             if (strInt.Length == 1)
                 return (ConvertData(str) + "圆整");

             string strB = ConvertData(strInt[0]) + "圆";
             // Only strInt[1] is used, and ConvertXiaoShu reads at most its first two digits. With
             // two digits the text may shrink: "05" gives 伍分 and "50" gives 伍角.
             strB += ConvertXiaoShu(strInt[1]);
             return strB;
         }
         /// <summary>
         /// 判断是否是正浮点数
         /// </summary>
         /// <param name="str"></param>
         /// <returns></returns>
         private static bool IsPositveDecimal(string str)
         {
             // Any parse failure, including null or empty text, is caught and reported as false,
             // so ConvertSum can return its message instead of an exception.
             decimal d;
             try
             {
                 d = decimal.Parse(str);
             }
             catch (Exception)
             {
                 return false;
             }

             // Zero is rejected along with negatives, so "0" and "0.00" get the not-positive
             // message.
             if (d > 0)
                 return true;
             else
                 return false;
         }
         /// <summary>
         /// 转换整数部分
         /// </summary>
         /// <param name="str">需要转换的整数部分的字符串</param>
         /// <returns></returns>
         private static string ConvertData(string str)
         {
             // Splits the integer text into groups of four from the right: the last four digits,
             // then the next four before 萬, then the rest before 億. Each group is spelled by
             // ConvertDigit, the groups are joined, and runs of 零 are collapsed. Text of five to
             // eight digits uses two groups, nine to twelve uses three, and four or fewer is
             // spelled directly.
             string tmp = "";
             string strValue = "";
             int iLen = str.Length;

             if (iLen > 4)
             {
                 if (iLen <= 8)
                 {
                     // Example "10005": the low group "0005" spells as 零伍 and the high group "1"
                     // as 壹, giving 壹萬零伍.
                     tmp = str.Substring(iLen - 4, 4);
                     strValue = ConvertDigit(tmp);
                     tmp = str.Substring(0, iLen - 4);
                     strValue = ConvertDigit(tmp) + "萬" + strValue;
                     strValue = strValue.Replace("零零", "零");
                 }
                 else if (iLen <= 12)
                 {
                     // Nine to twelve digits. The top group holds one to four digits; for example,
                     // "100000000" has top "1" followed by two groups of "0000".
                     tmp = str.Substring(iLen - 4, 4);
                     strValue = ConvertDigit(tmp);

                     tmp = str.Substring(iLen - 8, 4);
                     strValue = ConvertDigit(tmp) + "萬" + strValue;

                     tmp = str.Substring(0, iLen - 8);
                     strValue = ConvertDigit(tmp) + "億" + strValue;
                     // For "100000000" the pieces join as 壹億零萬零. These replacements turn it into
                     // 壹億零, and the trailing check below removes the last 零 to end at 壹億.
                     strValue = strValue.Replace("零億", "億");
                     // A whole group of zeros under 萬 spells as a single 零, so 零萬 is reduced to 零
                     // rather than keeping an empty 萬.
                     strValue = strValue.Replace("零萬", "零");
                     strValue = strValue.Replace("零零", "零");
                     // Replace scans without overlap, so one pass can still leave two adjacent 零;
                     // the second pass catches them.
                     strValue = strValue.Replace("零零", "零");
                 }
             }
             else
                 strValue = ConvertDigit(str);

             // ConvertDigit drops each group's trailing 零, so 100 ends as 壹佰 rather than 壹佰零.
             // A 零 left here at the end comes from a group of four zeros after 萬 or 億.
             iLen = strValue.Length;
             if (iLen >= 2)
             {
                 // Only the four listed endings are trimmed. Any other ending, including a plain
                 // digit, is left as it is.
                 switch (strValue.Substring(iLen - 2, 2))
                 {
                     case "佰零":
                         strValue = strValue.Substring(0, iLen - 2) + "佰";
                         break;
                     case "仟零":
                         strValue = strValue.Substring(0, iLen - 2) + "仟";
                         break;
                     case "萬零":
                         strValue = strValue.Substring(0, iLen - 2) + "萬";
                         break;
                     case "億零":
                         strValue = strValue.Substring(0, iLen - 2) + "億";
                         break;
                     default:
                         break;
                 }
             }
             return strValue;
         }
         /// <summary>
         /// 转换小数部分
         /// </summary>
         /// <param name="str"></param>
         /// <returns></returns>
         private static string ConvertXiaoShu(string str)
         {
             int iLen;
             string strValue;

             // The first decimal digit is read as 角 and the second as 分; any digits after the
             // second are ignored.
             iLen = str.Length;
             if (iLen == 1)
             {
                 // The one-digit branch returns the digit plus 角 without the zero removal done in
                 // the two-digit branch.
                 strValue = ConvertChinese(str) + "角";
                 return strValue;
             }
             else
             {
                 string tmp = str.Substring(0, 1);
                 strValue = ConvertChinese(tmp) + "角";
                 tmp = str.Substring(1, 1);
                 strValue = strValue + ConvertChinese(tmp) + "分";
                 // Because 零分 is removed before 零角, "00" yields an empty string. An amount like
                 // "12.00" therefore ends in 圆 with no 整, as 壹拾贰圆.
                 strValue = strValue.Replace("零分", "");
                 strValue = strValue.Replace("零角", "");
                 return strValue;
             }
         }
         /// <summary>
         /// 转换数字
         /// </summary>
         /// <param name="str">需要转换的数字</param>
         /// <returns></returns>
         private static string ConvertDigit(string str)
         {
             // Spells one group of up to four digits. Any other length leaves strValue empty, so
             // the replacements below return ""; ConvertData passes no group longer than four.
             int iLen;
             string strValue = "";

             iLen = str.Length;

             switch (iLen)
             {
                 case 1:
                     strValue = ConvertChinese(str);
                     break;
                 case 2:
                     strValue = Convert2Digit(str);
                     break;
                 case 3:
                     strValue = Convert3Digit(str);
                     break;
                 case 4:
                     strValue = Convert4Digit(str);
                     break;
             }

             // 拾零 arises when the tens digit is set and the ones digit is zero. For example, "20"
             // first spells as 贰拾零 and becomes 贰拾.
             strValue = strValue.Replace("拾零", "拾");
             iLen = strValue.Length;
             // A group that ends in zeros drops its trailing 零 before 萬 or 億 is added.
             if (iLen > 1 && strValue.EndsWith("零"))
                 strValue = strValue.Substring(0, iLen - 1);

             return strValue;
         }
         /// <summary>
         /// 转换四位数字
         /// </summary>
         /// <param name="str">需要转换的四位数字</param>
         /// <returns></returns>
         private static string Convert4Digit(string str)
         {
             // Writes every digit with its unit, then drops the units after zeros and merges
             // repeated 零. Example "1005": 壹仟零佰零拾伍 becomes 壹仟零零伍 and then 壹仟零伍.
             string tmp;

             tmp = str.Substring(0, 1);

             string strA = ConvertChinese(tmp) + "仟";
             tmp = str.Substring(1, 1);
             strA = strA + ConvertChinese(tmp) + "佰";
             tmp = str.Substring(2, 1);
             strA = strA + ConvertChinese(tmp) + "拾";
             tmp = str.Substring(3, 1);
             strA = strA + ConvertChinese(tmp);

             strA = strA.Replace("零仟", "零");
             strA = strA.Replace("零佰", "零");
             strA = strA.Replace("零拾", "零");

             // Three passes are needed because Replace does not rescan its own output. For "0000"
             // the unit step leaves five 零, which the passes shrink to three, then two, then one.
             strA = strA.Replace("零零", "零");
             strA = strA.Replace("零零", "零");
             strA = strA.Replace("零零", "零");

             return strA;
         }
         /// <summary>
         /// 转换三位数字
         /// </summary>
         /// <param name="str">需要转换的三位数字</param>
         /// <returns></returns>
         private static string Convert3Digit(string str)
         {
             // Same scheme as Convert4Digit with one place fewer. "305" becomes 叁佰零拾伍, then 叁佰零伍.
             string tmp;

             tmp = str.Substring(0, 1);

             string strA = ConvertChinese(tmp) + "佰";
             tmp = str.Substring(1, 1);
             strA = strA + ConvertChinese(tmp) + "拾";
             tmp = str.Substring(2, 1);
             strA = strA + ConvertChinese(tmp);

             strA = strA.Replace("零佰", "零");
             strA = strA.Replace("零拾", "零");
             strA = strA.Replace("零零", "零");
             strA = strA.Replace("零零", "零");

             return strA;
         }
         /// <summary>
         /// 转换两位数字
         /// </summary>
         /// <param name="str">需要转换的两位数字</param>
         /// <returns></returns>
         private static string Convert2Digit(string str)
         {
             // Tens digit first, then ones. "05" gives 零伍, and "10" gives 壹拾零, which ConvertDigit
             // reduces to 壹拾.
             string tmp = str.Substring(0, 1);
             string strA = ConvertChinese(tmp) + "拾";
             tmp = str.Substring(1, 1);
             strA = strA + ConvertChinese(tmp);

             strA = strA.Replace("零拾", "零");
             strA = strA.Replace("零零", "零");
             return strA;
         }
         /// <summary>
         /// 转换一位小写数字到大写中文
         /// </summary>
         /// <param name="str">需要转换的一位小写数字</param>
         /// <returns>中文大写数字</returns>
         private static string ConvertChinese(string str)
         {
             // Maps one ASCII digit to its capital numeral. Any other text, including longer
             // strings, returns "" and so drops out of the result without an error.
             string tmp = "";
             switch (str)
             {
                 case "0":
                     tmp = "零";
                     break;
                 case "1":
                     tmp = "壹";
                     break;
                 case "2":
                     tmp = "贰";
                     break;
                 case "3":
                     tmp = "叁";
                     break;
                 case "4":
                     tmp = "肆";
                     break;
                 case "5":
                     tmp = "伍";
                     break;
                 case "6":
                     tmp = "陆";
                     break;
                 case "7":
                     tmp = "柒";
                     break;
                 case "8":
                     tmp = "捌";
                     break;
                 case "9":
                     tmp = "玖";
                     break;
             }
             return tmp;
         }
         #endregion
         #region 金额格式化
         ///<summary>
         ///计算出入库单价
         ///</summary>
         ///<param name="val">出入库数量与单价的乘积值</param>
         ///<returns></returns>
         public static string Fin_Amount(Decimal val)
         {
             // Rounds to two places by formatting with "0.00" and parsing back, then inserts
             // commas into the integer part by hand for each magnitude from thousands to hundreds
             // of millions. For example, 1234567.891 formats as "1234567.89", falls in the million
             // range and reads "1,234,567.89". Values below 1000, or from 1000000000 up, come back
             // without commas.
             Decimal d = Decimal.Parse(val.ToString("0.00"));
             string xiao_shu;//小数部分
             string zheng_shu;//整数部分
             string str = string.Empty;


             // The text after '.' is kept as the decimals and the text before it as the integer
             // digits that receive the commas.
             xiao_shu = d.ToString().Split('.')[1];
             zheng_shu = d.ToString().Split('.')[0];

             if (d >= 1000 && d < 10000)
             {
                 zheng_shu = zheng_shu.Insert(1, ",");
             }
             else if (d >= 10000 && d < 100000)
             {
                 zheng_shu = zheng_shu.Insert(2, ",");
             }
             else if (d >= 100000 && d < 1000000)
             {
                 zheng_shu = zheng_shu.Insert(3, ",");
             }
             else if (d >= 1000000 && d < 10000000)
             {
                 // The second index counts the comma just inserted: "1234567" becomes "1,234567"
                 // and then "1,234,567".
                 zheng_shu = zheng_shu.Insert(1, ",");
                 zheng_shu = zheng_shu.Insert(5, ",");
             }
             else if (d >= 10000000 && d < 100000000)
             {
                 zheng_shu = zheng_shu.Insert(2, ",");
                 zheng_shu = zheng_shu.Insert(6, ",");
             }
             else if (d >= 100000000 && d < 1000000000)
             {
                 zheng_shu = zheng_shu.Insert(3, ",");
                 zheng_shu = zheng_shu.Insert(7, ",");
             }

             str = zheng_shu + "." + xiao_shu;

             return str;
         }
         #endregion  
         public string Batch_No { get; set; }

         #region 日期
         #region 常用日期
         /// <summary>
         /// 本周的第一天日期
         /// </summary>
         public static DateTime ThisWeekFirstDay
         {
             get
             {
                 // Weeks start on Monday here: the current day name sets how many days to step
                 // back, from 0 on Monday to 6 on Sunday. The time of day from DateTime.Now is
                 // kept, so the result is not midnight. On a Sunday it returns the Monday six days
                 // earlier.
                 DateTime dt = System.DateTime.Now;
                 string week = dt.DayOfWeek.ToString();
                 switch (week)
                 {
                     case "Monday": break;
                     case "Tuesday": dt = dt.AddDays(-1); break;
                     case "Wednesday": dt = dt.AddDays(-2); break;
                     case "Thursday": dt = dt.AddDays(-3); break;
                     case "Friday": dt = dt.AddDays(-4); break;
                     case "Saturday": dt = dt.AddDays(-5); break;
                     case "Sunday": dt = dt.AddDays(-6); break;
                 }
                 return dt;
             }
         }
         /// <summary>
         /// 上周的第一天日期
         /// </summary>
         public static DateTime LastWeekFirstDay
         {
             // One week before this week's Monday, keeping the current time of day.
             get { return ThisWeekFirstDay.AddDays(-7); }
         }
         /// <summary>
         /// 上周的最后一天日期
         /// </summary>
         public static DateTime LastWeekLastDay
         {
             // The Sunday just before this week's Monday.
             get { return ThisWeekFirstDay.AddDays(-1); }
         }
         /// <summary>
         /// 本月的第一天日期
         /// </summary>    
         public static DateTime ThisMonthFirstDay
         {
             get
             {
                 // Subtracting Day - 1 days lands on the 1st; for example, the 17th steps back 16
                 // days. The time of day is kept.
                 DateTime dt = System.DateTime.Now;
                 return dt.AddDays(-System.DateTime.Now.Day + 1);
             }
         }
         /// <summary>
         /// 上月的第一天日期
         /// </summary> 
         public static DateTime LastMonthFirstDay
         {
             // AddMonths starting from the 1st stays on the 1st, since every month has one.
             get { return ThisMonthFirstDay.AddMonths(-1); }
         }
         /// <summary>
         /// 上月的最后一天日期
         /// </summary>
         public static DateTime LastMonthLastDay
         {
             // The day before this month's 1st, which is the previous month's last day: the 28th
             // to the 31st, depending on the month.
             get { return ThisMonthFirstDay.AddDays(-1); }
         }
         /// <summary>
         /// 本年的第一天日期 
         /// </summary>
         public static DateTime ThisYearFirstDay
         {
             get
             {
                 DateTime dt = System.DateTime.Now;
                 // Subtracting DayOfYear - 1 days lands on 1 January, with the current time of
                 // day.
                 return dt.AddDays(-System.DateTime.Now.DayOfYear + 1);
             }
         }
         /// <summary>
         /// 去年的第一天日期
         /// </summary>
         public static DateTime LastYearFirstDay
         {
             get
             {
                 // Stepping 1 January back a year stays on 1 January.
                 return ThisYearFirstDay.AddYears(-1);
             }
         }
         /// <summary>
         /// 去年的最后一天日期
         /// </summary>
         public static DateTime LastYearLastDay
         {
             // 31 December of last year.
             get { return ThisYearFirstDay.AddDays(-1); }
         }
         /// <summary>
         /// 用于储存资料库的启用日期
         /// </summary>
         public static DateTime Date_UseBefore = DateTime.Parse("2012-12-31");
         #endregion

         #endregion

        #region 库存数量

        /// <summary>
        /// 获取在途的数量
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <param name="p5"></param>
        /// <param name="p6"></param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        public static Evvetia_Fun SelectByPrdNo_Status(string p1, string p2, string p3, string p4, string p5, string p6, string status)
        {
            // Sums req_qty in stk_req_d for one product key and one status. Every grouped column
            // is fixed by the where clause, so the group by yields at most one row, and no
            // matching record yields no row at all. The arguments p1 to p6 are pdc_0 to pdc_4 and
            // fin_no, in that order.
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select sum(req_qty) as req_qty from stk_req_d where status = :status and " +
                      " pdc_0 = :pdc_0 and " +
                      " pdc_1 = :pdc_1 and " +
                      " pdc_2 = :pdc_2 and " +
                      " pdc_3 = :pdc_3 and " +
                      " pdc_4 = :pdc_4 and " +
                      "fin_no = :fin_no " +
                      "group by " +
                      "pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            // Parameters are added in the same order as their placeholders appear in the text.
            ora.AddParameters(":status", status);
            ora.AddParameters(":pdc_0", p1);
            ora.AddParameters(":pdc_1", p2);
            ora.AddParameters(":pdc_2", p3);
            ora.AddParameters(":pdc_3", p4);
            ora.AddParameters(":pdc_4", p5);
            ora.AddParameters(":fin_no", p6);
            return CreateInstance(ora.ExecuteDataTable());
        }

        #region 系统用可使用库存
        /// <summary>
        /// 系统用可使用库存
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal Use_Stk(Pdc_Info pi)
        {
            // Gathers stock on hand, order locks, stk_d quantity, requisitions in status "P" and
            // the quantity not yet deducted for one product, then subtracts the four demand
            // figures from stock. Each helper returns zero when its source has no row, so a
            // product with no records at all ends at zero.
            decimal Stk_M = decimal.Zero;
            decimal lod_qty = decimal.Zero;
            decimal sd_qty = decimal.Zero;
            decimal req_qty = decimal.Zero;
            decimal down_qty = decimal.Zero;
            decimal Qty = decimal.Zero;
            decimal purchase_qty = decimal.Zero;
            //净库存=库存数量+采购未入库数量-(待出库+已出未确认+已审需求未出+送货数量)
            Stk_M = sm_qty(pi);
            lod_qty = Evvetia_Fun.lod_qty(pi);
            sd_qty = Evvetia_Fun.sd_qty(pi);
            req_qty = Evvetia_Fun.req_qty(pi, "P");
            down_qty = Evvetia_Fun.down_qty(pi);
            Qty = Stk_M +purchase_qty - (lod_qty + sd_qty + req_qty + down_qty);
            // Negative results are clamped to zero. Stock 100 against locks 60, delivery 30 and
            // requisitions 20 gives -10 and returns 0, while stock 100 against demands of 20, 10,
            // 15 and 5 returns 50.
            return Qty >= decimal.Zero ? Qty : decimal.Zero;
        }
        #endregion

        #region 库存数量
        /// <summary>
        /// 库存数量
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal sm_qty(Pdc_Info pi)
        {
            // The product key comes from four parts of Pdc_Info: wir_kind.Kind_No is passed as
            // pdc_0, pdc_kind.Pdc_1 as pdc_1, pdc_size as pdc_2 to pdc_4 and fin_mast.Fin_No as
            // the finish number. req_qty uses the same mapping. A missing stk_m row counts as
            // zero.
            Stk_M sm = Stk_M.SelectByPdc123456(pi.wir_kind.Kind_No, pi.pdc_kind.Pdc_1,
                                              pi.pdc_size.Pdc_2, pi.pdc_size.Pdc_3,
                                              pi.pdc_size.Pdc_4, pi.fin_mast.Fin_No);
            return (sm == null) ? decimal.Zero : sm.Qty;
        }
        #endregion

        #region 订单明细锁库
        /// <summary>
        /// 订单明细锁库
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal lod_qty(Pdc_Info pi)
        {
            // Loc_Orde_D computes the locked quantity itself; this wrapper adds no null check of
            // its own.
            return Loc_Orde_D.SelectByLock(pi);
        }

        #endregion

        #region 送货单的数量
        /// <summary>
        /// 送货单的数量
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal sd_qty(Pdc_Info pi)
        {
            // A null result from Stk_D means no matching row and counts as zero.
            Stk_D sd = Stk_D.SelectByPrdNo_Status(pi);
            return (sd == null) ? decimal.Zero : sd.Qty;
        }
        #endregion

        #region 请购单的数量
        /// <summary>
        /// 请购单的数量
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal req_qty(Pdc_Info pi, string status)
        {
            // The status is passed through unchanged; Use_Stk asks for "P".
            Evvetia_Fun kf = SelectByPrdNo_Status(pi.wir_kind.Kind_No, pi.pdc_kind.Pdc_1, pi.pdc_size.Pdc_2, pi.pdc_size.Pdc_3, pi.pdc_size.Pdc_4, pi.fin_mast.Fin_No, status);
            return (kf == null) ? decimal.Zero : kf.Req_Qty;
        }
        #endregion

        #region 未扣库的数量
        /// <summary>
        /// 未扣库的数量
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal down_qty(Pdc_Info pi)
        {
            // The prepare_qty of the Stk_Down_M row is the value counted, and no row counts as
            // zero.
            Stk_Down_M sdm = Stk_Down_M.SelectByPrd_UnOut(pi);
            return (sdm == null) ? decimal.Zero : sdm.prepare_qty;
        }
        /// <summary>
        /// 在途数量
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static decimal Read_qty(Pdc_Info pi)
        {
            // Adds Pur_Qty over every purchase line that Purchase_D returns for the product, so an
            // empty list returns 0.
            decimal tmp_qty = 0;
            decimal tmp1_qty = 0;
            //获取未入库材料数量
            List<Purchase_D> PDlist = Purchase_D.SelectByUnInput_PrdNo(pi);
            for (int i = 0; i <= PDlist.Count - 1; i++)
               tmp1_qty = tmp1_qty + PDlist[i].Pur_Qty;
            
            return tmp1_qty+tmp_qty; //返回值
        }
        #endregion
        #endregion
        #region 年度销售金额
        /// <summary>
        /// 年度销售金额
        /// </summary>
        /// <param name="user_no"></param>
        /// <param name="year"></param>
        /// <returns>=0 表示没有销售</returns>
        public static List<Evvetia_Fun> SelectBySaleAmount(string user_no, string year)
        {
            // Totals view_loc_out_cst amounts per month of one year for one sales employee. The
            // inner query turns d_date into yyyymm text and the outer query keeps only the two
            // month digits. D_Date therefore holds "01" to "12" and Amount holds the month total.
            // Months without sales return no row, so the list can be shorter than twelve.
            IDataProvider ora = CreateOracleProvider();

            ora.Sql = "select sum(amount) as amount,substr(d_date,5,2) as d_date from( select amount,to_char(d_date,'yyyymm') d_date from view_loc_out_cst t where to_char(d_date,'yyyy') = :year and sales_emp= :sales_emp)group by d_date order by d_date";
            // The year is compared with to_char(d_date,'yyyy'), so it must be four-digit text.
            ora.AddParameters(":year", year);
            ora.AddParameters(":sales_emp", user_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 新增流水号
        /// <summary>
        /// 新增流水号
        /// </summary>
        /// <param name="code">单据名称的标识</param>
        /// <returns></returns>
        public static Evvetia_Fun NewOrderNo(string code)
        {
            // Selecting from dual runs the database function sf_water_no once for the code. The
            // form of the number and how it advances are decided in that function, and the value
            // arrives in Order_No.
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select sf_water_no(:code) as order_no from dual";
            ora.AddParameters(":code", code);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region 进出库类型
        /// <summary>
        /// 出库单类型
        /// </summary>
        /// <param name="sheet_kind">类型</param>
        /// <returns></returns>
        public static string OutPut_Type(string sheet_kind)
        {
            // Codes "0" to "6" map to outbound sheet labels. Any other code, null included,
            // returns an empty string.
            string str = string.Empty;
            switch (sheet_kind)
            {
                case "0":
                    str = "委出";
                    break;
                case "1":
                    str = "销售";
                    break;
                case "2":
                    str = "转仓";
                    break;
                case "3":
                    str = "样品";
                    break;
                case "4":
                    str = "加工";
                    break;
                case "5":
                    str = "采购退回";
                    break;
                case "6":
                    str = "生产出库";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 客户状态
        /// </summary>
        /// <param name="stop"></param>
        /// <returns></returns>
        public static string CstMast_Status(string stop)
        {
            // "N" is active, "Y" and "S" both map to stopped, and every other value, null
            // included, falls to the not-enabled label, so the result is never null.
            string str = null;
            switch (stop)
            {
                case "N":
                    str = "启用中";
                    break;
                case "Y":
                    str = "已停用";
                    break;
                case"S":
                    str = "已停用";
                    break;
                default:
                    str = "未启用";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 入库单类型
        /// </summary>
        /// <param name="sheet_kind">类型</param>
        /// <returns></returns>
        public static string InPut_Type(string sheet_kind)
        {
            // Codes "0" to "6" plus "N" map to inbound labels; "5" and "N" split sales returns by
            // whether they are quality complaints. Unknown codes return an empty string.
            string str = string.Empty;
            switch (sheet_kind)
            {
                case "0":
                    str = "委出";
                    break;
                case "1":
                    str = "采购入库";
                    break;
                case "2":
                    str = "转仓入库";
                    break;
                case "3":
                    str = "加工返回";
                    break;
                case "4":
                    str = "加工退货";
                    break;
                case "5":
                    str = "销售退货-品质客诉";
                    break;
                case "6":
                    str = "生产入库";
                    break;
                case "N":
                    str = "销售退货-非品质客诉";
                    break;
            }
            return str;
        }
        #endregion

        /// <summary>
        /// 为非空的品号条件添加参数
        /// </summary>
        private static void AddPdcParameters(IDataProvider ora, string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Uses the same non-empty test as the query builders, so each bound name matches a
            // placeholder they added. A query and this call must change together whenever a clause
            // is added or removed. A null argument is not equal to "", so it both adds a clause in
            // the builders and is bound here.
            if (pdc_0 != "") ora.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "") ora.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "") ora.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") ora.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") ora.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "") ora.AddParameters(":fin_no", fin_no);
        }

        #region Pdc_process
        public static List<Evvetia_Fun> SelectByPdc_Process_Sql(string pdc_0,string pdc_1,string pdc_2,string pdc_3,
            string pdc_4, string fin_no)
        {
            // Joins pdc_info to pdc_process on pdc_0, pdc_1 and new_fin_no, so each row pairs an
            // old finish number with the new one a product uses. The joins to pdc_size and
            // fin_mast keep only products whose size and finish rows exist. The filters start with
            // "and" because they follow the fixed join predicates.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = "and i.pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and i.pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and i.pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and i.pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and i.pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                // The finish filter is on old_fin_no, the value returned as fin_no.
                Where += "and x.old_fin_no = :fin_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select i.pdc_0,i.pdc_1,i.pdc_2,i.pdc_3,i.pdc_4,x.old_fin_no as fin_no,x.new_fin_no from pdc_info i,pdc_size s,fin_mast f,pdc_process x where  i.pdc_0=x.pdc_0 and i.pdc_1=x.pdc_1 and i.fin_no=x.new_fin_no and i.pdc_2=s.pdc_2 and i.pdc_3=s.pdc_3 and i.pdc_4=s.pdc_4 and i.fin_no=f.fin_no   "
                      + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region Pdc_Info
        public static List<Evvetia_Fun> SelectByPdcInfo_Sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no,string stop_yn)
        {
            // Builds the where clause piece by piece. Only pdc_0 starts it with "where", so when
            // pdc_0 is empty the text begins with "and" and is rewritten below. With every
            // argument empty and stop_yn null, Where stays null and the whole table is listed.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = "where pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                // pdc_1 uses like with the value as given, so any wildcard must be in the
                // argument; unlike SelectByPdc_Sql, no "%" is added.
                Where += "and pdc_1 like :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }
            // stop_yn is tested against null, not "", so an empty string still adds the clause and
            // binds "".
            if(stop_yn!=null)
            {
                Where+="and stop_yn = :stop_yn";
            }
            if (Where != null)
            {
                // Example: pdc_0 empty and pdc_2 "X" give "and pdc_2 = :pdc_2 ", which becomes
                // "where  pdc_2 = :pdc_2 ".
                if (Where.Substring(0, 3) == "and") Where = "where " + Where.Remove(0, 3);
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,quote_price,mart_rebate from pdc_info "
                      + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            // Bound under the same null test that added the clause.
            if (stop_yn != null)
                ora.AddParameters(":stop_yn", stop_yn);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Evvetia_Fun> SelectByPdcInfo_All(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Same filters as SelectByPdcInfo_Sql without the stop_yn clause, so products are
            // listed whatever their stop flag.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = "where pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 like :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }
  

            if (Where != null)
            {
                if (Where.Substring(0, 3) == "and") Where = "where " + Where.Remove(0, 3);
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,quote_price,mart_rebate from pdc_info "
                      + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static Evvetia_Fun Count_SelectByPdcInfo_All(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Builds the same where clause as SelectByPdcInfo_All, so for the same arguments the
            // count equals that list's length. The single row carries the number in Count.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = "where pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 like :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }

            if (Where != null)
            {
                if (Where.Substring(0, 3) == "and") Where = "where " + Where.Remove(0, 3);
            }           

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select count(*) as count from pdc_info "
                      + Where;
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion

        #region Stk_m
        public static List<Evvetia_Fun> SelectByStkM_Sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // The base text already has "where qty >= 0", so every filter is appended with "and"
            // and rows with negative stock are left out. pdc_1 is an exact match here.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = "and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount from stk_m where qty >= 0 "
                      + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Evvetia_Fun> SelectByAllStore()
        {
            // instr returns 0 when the store number's first character is not among the characters
            // of the literal, so only stores starting with some other character are kept. distinct
            // gives each store once, sorted.
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select  distinct store_no "
            + " from stk_d where instr('销备样加回委出包收入',substr(store_no,1,1),1)=0 order by store_no";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region in_stk_d
        public static List<Evvetia_Fun> SelectByInStkD_Sql(string ven_no,string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no,DateTime d1,DateTime d2)
        {
            // Lists receipt lines with the vendor abbreviation for a date range, joining detail,
            // header and vendor. ven_no "*" means every vendor, in which case neither the vendor
            // clause nor its parameter is added.
            string Where = null;
            string where1 = string.Empty;
            if (pdc_0 != "")
            {
                Where = " and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }
            if (ven_no!="*")
            {
                where1 = "and  m.ven_no = :ven_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select m.in_no,v.ven_abbr,m.in_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount from in_stk_d d,in_stk_m m,ven_mast v where m.in_no = d.in_no "
                      + where1 + "and m.in_date between :d1 and :d2 " + Where + "and m.ven_no = v.ven_no " +
                      "  order by m.ven_no,m.in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            // Bound only under the same test that added where1, so placeholders and parameters
            // stay matched.
            if (ven_no != "*")
                ora.AddParameters(":ven_no", ven_no);
            // d1 and d2 are bound as DateTime values, so their time parts take part in the
            // inclusive between test.
            ora.AddParameters(":d1",d1);
            ora.AddParameters(":d2",d2);
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion  

        public static List<Evvetia_Fun> SelectByPurchase_Pdcinfo(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Same join as SelectByInStkD_Sql without vendor or date limits. It also returns
            // ven_no and orders by vendor and receipt number.
            string Where = null;
            
            if (pdc_0 != "")
            {
                Where = " and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select m.in_no,v.ven_no,v.ven_abbr,m.in_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount from in_stk_d d,in_stk_m m,ven_mast v where m.in_no = d.in_no "
                      + Where + "and m.ven_no = v.ven_no " +
                      "  order by m.ven_no,m.in_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #region Price_Track
        public static List<Evvetia_Fun> SelectByCstInqueryPdc(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Groups receipt lines by price and keeps the latest receipt date for each, ordered by
            // that date, so the last row is the most recently paid price. Example: price 10 on two
            // dates and price 12 on one later date give two rows, 10 then 12.
            string Where = null;

            if (pdc_0 != "")
            {
                Where = " and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select d.price,max(m.in_date) as in_date "
                          + "  from in_stk_d d,in_stk_m m where m.in_no = d.in_no " + Where +
                          "  group by d.price order by in_date";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Evvetia_Fun> SelectByCstInqueryPdc_Sale(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Same idea on delivery lines: each distinct price and cost pair with its latest
            // dlv_date, oldest first.
            string Where = null;

            if (pdc_0 != "")
            {
                Where = " and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }

            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select d.price,d.cost,max(m.dlv_date)  as dlv_date "
                          + "from out_stk_m m,out_stk_d d where m.dlv_no = d.dlv_no  " + Where +
                          "  group by d.price,d.cost order by dlv_date";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 启用了退货款项入帐的支援一下查询
        public static List<Evvetia_Fun> SelectByPurchase_Retn_Status(string status)
        {
            // Lists receipt numbers that have at least one line with quantity left after earlier
            // returns and whose confirm_mark equals status. distinct removes the repeats that
            // several lines would give, and the newest number comes first.
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            ora.Sql = "select distinct m.in_no "
                          + "from in_stk_m m,in_stk_d d "
                          + " where m.in_no = d.in_no and d.qty - d.retn_qty > 0 and m.confirm_mark = :status order by in_no desc";
            ora.AddParameters(":status", status);
            return CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 查询可用库存负数
        /// <summary>
        /// Filled by SelectByPurchase_StkM_Pdc_Sql from nvl(m.qty + 1, 0).
        /// </summary>
        public decimal pdc_qty { get; set; }


        /// <summary>
        /// 采购出库单前端
        /// </summary>
        /// <param name="pdc_0"></param>
        /// <param name="pdc_1"></param>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <param name="fin_no"></param>
        /// <returns></returns>
        public static List<Evvetia_Fun> SelectByPurchase_StkM_Pdc_Sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // The (+) marks make stk_m the optional side of an Oracle outer join, so every
            // matching pdc_info row is returned even when it has no stock row. In that case m.qty
            // is null and pdc_qty is 0; with a stock row of qty 5, pdc_qty is 6. The filters use
            // the i alias, so they apply to pdc_info.
            string Where = null;
            if (pdc_0 != "")
            {
                Where = " and i.pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and i.pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and i.pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and i.pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and i.pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and i.fin_no = :fin_no ";
            }
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select i.pdc_0,i.pdc_1,i.pdc_2,i.pdc_3,i.pdc_4,i.fin_no,m.qty,nvl(m.qty + 1,0) as pdc_qty,i.safe_qty  "
                      + "from stk_m m,pdc_info i where i.pdc_0 = m.pdc_0(+) and i.pdc_1 = m.pdc_1(+) and i.pdc_2 = m.pdc_2(+) and i.pdc_3 = m.pdc_3(+) and i.pdc_4 = m.pdc_4(+) and i.fin_no = m.fin_no(+) "
                      + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        public static List<Evvetia_Fun> SelectByPdc_Sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no)
        {
            // Starting from " 1 = 1 " lets every filter begin with "and" with no rewrite step, and
            // a call with every argument empty lists every product.
            string Where = " 1 = 1 ";
            if (pdc_0 != "")
            {
                Where += "and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                Where += "and pdc_1 like :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                Where += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                Where += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                Where += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                Where += "and fin_no = :fin_no ";
            }
            
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,safe_qty  from pdc_info "
                      + " where " + Where + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            // pdc_1 is bound with "%" appended, so it is a prefix match: "AB" matches "AB", "ABC"
            // and so on. An empty value stays empty and is not bound.
            AddPdcParameters(ora, pdc_0, pdc_1 != "" ? pdc_1 + "%" : pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #region 客户对帐明细 客户帐龄明细
        /// <summary>
        /// 客户对帐明细
        /// </summary>
        /// <param name="cst_mast">如果为null 表示全部客户</param>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <param name="status"></param>
        /// <param name="invoice_no">N:表示未开发票Y:表示已开发票</param>
        /// <param name="empno">如果为null ，则查字段值全部</param>
        /// <returns></returns>
        public static  List<Evvetia_Fun> SelectByCst_Oustk(Cst_Mast cst_mast, DateTime d1, DateTime d2, string status
           , string invoice_no, string empno)
        {
            // Builds a customer statement from three unioned sources: confirmed deliveries,
            // confirmed returns with their amounts negated, and account adjustments whose discard
            // is fixed to 'Y'. In each source the cust_invoice amount is used when an invoice row
            // exists; otherwise the line amounts are summed. A null cst_mast or empno means no
            // customer or salesperson filter.
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            string Where1 = string.Empty;
            string Where2 = string.Empty;
            string Where3 = string.Empty;

            
                // The invoice filter applies only when status is not "N". With "N" the invoice_no
                // argument is ignored, and values other than "N" and "Y" add no filter either.
                if (status != "N")
                {
                    if (invoice_no == "N") Where1 = "and invoice_no is null ";
                    else
                        if (invoice_no == "Y") Where1 = "and invoice_no is not null ";

                }
            
            // Where2 and Where3 are placed in every branch of the union, so each source is
            // filtered by the same customer and salesperson.
            if(cst_mast!=null)
                Where2 = " and m.cst_no = :cst_no ";
            if(empno!=null)
                Where3 = "and a.sales_emp = :empno ";

            // In the outer query, dlv_date holds the delivery date, return date or adjustment date
            // depending on the branch. instr(:status, discard, 1) > 0 keeps the rows whose discard
            // code occurs in status, so "NY" keeps both codes.
            ora.Sql = "select cst_abbr,discard,dlv_no,dlv_date,checkout_date,amount,invoice_no,invoice_date "
      + "from (select a.cst_abbr,m.discard,m.dlv_no,m.dlv_date,m.checkout_date,decode(i.amount,null,"
      + "(select sum(amount) from out_stk_d where dlv_no = m.dlv_no),i.amount) as amount,"
      + "i.invoice_no,i.invoice_date from cst_mast a,out_stk_m m,cust_invoice i where m.confirm_mark = 'Y' " + Where2 + Where3 + "and m.dlv_no = i.sheet_no(+) "
      + "and m.cst_no = a.cst_no "
      + "union all "
      + "select a.cst_abbr,m.discard,m.retn_no,m.retn_date,m.retn_date,decode(i.amount,null,"
      + "(select sum(amount)*-1 from cst_retn_d where retn_no = m.retn_no),i.amount) as amount,"
      + "i.invoice_no,i.invoice_date from cst_mast a,cst_retn_m m,out_stk_m b,cust_invoice i where  m.dlv_no=b.dlv_no and m.confirm_mark ='Y' " + Where2 + Where3 + "and m.retn_no = i.sheet_no(+) and m.cst_no = a.cst_no "
      + "union all "
      + "select a.cst_abbr,'Y' as discard,m.sheet_no,m.adj_date,m.adj_date,decode(i.amount,null,m.amount,i.amount) as amount "
      + ",i.invoice_no,i.invoice_date from cst_mast a,cust_account_a m,cust_invoice i "
      + "where  m.sheet_no = i.sheet_no(+) and m.cst_no=a.cst_no " + Where2 + Where3
      + ")"
      + "where dlv_date between :d1 and :d2 and instr(:status ,discard,1) > 0 " + Where1
      + "order by cst_abbr,dlv_no,dlv_date";
            // Parameters are added only under the same null tests that added their clauses.
            if(cst_mast!=null)
                ora.AddParameters(":cst_no",cst_mast.Cst_No);
            if (empno != null)
                ora.AddParameters(":empno",empno);
            ora.AddParameters(":d1",d1);
            ora.AddParameters(":d2",d2);
            ora.AddParameters(":status",status);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Evvetia_Fun> SelectByCst_CheckOut_Voucher(Cst_Mast cst_mast, DateTime d1, DateTime d2, string status
            , string invoice_no, string voucher_no)
        {
            // Uses the same three sources as SelectByCst_Oustk, adding voucher fields, salesperson
            // and the stop flag, but applies the customer filter once in the outer query.
            // Adjustment rows carry an empty sales_emp and stop 'N'.
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();

            string Where2 = null;
            string Where3 = null;
            string Where4 = null;

            if (cst_mast != null) Where3 = "  and cst_no = :cst_no ";

            // With status "N", no voucher or invoice filter is added. Otherwise voucher_no "N"
            // keeps rows without a voucher and skips the invoice test, and only other voucher
            // values let invoice_no add its filter. Example: voucher_no "Y" with invoice_no "N"
            // keeps vouchered rows not yet invoiced.
            if (status != "N")
            {
                if (voucher_no == "N") Where4 = " and voucher_no is null ";
                else
                    if (voucher_no == "Y") Where4 = " and voucher_no is not null ";
                if (voucher_no != "N")
                {
                    if (invoice_no == "N") Where2 = " and invoice_no is null ";
                    else
                        if (invoice_no == "Y") Where2 = " and invoice_no is not null ";
                }
            }
            
            
            ora.Sql = "select discard,cst_no,cst_abbr,sales_emp,dlv_no,dlv_date,checkout_date,amount,voucher_no,voucher_date,invoice_no,invoice_date,stop "+
                      "from (select m.discard,a.cst_no,a.cst_abbr,a.sales_emp,m.dlv_no,m.dlv_date,m.checkout_date, decode(i.amount,null,(select sum(amount) from out_stk_d where dlv_no=m.dlv_no),i.amount) as amount,i.voucher_no,i.voucher_date,i.invoice_no,i.invoice_date,a.stop from out_stk_m m,cust_invoice i,cst_mast a where m.confirm_mark = 'Y' and m.cst_no=a.cst_no and m.dlv_no=i.sheet_no(+) union all select m.discard,a.cst_no,a.cst_abbr,a.sales_emp,m.retn_no,m.retn_date,m.retn_date,decode(i.amount,null,(select sum(amount)*-1 from cst_retn_d                 where retn_no = m.retn_no),i.amount) as amount,i.voucher_no,i.voucher_date,i.invoice_no,i.invoice_date,a.stop                 from cst_mast a,cst_retn_m m,cust_invoice i where m.confirm_mark ='Y'                  and m.retn_no = i.sheet_no(+) and m.cst_no = a.cst_no union all select 'Y' as discard,a.cst_no,a.cst_abbr,'' as sales_emp,m.sheet_no,m.adj_date,m.adj_date,decode(i.amount,null,m.amount,i.amount) as amount,              i.voucher_no,i.voucher_date,i.invoice_no,i.invoice_date,'N' as stop                 from cst_mast a,cust_account_a m,cust_invoice i where  m.sheet_no = i.sheet_no(+) and m.cst_no=a.cst_no )"+
                      "where dlv_date between :d1 and :d2 and instr(:status ,discard,1) > 0 " + Where3 + Where2 + Where4 +
                      "  order by dlv_no,dlv_date";
            if (cst_mast != null)
                ora.AddParameters(":cst_no", cst_mast.Cst_No);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            ora.AddParameters(":status", status);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region 没有开发票的支援一下查询
        /// <summary>
        /// 没有开发票的支援一下查询
        /// </summary>
        /// <returns></returns>
        public static List<Evvetia_Fun> SelectByNoInvoice()
        {
            IDataProvider ora = CreateOracleProvider();
            // Distinct pairs of voucher and sheet number from cust_invoice rows that still have no
            // invoice number.
            ora.Sql = "select distinct voucher_no,sheet_no from cust_invoice where invoice_no is null order by voucher_no";
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region 零件仓库的支援一下
        public static List<Evvetia_Fun> SelectByAll(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no, string store_no)
        {
            // Same where building as SelectByPdcInfo_Sql, plus an exact store filter; an empty
            // store_no means all stores. When Where stays null, the text reads "from stk_d order
            // by".
            string Where = null;
            if(pdc_0!="")
                Where = "where pdc_0 = :pdc_0 ";
            if(pdc_1!="")
                Where += "and pdc_1 =:pdc_1 ";
            if (pdc_2 != "")
                Where += "and pdc_2 =:pdc_2 ";
            if(pdc_3!="")
                Where += "and pdc_3 =:pdc_3 ";
            if(pdc_4!="")
                Where += "and pdc_4 =:pdc_4 ";
            if(fin_no!="")
                Where += "and fin_no =:fin_no ";
            if(store_no!="")
                Where += "and store_no =:store_no ";
            // Example: only store_no set gives "and store_no =:store_no ", which is rewritten to
            // "where  store_no =:store_no ".
            if (Where != null && Where.Substring(0, 3) == "and") Where = "where " + Where.Remove(0, 3);

            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d " + Where
                      + "order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            // Bound after the product fields, in the same order as the clauses.
            if (store_no != "")
                ora.AddParameters(":store_no", store_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Evvetia_Fun> SelectByall_Store(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
            string pdc_4, string fin_no, string store_no)
        {
            // Same filters and columns as SelectByAll; only the ordering differs, by store number.
            string Where = null;
            if (pdc_0 != "")
                Where = "where pdc_0 = :pdc_0 ";
            if (pdc_1 != "")
                Where += "and pdc_1 =:pdc_1 ";
            if (pdc_2 != "")
                Where += "and pdc_2 =:pdc_2 ";
            if (pdc_3 != "")
                Where += "and pdc_3 =:pdc_3 ";
            if (pdc_4 != "")
                Where += "and pdc_4 =:pdc_4 ";
            if (fin_no != "")
                Where += "and fin_no =:fin_no ";
            if (store_no != "")
                Where += "and store_no =:store_no ";
            if (Where != null && Where.Substring(0, 3) == "and") Where = "where " + Where.Remove(0, 3);

            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d " + Where
                + "order by store_no";
            AddPdcParameters(ora, pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no);
            if (store_no != "")
                ora.AddParameters(":store_no", store_no);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #endregion


        public static List<Evvetia_Fun> SelectByPdc0()
        {
            IDataProvider ora = CreateOracleProvider();
            // Each pdc_0 value present in stk_m, listed once and unordered.
            ora.Sql = "select distinct pdc_0 from stk_m ";
            return CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Evvetia_Fun> SelectByPdc1()
        {
            IDataProvider ora = CreateOracleProvider();
            // Each pdc_1 value present in stk_m, listed once and unordered.
            ora.Sql = "select distinct pdc_1 from stk_m ";
            return CreateInstances(ora.ExecuteDataTable());
        }


        #region 会计科目第三级
        public static List<Evvetia_Fun> SelectAccKindNo3()
        {
            // Uses the CreateOracleHQ provider rather than CreateOracleProvider. rpad pads the
            // code to ten characters, so "1001" gets six spaces before the name. Rows are ordered
            // by levels one, two and three.
            IDataProvider ora = CreateOracleHQ();
            ora.Sql = "select Acc_Kind_3_No,rpad(Acc_Kind_3_No,10,' ') || Acc_Kind_3_Name as Acc_Kind_3_Name from Acc_Kind_3 order by acc_kind_1_no,acc_kind_2_no,acc_kind_3_no";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 对帐付款
        public static List<Evvetia_Fun> SelectByCst_Status_Dime(string a1, DateTime d1, DateTime d2)
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // date_time is selected as dlv_date so it arrives under that name. Rows are limited to
            // one account_state and the inclusive d1 to d2 range. The inner joins to cst_mast and
            // users drop entries whose customer or editor has no row there.
            ora.Sql = "select d.cst_no,c.cst_abbr,d.pay_date,d.date_time as dlv_date,d.account_state,d.sheet_no,d.amount,"
                      + "d.edit_emp,u.empnm from cust_account_d d,cst_mast c,users u where "
                      + "d.date_time between :d1 and :d2 and d.account_state = :a1 "
                      + " and d.cst_no = c.cst_no and d.edit_emp = u.empno  order by date_time";
            ora.AddParameters(":a1", a1);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Evvetia_Fun> SelectByVend_Status_Dime(string a1, DateTime d1, DateTime d2)
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // Same as the customer version, run against vend_account_d and ven_mast.
            ora.Sql = "select d.ven_no,c.ven_abbr,d.pay_date,d.date_time as dlv_date,d.account_state,d.sheet_no,d.amount,"
                      + "d.edit_emp,u.empnm from vend_account_d d,ven_mast c,users u where "
                      + "d.date_time between :d1 and :d2 and d.account_state = :a1 "
                      + " and d.ven_no = c.ven_no and d.edit_emp = u.empno  order by date_time";
            ora.AddParameters(":a1", a1);
            ora.AddParameters(":d1", d1);
            ora.AddParameters(":d2", d2);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 主管查询
        public static  List<Evvetia_Fun> SelectByJobNo(string jobno, string jobno1)
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleHQ();
            // Uses the HQ provider. Employees holding either job number are listed once each
            // because of distinct; passing the same value twice queries a single job.
            ora.Sql = "select distinct u.empno, s.empnm from user_job u,users s where (u.jobno = :jobno or u.jobno = :jobno1) and u.empno = s.empno";
            ora.AddParameters(":jobno", jobno);
            ora.AddParameters(":jobno1", jobno1);
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region 报价查询一
        public static List<Evvetia_Fun> SelectAllCstQuote_PdcInfo()
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // Each distinct product key quoted in cst_quote_d, joined with '-' into one text and
            // sorted as text.
            ora.Sql = "select distinct pdc_0||'-'||pdc_1||'-'||pdc_2||'-'||pdc_3||'-'||pdc_4||'-'||fin_no as pdcinfo_name from cst_quote_d order by pdcinfo_name";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        public static List<Evvetia_Fun> SelectByPurIn()
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // All purchase receipt numbers, newest first by number text.
            ora.Sql = " select in_no from in_stk_m order by in_no desc";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Evvetia_Fun> SelectByProIn()
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // All in_pro_m receipt numbers, newest first by number text.
            ora.Sql = " select in_no from in_pro_m order by in_no desc";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Evvetia_Fun> SelectBySaleRetn()
        {
            IDataProvider ora = Evvetia_Fun.CreateOracleProvider();
            // All customer return numbers, newest first by number text.
            ora.Sql = " select retn_no from cst_retn_m order by retn_no desc";
            return Evvetia_Fun.CreateInstances(ora.ExecuteDataTable());
        }


        #region 站内信
        /// <summary>
        /// 录入站内信
        /// </summary>
        /// <param name="sheet_kind">单据名称</param>
        /// <param name="sheet_no">单据例号</param>
        /// <param name="receive_emp">受件人</param>
        /// <param name="send_emp">发件人</param>
        /// <param name="content">内容</param>
        public static bool Infotable_Insert(string sheet_kind, string sheet_no, string receive_emp,
            string send_emp, string content)
        {
            // Copies the five arguments into a new InfoTable and leaves both the insert and its
            // result to InfoTable.Insert.
            InfoTable infotable = new InfoTable();
            infotable.Sheet_Kind = sheet_kind;
            infotable.Sheet_No = sheet_no;
            infotable.Receive_Emp = receive_emp;
            infotable.Send_Emp = send_emp;
            infotable.Content = content;
            return InfoTable.Insert(infotable);
        }

        /// <summary>
        /// 新增在事物处理里
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sheet_kind"></param>
        /// <param name="sheet_no"></param>
        /// <param name="receive_emp"></param>
        /// <param name="send_emp"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool Infotable_Insert(IDataProvider ora,string sheet_kind, string sheet_no, string receive_emp,
            string send_emp, string content)
        {
            // Takes the same fields as the other overload but hands the caller's provider to
            // InfoTable.Insert_Rool, so the insert runs through the provider the caller already
            // holds, alongside the caller's other statements on it.
            InfoTable infotable = new InfoTable();
            infotable.Sheet_Kind = sheet_kind;
            infotable.Sheet_No = sheet_no;
            infotable.Receive_Emp = receive_emp;
            infotable.Send_Emp = send_emp;
            infotable.Content = content;
            return InfoTable.Insert_Rool(ora,infotable);
        }
        #endregion

        #region 多重开启窗体处理
        /// <summary>
        /// 多重开启窗体处理
        /// </summary>
        /// <param name="name">窗体的名称</param>
        /// <returns></returns>
        public static bool FormReOpen(string name)
        {
            // Counts the open forms whose Name equals name and returns true only when there are
            // two or more. A single open instance gives false, so a form that checks itself after
            // opening sees true only when another copy is already open.
            FormCollection f =  Application.OpenForms;
            // This local hides the instance property Count.
            int Count = 0;
            foreach (Form o in f)
            {
                if (o.Name == name)
                { Count++; }
            }
            if (Count <= 1)
                return false;
            return true;

        }
        #endregion

        #region DataProvier
        public static IDataProvider OpenOracleProvider()
        {
            // Unlike CreateOracleProvider, this returns the provider with its connection already
            // opened, which leaves closing it to the caller.
            IDataProvider o = CreateOracleProvider();
            o.OpenConnection();
            return o;
        }
        #endregion

        #region 获得tnsnames里面服务器的名称
        /// <summary>
        /// 获得tnsnames里面服务器的名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetOracleTnsNames()
        {
            try
            {
               // Reads ORACLE_HOME from HKLM\SOFTWARE\ORACLE and opens network\ADMIN\tnsnames.ora
               // under it. OpenSubKey returns null when a key is absent, so a machine without that
               // key fails with a NullReferenceException, and a missing file makes StreamReader
               // throw. The catch rethrows either one to the caller.
               RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("ORACLE");
                string oracleHome = (string)regKey.GetValue("ORACLE_HOME");

                string filePath = oracleHome + @"\network\ADMIN\tnsnames.ora";
                string strLine = null;
                List<string> listValue = new List<string>();
                using (StreamReader sr = new StreamReader(filePath))
                //匹配['A'-'z']* ['A'-'z']*的单词
                while ((strLine = sr.ReadLine()) != null)
                {
                    strLine = strLine.Trim();
                    // Lines are trimmed first, so indented entries still count, while lines
                    // starting with '(', ')' or '#' fall below 'A' and are skipped. The name kept
                    // is the text before the first space, so "ORCL = (DESCRIPTION =" yields
                    // "ORCL". A qualifying line with no space makes Substring throw, and the file
                    // is closed all the same.
                    if (strLine != "" && strLine[0] >= 'A' && strLine[0] <= 'z')
                        listValue.Add(strLine.Substring(0, strLine.IndexOf(' ')));//add charavter before char ' '    
                }
                // Names are returned in file order, and duplicates are kept.
                return listValue;
            }
            catch (Exception err)
            {
                throw err;
            }
        } 
        #endregion

    }
}
