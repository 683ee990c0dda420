using System.Collections.Generic;
using System.Data;
using Components.Public;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
    /// <summary>
    /// Month-end stock row. Unlike the account classes, rows load without any extra lookup.
    /// </summary>
    public class Eom_Stk : Pdc_Info_Nbase<Eom_Stk>
    {
        public Eom_Stk() { }
        public Eom_Stk(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }
        /// <summary>
        /// 數量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 單價
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 總額
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 年
        /// </summary>
        public string YYYY { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        public string MM { get; set; }
        #region SQL
        /// <summary>
        /// 查詢月成品檔
        /// </summary>
        public static List<Eom_Stk> SelectByPdcInfo(
            string pdc_0, 
            string pdc_1, 
            string pdc_2, 
            string pdc_3, 
            string pdc_4, 
            string fin_no,
            string yyyy,
            string mm)
        {
            // Each non-empty argument adds one condition, and an empty string means no filter.
            // Null is not equal to "", so a null argument still adds its condition.
            string strwhere = null;
            if (pdc_0 != "")
            {
                strwhere = "where pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                strwhere += "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                strwhere += "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                strwhere += "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                strwhere += "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                strwhere += "and fin_no = :fin_no ";
            }
            // mm is used only together with yyyy; an mm given with an empty yyyy is ignored.
            if (yyyy != "")
            {
                strwhere += "and yyyy = :yyyy and mm = :mm ";
            }
            // When pdc_0 is empty, the first condition starts with "and", which is swapped for
            // "where". For example, giving only pdc_1 = "A" yields "where  pdc_1 = :pdc_1 ". When
            // every argument is empty, strwhere stays null and the whole table is returned.
            if (strwhere != null)
            {
                if (strwhere.Substring(0, 3) == "and")
                    strwhere = "where " + strwhere.Remove(0, 3);
            }

            IDataProvider iCmd = CreateOracleProvider();
            iCmd.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,yyyy,mm from eom_stk " +
                strwhere + "  order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            // These checks must mirror the ones that built strwhere, so that every bound name has
            // its placeholder.
            if (pdc_0 != "")
                iCmd.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "")
                iCmd.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "")
                iCmd.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "")
                iCmd.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "")
                iCmd.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "")
                iCmd.AddParameters(":fin_no", fin_no);
            if (yyyy != "")
            {
                iCmd.AddParameters(":yyyy", yyyy);
                iCmd.AddParameters(":mm", mm);
            }
            return CreateInstances(iCmd.ExecuteDataTable());
        }
        #endregion
    }
}
