/*
 * Adds an auditing employee and audit date on top of the edit, remark and confirm fields of
 * Com_Base; T is the derived class itself, which the self-referencing constraint enforces.
 */
using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 审核类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Com1_Base<T> : Com_Base<T> where T : Com1_Base<T>
    {
        public Com1_Base()
        {
        }

        public Com1_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 审核人员
        /// </summary>
        public String Audit_Emp { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime Audit_Date { get; set; }
    }
}
