/*
 * Generic base that most entity classes here derive from: it passes a DataTable row on to
 * DataEntityBase and gives subclasses static factories for an Oracle data provider, which every
 * view query method uses.
 */
using System.Data;
using DataProvider.Entity;

namespace Components
{
    /// <summary>
    /// 抽象数据层(User_Base雏形)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class DataEntryBase<T> : DataEntityBase<T> where T : DataEntryBase<T>
    {
        public DataEntryBase()
        {
        }

        public DataEntryBase(DataTable table, int rowIndex)
            : base(table, rowIndex)
        { 
        }

        /// <summary>
        /// DataProvider对象
        /// </summary>
        /// <returns></returns>
        public static Interface.IDataProvider CreateOracleProvider()//创建
        {
            // Both factories pass the same provider name to CreateDataProvider.
            return CreateDataProvider("ORACLEDataProvider");
        }

        public static Interface.IDataProvider CreateOracleHQ()//创建
        {
            return CreateDataProvider("ORACLEDataProvider");
        }
    }
}
