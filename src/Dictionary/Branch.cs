/*
 * Holds one row of the branch table, about thirty columns keyed by branch_no, and moves it in and
 * out through static methods that each open a CreateOracleHQ provider. Insert and Update bind the
 * same 26 columns in the same order, while the three selects return differing column sets, so
 * which properties a Branch carries depends on how it was fetched. Branch_DlvAddr builds a Branch
 * for each of its rows through SelectByBranchNo.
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
    public class Branch : DataEntryBase<Branch>
    {
        public Branch() { }
        public Branch(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }
        /// <summary>
        /// The selects supply it by aliasing the version column as system_version; neither Insert
        /// nor Update writes version.
        /// </summary>
        public string System_Version { get; set; }
        public string Branch_No { get; set; }
        public string Copabbr { get; set; }
        public string Copnm { get; set; }
        public string Copaddr { get; set; }
        public string Coptel { get; set; }
        public string CopFax { get; set; }
        public string CopZip { get; set; }
        public string Db_Name { get; set; }
        public string Db_Tns { get; set; }
        public string Db_UsrID { get; set; }
        public string Db_Link { get; set; }
        /// <summary>
        /// Selected by all three queries but written by neither Insert nor Update.
        /// </summary>
        public string Coptel_E { get; set; }
        /// <summary>
        /// The only non-string property; Insert and Update bind it as a decimal, so a new Branch
        /// sends 0 unless it is set.
        /// </summary>
        public decimal Sale_Rate { get; set; }
        public string Abbr_Name { get; set; }
        public string Abbr_Code { get; set; }
        public string Copnm_E { get; set; }
        public string Copaddr_E { get; set; }
        public string Trade_Fax { get; set; }
        public string Sale_Fax { get; set; }
        public string Stk_Fax { get; set; }
        public string Export { get; set; }
        public string Purchase { get; set; }
        public string Produce { get; set; }
        public string Process { get; set; }
        public string Package { get; set; }
        public string QC { get; set; }
        public string Transport { get; set; }
        /// <summary>
        /// ftp_ip and ftp_dir are read only by the two single-row selects; SelectByAllBranch and
        /// both writes leave them out.
        /// </summary>
        public string ftp_ip { get; set; }
        public string ftp_dir { get; set; }

        //新增分公司
        public static bool Insert(Branch branch)
        {
            IDataProvider dp = CreateOracleHQ();
            // 26 columns and 26 parameters listed in the same order as the AddParameters calls
            // below; coptel_e, ftp_ip, ftp_dir and version are not inserted.
            dp.Sql = "insert into branch(branch_no,copabbr,copnm,copaddr,coptel,copfax,copzip,db_name,db_tns, "+
                    "db_usrid,db_link,abbr_name,abbr_code,copnm_e,copaddr_e,sale_rate,trade_fax,sale_fax,stk_fax, "+
                    "export,purchase,produce,process,package,qc,transport) values" + 
                    "(:branch_no,:copabbr,:copnm,:copaddr,:coptel,:copfax,:copzip,:db_name,:db_tns, "+
                    ":db_usrid,:db_link,:abbr_name,:abbr_code,:copnm_e,:copaddr_e,:sale_rate,:trade_fax,:sale_fax,:stk_fax, "+
                    ":export,:purchase,:produce,:process,:package,:qc,:transport)";
            dp.AddParameters(":branch_no", branch.Branch_No);
            dp.AddParameters(":copabbr", branch.Copabbr);
            dp.AddParameters(":copnm", branch.Copnm);
            dp.AddParameters(":copaddr", branch.Copaddr);
            dp.AddParameters(":coptel",branch.Coptel);
            dp.AddParameters(":copfax",branch.CopFax);
            dp.AddParameters(":copzip",branch.CopZip);
            dp.AddParameters(":db_name",branch.Db_Name);
            dp.AddParameters(":db_tns",branch.Db_Tns);
            dp.AddParameters(":db_usrid",branch.Db_UsrID);
            dp.AddParameters(":db_link",branch.Db_Link);
            dp.AddParameters(":abbr_name",branch.Abbr_Name);
            dp.AddParameters(":abbr_code",branch.Abbr_Code);
            dp.AddParameters(":copnm_e",branch.Copnm_E);
            dp.AddParameters(":copaddr_e",branch.Copaddr_E);
            dp.AddParameters(":sale_rate",branch.Sale_Rate);
            dp.AddParameters(":trade_fax",branch.Trade_Fax);
            dp.AddParameters(":sale_fax",branch.Sale_Fax);
            dp.AddParameters(":stk_fax",branch.Stk_Fax);
            dp.AddParameters(":export",branch.Export);
            dp.AddParameters(":purchase",branch.Purchase);
            dp.AddParameters(":produce",branch.Produce);
            dp.AddParameters(":process",branch.Process);
            dp.AddParameters(":package",branch.Package);
            dp.AddParameters(":qc",branch.QC);
            dp.AddParameters(":transport",branch.Transport);
            // True only when exactly one row went in.
            return dp.ExecuteNonQuery() == 1;
        }
        //修改分公司
        public static bool Update(Branch branch)
        {
            IDataProvider dp = CreateOracleHQ();
            // branch_no is both set and matched with the same parameter, so it is written back as
            // the value it was found by and a branch cannot be renumbered here; a branch_no with
            // no row gives false.
            dp.Sql = "update branch set branch_no = :branch_no, copabbr = :copabbr, copnm = :copnm, copaddr = :copaddr, coptel = :coptel, "+
                     "copfax = :copfax, copzip = :copzip, db_name = :db_name, db_tns = :db_tns, db_usrid = :db_usrid, db_link = :db_link, "+
                     "abbr_name = :abbr_name, abbr_code = :abbr_code, copnm_e = :copnm_e, copaddr_e = :copaddr_e, sale_rate = :sale_rate, "+
                     "trade_fax = :trade_fax, sale_fax = :sale_fax, stk_fax = :stk_fax, export = :export, purchase = :purchase, "+
                     "produce = :produce, process = :process, package = :package, qc = :qc, transport = :transport where branch_no = :branch_no";
            dp.AddParameters(":branch_no", branch.Branch_No);
            dp.AddParameters(":copabbr", branch.Copabbr);
            dp.AddParameters(":copnm", branch.Copnm);
            dp.AddParameters(":copaddr", branch.Copaddr);
            dp.AddParameters(":coptel",branch.Coptel);
            dp.AddParameters(":copfax",branch.CopFax);
            dp.AddParameters(":copzip",branch.CopZip);
            dp.AddParameters(":db_name",branch.Db_Name);
            dp.AddParameters(":db_tns",branch.Db_Tns);
            dp.AddParameters(":db_usrid",branch.Db_UsrID);
            dp.AddParameters(":db_link",branch.Db_Link);
            dp.AddParameters(":abbr_name",branch.Abbr_Name);
            dp.AddParameters(":abbr_code",branch.Abbr_Code);
            dp.AddParameters(":copnm_e",branch.Copnm_E);
            dp.AddParameters(":copaddr_e",branch.Copaddr_E);
            dp.AddParameters(":sale_rate",branch.Sale_Rate);
            dp.AddParameters(":trade_fax",branch.Trade_Fax);
            dp.AddParameters(":sale_fax",branch.Sale_Fax);
            dp.AddParameters(":stk_fax",branch.Stk_Fax);
            dp.AddParameters(":export",branch.Export);
            dp.AddParameters(":purchase",branch.Purchase);
            dp.AddParameters(":produce",branch.Produce);
            dp.AddParameters(":process",branch.Process);
            dp.AddParameters(":package",branch.Package);
            dp.AddParameters(":qc",branch.QC);
            dp.AddParameters(":transport",branch.Transport);
            return dp.ExecuteNonQuery() == 1;

        }
        //刪除分公司
        public static bool Delete(string branchno)
        {
            IDataProvider dp = CreateOracleHQ();
            // Removes only the branch row; branch_dlvaddr entries for that branch_no are not
            // touched here.
            dp.Sql = "delete branch where branch_no = :branch_no";
            dp.AddParameters(":branch_no", branchno);
            return dp.ExecuteNonQuery() == 1;

        }

        //分公司單一查詢
        public static Branch SelectByBranchNo(string branchno)
        {
            // Branch_DlvAddr calls this once for every row it builds, so its cost repeats per
            // delivery entry.
            IDataProvider dp = CreateOracleHQ();
            // version is selected twice, once under its own name and once as system_version, the
            // name the System_Version property carries.
            dp.Sql = "select version,branch_no,copabbr,copnm,copaddr,coptel,copfax,copzip,db_name,db_tns, " +
                    "db_usrid,db_link,abbr_name,abbr_code,copnm_e,copaddr_e,sale_rate,trade_fax,sale_fax,stk_fax," +
                    "export,purchase,produce,process,package,qc,transport,coptel_e,ftp_ip,ftp_dir,version as system_version from branch where branch_no = :branch_no";
            dp.AddParameters(":branch_no", branchno);
            return DataEntityBase<Branch>.CreateInstance(dp.ExecuteDataTable());
        }

        //按分公司簡稱查詢
        public static Branch SelectByBranchName(string branchname)
        {
            IDataProvider dp = CreateOracleHQ();
            // Matched on copabbr, not abbr_name, and read from the telrora schema explicitly
            // rather than from the connection's own schema.
            dp.Sql = "select version,branch_no,copabbr,copnm,copaddr,coptel,copfax,copzip,db_name,db_tns, " +
                    "db_usrid,db_link,abbr_name,abbr_code,copnm_e,copaddr_e,sale_rate,trade_fax,sale_fax,stk_fax, " +
                    "export,purchase,produce,process,package,qc,transport,coptel_e,ftp_ip,ftp_dir,version as system_version  from telrora.branch where copabbr = :branch_name ";
            // Compared with =, so no partial or pattern match is made.
            dp.AddParameters(":branch_name",branchname);
            return DataEntityBase<Branch>.CreateInstance(dp.ExecuteDataTable());
        }

        //分公司遍歷查詢
        public static List<Branch> SelectByAllBranch()
        {
            IDataProvider dp = CreateOracleHQ();
            // Lists every branch with no filter and no order by; version comes back only as
            // system_version.
            dp.Sql = "select branch_no,copabbr,copnm,copaddr,coptel,copfax,copzip,db_name,db_tns, " +
                    "db_usrid,db_link,abbr_name,abbr_code,copnm_e,copaddr_e,sale_rate,trade_fax,sale_fax,stk_fax, " +
                    "export,purchase,produce,process,package,qc,transport,coptel_e,version as system_version from branch ";
            return DataEntityBase<Branch>.CreateInstances(dp.ExecuteDataTable());
        }     

    }
}
