/*
 * Maps OUT_GIFT_D line rows, each holding a product key, store, quantity, cost and cst_amt under
 * an Out_Gift_M header found by Dlv_No. Insert_Rool writes one line on the caller's provider using
 * out_gift_m.Dlv_No, so the header object must be set first. SelectByDlvNo reads all lines of one
 * header on its own provider. Each line built from a row runs a further query for its header, so N
 * lines cost N lookups of that header.
 */
using Components.Public;
using DataProvider.Entity;
using Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace Components.Business
{
    /// <summary>
    /// 表名:OUT_GIFT_D
    /// Version:1.0
    /// createDate:2012-09-10
    /// </summary>
    public class Out_Gift_D : Pdc_Info_Nbase<Out_Gift_D>
    {
        #region 构造函数
        public Out_Gift_D() { }
        public Out_Gift_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Needs a non-null string Dlv_No column; SelectByDlvNo below selects it.
            out_gift_m = Out_Gift_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }

        /// <summary>
        /// 外键表:OUT_GIFT_M
        /// </summary>
        public Out_Gift_M out_gift_m { get; set; }
        #endregion

        #region Public Property

        /// <summary>
        /// 仓库NO
        /// </summary>
        public string Store_No { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        public decimal Cost { get; set; }

        /// <summary>
        /// 委托销售金额
        /// </summary>
        public decimal Cst_Amt { get; set; }

        #endregion

        public static bool Insert_Rool(IDataProvider ora, Out_Gift_D ogd)
        {
            // The key values Pdc_0..Pdc_4 and Fin_No are read as flat properties of this line, not
            // through nested objects.
            ora.Sql = "insert into out_gift_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,cost,cst_amt) values(:dlv_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:cost,:cst_amt)";
            ora.AddParameters(":dlv_no", ogd.out_gift_m.Dlv_No);
            ora.AddParameters(":pdc_0", ogd.Pdc_0);
            ora.AddParameters(":pdc_1", ogd.Pdc_1);
            ora.AddParameters(":pdc_2", ogd.Pdc_2);
            ora.AddParameters(":pdc_3", ogd.Pdc_3);
            ora.AddParameters(":pdc_4", ogd.Pdc_4);
            ora.AddParameters(":fin_no", ogd.Fin_No);
            ora.AddParameters(":store_no", ogd.Store_No);
            ora.AddParameters(":qty", ogd.Qty);
            ora.AddParameters(":cost", ogd.Cost);
            ora.AddParameters(":cst_amt", ogd.Cst_Amt);
            return ora.ExecuteSQLString();
        }
        public static List<Out_Gift_D> SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,cost,cst_amt from out_gift_d where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);
            // The query has no order by clause, so the lines come back in no defined order.
            return Out_Gift_D.CreateInstances(ora.ExecuteDataTable());
        }
    }
}
