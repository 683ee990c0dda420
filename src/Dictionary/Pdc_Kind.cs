/*
 * Maintains the pdc_kind table, one row per pdc_1 code, holding four name columns, pdc_code and
 * head_code. Insert and the three selects get their provider from CreateOracleHQ, while Update and
 * Delete use CreateOracleProvider. Each call builds, binds and runs a single statement on its own.
 * Pdc_Info's row constructor relies on SelectByPdc1 to resolve its Pdc_1 column.
 */
using System.Collections.Generic;

using Components.Public;

using DataProvider.Entity;
using Interface;

namespace Components.Dictionary
{
    /// <summary>
    /// 材质信息
    /// </summary>
    public class Pdc_Kind : EditUser_Base<Pdc_Kind>
    {
        public Pdc_Kind()
	    {
	    }

        public Pdc_Kind(System.Data.DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// <summary>
        /// 材质代码
        /// </summary>
        public string Pdc_1 { get; set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string Pdc_Name_E { get; set; }
        /// <summary>
        /// 中文名称
        /// </summary>
        public string Pdc_Name_C { get; set; }
        /// <summary>
        /// 国际标准
        /// </summary>
        public string Pdc_Name_Iso { get; set; }
        /// <summary>
        /// 国家标准
        /// </summary>
        public string Pdc_Name_G { get; set; }
        /// <summary>
        /// 关联获取代码
        /// </summary>
        public string Pdc_Code { get; set; }
        
        /// <summary>
        /// 归结线材
        /// </summary>
        public string Head_Code { get; set; }

        /// <summary>
        /// Stores pdc_1, the four name columns, head_code and edit_emp. edit_date comes from
        /// trunc(kimdate) in the SQL, not from a parameter. Pdc_Code is not written, although every
        /// select here returns pdc_code. Edit_Emp is not declared in this class and comes through
        /// EditUser_Base. Returns true only for exactly one inserted row.
        /// </summary>
        public static bool Insert(Pdc_Kind pk)
        {
            IDataProvider idp;
            idp = CreateOracleHQ();
            idp.Sql = "insert into pdc_kind" +
            "(" +
            " pdc_1," +
            " pdc_name_c," +
            " pdc_name_e," +
            " pdc_name_iso," +
            " pdc_name_g," +
            " head_code," +
            " edit_emp,edit_date)" +
            "values" +
            "(:pdc_1," +
            ":pdc_name_c," +
            " :pdc_name_e," +
            " :pdc_name_iso," +
            ":pdc_name_g," +
            ":head_code," +
            ":edit_emp,trunc(kimdate))";

            idp.AddParameters(":pdc_1", pk.Pdc_1);
            idp.AddParameters(":pdc_name_c", pk.Pdc_Name_C);
            idp.AddParameters(":pdc_name_e", pk.Pdc_Name_E);
            idp.AddParameters(":pdc_name_iso", pk.Pdc_Name_Iso);
            idp.AddParameters(":pdc_name_g", pk.Pdc_Name_G);
            idp.AddParameters(":head_code", pk.Head_Code);
            idp.AddParameters(":edit_emp", pk.Edit_Emp);
            return idp.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Rewrites all four name columns and head_code for the given pdc_1 and leaves edit_emp and
        /// edit_date unchanged. Returns true only when exactly one row matched.
        /// </summary>
        public static bool Update( Pdc_Kind pk)
        {
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "update pdc_kind set " +
            " pdc_name_c = :pdc_name_c," +
            " pdc_name_e = :pdc_name_e," +
            " pdc_name_iso = :pdc_name_iso," +
            " pdc_name_g = :pdc_name_g," +
            " head_code = :head_code" +
            " where pdc_1 = :pdc_1";
            idp.AddParameters(":pdc_1", pk.Pdc_1);
            idp.AddParameters(":pdc_name_c", pk.Pdc_Name_C);
            idp.AddParameters(":pdc_name_e", pk.Pdc_Name_E);
            idp.AddParameters(":pdc_name_iso", pk.Pdc_Name_Iso);
            idp.AddParameters(":pdc_name_g", pk.Pdc_Name_G);
            idp.AddParameters(":head_code", pk.Head_Code);
            return idp.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Deletes by pdc_1 alone and returns true only when exactly one row was removed.
        /// </summary>
        public static bool Delete(Pdc_Kind pk)
        {
            IDataProvider idp = CreateOracleProvider();
            idp.Sql = "delete pdc_kind where pdc_1 = :pdc_1";
            idp.AddParameters(":pdc_1", pk.Pdc_1);
            return idp.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Every kind, ordered by pdc_1.
        /// </summary>
        public static List<Pdc_Kind> SelectByAll()
        {
            IDataProvider idp = CreateOracleHQ();
            idp.Sql = "select pdc_1,pdc_name_e,pdc_name_c,pdc_name_iso,pdc_name_g,pdc_code,head_code,edit_emp,edit_date from pdc_kind order by pdc_1";

            return DataEntityBase<Pdc_Kind>.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Exact match on pdc_1.
        /// </summary>
        public static Pdc_Kind SelectByPdc1( string pdc_1)
        {
            IDataProvider idp;
            idp = CreateOracleHQ();
            idp.Sql = "select pdc_1,pdc_name_e,pdc_name_c,pdc_name_iso,pdc_name_g,pdc_code,head_code,edit_emp,edit_date from pdc_kind where pdc_1 = :pdc_1";
            idp.AddParameters(":pdc_1", pdc_1);
            return DataEntityBase<Pdc_Kind>.CreateInstance(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Prefix search: the SQL appends '%' to the argument, so "AB" matches every code starting
        /// with AB, and any % or _ inside the argument also acts as a LIKE wildcard. The query sets
        /// no order for the results.
        /// </summary>
        public static List<Pdc_Kind> SelectBylikePdc1(string pdc_1)
        {
            IDataProvider idp;
            idp = CreateOracleHQ();
            idp.Sql = "select pdc_1,pdc_name_e,pdc_name_c,pdc_name_iso,pdc_name_g,pdc_code,head_code,edit_emp,edit_date from pdc_kind where pdc_1 like :pdc_1 || '%'";
            idp.AddParameters(":pdc_1", pdc_1);
            return DataEntityBase<Pdc_Kind>.CreateInstances(idp.ExecuteDataTable());
        }
    }
}
