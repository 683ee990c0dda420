/*
 * Resolves a sales user number to the department, area and team names it belongs to. It follows
 * the chain sale_user, sale_team, sale_area, sale_dept on the HQ connection.
 */
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_SaleUsers : DataEntryBase<F_SaleUsers>
    {
        public F_SaleUsers()
        {
        }

        public F_SaleUsers(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// User_No (string) 	USER_NO	
        /// Dept_Name (string) 	DEPT_NAME	
        /// Area_Name (string) 	AREA_NAME	
        /// Team_Name (string) 	TEAM_NAME	
        public string User_No { get; set; }
        public string Dept_Name { get; set; }
        public string Area_Name { get; set; }
        public string Team_Name { get; set; }


        /// <summary>
        /// All three joins are inner, so a user whose team, area or department link is missing
        /// yields no row. The single result comes from CreateInstance on whatever rows the query
        /// returns.
        /// </summary>
        public  static F_SaleUsers SelectByEmpNo(string empno)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select user_no,dept_name,area_name,team_name from sale_user u,sale_team t,sale_area a,sale_dept d where user_no = :empno and u.team_no = t.team_no and t.area_no = a.area_no and a.dept_no = d.dept_no";
            provider.AddParameters(":empno", empno);

            return CreateInstance(provider.ExecuteDataTable());
        }
    }


}
