/*
 * Maps cst_mast_d rows, each a customer number and one delivery address, to Cst_Mast_D objects.
 * The row constructor reads Cst_No from the row and loads the full customer through
 * Cst_Mast.SelectByCstNo, so building a list runs one extra query per row. Insert and Update take
 * the key from cst_mast.Cst_No, so cst_mast must be set before they are called. Delete and the
 * lookups take plain strings instead.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    public class Cst_Mast_D : DataEntryBase<Cst_Mast_D>
    {
        public Cst_Mast_D() { }

        public Cst_Mast_D(DataTable table, Int32 rowIndex)
            : base(table, rowIndex)
        {
            // The (string) cast throws if the row's Cst_No is DBNull. Every select in this class
            // includes cst_no so that this lookup can run.
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }

        /// <summary>
        /// 客户
        /// </summary>
        public Cst_Mast cst_mast
        {
            get;
            set;
        }

        /// <summary>
        /// 客户发货地址
        /// </summary>
        public string Dlv_Addr
        {
            get;
            set;
        }

        /// <summary>
        /// 插入客户发货地址表
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public static Boolean Insert(Cst_Mast_D md)
        {
            // Adds one address row. It throws if md.cst_mast is null, and it returns true only
            // when one row was inserted.
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "insert into cst_mast_d(cst_no,dlv_addr) values(:cst_no,:dlv_addr)";
            provider.AddParameters(":cst_no", md.cst_mast.Cst_No);
            provider.AddParameters(":dlv_addr", md.Dlv_Addr);
            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 修改客户发货地址
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public static Boolean Update(Cst_Mast_D md)
        {
            IDataProvider provider = CreateOracleProvider();
            // md names no old address, so the row changes only when the customer has exactly one
            // address; otherwise nothing changes and the method returns false.
            provider.Sql = "update cst_mast_d set dlv_addr = :dlv_addr where cst_no = :cst_no and (select count(*) from cst_mast_d where cst_no = :cst_no) = 1";
            provider.AddParameters(":cst_no", md.cst_mast.Cst_No);
            provider.AddParameters(":dlv_addr", md.Dlv_Addr);
            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 删除客户发货地址表
        /// </summary>
        /// <param name="cst_no"></param>
        /// <param name="dlv_addr"></param>
        /// <returns></returns>
        public static Boolean Delete(string cst_no, string dlv_addr)
        {
            IDataProvider provider = CreateOracleProvider();
            // Matches on both number and address text, so only an exact address is removed. If the
            // same address is stored twice, both rows are deleted and the method returns false.
            provider.Sql = "delete cst_mast_d where cst_no = :cst_no and dlv_addr = :dlv_addr";
            provider.AddParameters(":cst_no", cst_no);
            provider.AddParameters(":dlv_addr", dlv_addr);
            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// 查询客户发货地址表
        /// </summary>
        /// <returns></returns>
        public static List<Cst_Mast_D> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            // Loads every address row. Each row triggers its own customer query in the
            // constructor.
            provider.Sql = "select cst_no,dlv_addr from cst_mast_d";

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据cst_no查询客户发货地址
        /// </summary>
        /// <param name="cst_no"></param>
        /// <returns></returns>
        public static List<Cst_Mast_D> SelectByCstNo(string cst_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select cst_no,dlv_addr from cst_mast_d where cst_no = :cst_no";
            provider.AddParameters(":cst_no", cst_no);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// 根据Cst_No,dlv_addr查询
        /// </summary>
        /// <param name="cst_no"></param>
        /// <param name="dlv_addr"></param>
        /// <returns></returns>
        public static Cst_Mast_D SelectByCstNoDlv(string cst_no, string dlv_addr)
        {
            IDataProvider provider = CreateOracleProvider();
            // Returns the row for one exact number-and-address pair.
            provider.Sql = "select cst_no,dlv_addr from cst_mast_d where cst_no = :cst_no and dlv_addr = :dlv_addr";
            provider.AddParameters(":cst_no", cst_no);
            provider.AddParameters(":dlv_addr", dlv_addr);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
