/*
 * Maps rows of the pdc_size, sale_area, sale_dept, sale_plan, sale_team, sale_user, dept_section
 * and team tables to entity classes, each with static methods that write or read its table. Every
 * method gets an IDataProvider from CreateOracleHQ or CreateOracleProvider (inherited factories),
 * sets Sql with named :parameters, binds values with AddParameters and then executes. Writes
 * return true only for the row count each method expects, and reads pass the DataTable to
 * DataEntityBase CreateInstance or CreateInstances. Several row constructors run further lookups
 * for foreign keys, so building one Sale_User can cascade into Sale_Team, Sale_Area, Sale_Dept,
 * Branch and Users queries.
 */
using System;
using System.Data;
using DataProvider.Entity;
using Interface;
//++  -------------------------------------------------------------------------------------------------------------
//++  CIM DMIS V2.5
//++  程序名称  : Components.Dictionary.cs
//++  程序功能  : 业务基础信息命名空间
//++  版本      : 2.5.0.0
//++  
//++  -------------------------------------------------------------------------------------------------------------
namespace Components.Dictionary
{

    #region 品种尺寸档案业务实体

    /// <summary>
    /// Entity for one pdc_size row, keyed by the three codes Pdc_2, Pdc_3 and Pdc_4, with a Chinese
    /// and an English size text. Edit_Emp, which the writes bind, is inherited from EditUser_Base
    /// rather than declared here.
    /// </summary>
    public class PDC_SIZE : Public.EditUser_Base<PDC_SIZE>
    {
        #region 构造函数

        public PDC_SIZE()
        {

        }

