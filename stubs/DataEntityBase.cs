// Stand-in for the maker's DataProvider library (not available): the row base class that fills
// a row object's properties from a DataTable row, with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Interface;

namespace DataProvider.Entity
{
    public abstract class DataEntityBase<T> where T : DataEntityBase<T>
    {
        protected DataEntityBase()
        {
        }

        /// <summary>
        /// Fills each public settable property from the column of the same name (any case);
        /// DBNull leaves the property at its default.
        /// </summary>
        protected DataEntityBase(DataTable table, int rowIndex)
        {
            DataRow row = table.Rows[rowIndex];
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length > 0) continue;
                int index = table.Columns.IndexOf(property.Name);
                if (index < 0 || row.IsNull(index)) continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = row[index];
                property.SetValue(this, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type), null);
            }
        }

        public static List<T> CreateInstances(DataTable table)
        {
            List<T> list = new List<T>();
            for (int i = 0; i < table.Rows.Count; i++)
                list.Add((T)Activator.CreateInstance(typeof(T), table, i));
            return list;
        }

        public static T CreateInstance(DataTable table)
        {
            return table.Rows.Count == 0 ? null : (T)Activator.CreateInstance(typeof(T), table, 0);
        }

        public static IDataProvider CreateDataProvider(string name)
        {
            return new OracleDataProvider(name);
        }
    }
}
