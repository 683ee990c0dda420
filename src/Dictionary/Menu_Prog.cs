/*
 * Maps menu_prog entries, which describe both menu pages and functions, and serves the queries
 * that build menus and permission screens. Pages are rows with prog_kind '1' and a menu_layer;
 * functions have no prog_kind but do have a prog_power. The job-based queries outer-join job_power
 * for one job, so every page or function is listed and JobNo shows whether that job holds it.
 * SelectByEMPNO gathers the powers a user has directly or through jobs.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Menu_Prog : DataEntryBase<Menu_Prog>
    {
        public Menu_Prog()
        { }
        public Menu_Prog(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { }

        public String Menu_Name { get; set; }
        public String Prog_Name { get; set; }
        public String Prog_Kind { get; set; }
        public String Prog_Power { get; set; }
        public String Menu_Layer { get; set; }
        public String Prog_Version { get; set; }

        /// <summary>
        /// Filled only by queries that select jobno; after the outer join that column is null for
        /// entries the job does not hold.
        /// </summary>
        public String JobNo { get; set; }
        public static List<Menu_Prog> SelectByProgName_NotNull()
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ(); 
            // Sorted by menu_layer rather than by name.
            dp.Sql = "select menu_name,prog_name,prog_kind,prog_power,menu_layer,prog_version from menu_prog t where menu_layer is not null and prog_kind = '1' order by menu_layer";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }

        /// <summary>
        /// 程式名為空的集合，包含菜單和功能
        /// </summary>
        public static List<Menu_Prog> SelectByProgNameNull_ProgPowerNotnull()
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ();
            // Requires prog_power, so rows with neither a program name nor a power are dropped.
            dp.Sql = "select menu_name,prog_name,prog_kind,prog_power,menu_layer,prog_version from menu_prog t where prog_name is null and prog_power is not null  order by menu_name";
            DataTable table = dp.ExecuteDataTable();
            return CreateInstances(table);
        }

        public static Menu_Prog SelectByProgPrower(String prog_prower)
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ();
            dp.Sql = "select menu_name,prog_name,prog_kind,prog_power,menu_layer,prog_version from menu_prog where prog_power = :prog_power";
            dp.AddParameters(":prog_power",prog_prower);
            return CreateInstance(dp.ExecuteDataTable());        }

        /// <summary>
        /// 菜单设置，获得所有菜单名称、权限
        /// </summary>
        public static List<Menu_Prog> SelectBy_Page_Able_JobNo(String jobno)
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ();
            // (+) makes this an Oracle outer join: every page with a program name is returned, and
            // j.jobno is null where the job lacks that power. For example, if job A holds only P1,
            // P1 comes back with jobno A and P2 with null.
            dp.Sql = "select m.menu_name,m.prog_power,j.jobno from menu_prog m,(select jobno,prog_power from job_power where jobno = :jobno ) j where menu_layer is not null and prog_name is not null and prog_kind = '1' and m.prog_power  = j.prog_power(+) order by menu_name";
            dp.AddParameters(":jobno",jobno);
            return CreateInstances(dp.ExecuteDataTable());
        }
        /// <summary>
        /// 菜单设置，获得所有功能名称、权限
        /// </summary>
        public static List<Menu_Prog> SelectBy_Function_JobNo(String jobno)
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ();
            // Same outer join as SelectBy_Page_Able_JobNo, but over functions (null prog_kind)
            // instead of pages.
            dp.Sql = "select m.menu_name,m.prog_power,j.jobno from menu_prog m,(select jobno,prog_power from job_power where jobno = :jobno ) j where prog_kind is null and m.prog_power is not null and m.prog_power  = j.prog_power(+) order by menu_name";
            dp.AddParameters(":jobno",jobno);
            return CreateInstances (dp.ExecuteDataTable());
        }

        /// <summary>
        /// 菜单设置，程式权限设置，加载菜单权限，对应工号
        /// </summary>
        public static List<Menu_Prog> SelectByEMPNO( string empno)
        {
            IDataProvider dp = DataEntryBase<Menu_Prog>.CreateOracleHQ();
            // UNION merges powers granted to the user in user_power with those inherited from the
            // user's jobs via user_job and job_power. It drops duplicate rows when both paths give
            // the same entry. The :userno name appears in both halves.
            dp.Sql = "select m.menu_name,m.prog_name,m.prog_kind,m.prog_power,m.menu_layer,u.empno from menu_prog m ,user_power u where menu_layer is not null and m.prog_power = u.prog_power and u.empno = :userno union select m.menu_name,m.prog_name,m.prog_kind,m.prog_power,m.menu_layer,u.empno from menu_prog m,job_power j,user_job u where menu_layer is not null and m.prog_power = j.prog_power and u.jobno = j.jobno and u.empno = :userno order by menu_name ";
            dp.AddParameters(":userno",empno);
            return CreateInstances(dp.ExecuteDataTable());
        }

    }
}