        /// <summary>
        /// Row constructor that passes the table and row index to EditUser_Base; unlike the sale
        /// classes below it runs no extra lookup queries, so building a list of these costs only
        /// the one select.
        /// </summary>
        public PDC_SIZE(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {

        }

        #endregion

        #region 属性

        /// <summary>
        /// 品种
        /// </summary>
        public string Pdc_2 { get; set; }

        /// <summary>
        /// 小类
        /// </summary>
        public string Pdc_3 { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string Pdc_4 { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string Pdc_Size { get; set; }

        /// <summary>
        /// 尺寸_英文
        /// </summary>
        public string Pdc_Size_E { get; set; }

        #endregion

        #region 函数

        #region Update （更新功能）
        /// <summary>
        /// Update Pdc_Size
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        public static bool Update(PDC_SIZE ps)
        {
            // Update takes its provider from CreateOracleProvider, while Insert and all the
            // queries of this class use CreateOracleHQ.
            IDataProvider oracleProvider = CreateOracleProvider();
            // Only the two size texts and the editor columns change; the three key columns form
            // the where clause, so the row to change is found by Pdc_2, Pdc_3 and Pdc_4 and those
            // keys themselves cannot be changed here. edit_date is set on the server from kimdate,
            // not from a client value.
            oracleProvider.Sql = "update pdc_size set pdc_size = :pdc_size," +
                                                     "pdc_size_e = :pdc_size_e," +
                                                     "edit_emp = :edit_emp," +
                                                     "edit_date = kimdate " +
                                  "where pdc_2 = :pdc_2 and " +
                                  "  pdc_3 = :pdc_3 and " +
                                  "  pdc_4 = :pdc_4";
            oracleProvider.AddParameters(":pdc_2", ps.Pdc_2);
            oracleProvider.AddParameters(":pdc_3", ps.Pdc_3);
            oracleProvider.AddParameters(":pdc_4", ps.Pdc_4);
            oracleProvider.AddParameters(":pdc_size", ps.Pdc_Size);
            oracleProvider.AddParameters(":pdc_size_e", ps.Pdc_Size_E);
            oracleProvider.AddParameters(":edit_emp", ps.Edit_Emp);

            // True only when exactly one row was updated; no matching key gives 0 and so false, as
            // would a key shared by two rows.
            return oracleProvider.ExecuteNonQuery() == 1;
        }
        #endregion

        #region Insert （插入功能）
        /// <summary>
        /// Insert PDC_SIZE
        /// </summary>
        /// <param name="pdc_size"></param>
        /// <returns></returns>
        public static bool Insert(PDC_SIZE pdc_size)
        {
            // Insert and all the queries of this class use CreateOracleHQ, unlike Update.
            IDataProvider oraHQ = CreateOracleHQ();
            // Unlike Update, the insert stores trunc(kimdate), which in Oracle drops the time of
            // day, so a fresh row carries a date at midnight and a later Update replaces it with
            // the untruncated kimdate.
            oraHQ.Sql = "insert into pdc_size(pdc_2," +
                                              "pdc_3," +
                                              "pdc_4," +
                                              "pdc_size," +
                                              "pdc_size_e," +
                                              "edit_emp," +
                                              "edit_date) " +
                         "values(:pdc_2," +
                                ":pdc_3," +
                                ":pdc_4," +
                                ":pdc_size, " +
                                ":pdc_size_e," +
                                ":edit_emp," +
                                "trunc(kimdate))";

            oraHQ.AddParameters(":pdc_2", pdc_size.Pdc_2);
            oraHQ.AddParameters(":pdc_3", pdc_size.Pdc_3);
            oraHQ.AddParameters(":pdc_4", pdc_size.Pdc_4);
            oraHQ.AddParameters(":pdc_size", pdc_size.Pdc_Size);
            oraHQ.AddParameters(":pdc_size_e", pdc_size.Pdc_Size_E);
            oraHQ.AddParameters(":edit_emp", pdc_size.Edit_Emp);

            // True only for exactly one inserted row; a duplicate key that the database rejects
            // surfaces from ExecuteNonQuery rather than as false here.
            return oraHQ.ExecuteNonQuery() == 1;
        }
        #endregion

        #region 查询功能

        /// <summary>
        /// 查询品种中文名称所对应的记录
        /// </summary>
        /// <param name="pdcsize">中文名称</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<PDC_SIZE> SelectByPdcSize_CN(string pdcsize)
        {
            // Substring search over the Chinese size text, sorted by the three key columns so rows
            // with the same Pdc_2 stay together.
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e,edit_emp,edit_date from pdc_size " +
                          "where pdc_size like :pdcsize order by pdc_2,pdc_3,pdc_4";
            // The value is wrapped as %text%, so "A" becomes "%A%" and matches A anywhere in
            // pdc_size; an empty or null argument becomes "%%", which matches every row whose
            // pdc_size is not null. Any % or _ in the argument also acts as a wildcard.
            oraHQ.AddParameters(":pdcsize", "%" + pdcsize + "%");

            // Returns every matching row as a list; the list is built from the whole DataTable, so
            // its order is the order by of the select.
            return DataProvider.Entity.DataEntityBase<Components.Dictionary.PDC_SIZE>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// 查询品种英文名称所对应的记录
        /// </summary>
        /// <param name="pdcsize">英文名称</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<PDC_SIZE> SelectByPdcSize_EN(string pdcsize)
        {
            // Same search as SelectByPdcSize_CN but against the English column pdc_size_e, with
            // the same %text% wrapping and the same ordering.
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e,edit_emp,edit_date from pdc_size " +
                                        "where pdc_size_e like :pdcsize order by pdc_2,pdc_3,pdc_4";
            oraHQ.AddParameters(":pdcsize", "%" + pdcsize + "%");

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.PDC_SIZE>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// 根据pdc_2,pdc_3,pdc_4查询
        /// </summary>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <returns></returns>
        public static PDC_SIZE SelectByPdc234(string pdc_2, string pdc_3, string pdc_4)
        {
            // Exact lookup on all three key columns, the same where clause that Update uses to
            // find its row.
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e,edit_emp,edit_date from pdc_size " +
                        "where pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4";
            oraHQ.AddParameters(":pdc_2", pdc_2);
            oraHQ.AddParameters(":pdc_3", pdc_3);
            oraHQ.AddParameters(":pdc_4", pdc_4);

            // CreateInstance builds a single entity from the result, in contrast to the list
            // returned by the other queries.
            return DataProvider.Entity.DataEntityBase<Components.Dictionary.PDC_SIZE>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// 根据pdc_2,pdc_3,pdc_4查询
        /// </summary>
        /// <param name="pdc_2"></param>
        /// <param name="pdc_3"></param>
        /// <param name="pdc_4"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<PDC_SIZE> SelectByPdcSize(string pdc_2,string pdc_3,string pdc_4)
        {
            // Builds the where clause from only the keys that are not empty, so any combination of
            // the three may be used as a filter. A null key is not equal to "" and therefore still
            // adds its condition, binding null, and in SQL pdc_2 = null matches no row.
            string strwhere = null;
            if (pdc_2 != "")
            { strwhere = strwhere + "where pdc_2 = :pdc_2 "; }
            if (pdc_3 != "")
            { strwhere = strwhere + "and pdc_3 = :pdc_3 "; }
            if (pdc_4 != "")
            { strwhere = strwhere + "and pdc_4 = :pdc_4 "; }
            // strwhere stays null when all three keys are empty. The select below then has no
            // where clause and returns every row of pdc_size.
            if (strwhere != null)
            {
                // Each condition after the first starts with "and", so when pdc_2 is empty the
                // clause would begin with "and". Example: pdc_2 "", pdc_3 "A", pdc_4 "" gives "and
                // pdc_3 = :pdc_3 ", which becomes "where  pdc_3 = :pdc_3 " after the first three
                // characters are replaced.
                if (strwhere.Substring(0, 3) == "and") strwhere = "where " + strwhere.Remove(0, 3);
            }

            IDataProvider oraHQ = CreateOracleHQ();
            // strwhere is appended as it stands; concatenating null in C# adds nothing, which is
            // how the unfiltered select arises.
            oraHQ.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e,edit_emp,edit_date from pdc_size " + strwhere;
            // Parameters are bound under the same emptiness tests used for the clause, so each
            // placeholder in the SQL has exactly one bound value and no value is bound without a
            // placeholder.
            if (pdc_2 != "") oraHQ.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") oraHQ.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") oraHQ.AddParameters(":pdc_4", pdc_4);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.PDC_SIZE>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        #endregion
        #endregion
    }

    #endregion

    #region 销售区域

    /// <summary>
    /// Sales area entity: an area number and name plus the sales department it belongs to, held as
    /// a whole Sale_Dept object rather than as the dept_no string.
    /// </summary>
    public class Sale_Area:DataEntryBase<Sale_Area>
    {
        #region 构造函数

        public Sale_Area()
        {
        }
        /// <summary>
        /// Beyond the base mapping, this constructor resolves the row's dept_no into a Sale_Dept
        /// with one more query, so building N areas runs N department lookups.
        /// </summary>
        public Sale_Area(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // The row must carry a dept_no column; a database null there arrives as DBNull and the
            // string cast throws InvalidCastException.
            sale_dept = Sale_Dept.SelectByDeptNo((string)table.Rows[rowIndex]["dept_no"]);
        }
        #endregion

        #region 属性

        /// <summary>
        /// 销售部
        /// </summary>
        public Sale_Dept sale_dept { get; set; }

        /// <summary>
        /// 区域编号
        /// </summary>
        public string Area_No { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string Area_Name { get; set; }

        #endregion


        #region  Insert 插入

        /// <summary>
        /// Insert Sale_Area
        /// </summary>
        /// <param name="sa"></param>
        /// <returns></returns>
        public static bool Insert(Sale_Area sa)
        {
            // Writes dept_no from the nested sale_dept object, so sale_dept must be set before
            // calling; a null sale_dept throws NullReferenceException before any SQL runs.
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "insert into sale_area(area_no,area_name,dept_no) " +
                                          "values(:area_no,:area_name,:dept_no)";
            oraHQ.AddParameters(":area_no", sa.Area_No);
            oraHQ.AddParameters(":area_name", sa.Area_Name);
            oraHQ.AddParameters(":dept_no", sa.sale_dept.Dept_No);

            // True only when exactly one area row was inserted.
            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region Update 修改

        /// <summary>
        /// Update Sale_Area
        /// </summary>
        /// <param name="sa"></param>
        /// <returns></returns>
        public static bool Update(Sale_Area sa)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Keyed by area_no: the name and the owning department can change, the area number
            // cannot.
            oraHQ.Sql = "update sale_area set area_name = :area_name," +
                                             "dept_no = :dept_no " +
                                      "where area_no = :area_no";

            oraHQ.AddParameters(":area_no", sa.Area_No);
            oraHQ.AddParameters(":area_name", sa.Area_Name);
            oraHQ.AddParameters(":dept_no", sa.sale_dept.Dept_No);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region Delete 删除

        /// <summary>
        /// Delete Sale_Area
        /// </summary>
        /// <param name="area_no"></param>
        /// <returns></returns>
        public static bool delete(string area_no)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Oracle accepts delete without from; this removes the area whose number matches and
            // returns true only if exactly one row went.
            oraHQ.Sql = "delete sale_area where area_no = :area_no";
            oraHQ.AddParameters(":area_no", area_no);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region SelectByAreaNo 查询 区域编码

        /// <summary>
        /// SelectByAreaNo
        /// </summary>
        /// <param name="area_no"></param>
        /// <returns></returns>
        public static Sale_Area SelectByAreaNo(string area_no)
        {
            // The area lookups use CreateOracleProvider, whereas Insert, Update and delete for
            // this class use CreateOracleHQ.
            IDataProvider oracleProvider = CreateOracleProvider();
            oracleProvider.Sql = "select area_no,area_name,dept_no from sale_area where area_no = :area_no";
            oracleProvider.AddParameters(":area_no", area_no);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Area>.CreateInstance(oracleProvider.ExecuteDataTable());
        }

        #endregion

        #region SelectByAreaName 查询 区域名称

        /// <summary>
        /// SelectByAreaName
        /// </summary>
        /// <param name="area_name"></param>
        /// <returns></returns>
        public static Sale_Area SelectByAreaName(string area_name)
        {
            IDataProvider oracleProvider = CreateOracleProvider();
            // Exact, case-as-stored match on the area name; CreateInstance yields a single entity
            // even though the select itself could return more rows.
            oracleProvider.Sql = "select area_no,area_name,dept_no from sale_area where area_name = :area_name";
            oracleProvider.AddParameters(":area_name", area_name);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Area>.CreateInstance(oracleProvider.ExecuteDataTable());
        }

        #endregion

        #region SelectByDeptNO 查询 销售部编号

        /// <summary>
        /// SelectByDeptNO
        /// </summary>
        /// <param name="dept_no"></param>
        /// <returns>List</returns>
        public static System.Collections.Generic.List<Sale_Area> SelectByDeptNO(string dept_no)
        {
            IDataProvider oracleProvider = CreateOracleProvider();
            // All areas of one sales department; each returned area again looks up that same
            // department while being built.
            oracleProvider.Sql = "select area_no,area_name,dept_no from sale_area where dept_no = :dept_no";
            oracleProvider.AddParameters(":dept_no", dept_no);

            return DataEntityBase<Components.Dictionary.Sale_Area>.CreateInstances(oracleProvider.ExecuteDataTable());
        }

        #endregion

        #region SelectByAll 查询 所有

        /// <summary>
        /// SelectByAll 查询 所有
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Sale_Area> SelectByall()
        {
            IDataProvider oracleProvider = CreateOracleProvider();
            // Unfiltered and unordered: every sale_area row, each costing a Sale_Dept lookup as it
            // is built.
            oracleProvider.Sql = "select area_no,area_name,dept_no from sale_area ";

            return DataEntityBase<Components.Dictionary.Sale_Area>.CreateInstances(oracleProvider.ExecuteDataTable());
        }

        #endregion
    }

    #endregion

    #region 销售部

    /// <summary>
    /// Sales department entity, the top of the department, area and team chain; its row constructor
    /// runs no further lookups, so it ends the cascade started by Sale_Area.
    /// </summary>
    public class Sale_Dept : DataEntryBase<Sale_Dept>
    {
        #region 构造函数

        public Sale_Dept()
        {
        }
        public Sale_Dept(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }
        #endregion

        #region 属性
        
        /// <summary>
        /// 销售部代码
        /// </summary>
        public string Dept_No { get; set; }

        /// <summary>
        /// 销售部名称
        /// </summary>
        public string Dept_Name { get; set; }

        #endregion

        #region Insert 插入

        /// <summary>
        /// Insert Sale_Dept
        /// </summary>
        /// <param name="sd"></param>
        /// <returns></returns>
        public static bool Insert(Sale_Dept sd)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Both columns come straight from the entity; true only when exactly one row was
            // inserted.
            oraHQ.Sql = "insert into sale_dept(dept_no,dept_name) values(:dept_no,:dept_name)";
            oraHQ.AddParameters(":dept_no", sd.Dept_No);
            oraHQ.AddParameters(":dept_name", sd.Dept_Name);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region Update 修改

        /// <summary>
        /// Update Sale_Dept
        /// </summary>
        /// <param name="sd"></param>
        /// <returns></returns>
        public static bool Update(Sale_Dept sd)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Only the name changes; dept_no is the key and picks the row.
            oraHQ.Sql = "update sale_dept set dept_name  = :dept_name where dept_no = :dept_no";

            oraHQ.AddParameters(":dept_no", sd.Dept_No);
            oraHQ.AddParameters(":dept_name", sd.Dept_Name);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region Delete 删除

        /// <summary>
        /// Delete Sale_Dept
        /// </summary>
        /// <param name="deptno"></param>
        /// <returns></returns>
        public static bool delete(string deptno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Removes one department by number; sale_area rows still pointing to it are not
            // touched by this statement.
            oraHQ.Sql = "delete sale_dept where dept_no = :dept_no";
            oraHQ.AddParameters(":dept_no", deptno);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region SelectByDeptNo 查询 销售部编码

        /// <summary>
        /// SelectByDeptNo
        /// </summary>
        /// <param name="dept_no"></param>
        /// <returns></returns>
        public static Sale_Dept SelectByDeptNo(string dept_no)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Called from every Sale_Area row constructor, so it runs once per area built anywhere
            // in this file.
            oraHQ.Sql = "select dept_no,dept_name from sale_dept where dept_no = :dept_no";
            oraHQ.AddParameters(":dept_no", dept_no);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Dept>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        #endregion 

        #region SelectByDeptName 查询 销售部名称

        /// <summary>
        /// SelectByDeptName
        /// </summary>
        /// <param name="dept_name"></param>
        /// <returns></returns>
        public static Sale_Dept SelectByDeptName(string dept_name)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Exact match on the department name, returned as one entity.
            oraHQ.Sql = "select dept_no,dept_name from sale_dept where dept_name = :dept_name";
            oraHQ.AddParameters(":dept_name", dept_name);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Dept>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        #endregion

        #region SelectByAll 查询 所有

        /// <summary>
        /// SelectByAll
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Sale_Dept> SelectByAll()
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Every department, in no stated order.
            oraHQ.Sql = "select dept_no,dept_name from sale_dept";

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Dept>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion
    }

    #endregion

    #region 销售计划

    /// <summary>
    /// Monthly sales target for one employee: year YY, month MM and Aim_Amount, plus department,
    /// area and team codes and the employee as a Users object.
    /// </summary>
    public class Sale_Plan : DataEntryBase<Sale_Plan>
    {
        #region 构造函数

        public Sale_Plan()
        {

        }
        /// <summary>
        /// Resolves the row's User_No column into a Users object with one more query per row; the
        /// select returns user_no in lower case and DataTable finds the column because column names
        /// match case-insensitively when no exact-case name exists.
        /// </summary>
        public Sale_Plan(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            users = Users.SelectByEmpNo((string)table.Rows[rowIndex]["User_No"]);
        }


        #endregion

        #region 属性

        /// <summary>
        /// 销售部
        /// </summary>
        public string Dept_No { get; set; }

        /// <summary>
        /// 销售区域
        /// </summary>
        public string Area_No { get; set; }

        /// <summary>
        /// 销售组
        /// </summary>
        public string Team_No { get; set; }

        /// <summary>
        /// 销售员工
        /// </summary>
        public Users users { get; set; }

        /// <summary>
        /// 年
        /// </summary>
        public string YY { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        public string MM { get; set; }

        /// <summary>
        /// 销售目标
        /// </summary>
        public decimal Aim_Amount { get; set; }

        

        #endregion

        #region 插入

        public static bool Insert(Sale_Plan sp)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Only user_no, yy, mm and aim_amount are written; dept_no, area_no and team_no get
            // whatever the table supplies, and the entity's own Dept_No, Area_No and Team_No
            // values are not sent.
            oraHQ.Sql = "insert into sale_plan(" +
                       "user_no," +
                       "yy," +
                       "mm," +
                       "aim_amount) " +
                       "values(:empno," +
                       ":yy," +
                       ":mm," +
                       ":aim_amount)";

            // The employee number is read from the nested users object, which must be set;
            // aim_amount is bound as a decimal.
            oraHQ.AddParameters(":empno", sp.users.EMPNO);
            oraHQ.AddParameters(":yy", sp.YY);
            oraHQ.AddParameters(":mm", sp.MM);
            oraHQ.AddParameters(":aim_amount", sp.Aim_Amount);

            return oraHQ.ExecuteNonQuery() == 1;
        }


        #endregion

        #region 删除
        /// <summary>
        /// Removes the whole plan of one employee, every year and month at once, not a single
        /// month.
        /// </summary>
        public static bool Delete(string empno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "delete sale_plan where user_no = :empno";
            oraHQ.AddParameters(":empno", empno);

            // Unlike the other deletes, this one accepts any positive count, so removing twelve
            // monthly rows returns true; it is false only when the employee had no plan rows.
            return oraHQ.ExecuteNonQuery() > 0;
        }

        #endregion

        #region 查询

        public static System.Collections.Generic.List<Sale_Plan> SelectByEmpNoYear(string empno, string yy)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // All months of one employee in one year, ordered by mm, giving at most one entry per
            // month if the table holds one row per month.
            oraHQ.Sql = "select " +
                        "dept_no," +
                        "area_no," +
                        "team_no," +
                        "user_no," +
                        "yy," +
                        "mm," +
                        "aim_amount " +
                        "from sale_plan " +
                        "where user_no = :empno and yy = :yy order by mm";
            oraHQ.AddParameters(":empno", empno);
            oraHQ.AddParameters(":yy", yy);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Plan>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        #endregion

    }
    #endregion

    #region 销售组

    /// <summary>
    /// Sales team entity, linked to its area and to a Branch; Exp_Datu is read from the selects but
    /// written by neither Insert nor Update.
    /// </summary>
    public class Sale_Team : DataEntryBase<Sale_Team>
    {
        #region 构造函数

        public Sale_Team()
        {
        }
        /// <summary>
        /// Two lookups run per team row: the area, which itself looks up its department, and the
        /// branch, so each team costs three extra queries.
        /// </summary>
        public Sale_Team(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // area_no and branch_no must be present and not null in the row, otherwise the string
            // casts throw InvalidCastException.
            sale_area = Sale_Area.SelectByAreaNo((string)table.Rows[rowIndex]["area_no"]);
            branch = Branch.SelectByBranchNo((string)table.Rows[rowIndex]["branch_no"]);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 销售区域
        /// </summary>

        public Sale_Area sale_area { get; set; }

        /// <summary>
        /// 组编号
        /// </summary>
        public string Team_No { get; set; }

        /// <summary>
        /// 组名称
        /// </summary>
        public string Team_Name { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public Branch branch { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string Exp_Datu { get; set; }

        #endregion

        #region Insert 插入

        /// <summary>
        /// Insert Sale_Team
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        public static bool Insert(Sale_Team st)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Both nested objects must be set, since area_no comes from sale_area and branch_no
            // from branch.
            oraHQ.Sql = "insert into sale_team(team_no,team_name,area_no,branch_no) " +
                        "values(:team_no,:team_name,:area_no,:branch_no)";
            oraHQ.AddParameters(":team_no", st.Team_No);
            oraHQ.AddParameters(":team_name", st.Team_Name);
            oraHQ.AddParameters(":area_no", st.sale_area.Area_No);
            oraHQ.AddParameters(":branch_no", st.branch.Branch_No);


            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region Update 更新

        /// <summary>
        /// Update Sale_Team
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        public static bool Update(Sale_Team st)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Only team_name and area_no change; branch_no and exp_datu keep their stored values,
            // so the Branch on the entity is not read here.
            oraHQ.Sql = "update sale_team set team_name = :team_name," +
                                             "area_no = :area_no " +
                                       "where team_no = :team_no";

            oraHQ.AddParameters(":team_no", st.Team_No);
            oraHQ.AddParameters(":team_name", st.Team_Name);
            oraHQ.AddParameters(":area_no", st.sale_area.Area_No);

            return oraHQ.ExecuteNonQuery() == 1;
        }
        #endregion

        #region Delete 删除

        /// <summary>
        /// Delete Sale_team
        /// </summary>
        /// <param name="team_no"></param>
        /// <returns></returns>
        public static bool delete(string team_no)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Deletes one team by number; true only if exactly one row was removed.
            oraHQ.Sql = "delete sale_team where team_no = :team_no";
            oraHQ.AddParameters(":team_no", team_no);

            return oraHQ.ExecuteNonQuery() == 1;
        }
        #endregion

        #region SelectByTeamNo 查询 组编码

        /// <summary>
        /// SelectByTeamNo
        /// </summary>
        /// <param name="team_no"></param>
        /// <returns></returns>
        public static Sale_Team SelectByTeamNo(string team_no)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Used by every Sale_User row constructor, so each user built triggers this lookup and
            // its own area, department and branch lookups.
            oraHQ.Sql = "select team_no,team_name,area_no,branch_no,exp_datu from sale_team where team_no = :team_no";
            oraHQ.AddParameters(":team_no", team_no);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Team>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        #endregion

        #region SelectByTeamName 查询 销售组名称

        /// <summary>
        /// SelectByTeamName
        /// </summary>
        /// <param name="team_name"></param>
        /// <returns></returns>
        public static Sale_Team SelectByTeamName(string team_name)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "select team_no,team_name,area_no,branch_no,exp_datu from sale_team where team_name = :team_name";
            oraHQ.AddParameters(":team_name", team_name);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Team>.CreateInstance(oraHQ.ExecuteDataTable());
        }
        #endregion

        #region SelectByAreaNo 查询 销售区域编码

        public static System.Collections.Generic.List<Sale_Team> SelectByAreaNo(string area_no)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // All teams of one area; every team built repeats the area lookup for the same
            // area_no.
            oraHQ.Sql = "select team_no,team_name,area_no,branch_no,exp_datu from sale_team where area_no = :area_no";
            oraHQ.AddParameters(":area_no", area_no);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Team>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion

        #region SelectByAreaName 查询 销售区域名称

        public static System.Collections.Generic.List<Sale_Team> SelectByAreaName(string area_name)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Joins to sale_area so teams can be found by the area's name instead of its number;
            // an area name held by two areas returns the teams of both.
            oraHQ.Sql = "select t.team_no,t.team_name,t.area_no,t.branch_no,t.exp_datu " +
                         "from sale_team t,sale_area s where t.area_no = s.area_no and s.area_name = :area_name";
            oraHQ.AddParameters(":area_name", area_name);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Team>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        #endregion

        #region SelectByAll 查询 所有

        public static System.Collections.Generic.List<Sale_Team> SelectByAll()
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Every team, unordered, each with its three cascade queries.
            oraHQ.Sql = "select team_no,team_name,area_no,branch_no,exp_datu from sale_team ";

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_Team>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion
    }

    #endregion

    #region 销售员工

    /// <summary>
    /// Links an employee to a sales team; the row is keyed by user_no and each row resolves both
    /// the team and the Users record.
    /// </summary>
    public class Sale_User : DataEntryBase<Sale_User>
    {
        #region 构造函数

        public Sale_User()
        {
        }
        /// <summary>
        /// Per row this runs Sale_Team.SelectByTeamNo, which goes on to query area, department and
        /// branch, and then Users.SelectByEmpNo, so one Sale_User costs five further queries.
        /// </summary>
        public Sale_User(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // team_no and user_no must be non-null strings in every row, including the placeholder
            // rows added by the union queries below, which hold '*'.
            sale_team = Sale_Team.SelectByTeamNo((string)table.Rows[rowIndex]["team_no"]);
            users = Users.SelectByEmpNo((string)table.Rows[rowIndex]["user_no"]);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 销售组
        /// </summary>
        public Sale_Team sale_team { get; set; }

        /// <summary>
        /// User_No
        /// </summary>
        public Users users { get; set; }

        /// <summary>
        /// User_No and EMPNM are plain properties next to the users object; the union queries
        /// supply user_no and empnm columns for them.
        /// </summary>
        public string User_No { get; set; }

        public string EMPNM { get; set; }

        #endregion

        #region Insert 插入

        /// <summary>
        /// Insert Sale_User
        /// </summary>
        /// <param name="saleuser"></param>
        /// <returns></returns>
        public static bool Insert(Sale_User saleuser)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            oraHQ.Sql = "insert into sale_user(user_no,team_no) " +
                        "values(:empno, :team_no)";
            oraHQ.AddParameters(":empno", saleuser.users.EMPNO);
            oraHQ.AddParameters(":team_no", saleuser.sale_team.Team_No);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Same insert as Insert, but it runs on the provider the caller passes in, so the caller
        /// creates that provider and decides what else runs on it.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Sale_User saleuser)
        {
            ora.Sql = "insert into sale_user(user_no,team_no) " +
                        "values(:empno, :team_no)";
            ora.AddParameters(":empno", saleuser.users.EMPNO);
            ora.AddParameters(":team_no", saleuser.sale_team.Team_No);

            // The result is whatever ExecuteSQLString reports, not a comparison of affected rows
            // with 1 as in Insert.
            return ora.ExecuteSQLString();
        }

        #endregion

        #region Update 更新

        /// <summary>
        /// Update Sale_User
        /// </summary>
        /// <param name="saleuser"></param>
        /// <returns></returns>
        public static bool Update(Sale_User saleuser)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Moves the employee to another team; the row is chosen by users.EMPNO and only
            // team_no changes.
            oraHQ.Sql = "update sale_user set team_no = :team_no" +
                                       " where user_no = :user_no";

            oraHQ.AddParameters(":user_no", saleuser.users.EMPNO);
            oraHQ.AddParameters(":team_no", saleuser.sale_team.Team_No);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Update Sale_User
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="saleuser"></param>
        /// <returns></returns>
        public static bool Update_Rool(IDataProvider ora, Sale_User saleuser)
        {
            // Same update as Update on a caller-supplied provider, returning ExecuteSQLString's
            // result.
            ora.Sql = "update sale_user set team_no = :team_no" +
                                       " where user_no = :user_no";

            ora.AddParameters(":user_no", saleuser.users.EMPNO);
            ora.AddParameters(":team_no", saleuser.sale_team.Team_No);

            return ora.ExecuteSQLString();
        }

        #endregion

        #region Delete 删除

        /// <summary>
        /// delete Sale_User
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static bool Delete(string empno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Removes the employee's team link by number; true only if exactly one row went.
            oraHQ.Sql = "delete sale_user where user_no = :empno";
            oraHQ.AddParameters(":empno", empno);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region SelectByEmpNo 查询 工号

       
        /// <summary>
        /// SelectByEmpNo
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static Sale_User SelectByEmpNo(string empno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // One employee's team membership, returned as a single entity.
            oraHQ.Sql = "select user_no,team_no from sale_user where user_no = :empno";
            oraHQ.AddParameters(":empno", empno);
            
            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_User>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        #endregion

        #region SelectByTeamNo 查询 销售组编码

        /// <summary>
        /// SelectByTeamNo
        /// </summary>
        /// <param name="teamno"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Sale_User> SelectByTeamNo(string teamno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // All members of a team, each built with its own team and user lookups.
            oraHQ.Sql = "select user_no,team_no from sale_user where team_no = :team_no";
            oraHQ.AddParameters(":team_no", teamno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_User>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        #endregion

        #region SelectBySameTeam_EmpNo 查询 同组工号

        /// <summary>
        /// SelectBySameTeam_EmpNo
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Sale_User> SelectBySameTeam_EmpNo(string empno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Returns the sales staff (users.sales = 'Y') who share any team with the given
            // employee, then unions in one row of '*' values. UNION drops duplicates, so the '*'
            // row appears once however many rows sale_user has, and not at all when sale_user is
            // empty.
            oraHQ.Sql = "select t.user_no,t.team_no,u.empnm from sale_user t ,users u where t.user_no = u.empno " +
                        "and t.team_no in(select team_no from sale_user where user_no = :empno)  and u.sales='Y' " +
                         "union select '*' as user_no,'*' as team_no,'*' as empnm from sale_user ";

            // The employee number is bound once and used only inside the subquery that finds that
            // employee's teams; if the employee is in no team, only the '*' row comes back.
            oraHQ.AddParameters(":empno", empno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_User>.CreateInstances(oraHQ.ExecuteDataTable()); 
        }

        #endregion

        #region SelectBySaleUser 查询 销售员工

        public static System.Collections.Generic.List<Sale_User> SelectBySaleUser()
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Lists each sale_user whose team exists in sale_team, whose team's area exists in
            // sale_area and who exists in users, with the employee name, plus the single '*' row
            // added by the union; no sales flag is checked here.
            oraHQ.Sql = "select a.user_no,a.team_no,s.empnm " +
                         " from users s,sale_user a, sale_team b, sale_area c where a.team_no=b.team_no" +
                         " and b.area_no=c.area_no and s.empno = a.user_no union select '*' as user_no,'*' as team_no,'*' as empnm from sale_user ";

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Sale_User>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        #endregion
    }
    #endregion

    #region 信息类

    /// <summary>
    /// 信息类
    /// </summary>
    public class Dept_Section : DataEntryBase<Dept_Section>
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Dept_Section()
        {

        }

        /// <summary>
        /// 包含参数的构造函数
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        public Dept_Section(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Resolves the row's deptno into a Department with one more query per section row; a
            // null deptno makes the string cast throw.
            Dep = Department.SelectByDetpno((string)table.Rows[rowIndex]["deptno"]);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 部门编码
        /// </summary>
        public string SectNo { get; set; }

        /// <summary>
        /// 所属部门
        /// </summary>
        public Department Dep { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string SectName { get; set; }

        #endregion

        #region 数据库交互函数
        #region  Insert

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="sect"></param>
        /// <returns></returns>
        public static bool Insert(Dept_Section sect)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Stores the section under its own number, its name and the deptno taken from the
            // nested Dep object, which must therefore be set.
            oraHQ.Sql = "insert into dept_section(sectno,deptno,sectname) " +
                        "values(:sectno,:deptno,:sectname)";
            oraHQ.AddParameters(":sectno", sect.SectNo);
            oraHQ.AddParameters(":deptno", sect.Dep.DeptNo);
            oraHQ.AddParameters(":sectname", sect.SectName);

            return oraHQ.ExecuteNonQuery() == 1;
        }

        #endregion

        #region  Update

        /// <summary>
        /// Update
        /// 实现部室信息表的更新
        /// </summary>
        /// <param name="sect">请传入SectNo、DeptNo、SectName</param>
        /// <returns></returns>
        public static bool Update(Dept_Section sect)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Keyed by sectno: the name and the owning department can both be changed, the section
            // number cannot.
            oraHQ.Sql = "update dept_section set sectname = :sectname,deptno = :deptno " +
                        "where sectno = :sectno";
            oraHQ.AddParameters(":sectname", sect.SectName);
            oraHQ.AddParameters(":deptno", sect.Dep.DeptNo);
            oraHQ.AddParameters(":sectno", sect.SectNo);

            return oraHQ.ExecuteNonQuery() == 1;
        }
        #endregion

        #region  Delete

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="sectno"></param>
        /// <returns></returns>
        public static bool Delete(string sectno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Deletes one section by number; true only when exactly one row was removed.
            oraHQ.Sql = "delete dept_section where sectno = :sectno";
            oraHQ.AddParameters(":sectno", sectno);

            return oraHQ.ExecuteNonQuery() == 1;
        }
        #endregion

        #region SelectByDeptno
        /// <summary>
        /// SelectByDeptno 实现按照部门编号查询
        /// </summary>
        /// <param name="deptno">请传入部门编号</param>
        /// <returns>返回一个List</returns>
        public static System.Collections.Generic.List<Dept_Section> SelectByDeptno(string deptno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // All sections of one department, each built with its own Department lookup.
            oraHQ.Sql = "select sectno,deptno,sectname from dept_section where deptno = :deptno";
            oraHQ.AddParameters(":deptno", deptno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Dept_Section>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion

        #region SelectByDeptName
        /// <summary>
        /// SelectByDeptName 实现按照部门名称查询
        /// </summary>
        /// <param name="deptname">请传入部门名称</param>
        /// <returns>返回一个List</returns>
        public static System.Collections.Generic.List<Dept_Section> SelectByDeptName(string deptname)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Joins department so sections can be found by department name; two departments with
            // the same name yield the sections of both.
            oraHQ.Sql = "select s.sectno,s.deptno,s.sectname from dept_section s,department d where s.deptno = d.deptno and d.deptname = :deptname";
            oraHQ.AddParameters(":deptname", deptname);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Dept_Section>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion

        #region SelectBySectno

        /// <summary>
        /// SelectBySectno 实现按照Sectno查询
        /// </summary>
        /// <param name="sectno">请传入Sectno</param>
        /// <returns></returns>
        public static Dept_Section SelectBySectno(string sectno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Called by every Team row constructor, so each team built runs this lookup and,
            // through it, a Department lookup.
            oraHQ.Sql = "select sectno,deptno,sectname from dept_section where sectno = :sectno";
            oraHQ.AddParameters(":sectno", sectno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Dept_Section>.CreateInstance(oraHQ.ExecuteDataTable());
        }
        #endregion

        /// <summary>
        /// SelectBySectName 实现按照Sectname查询
        /// </summary>
        /// <param name="sectname">请传入Sectname</param>        
        /// <returns></returns>
        public static Dept_Section SelectBySectName(string sectname)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Exact match on the section name, returned as one entity.
            oraHQ.Sql = "select sectno,deptno,sectname from dept_section where sectname = :sectname";
            oraHQ.AddParameters(":sectname", sectname);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Dept_Section>.CreateInstance(oraHQ.ExecuteDataTable());
        }
        #endregion

        #region SelectByAll 查询 所有
        public static System.Collections.Generic.List<Dept_Section> SelectByAll()
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Every section, unordered.
            oraHQ.Sql = "select sectno,deptno,sectname from dept_section ";

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Dept_Section>.CreateInstances(oraHQ.ExecuteDataTable());
        }
        #endregion

    }

    #endregion

    #region 系统用途——Team组(脱离级别)
    /// <summary>
    /// 系统用途——Team组(脱离级别)
    /// </summary>
    public class Team : DataEntryBase<Team>
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Team()
        {
        }

        /// <summary>
        /// 包含参数的构造函数
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        public Team(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Each team row resolves its sectno into a Dept_Section, which in turn looks up its
            // Department, so one team costs two further queries.
            section = Dept_Section.SelectBySectno((string)table.Rows[rowIndex]["sectno"]);
        }
        #endregion

        #region 属性
        /// <summary>
        /// Team组编码
        /// </summary>
        public string TEAMNO { get; set; }

        /// <summary>
        /// 所属部室
        /// </summary>
        public Dept_Section section { get; set; }

        /// <summary>
        /// Team组名称
        /// </summary>
        public string TEAMNAME { get; set; }
        #endregion
        #region 数据库交互函数
        #region 查询

        /// <summary>
        /// SelectBySectno 实现按照部室编号查询
        /// </summary>
        /// <param name="sectno">请传入部室编号</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Team> SelectBySectno(string sectno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // All teams of a section by section number.
            oraHQ.Sql = "select teamno,sectno,teamname from team where sectno = :sectno";
            oraHQ.AddParameters(":sectno", sectno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Team>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// SelectBySectName 实现按照部室名称查询
        /// </summary>
        /// <param name="sectname">请传入部室名称</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Team> SelectBySectName(string sectname)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Joins dept_section so teams can be found by section name rather than number.
            oraHQ.Sql = "select t.teamno,t.sectno,t.teamname from team t,dept_section s where t.sectno = s.sectno and s.sectname = :sectname";
            oraHQ.AddParameters(":sectname", sectname);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Team>.CreateInstances(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// SelectByTeamno 实现按照Team组编码查询
        /// </summary>
        /// <param name="teamno">请传入Team组编码</param>
        /// <returns></returns> 
        public static Team SelectByTeamno(string teamno)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Single team by its number, returned as one entity.
            oraHQ.Sql = "select teamno,sectno,teamname from team where teamno = :teamno";
            oraHQ.AddParameters(":teamno", teamno);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Team>.CreateInstance(oraHQ.ExecuteDataTable());
        }

        /// <summary>
        /// SelectByTeamName 实现按照Team组名称查询
        /// </summary>
        /// <param name="teamname">请传入Team组名称</param>
        /// <returns></returns>
        public static Team SelectByTeamName(string teamname)
        {
            IDataProvider oraHQ = CreateOracleHQ();
            // Single team by exact name.
            oraHQ.Sql = "select teamno,sectno,teamname from team where teamname = :teamname";
            oraHQ.AddParameters(":teamname", teamname);

            return DataProvider.Entity.DataEntityBase<Components.Dictionary.Team>.CreateInstance(oraHQ.ExecuteDataTable());
        }
        #endregion

        /// <summary>
        /// Fetches the teams of section "QC" and writes each name to the console, one per line.
        /// </summary>
        public void test()
        {
            System.Collections.Generic.List<Team> tl = SelectBySectno("QC");
            // i runs from 0 to Count - 1, so an empty list prints nothing.
            for (int i = 0; i <= tl.Count - 1; i++)
            {
                Console.WriteLine(tl[i].TEAMNAME);
            }
        } 
        #endregion
    }
    #endregion
}
