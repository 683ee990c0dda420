/*
 * Extends the audit fields of Com1_Base with an approval date and approving employee, forming the
 * chain Com_Base, Com1_Base, Com2_Base; both constructors only pass through to the base.
 */
using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 核定类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Com2_Base<T> : Com1_Base<T> where T : Com2_Base<T>
    {
        public Com2_Base()
        {
        }

        public Com2_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 核定日期
        /// </summary>
        public DateTime Ord_Date { get; set; }

        /// <summary>
        /// 核定人员
        /// </summary>
        public String Ord_Emp { get; set; }

    }
}
