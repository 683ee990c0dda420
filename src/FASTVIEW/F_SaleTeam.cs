/*
 * Holds a sale team row and lists the teams of one sales area, found by its exact name, over the
 * HQ connection.
 */
using System.Collections.Generic;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_SaleTeam : DataEntryBase<F_SaleTeam>
    {
        public F_SaleTeam()
        {
        }

        public F_SaleTeam(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// Team_Name (string) 	TEAM_NAME	
        /// Team_No (string) 	TEAM_NO	
        /// Area_No (string) 	AREA_NO
        public string Team_Name { get; set; }
        public string Team_No { get; set; }
        public string Area_No { get; set; }
        public string Area_Name { get; set; }

        /// <summary>
        /// Joins sale_team to sale_area on area_no and filters on s.area_name, so teams are
        /// returned only for areas whose name matches exactly. There is no order by, so the
        /// database decides the row order.
        /// </summary>
        public static List<F_SaleTeam> SelectByAreaName(string area_name)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select t.team_no,t.team_name,t.area_no from sale_team t,sale_area s where t.area_no = s.area_no and s.area_name = :area_name";
            provider.AddParameters(":area_name", area_name);

            return CreateInstances(provider.ExecuteDataTable());

        }
        
 
    }


}
