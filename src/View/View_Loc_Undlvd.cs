/*
 * Loads every pair of order number and customer number from view_loc_undlvd, with no filter, as a
 * list sorted by order number in descending order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Interface;
using DataProvider.Entity;

namespace Components.View
{
    /// <summary>
    /// 未交数功能
    /// </summary>
    public class View_Loc_Undlvd : DataEntryBase<View_Loc_Undlvd>
    {
        public View_Loc_Undlvd()
        {
        }

        public View_Loc_Undlvd(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        //订单编号
        public String Order_No { get; set; }
        
        //客户编号
        public String Cst_No { get; set; }
        

        /// <summary>
        ///  加载所有的订单编号与客户编号
        /// </summary>
        /// <returns></returns>
        public static List<View_Loc_Undlvd> SelectByAll()
        {
            // Each call creates its own provider; the class keeps no state between calls.
            IDataProvider pv = CreateOracleProvider();
            pv.Sql = "select order_no,cst_no from view_loc_undlvd order by order_no desc";
            return DataEntryBase<View_Loc_Undlvd>.CreateInstances(pv.ExecuteDataTable());
        }

    }


}
