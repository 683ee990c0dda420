using System;
using System.Data;

namespace Components
{
    /// <summary>
    /// 基类(包含整性性人员添加,修改)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class BaseData_Base<T> : DataEntryBase<T> where T : BaseData_Base<T>
    {
        /// <summary>
        /// Leaves every property at its default until set: strings null, decimals zero and
        /// Edit_Date at DateTime.MinValue.
        /// </summary>
        public BaseData_Base()
        {
        }

        /// <summary>
        /// Forwards the row unchanged. Price and Made_Time are decimal, so amounts keep their exact
        /// decimal digits. Edit_Date is a non-nullable DateTime, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        public BaseData_Base(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// 品名
        /// </summary>
        public String Prd_Name { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public String Prd_Model { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public String Made_Model { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public String Com_Class { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public String Unit { get; set; }

        /// <summary>
        /// 制作次数
        /// </summary>
        public decimal Made_Time { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        public String Save_Grade { get; set; }

        /// <summary>
        /// 容易
        /// </summary>
        public String Easy_Grade { get; set; }

        /// <summary>
        ///  轮回
        /// </summary>
        public String Circle_Grade { get; set; }

        /// <summary>
        /// 使用人员
        /// </summary>
        public String Pdc_User { get; set; }

        /// <summary>
        /// 进口
        /// </summary>
        public String Import_Grade { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime Edit_Date { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public String Edit_Emp { get; set; }

        /// <summary>
        ///  图片地址
        /// </summary>
        public String Pic_Site { get; set; }

        /// <summary>
        ///  图号
        /// </summary>
        public String Pic_no { get; set; }
    }
}
