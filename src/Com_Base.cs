using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 基类(基本资料)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Com_Base<T> : DataEntryBase<T> where T : Com_Base<T>
    {
        public Com_Base()
        {
        }

        /// <summary>
        /// Forwards the row to DataEntryBase. Com1_Base adds audit fields and Com2_Base adds Ord
        /// fields on top of the edit person, edit date, remark and Confirm_Mark kept here.
        /// </summary>
        public Com_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 修改人员
        /// </summary>
        public String Edit_Emp { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime Edit_Date { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 核定计划员
        /// </summary>
        public String Confirm_Mark { get; set; }
    }
}
