/*
 * Lists rows of users in two shapes, both limited to users whose stpdt is null and sorted by
 * empnm: all such users with their branch's copabbr, and only those flagged as buyers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;
using Components.Public;


namespace Components.FASTVIEW
{
    public class F_Users : DataEntryBase<F_Users>
    {
        public F_Users() { }
        public F_Users(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }
        public string EMPNO { get; set; }
        public string EMPNM { get; set; }
        public string LOGINNAME { get; set; }
        public string Sales{ get; set; }
        public string Buyer{ get; set; }
        public string Copabbr { get; set; }
        public static List<F_Users> SelectByUserOn()
        {
            IDataProvider dpd = CreateOracleHQ();
            // The join drops any user whose branch_no has no matching branch row; copabbr comes
            // from branch.
            dpd.Sql = "select empno,empnm,loginname,Copabbr,sales,buyer " +
                      "from users u,branch b where u.branch_no = b.branch_no and stpdt is null order by empnm";
            return DataEntityBase<F_Users>.CreateInstances(dpd.ExecuteDataTable());
        }
        public static List<F_Users> SelectByAllUserBuyer() 
        {
            IDataProvider dpd = CreateOracleHQ();
            // Only empno and empnm are selected; rows whose buyer is NULL or any value other than
            // 'Y' are left out.
            dpd.Sql = "select empno,empnm from users " +
                      " where buyer = 'Y' and stpdt is null order by empnm";
            return DataEntityBase<F_Users>.CreateInstances(dpd.ExecuteDataTable());
        }
    }
}
