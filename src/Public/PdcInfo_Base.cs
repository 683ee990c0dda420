using System;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;

using Components.Dictionary;

namespace Components.Public
{
    /// <summary>
    /// 基类(产品资料)
	/// 제품코드 정보가 들어있는 Data Class
    /// 테이블의 필드에 pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no가 무조건 있어야 함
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
		/// After the base fills the fields, this makes four master lookups for every row. A DBNull
		/// in any of the six code columns makes its string cast throw.
		/// </summary>
		public PdcInfo_Base(DataTable table, int rowIndex)
			: base(table, rowIndex)
		{
            wir_kind = Wir_Kind.SelectByKindNo((string)table.Rows[rowIndex]["Pdc_0"]);
            pdc_kind = Pdc_Kind.SelectByPdc1((string)table.Rows[rowIndex]["Pdc_1"]);
            fin_mast = Fin_Mast.SelectByFinNo((string)table.Rows[rowIndex]["Fin_No"]);

            // Size records are keyed by Pdc_2, Pdc_3 and Pdc_4 together, never by one part alone.
            pdc_size = PDC_SIZE.SelectByPdc234((string)table.Rows[rowIndex]["Pdc_2"], (string)table.Rows[rowIndex]["Pdc_3"], (string)table.Rows[rowIndex]["Pdc_4"]);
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

        #region 속성
        public Wir_Kind wir_kind { get; set; }
        public Pdc_Kind pdc_kind { get; set; }
        public PDC_SIZE pdc_size { get; set; }
        public Fin_Mast fin_mast { get; set; }
		#endregion
    }
}
