using Interface;

namespace Components.Tests
{
    /// <summary>Inserts rows for tables that src/ reads but has no insert method for.</summary>
    internal static class Db
    {
        public static int Exec(string sql, params object[] nameValuePairs)
        {
            IDataProvider provider = DataEntryBase<Function.Evvetia_Fun>.CreateOracleProvider();
            provider.Sql = sql;
            for (int i = 0; i < nameValuePairs.Length; i += 2)
                provider.AddParameters((string)nameValuePairs[i], nameValuePairs[i + 1]);
            return provider.ExecuteNonQuery();
        }
    }
}
