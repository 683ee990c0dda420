/*
 * Maps rows of the cst_mast customer table to Cst_Mast objects and runs Oracle SQL against that
 * table through static methods. Each method builds its own provider with CreateOracleProvider,
 * sets Sql and binds named parameters taken from its arguments or from a Cst_Mast. It then either
 * calls ExecuteNonQuery and reports success only when exactly one row was affected, or calls
 * ExecuteDataTable and passes the table to the base helpers CreateInstance or CreateInstances.
 * Nothing is kept between calls, so the methods can be called in any order. Most lookups return
 * only the customer number plus a label made by rpad-ing that number and appending the
 * abbreviation.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    /// <summary>
    /// One object per cst_mast row, with one property per column. The select methods read different
    /// column subsets and sometimes alias a padded label into Cst_Abbr or Cst_Name, so the value in
    /// a property depends on which method produced the object.
    /// </summary>
    public class Cst_Mast : DataEntryBase<Cst_Mast>
    {
        public Cst_Mast() { }

        /// <summary>
        /// Hands the table and row index to the base constructor. In this class, objects are
        /// created from query results only through the base helpers CreateInstance and
        /// CreateInstances.
        /// </summary>
        public Cst_Mast(DataTable table, Int32 rowIndex)
            : base(table, rowIndex) { }

        /// <summary>
        /// 业务员
        /// </summary>
        public string Sales_Emp
        {
            get;
            set;
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string Cst_No
        {
            get;
            set;
        }

        /// <summary>
        /// 客户全名
        /// </summary>
        public string Cst_Name
        {
            get;
            set;
        }

        /// <summary>
        /// 客户简称
        /// </summary>
        public string Cst_Abbr
        {
            get;
            set;
        }

        /// <summary>
        /// 客户地址1
        /// </summary>
        public string Cst_Addr_1
        {
            get;
            set;
        }

        /// <summary>
        /// 客户地址2
        /// </summary>
        public string Cst_Addr_2
        {
            get;
            set;
        }

        /// <summary>
        /// 邮递区号
        /// </summary>
        public decimal Zip_Code
        {
            get;
            set;
        }

        /// <summary>
        /// 负责人
        /// </summary>
        public string Boss
        {
            get;
            set;
        }

        /// <summary>
        /// 联络人1
        /// </summary>
        public string Contact_Man1
        {
            get;
            set;
        }

        /// <summary>
        /// 联络人2 
        /// </summary>
        public string Contact_Man2
        {
            get;
            set;
        }

        /// <summary>
        /// 电话1
        /// </summary>
        public string Tel_No1
        {
            get;
            set;
        }

        /// <summary>
        /// 电话2
        /// </summary>
        public string Tel_No2
        {
            get;
            set;
        }

        /// <summary>
        /// 传真
        /// </summary>
        public string Fax_No
        {
            get;
            set;
        }

        /// <summary>
        /// 付款条件
        /// </summary>
        public string Rcv_Term
        {
            get;
            set;
        }

        /// <summary>
        /// 付款天数
        /// </summary>
        public decimal Rcv_Days
        {
            get;
            set;
        }

        /// <summary>
        /// 产业类别
        /// </summary>
        public string Type_No
        {
            get;
            set;
        }

        /// <summary>
        /// 地区代号
        /// </summary>
        public string Loca_No
        {
            get;
            set;
        }

        /// <summary>
        /// 税籍编号
        /// </summary>
        public string Tax_Id
        {
            get;
            set;
        }

        /// <summary>
        /// 银行名称
        /// </summary>
        public string Bank
        {
            get;
            set;
        }

        /// <summary>
        /// 银行帐号
        /// </summary>
        public string Acco_No
        {
            get;
            set;
        }

        /// <summary>
        /// 信用额度
        /// </summary>
        public decimal Credit
        {
            get;
            set;
        }

        /// <summary>
        /// 客户分类
        /// </summary>
        public string Class
        {
            get;
            set;
        }

        /// <summary>
        /// 币值
        /// </summary>
        public DateTime Currency
        {
            get;
            set;
        }

        /// <summary>
        /// 输入日期
        /// </summary>
        public DateTime Edit_Date
        {
            get;
            set;
        }

        /// <summary>
        /// 输入人
        /// </summary>
        public string Edit_Emp
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 是否允许挪交易对象
        /// </summary>
        public string Allow
        {
            get;
            set;
        }

        /// <summary>
        /// 客户退佣
        /// </summary>
        public decimal Cst_Rebate
        {
            get;
            set;
        }

        /// <summary>
        /// 是否停止交易
        /// </summary>
        public string Stop
        {
            get;
            set;
        }

        /// <summary>
        /// 第一次交售货日期
        /// </summary>
        public DateTime First_Dlv_Date
        {
            get;
            set;
        }

        /// <summary>
        /// 基本资料
        /// </summary>
        public string Basic_Data
        {
            get;
            set;
        }

        /// <summary>
        /// 税籍资料
        /// </summary>
        public string Tax_Data
        {
            get;
            set;
        }

        /// <summary>
        /// 交货天数
        /// </summary>
        public decimal Dlv_Days
        {
            get;
            set;
        }

        /// <summary>
        /// 抬头电话
        /// </summary>
        public string Tax_Tel
        {
            get;
            set;
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string Tax_Name
        {
            get;
            set;
        }

        /// <summary>
        /// 抬头地址
        /// </summary>
        public string Tax_Addr
        {
            get;
            set;
        }

        /// <summary>
        /// 暂名
        /// </summary>
        public string Reserve_Days
        {
            get;
            set;
        }

        /// <summary>
        /// 集团名称
        /// </summary>
        public string Group_Name
        {
            get;
            set;
        }

        /// <summary>
        /// 客户分机
        /// </summary>
        public string Boss_Ext
        {
            get;
            set;
        }

        /// <summary>
        /// 客户手机
        /// </summary>
        public string Boss_Mobie
        {
            get;
            set;
        }

        /// <summary>
        /// 客户分机
        /// </summary>
        public string Contact_Ext1
        {
            get;
            set;
        }

        /// <summary>
        /// 客户手机
        /// </summary>
        public string Contact_Mobie1
        {
            get;
            set;
        }

        /// <summary>
        /// 客户分机
        /// </summary>
        public string Contact_Ext2
        {
            get;
            set;
        }

        /// <summary>
        /// 客户手机
        /// </summary>
        public string Contact_Mobie2
        {
            get;
            set;
        }

        /// <summary>
        /// Inserts a new customer from cst and returns true only when one row was inserted. Only
        /// the 18 bound properties are taken from cst; the tax, bank, credit, terms, edit and allow
        /// columns are not written here and are left to Update and Tax.
        /// </summary>
        public static Boolean Insert(Cst_Mast cst)
        {
            IDataProvider provider = CreateOracleProvider();
            // basic_data, tax_data and stop are written as the literals 'Y', 'N' and 'S', so any
            // values in cst.Basic_Data, cst.Tax_Data or cst.Stop are ignored. currency gets
            // trunc(kimdate).
            provider.Sql = "insert into cst_mast(cst_no,cst_name,cst_abbr,cst_addr_1,cst_addr_2,boss,contact_man1,tel_no1,fax_no,zip_code, " +
                           "type_no,loca_no,remark,sales_emp,basic_data,tax_data, boss_ext,boss_mobie,contact_ext1,contact_mobie1,stop,currency) values(:cst_no,:cst_name,:cst_abbr,:cst_addr_1,:cst_addr_2,:boss,:contact_man1,:tel_no1,:fax_no,:zip_code, " +
                            ":type_no,:loca_no,:remark,:sales_emp,'Y','N',:boss_ext,:boss_mobie,:contact_ext1,:contact_mobie1,'S',trunc(kimdate))";

            provider.AddParameters(":cst_no", cst.Cst_No);
            provider.AddParameters(":cst_name", cst.Cst_Name);
            provider.AddParameters(":cst_abbr", cst.Cst_Abbr);
            provider.AddParameters(":cst_addr_1", cst.Cst_Addr_1);
            provider.AddParameters(":cst_addr_2", cst.Cst_Addr_2);
            provider.AddParameters(":boss", cst.Boss);
            provider.AddParameters(":contact_man1", cst.Contact_Man1);
            provider.AddParameters(":tel_no1", cst.Tel_No1);
            provider.AddParameters(":fax_no", cst.Fax_No);
            provider.AddParameters(":zip_code", cst.Zip_Code);
            provider.AddParameters(":type_no", cst.Type_No);
            provider.AddParameters(":loca_no", cst.Loca_No);
            provider.AddParameters(":remark", cst.Remark);
            provider.AddParameters(":sales_emp", cst.Sales_Emp);
            provider.AddParameters(":boss_ext", cst.Boss_Ext);
            provider.AddParameters(":boss_mobie", cst.Boss_Mobie);
            provider.AddParameters(":contact_ext1", cst.Contact_Ext1);
            provider.AddParameters(":contact_mobie1", cst.Contact_Mobie1);


            // A false result means the statement affected a number of rows other than one; errors
            // from the provider are not caught here.
            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 修改客户资料
        /// </summary>
        /// <param name="cst"></param>
        /// <returns></returns>
        public static Boolean Update(Cst_Mast cst)
        {
            // Rewrites most editable columns of the row whose cst_no equals cst.Cst_No. cst_no
            // itself, allow, stop, basic_data, currency, first_dlv_date and the invoice-title
            // fields are not touched. edit_date is set from kimdate in SQL, so cst.Edit_Date is
            // not used. If no row has that number, zero rows change and the method returns false.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set cst_name = :cst_name,cst_abbr = :cst_abbr,cst_addr_1 = :cst_addr_1,cst_addr_2 = :cst_addr_2, boss = :boss,contact_man1 = :contact_man1,tel_no1 = :tel_no1,fax_no = :fax_no,zip_code = :zip_code, type_no = :type_no,loca_no = :loca_no,remark = :remark,sales_emp = :sales_emp"
                           + " ,tax_data = :tax_data, boss_ext = :boss_ext, boss_mobie = :boss_mobie,contact_ext1 = :contact_ext1,contact_mobie1 = :contact_mobie1,edit_emp = :edit_emp,edit_date = kimdate, rcv_term = :rcv_term,class = :class,cst_rebate = :cst_rebate,credit = :credit,dlv_days = :dlv_days,rcv_days = :rcv_days where cst_no = :cst_no";

            // The key is bound like every other parameter, so a null or mistyped Cst_No makes the
            // where clause match nothing rather than throw.
            provider.AddParameters(":cst_no", cst.Cst_No);
            provider.AddParameters(":cst_name", cst.Cst_Name);
            provider.AddParameters(":cst_abbr", cst.Cst_Abbr);
            provider.AddParameters(":cst_addr_1", cst.Cst_Addr_1);
            provider.AddParameters(":cst_addr_2", cst.Cst_Addr_2);
            provider.AddParameters(":boss", cst.Boss);
            provider.AddParameters(":contact_man1", cst.Contact_Man1);
            provider.AddParameters(":tel_no1", cst.Tel_No1);
            provider.AddParameters(":fax_no", cst.Fax_No);
            provider.AddParameters(":zip_code", cst.Zip_Code);
            provider.AddParameters(":type_no", cst.Type_No);
            provider.AddParameters(":loca_no", cst.Loca_No);
            provider.AddParameters(":remark", cst.Remark);
            provider.AddParameters(":sales_emp", cst.Sales_Emp);
            provider.AddParameters(":tax_data", cst.Tax_Data);
            provider.AddParameters(":boss_ext", cst.Boss_Ext);
            provider.AddParameters(":boss_mobie", cst.Boss_Mobie);
            provider.AddParameters(":contact_ext1", cst.Contact_Ext1);
            provider.AddParameters(":contact_mobie1", cst.Contact_Mobie1);
            provider.AddParameters(":edit_emp", cst.Edit_Emp);
            provider.AddParameters(":rcv_term", cst.Rcv_Term);
            provider.AddParameters(":class", cst.Class);
            provider.AddParameters(":cst_rebate", cst.Cst_Rebate);
            provider.AddParameters(":credit", cst.Credit);
            provider.AddParameters(":dlv_days", cst.Dlv_Days);
            provider.AddParameters(":rcv_days", cst.Rcv_Days);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 修改是否允许挪交易对象
        /// </summary>
        /// <param name="cst_no">客户编号</param>
        /// <param name="allow">允许挪交易对象</param>
        /// <returns></returns>
        public static Boolean Move(string cst_no, string allow)
        {
            // Writes the allow column for one customer number without checking the value. It
            // returns true only when exactly one row had that number.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set allow = :allow where cst_no = :cst_no";
            provider.AddParameters(":allow", allow);
            provider.AddParameters(":cst_no", cst_no);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 修改客户发票抬头
        /// </summary>
        /// <param name="cst">发票抬头</param>
        /// <returns></returns>
        public static Boolean Tax(Cst_Mast cst)
        {
            // Updates the invoice-title name, phone and address, the tax id, the bank and the
            // account number for cst.Cst_No. All other properties of cst are ignored, so a
            // Cst_Mast holding only these seven values is enough.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set tax_name = :tax_name,tax_tel = :tax_tel, tax_id = :tax_id, tax_addr = :tax_addr,bank = :bank,acco_no = :acco_no where cst_no = :cst_no";
            provider.AddParameters(":tax_name", cst.Tax_Name);
            provider.AddParameters(":tax_id", cst.Tax_Id);
            provider.AddParameters(":tax_addr", cst.Tax_Addr);
            provider.AddParameters(":tax_tel", cst.Tax_Tel);
            provider.AddParameters(":bank", cst.Bank);
            provider.AddParameters(":acco_no", cst.Acco_No);
            provider.AddParameters(":cst_no", cst.Cst_No);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 停止客户交易
        /// </summary>
        /// <param name="cst_no"></param>
        /// <param name="stop"></param>
        /// <returns></returns>
        public static Boolean StopCst(string cst_no, string stop)
        {
            // Stores the given stop value as-is for one customer and returns true when exactly one
            // row matched. The values other methods test for, such as 'N' in the lists below, come
            // from whatever callers pass here.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set stop = :stop where cst_no = :cst_no";
            provider.AddParameters(":stop", stop);
            provider.AddParameters(":cst_no", cst_no);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 允许客户交易
        /// </summary>
        /// <param name="cst_no"></param>
        /// <param name="allow"></param>
        /// <returns></returns>
        public static Boolean AllowCst(string cst_no, string allow)
        {
            // Writes the allow argument into the stop column, not the allow column, and also sets
            // currency to kimdate in the same statement. Unlike Insert, no trunc is applied here.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set stop = :stop,currency = kimdate  where cst_no = :cst_no";
            provider.AddParameters(":stop", allow);
            provider.AddParameters(":cst_no", cst_no);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 第一次修改出货订单时保存修改后的项目经理
        /// </summary>
        /// <param name="cst_no"></param>
        /// <param name="emp_no"></param>
        /// <returns></returns>
        public static Boolean Update(string cst_no, string emp_no)
        {
            // An overload that changes only sales_emp for one customer. It is separate from
            // Update(Cst_Mast), which rewrites most columns.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update cst_mast set sales_emp = :empno where cst_no = :cst_no";
            provider.AddParameters(":cst_no", cst_no);
            provider.AddParameters(":empno", emp_no);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 根据客户编号查询客户信息
        /// </summary>
        /// <param name="cstno"></param>
        /// <returns></returns>
        public static Cst_Mast SelectByCstNo(string cstno)
        {
            // Loads one customer by number with nearly every column. Contact_Man2, Tel_No2,
            // Contact_Ext2 and Contact_Mobie2 are not selected.
            IDataProvider provider = CreateOracleProvider();


            provider.Sql = "select cst_no,cst_name,cst_abbr,cst_addr_1,cst_addr_2,boss,contact_man1,tel_no1,fax_no,zip_code, " +
                           "type_no,loca_no,remark,sales_emp,basic_data,tax_data, boss_ext,boss_mobie,contact_ext1,contact_mobie1, " +
                           "rcv_term,rcv_days,tax_id,bank,acco_no,credit,class,currency,edit_date,edit_emp,allow,cst_rebate,stop,first_dlv_date,dlv_days,tax_tel, " +
                           "tax_name,tax_addr,reserve_days,group_name from cst_mast where cst_no = :cstno";
            provider.AddParameters(":cstno", cstno);

            // CreateInstance builds the result from the returned table. Because cst_no is the
            // filter, at most the rows sharing that number come back.
            return CreateInstance(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据是否停止交易查询客户编号和简称
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByStop()
        {
            // Lists customers whose stop is not 'N' and that have a matching cust_account_s row.
            // Rows with a null stop drop out too, because SQL's <> on null is not true.
            IDataProvider provider = CreateOracleProvider();

            // s.total comes from the joined cust_account_s table; Cst_Mast declares no Total
            // property.
            provider.Sql = "select c.cst_no,c.cst_abbr,c.tel_no1,c.fax_no,s.total from cst_mast c, cust_account_s s where  c.cst_no = s.cst_no and c.stop <> 'N' order by cst_abbr ";

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据业务员查询客户信息
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByEmpno(string empno)
        {
            // Returns every column for one salesperson's customers, sorted by number. Cst_Abbr
            // holds the padded label, not the plain abbreviation.
            IDataProvider provider = CreateOracleProvider();

            // rpad pads cst_no with spaces to exactly 10 characters, or cuts it to 10, before the
            // abbreviation is appended. For example, 'C001' with abbreviation 'ACME' becomes 'C001
            // ACME', with six spaces.
            provider.Sql = "select cst_no,cst_name,rpad(cst_no,10,' ') || cst_abbr as cst_abbr,cst_addr_1,cst_addr_2,boss,contact_man1,tel_no1,fax_no,zip_code, " +
                           "type_no,loca_no,remark,sales_emp,basic_data,tax_data, boss_ext,boss_mobie,contact_ext1,contact_mobie1 , " +
                           "rcv_term,rcv_days,tax_id,bank,acco_no,credit,class,currency,edit_date,edit_emp,allow,cst_rebate,stop,first_dlv_date,dlv_days,tax_tel, " +
                           "tax_name,tax_addr,reserve_days,group_name from cst_mast where sales_emp = :empno order by cst_no";
            provider.AddParameters(":empno", empno);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据业务员和是否停止交易查询客户编号和简称
        /// </summary>
        /// <param name="empno"></param>
        /// <param name="stop"></param>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByEmp_Stop(string empno, string stop)
        {
            IDataProvider provider = CreateOracleProvider();
            // The union adds a '*' row to the filtered customers. Union removes duplicates, so
            // there is one '*' row however many rows cst_mast has, and none if cst_mast is empty.
            provider.Sql = "select cst_no,rpad(cst_no,10,' ') || cst_abbr as cst_abbr from cst_mast where sales_emp = :empno and stop = :stop " +
                           "union select '*' as cst_no, '*' as cst_abbr from cst_mast order by cst_no";
            provider.AddParameters(":empno", empno);
            provider.AddParameters(":stop", stop);
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 年初未出货数统计客户查询
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByAll_Start()
        {
            // Returns only customers whose stop is 'N', with every column and the padded label in
            // Cst_Abbr.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select cst_no,rpad(cst_no,10,' ') || cst_abbr as cst_abbr,cst_name,cst_addr_1,cst_addr_2,boss,contact_man1,tel_no1,fax_no,zip_code, " +
                            "type_no,loca_no,remark,sales_emp,basic_data,tax_data, boss_ext,boss_mobie,contact_ext1,contact_mobie1 , " +
                            "rcv_term,rcv_days,tax_id,bank,acco_no,credit,class,currency,edit_date,edit_emp,allow,cst_rebate,stop,first_dlv_date,dlv_days,tax_tel, " +
                            "tax_name,tax_addr,reserve_days,group_name from cst_mast where  stop = 'N' order by cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据cust_account_s和cst_mast关联起来查询，是否停止交易为N
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByCstCuaccountS_CstMast_StopN()
        {
            IDataProvider provider = CreateOracleProvider();
            // The join keeps only customers that have at least one cust_account_s row and whose
            // stop is 'N'.
            provider.Sql = "select c.cst_no,rpad(c.cst_no,10,' ') || cst_abbr as cst_abbr from cst_mast c,cust_account_s s where c.stop = 'N' and c.cst_no = s.cst_no order by cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 客户出货分类统计表年初未出查询客户
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByAllStart_Star()
        {
            IDataProvider provider = CreateOracleProvider();
            // distinct collapses customers that appear several times in view_loc_out_cst into one
            // row each. The union then adds the single '*' row.
            provider.Sql = "select distinct c.cst_no,rpad(c.cst_no,10,' ') || c.cst_abbr as cst_abbr from cst_mast c,view_loc_out_cst t where  stop = 'N' and t.cst_no = c.cst_no " +
                           "union select '*' as cst_no, '*' as cst_abbr from cst_mast order by cst_no";

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 年初未出货数统计根据业务员查询客户
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static List<Cst_Mast> SelectBySaleStatistciEmp(string empno)
        {
            IDataProvider provider = CreateOracleProvider();
            // Like the query above but filtered by salesperson instead of stop, so stopped
            // customers of that salesperson are included.
            provider.Sql = "select distinct c.cst_no,rpad(c.cst_no,10,' ') || c.cst_abbr as cst_abbr from cst_mast c, view_loc_out_cst t where c.sales_emp = :empno and t.cst_no = c.cst_no union select '*' as cst_no, '*' as cst_abbr from cst_mast order by cst_no";
            provider.AddParameters(":empno", empno);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询所有客户
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByAll_Normal()
        {
            IDataProvider provider = CreateOracleProvider();
            // The label is aliased to cst_name here, so callers read it from Cst_Name. stop < 'Y'
            // is a string comparison: 'N', and the 'S' that Insert writes, pass, while 'Y' and
            // null do not.
            provider.Sql = "select cst_no,rpad(cst_no,10,' ') || cst_abbr as cst_name from cst_mast where stop < 'Y' union select '*' as cst_no,'*' as cst_name from cst_mast order by cst_no";


            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询所有客户
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns every customer with no filter, labelled as in SelectByEmpno.
            provider.Sql = "select cst_no,rpad(cst_no,10,' ') || cst_abbr as cst_abbr from cst_mast  order by cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 客户销售统计客户查询
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static List<Cst_Mast> SelectBySaleEmp(string empno)
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns one salesperson's customers with no stop filter, carrying only number and
            // label.
            provider.Sql = "select cst_no,rpad(cst_no,10,' ') || cst_abbr as cst_abbr from cst_mast  where sales_emp = :empno order by cst_no";
            provider.AddParameters(":empno", empno);
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询运费
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByCstNo_DeliFee_In()
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns customers with at least one fin_out_fee row. The number is padded to 8
            // characters here instead of 10.
            provider.Sql = "select distinct m.cst_no,rpad(m.cst_no,8,' ')||m.cst_abbr cst_abbr from fin_out_fee e,cst_mast m where m.cst_no = e.cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询入库发票
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByCstNo_FaPiao_In()
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns customers that own an out_stk_m record whose dlv_no also appears in
            // fin_stk_d.
            provider.Sql = "select distinct m.cst_no,rpad(m.cst_no,8,' ')||m.cst_abbr as cst_abbr from out_stk_m o,cst_mast m where dlv_no in (select distinct dlv_no from fin_stk_d) and m.cst_no = o.cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询退货统计客户
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByCstRetn()
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns customers with at least one cst_retn_m row, with distinct removing repeats.
            provider.Sql = "select distinct m.cst_no,rpad(m.cst_no,8,' ')||m.cst_abbr as cst_abbr from cst_mast m, cst_retn_m d where m.cst_no = d.cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 查询出货发票
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByCstNo_FaPiao_Out()
        {
            IDataProvider provider = CreateOracleProvider();
            // Same shape as SelectByCstNo_FaPiao_In, but dlv_no is matched against fin_stk_y.
            provider.Sql = "select distinct m.cst_no,rpad(m.cst_no,8,' ')||m.cst_abbr as cst_abbr from out_stk_m o,cst_mast m where dlv_no in (select distinct dlv_no from fin_stk_y) and m.cst_no = o.cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据简称模糊查询
        /// </summary>
        /// <param name="cst_name">传入的客户简称</param>
        /// <returns></returns>
        public static Cst_Mast SelectByLikeCstNo(string cst_name)
        {
            IDataProvider provider = CreateOracleProvider();
            // The argument is bound unchanged as the like pattern, so callers must add wildcards
            // themselves. For example, 'AC%' matches abbreviations starting with AC, while plain
            // 'AC' matches only an exact 'AC'. rownum = 1 with no order by returns one of the
            // matching rows without a defined choice.
            provider.Sql = "select cst_no,rpad(cst_no,15,' ') || cst_abbr as cst_name,cst_abbr from cst_mast where cst_abbr like  :cst_no and stop = 'N'  " +
                           "and rownum = 1 ";
            provider.AddParameters(":cst_no", cst_name);

            return CreateInstance(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据全称查询所有客户
        /// </summary>
        /// <param name="cst_name">传入的客户编号或全称</param>
        /// <returns></returns>
        public static Cst_Mast SelectByAll_Cst_LikeCstNo(string cst_name)
        {
            IDataProvider provider = CreateOracleProvider();
            // The inner select joins cst_no and cst_name into cst_lname. A pattern such as 'C001%'
            // therefore matches on the number, and '%name%' matches on the full name. There is no
            // stop filter, and rownum = 1 keeps a single arbitrary match.
            provider.Sql = "select cst_no,rpad(cst_no,15,' ') || cst_abbr as cst_name,sales_emp,cst_abbr from (select cst_no,cst_no|| cst_name as cst_lname,cst_abbr,sales_emp from cst_mast) where cst_lname like  :cst_no " +
               "  and rownum = 1 ";
            provider.AddParameters(":cst_no", cst_name);

            return CreateInstance(provider.ExecuteDataTable());
        }


        /// <summary>
        /// 根据简称模糊查询
        /// </summary>
        /// <param name="cst_name">传入的客户简称</param>
        /// <returns></returns>
        public static List<Cst_Mast> SelectByLikeCstNo_All(string cst_name)
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns every non-stopped customer whose abbreviation matches the caller's pattern,
            // sorted by number, with the label in Cst_Name and the plain abbreviation in Cst_Abbr.
            provider.Sql = "select cst_no,rpad(cst_no,15,' ') || cst_abbr as cst_name,cst_abbr from cst_mast where cst_abbr like  :cst_no and stop = 'N'  order by cst_no";
            provider.AddParameters(":cst_no", cst_name);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// cst_quote_m
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast> SelectCstQuote_Use()
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns customers that have at least one cst_quote_m row, each once because of
            // distinct.
            provider.Sql = "select distinct c.cst_no,rpad(c.cst_no,15,' ') || cst_abbr as cst_name,cst_abbr from cst_mast c,cst_quote_m m where c.cst_no = m.cst_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
