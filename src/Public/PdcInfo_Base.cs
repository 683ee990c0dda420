using System;
using System.Data;
using Interface;
using DataProvider.Entity;

namespace Components.Public
{
    /// <summary>
    /// 基类(产品资料)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class PdcInfo_Base<T> : DataEntryBase<T> where T : PdcInfo_Base<T>
    {
        public PdcInfo_Base()
        {
        }

        /// <summary>
        /// Holds the six columns Pdc_0 to Pdc_4 and Fin_No. Queries in this layer match all six
        /// together to pick out one product, as SelectpdcStkinfo does.
        /// </summary>
        public PdcInfo_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }
        
        /// <summary>
        /// 产品分类1
        /// </summary>
        public String Pdc_0 { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public String Pdc_1 { get; set; }

        /// <summary>
        /// 出厂编号
        /// </summary>
        public String Pdc_2 { get; set; }

        /// <summary>
        /// 规格型号2
        /// </summary>
        public String Pdc_3 { get; set; }

        /// <summary>
        /// 分类3
        /// </summary>
        public String Pdc_4 { get; set; }

        /// <summary>
        /// 财务编号
        /// </summary>
        public String Fin_No { get; set; }
    }
}
