/*
 * Entity base that adds an auditing employee and audit date to the edit fields of User_Base; the
 * parameterless constructor builds an empty entity, and the other passes a DataTable row to the
 * base.
 */
using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 基类(基本资料)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Audit_User_Base<T> : User_Base<T> where T : Audit_User_Base<T>
    {
        public Audit_User_Base()
        {
        }

        public Audit_User_Base(DataTable table, int rowIndex)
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
