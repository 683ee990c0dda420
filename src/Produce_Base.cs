using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 基类(产品资料)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Produce_Base<T> : BaseData_Base<T> where T : BaseData_Base<T>
    {
        public Produce_Base()
        {
        }

        /// <summary>
        /// The constraint is BaseData_Base&lt;T&gt; rather than Produce_Base&lt;T&gt;, so T need
        /// only be a BaseData_Base record. The row is forwarded unchanged.
        /// </summary>
        public Produce_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 批号
        /// </summary>
        public String Batch_No { get; set; }

        /// <summary>
        ///  工单编号
        /// </summary>
        public String Order_No { get; set; }

        /// <summary>
        ///  数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        ///  出厂编号
        /// </summary>
        public String Out_No { get; set; }

    }
}
