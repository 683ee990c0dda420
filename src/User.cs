/*
 * Holds two unrelated types. User_Base adds an editing employee and an edit date to DataEntryBase.
 * User is a plain value holder whose name, age and address are set once by its constructor and
 * exposed only through read-only properties.
 */
using System;
using System.Data;
using Interface;
using DataProvider.Entity;

namespace Components
{
    /// <summary>
    /// 基类(包含整性性人员添加,修改)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class User_Base<T> : DataEntryBase<T> where T : User_Base<T>
    {
        public User_Base()
        {
        }

        public User_Base(DataTable table, int rowIndex)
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
    }

    /// <summary>
    /// The fields are protected, so only subclasses can change them after construction.
    /// </summary>
    public class User
    {
        protected string _name;
        protected int _age;        
        protected string _address;

        /// <summary>
        /// No input is checked: a null name or a negative age is stored as given.
        /// </summary>
        public User(string name, int age, string address)
        {
            this._name = name;
            this._age = age;
            this._address = address;
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// 获取年龄
        /// </summary>
        public int Age
        {
            get
            {
                return this._age;
            }
        }
       
        /// <summary>
        /// 获取地址
        /// </summary>
        public string Address
        {
            get
            {
                return this._address;
            }
        }
    }

}
