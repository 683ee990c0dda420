/*
 * Keeps the branch_dlvaddr table, whose rows carry copaddr, coptel, copfax and copzip values keyed
 * by kind_no and tied to a branch_no. Objects built from a result row load their whole Branch
 * through Branch.SelectByBranchNo, and Insert takes the branch number back from that object.
 * Lookups return either all entries of one branch or the single entry for a kind_no.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Interface;
using DataProvider;
using DataProvider.Entity;
using Components.Public;


namespace Components.Dictionary
{
    public class Branch_DlvAddr : DataEntryBase<Branch_DlvAddr>
    {
        public Branch_DlvAddr() { }
        public Branch_DlvAddr(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Reads the Branch_No column by that name; each object built here runs a full branch
            // query, so a branch with 5 entries from SelectByBranchNo costs 1 + 5 queries, all
            // fetching the same branch. A DBNull branch_no makes the cast throw.
            branch = Branch.SelectByBranchNo((string)table.Rows[rowIndex]["Branch_No"]);
        }
        public Branch branch { get; set; } 
        public string CopAddr { get; set; }
        public string Coptel { get; set; }
        public string CopFax { get; set; }
        public string CopZip { get; set; }
        public string Kind_No { get; set; }

        //新增
        public static bool Insert(Branch_DlvAddr bd)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "insert into branch_dlvaddr(branch_no,copaddr,coptel,copfax,copzip,kind_no) values(:branch_no,:copaddr,:coptel,:copfax,:copzip,:kind_no)";
            // bd.branch must be set first, or this line throws NullReferenceException.
            dp.AddParameters(":branch_no",bd.branch.Branch_No);
            dp.AddParameters(":copaddr", bd.CopAddr);
            dp.AddParameters(":coptel",bd.Coptel);
            dp.AddParameters(":copfax", bd.CopFax);
            dp.AddParameters(":copzip", bd.CopZip);
            dp.AddParameters(":kind_no",bd.Kind_No);
            return dp.ExecuteNonQuery() == 1;
        }

        //修改
        public static bool Update(Branch_DlvAddr bd)
        {
            IDataProvider dp = CreateOracleHQ();
            // Matched on kind_no alone, and branch_no is not in the SET list, so an entry cannot
            // be moved to another branch here.
            dp.Sql = "update branch_dlvaddr set copaddr = :copaddr, coptel = :coptel, copfax = :copfax, copzip = :copzip where kind_no = :kind_no";
            dp.AddParameters(":copaddr",bd.CopAddr);
            dp.AddParameters(":coptel",bd.Coptel);
            dp.AddParameters(":copfax",bd.CopFax);
            dp.AddParameters(":copzip",bd.CopZip);
            dp.AddParameters(":kind_no", bd.Kind_No);
            return dp.ExecuteNonQuery() == 1 ;
        }

        //刪除
        public static bool Delete(string kind_no)
        {
            IDataProvider dp = CreateOracleHQ();
            dp.Sql = "delete branch_dlvaddr where kind_no = :kind_no";
            dp.AddParameters(":kind_no",kind_no);
            // True only when exactly one entry with that kind_no was deleted.
            return dp.ExecuteNonQuery() == 1 ;
        }

        //單一查詢(按公司查詢)
        public static List<Branch_DlvAddr> SelectByBranchNo(string branch_no)
        {
            IDataProvider dp = CreateOracleHQ();
            // Returns a list: every entry of the one branch, sorted by kind_no.
            dp.Sql = "select branch_no,copaddr,coptel,copfax,copzip,kind_no from branch_dlvaddr where branch_no = :branch_no order by kind_no";
            dp.AddParameters(":branch_no", branch_no);
            return DataEntityBase<Branch_DlvAddr>.CreateInstances(dp.ExecuteDataTable());
        }

        //單一查詢
        public static Branch_DlvAddr SelectByKindNo(string kind_no)
        {
            IDataProvider dp = CreateOracleHQ();
            // Looks up by kind_no only, without the branch number.
            dp.Sql = "select branch_no,copaddr,coptel,copfax,copzip,kind_no from branch_dlvaddr where kind_no = :kind_no";
            dp.AddParameters(":kind_no",kind_no);
            return DataEntityBase<Branch_DlvAddr>.CreateInstance(dp.ExecuteDataTable());
        }
    }
}
