/*
 * Holds a sale area row and loads the areas of one sales department, found by its name in
 * sale_dept and joined to sale_area on dept_no.
 */
using System.Collections.Generic;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_SaleArea : DataEntryBase<F_SaleArea>
    {
        public F_SaleArea()
        {
        }

        public F_SaleArea(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// Area_No (string) 	AREA_NO	
        /// Area_Name (string) 	AREA_NAME	
        /// Dept_No (string) 	DEPT_NO	
        public string Area_No { get; set; }
        public string Area_Name { get; set; }
        public string Dept_No { get; set; }

        /// <summary>
        /// dept_name must match exactly. If several departments share that name, all their areas
        /// are returned; an unknown name makes the query return no rows. Unlike the team and user
        /// lookups, this one uses CreateOracleProvider rather than CreateOracleHQ.
        /// </summary>
        public static List<F_SaleArea> SelectByDeptName(string dept_name)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select area_no,area_name,d.dept_no from sale_area a,sale_dept d where dept_name = :dept_name and a.dept_no = d.dept_no";
            provider.AddParameters(":dept_name", dept_name);

            return CreateInstances(provider.ExecuteDataTable());

        }
        
 
    }


}
