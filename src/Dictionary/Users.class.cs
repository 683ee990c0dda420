/*
 * Reads and updates the users table through providers from CreateOracleHQ. Each method opens its
 * own provider, except the _Rool methods, which use the caller's. Every row built from a table
 * also loads its Branch via Branch.SelectByBranchNo, so each select here returns branch_no and
 * each result row costs one more query. Passwords pass through the database function
 * sf_set_password both when written and when LoginOn checks them. Session fields change through
 * Update_Login, Update_Fresh and Update_unLogin, and stpdt separates stopped users from active
 * ones in the list queries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;

namespace Components.Dictionary
{
    public class Users : DataEntryBase<Users>
    {
        public Users() { }

        public Users(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // The cast throws if branch_no is DBNull. For the '*' rows added by the UNION queries,
            // branch_no is the literal 'SHANGXSH', which is looked up like any other value.
            this.branch = Branch.SelectByBranchNo((String)table.Rows[rowIndex]["branch_no"]);
        }

        public string EMPNO { get; set; }       //员工编号
        public string EMPNM { get; set; }       //员工名称
        public string LOGINNAME { get; set; }       //登录名称
        public string PASSWORD { get; set; }        //登录密码
        public Branch branch { get; set; }        //部门对象
        public string Sales { get; set; }       //是否对业务员
        public string Buyer { get; set; }       //是否对客户
        public string Status { get; set; }      //在线状态
        public DateTime Quit_Time { get; set; }     //退出时间
        public DateTime Last_Time { get; set; }     //上一次登陆时间
        public DateTime This_Time { get; set; }     //当前登录时间
        public DateTime JT_Time { get; set; }       //系统当前时间
        public string Allow { get; set; }       //锁屏标志
        public string Login_Ip { get; set; }        //登陆子网IP
        public string Computer_Name { get; set; }   //登陆计算机名
        public string V_Version { get; set; }       //登陆程序版本
        public string Dll_Version { get; set; }     //登目组件版本
        public string Sp_Function { get; set; }     //功能名称

        public static Boolean Insert(Users user)
        {
            IDataProvider provider = CreateOracleHQ();
            // New accounts get user.PASSWORD run through sf_set_password, and sal_rebate '100'.
            // user.branch must be set, or reading Branch_No throws.
            provider.Sql = "insert into users(empno,empnm,loginname,password,branch_no,sal_rebate,sales,buyer) values(:empno,:name,:loginname,sf_set_password(:password),:branch_no,'100',:sales,:buyer)";
            provider.AddParameters(":empno", user.EMPNO);
            provider.AddParameters(":name", user.EMPNM);
            provider.AddParameters(":loginname", user.LOGINNAME);
            provider.AddParameters(":password", user.PASSWORD);
            provider.AddParameters(":branch_no", user.branch.Branch_No);
            provider.AddParameters(":sales", user.Sales);
            provider.AddParameters(":buyer", user.Buyer);
            // True only if exactly one row was inserted.
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Insert_Rool(IDataProvider OracleProvider, Users user)
        {
            // Same statement as Insert, run on the caller's provider and returning
            // ExecuteSQLString's result.
            OracleProvider.Sql = "insert into users(empno,empnm,loginname,password,branch_no,sal_rebate,sales,buyer) values(:empno,:name,:loginname,sf_set_password(:password),:branch_no,'100',:sales,:buyer)";
            OracleProvider.AddParameters(":empno", user.EMPNO);
            OracleProvider.AddParameters(":name", user.EMPNM);
            OracleProvider.AddParameters(":loginname", user.LOGINNAME);
            OracleProvider.AddParameters(":password", user.PASSWORD);
            OracleProvider.AddParameters(":branch_no", user.branch.Branch_No);
            OracleProvider.AddParameters(":sales", user.Sales);
            OracleProvider.AddParameters(":buyer", user.Buyer);
            return OracleProvider.ExecuteSQLString();
        }
        public static bool UpdateUser_Rool(IDataProvider OracleProvider, Users user)
        {
            // Matches on loginname and changes only branch_no, sales and buyer, leaving the
            // password as it is.
            OracleProvider.Sql = "update users set branch_no = :branch_no, sales = :sales, buyer = :buyer where loginname = :loginname";
            OracleProvider.AddParameters(":branch_no", user.branch.Branch_No);
            OracleProvider.AddParameters(":sales", user.Sales);
            OracleProvider.AddParameters(":buyer", user.Buyer);
            OracleProvider.AddParameters(":loginname", user.LOGINNAME);
            return OracleProvider.ExecuteSQLString();
        }
        public static Boolean Update(Users user)
        {
            IDataProvider provider = CreateOracleHQ();
            // Stores the new password through sf_set_password, as Insert and LoginOn do, and
            // changes nothing else in the row.
            provider.Sql = "update users set password = sf_set_password(:password) where loginname = :loginname";
            provider.AddParameters(":loginname", user.LOGINNAME);
            provider.AddParameters(":password", user.PASSWORD);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Update_Login(string user_no, string login_ip, string com_name, string _version)
        {
            IDataProvider provider = CreateOracleHQ();
            // Sets status to '1' and sets both last_time and this_time to kimdate, so right after
            // this call the two are equal.
            provider.Sql = "update users set status = '1',last_time = kimdate,this_time = kimdate,login_ip = :login_ip,computer_name = :com_name, v_version = :v_version where empno = :user_no";
            provider.AddParameters(":user_no", user_no);
            provider.AddParameters(":login_ip", login_ip);
            provider.AddParameters(":com_name", com_name);
            provider.AddParameters(":v_version", _version);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Update_Fresh(string user_no)
        {
            IDataProvider provider = CreateOracleHQ();
            // Only this_time moves, so last_time keeps the value written by Update_Login, and
            // status is written as '1' again.
            provider.Sql = "update users set status = '1', this_time = kimdate where empno = :user_no";
            provider.AddParameters(":user_no", user_no);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Update_unLogin(string user_no)
        {
            IDataProvider provider = CreateOracleHQ();
            // Sets status to '0' and quit_time to kimdate, leaving this_time as it was.
            provider.Sql = "update users set status = '0',quit_time = kimdate where empno = :user_no";
            provider.AddParameters(":user_no", user_no);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean Update_Users(Users u)
        {
            IDataProvider provider = CreateOracleHQ();
            // Writes whatever Status and Allow hold on u, matching on empno.
            provider.Sql = "update users set status = :status,allow = :allow where empno = :user_no";
            provider.AddParameters(":user_no", u.EMPNO);
            provider.AddParameters(":status", u.Status);
            provider.AddParameters(":allow", u.Allow);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean UpdateStop(string loginname)
        {
            IDataProvider provider = CreateOracleHQ();
            // stpdt gets kimdate with the time cut off by trunc, and sales and buyer become 'N',
            // which removes the user from SelectByAllUserBuyer and SelectByAllUserSale.
            provider.Sql = "update users set stpdt = trunc(kimdate),sales = 'N',buyer='N'  where loginname = :loginname";
            provider.AddParameters(":loginname", loginname);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Boolean UpdateStart(string loginname)
        {
            IDataProvider provider = CreateOracleHQ();
            // Only clears stpdt, so sales and buyer stay 'N' from UpdateStop until something such
            // as UpdateUser_Rool sets them again.
            provider.Sql = "update users set stpdt = null where loginname = :loginname";
            provider.AddParameters(":loginname", loginname);
            return provider.ExecuteNonQuery() == 1;
        }
        public static Users LoginOn(String loginname, String password)
        {
            IDataProvider provider = CreateOracleHQ();
            // The given password goes through sf_set_password in a subquery on dual and is
            // compared with the stored value. A wrong password or an unknown loginname yields an
            // empty table.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,status,allow,login_ip,v_version,sp_function from users where loginname = :loginname and password = (select sf_set_password(:password) from dual)";
            provider.AddParameters(":loginname", loginname);
            provider.AddParameters(":password", password);
            return CreateInstance(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByAllUserBuyer()
        {
            IDataProvider provider = CreateOracleHQ();
            // Only active buyers: buyer is 'Y' and stpdt is null, sorted by name.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,v_version,sp_function from users where buyer = 'Y' and stpdt is null order by empnm";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByAllUserSale()
        {
            IDataProvider provider = CreateOracleHQ();
            // UNION removes duplicates, so the '*' row, which is selected once per users row,
            // collapses to a single row and appears whenever users is not empty.
            provider.Sql = "select empno,empnm,branch_no  from users where sales = 'Y' and stpdt is null union select '*' as empno,'*' as empnm,'SHANGXSH' as branch_no from users order by empnm";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectBySaleStatistic_SaleEmp()
        {
            IDataProvider provider = CreateOracleHQ();
            // The join gives one row per matching view row. UNION folds the repeats so each
            // salesperson appears once, plus one '*' row.
            provider.Sql = "select s.empno,s.empnm,s.branch_no  from users s,view_loc_out_cst t where s.empno = t.sales_emp union select '*' as empno,'*' as empnm,'SHANGXSH' as branch_no from users order by empnm";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByAllUser()
        {
            IDataProvider provider = CreateOracleHQ();
            // Every user, stopped or not, sorted by empno.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,status,this_time,quit_time,allow,login_ip,computer_name,v_version,sp_function from users order by empno";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByAllUserOn()
        {
            IDataProvider provider = CreateOracleHQ();
            // Users that are not stopped, plus one '*' row.
            provider.Sql = "select empno,empnm,branch_no from users where stpdt is null union select '*' as empno,'*' as empnm,'SHANGXSH' from users where stpdt is null order by empnm";
            // The '*' row needs at least one non-stopped user, because its part also filters on
            // stpdt. Its unnamed third column takes the name branch_no from the first part of the
            // UNION.
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByUserOn()
        {
            IDataProvider provider = CreateOracleHQ();
            // Lists every non-stopped user, online or not, with the newest this_time first. Each
            // row carries the same kimdate value as jt_time for comparison with this_time.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,login_ip,computer_name,v_version,last_time,this_time,status,kimdate as jt_time,sp_function from users where stpdt is null order by this_time desc";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Users> SelectByAllUserOff()
        {
            IDataProvider provider = CreateOracleHQ();
            // The reverse of the stpdt filters above: only stopped users.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,v_version,sp_function from users where stpdt is not null order by empnm";
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static Users SelectByLoginName(String loginname)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,v_version,sp_function from users where loginname = :loginname";
            provider.AddParameters(":loginname", loginname);
            return CreateInstance(provider.ExecuteDataTable());
        }
        public static Users SelectByEmpNo(String empno)
        {
            IDataProvider provider = CreateOracleHQ();
            // Same columns as SelectByLoginName, without status or session times.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,v_version,sp_function from users where empno = :empno";
            provider.AddParameters(":empno", empno);
            return CreateInstance(provider.ExecuteDataTable());
        }
        public static Users SelectByEmpNm(String empnm)
        {
            IDataProvider provider = CreateOracleHQ();
            // empnm is not a key here: if two users share a name, the table holds two rows and
            // CreateInstance receives both.
            provider.Sql = "select empno,empnm,loginname,password,branch_no,sales,buyer,v_version,sp_function from users where empnm = :empnm";
            provider.AddParameters(":empnm", empnm);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
