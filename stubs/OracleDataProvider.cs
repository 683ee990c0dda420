// Stand-in for the maker's Oracle provider (not available): runs src/'s Oracle-dialect SQL on
// MariaDB in its Oracle mode through MySqlConnector, adapting the few forms MariaDB lacks.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Interface;
using MySqlConnector;

namespace DataProvider
{
    public class OracleDataProvider : IDataProvider
    {
        /// <summary>Used when no setting of the provider's name gives a connection string.</summary>
        public const string DefaultConnectionString =
            "Server=127.0.0.1;Port=3307;Database=components;User ID=components;Password=components;Allow Zero Datetime=true";

        private readonly string connectionString;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private MySqlConnection openConnection;

        public OracleDataProvider(string name)
        {
            connectionString = Environment.GetEnvironmentVariable(name) ?? DefaultConnectionString;
        }

        public string Sql { get; set; }

        public void AddParameters(string name, object value)
        {
            parameters[name.TrimStart(':')] = value;
        }

        public void OpenConnection()
        {
            if (openConnection == null) openConnection = Open();
        }

        public DataTable ExecuteDataTable()
        {
            return Run(command =>
            {
                DataTable table = new DataTable();
                new MySqlDataAdapter(command).Fill(table);
                return table;
            });
        }

        public int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        public bool ExecuteSQLString()
        {
            return Run(command => { command.ExecuteNonQuery(); return true; });
        }

        private MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            using (MySqlCommand mode = new MySqlCommand("set sql_mode = 'ORACLE,EMPTY_STRING_IS_NULL'", connection))
                mode.ExecuteNonQuery();
            return connection;
        }

        private TResult Run<TResult>(Func<MySqlCommand, TResult> execute)
        {
            MySqlConnection connection = openConnection ?? Open();
            try
            {
                using (MySqlCommand command = new MySqlCommand(Adapt(Sql), connection))
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                    return execute(command);
                }
            }
            finally
            {
                parameters.Clear();
                if (connection != openConnection) connection.Dispose();
            }
        }

        /// <summary>Rewrites the forms of Oracle's dialect that MariaDB's Oracle mode lacks.</summary>
        private string Adapt(string sql)
        {
            sql = BindPlaceholders(sql);
            // The project's parameterless database functions, written without parentheses.
            sql = Regex.Replace(sql, @"\b(kimdate|sf_finstock_computer)\b(?!\s*\()", "$1()", RegexOptions.IgnoreCase);
            // delete <table> where ... without from.
            sql = Regex.Replace(sql, @"\bdelete\s+(?!from\b)", "delete from ", RegexOptions.IgnoreCase);
            // Column names that MariaDB's Oracle mode reserves and Oracle does not.
            sql = Regex.Replace(sql, @"(?<![\w""@])(package|return|year_month)(?![\w""(])", "\"$1\"", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>:name becomes @name for each added parameter, outside quoted text.</summary>
        private string BindPlaceholders(string sql)
        {
            StringBuilder result = new StringBuilder(sql.Length);
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == ':')
                {
                    int end = i + 1;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_')) end++;
                    if (end > i + 1 && parameters.ContainsKey(sql.Substring(i + 1, end - i - 1))) c = '@';
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
