using System;
using System.Data;

using Interface;
using DataProvider;

namespace Components.Public
{
	/// <summary>
	/// 입력인의 정보를 포함하는 Class
    /// 테이블의 필드에 Edit_Emp, Edit_Date가 무조건 있어야 함
	/// </summary>
	public abstract class EditUser_Base<T> : DataEntryBase<T> where T : EditUser_Base<T>
	{
        /// <summary>
        /// The T : EditUser_Base&lt;T&gt; constraint makes each subclass its own T, so the
        /// inherited factory methods return that subclass.
        /// </summary>
        public EditUser_Base()
		{
        }
		public EditUser_Base(DataTable table, int rowIndex)
			: base(table, rowIndex)
		{
        }

        public string Edit_Emp { get; set; }
        public DateTime Edit_Date { get; set; }
    }
}
