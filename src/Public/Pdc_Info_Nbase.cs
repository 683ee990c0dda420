using System.Data;

using Interface;
using DataProvider;

namespace Components.Public
{
	/// <summary>
    /// 제품코드 정보가 들어있는 Data Class
    /// 테이블의 필드에 pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no가 무조건 있어야 함
	/// </summary>
    public abstract class Pdc_Info_Nbase<T> : DataEntryBase<T> where T : Pdc_Info_Nbase<T>         
	{
        public Pdc_Info_Nbase()
		{
        }
        /// <summary>
        /// Unlike PdcInfo_Base, this keeps the product code as six plain strings and runs no
        /// lookups while rows are built.
        /// </summary>
        public Pdc_Info_Nbase(DataTable table, int rowIndex)
			: base(table, rowIndex)
		{
        }
		#region 속성
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
		public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
		#endregion
    }
}
