// Stand-in for the maker's Oracle provider (not available): runs src/'s Oracle-dialect SQL on
// MariaDB in its Oracle mode through MySqlConnector, adapting the few forms MariaDB lacks.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
            // Oracle treats an empty string as null; EMPTY_STRING_IS_NULL makes MariaDB store and
            // compare '' as null in the same way.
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
            // A single value bound after in: "not in :empno".
            sql = Regex.Replace(sql, @"\bin\s+(:\w+)", "in ($1)", RegexOptions.IgnoreCase);
            sql = BindPlaceholders(sql);
            if (sql.Contains("(+)")) sql = OuterJoins(sql);
            // The project's parameterless database functions, written without parentheses.
            sql = Regex.Replace(sql, @"\b(kimdate|sf_finstock_computer)\b(?!\s*\()", "$1()", RegexOptions.IgnoreCase);
            // Oracle's date arithmetic in days: trunc(kimdate) - 10, and date1 - date2.
            sql = Regex.Replace(sql, @"(trunc\(kimdate\(\)\))\s*-\s*(\d+)", "$1 - interval $2 day", RegexOptions.IgnoreCase);
            // Subtracting one Oracle date from another gives days with a fraction; dividing the
            // seconds between them by 86400 gives the same result, so two dates twelve hours apart
            // give 0.5.
            sql = Regex.Replace(sql, @"(\w+\.\w+_date)\s*-\s*(kimdate\(\)|\w+\.\w+_date)", "timestampdiff(second, $2, $1) / 86400", RegexOptions.IgnoreCase);
            // Oracle's ascii gives a multi-byte character's whole code; MariaDB's ord does, its ascii the first byte.
            sql = Regex.Replace(sql, @"\bascii\(", "ord(", RegexOptions.IgnoreCase);
            // Three-argument instr(a, b, 1): MariaDB's instr takes two.
            sql = Regex.Replace(sql, @"\binstr\(\s*((?:[^(),]|\([^()]*\))+),\s*((?:[^(),]|\([^()]*\))+),\s*1\s*\)", "instr($1, $2)", RegexOptions.IgnoreCase);
            // A number run into the keyword that follows it: "total > 0order by".
            sql = Regex.Replace(sql, @"(?<=[\s=<>]\d+)(?=order\s+by\b)", " ", RegexOptions.IgnoreCase);
            // A full-width comma and "< =", which Oracle reads as the plain forms.
            sql = sql.Replace('，', ',');
            sql = Regex.Replace(sql, @"([<>])\s+=", "$1=");
            // delete <table> where ... without from.
            sql = Regex.Replace(sql, @"\bdelete\s+(?!from\b)", "delete from ", RegexOptions.IgnoreCase);
            // v$session's serial# (# starts a comment in MariaDB) and Oracle's way to end a session.
            sql = sql.Replace("serial#", "\"serial#\"");
            // Oracle ends a session given 'sid,serial#', while MariaDB's kill takes a single
            // thread id, so "alter system kill session '42,7' immediate" becomes "kill 42" and the
            // serial is dropped.
            sql = Regex.Replace(sql, @"^\s*alter\s+system\s+kill\s+session\s+'(\d+)\s*,\s*\d+'\s*(immediate)?\s*$", "kill $1", RegexOptions.IgnoreCase);
            // Column names that MariaDB's Oracle mode reserves and Oracle does not.
            sql = Regex.Replace(sql, @"(?<![\w""@])(package|return|year_month)(?![\w""(])", "\"$1\"", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>
        /// Oracle's a.x = b.y(+) joins become left joins, in each select of the statement: b leaves
        /// the from list and joins it with the conditions that marked it.
        /// </summary>
        private static string OuterJoins(string sql)
        {
            StringBuilder nested = new StringBuilder();
            int start = 0;
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                if (quote != '\0') { if (sql[i] == quote) quote = '\0'; continue; }
                if (sql[i] == '\'' || sql[i] == '"') { quote = sql[i]; continue; }
                if (sql[i] != '(') continue;
                int close = Close(sql, i);
                nested.Append(sql, start, i + 1 - start).Append(OuterJoins(sql.Substring(i + 1, close - i - 1)));
                start = i = close;
            }
            sql = nested.Append(sql.Substring(start)).ToString();
            StringBuilder result = new StringBuilder();
            start = 0;
            foreach (int[] setOperator in TopLevel(sql, new Regex(@"\b(union(\s+all)?|minus|intersect)\b", RegexOptions.IgnoreCase)))
            {
                result.Append(JoinPart(sql.Substring(start, setOperator[0] - start))).Append(sql, setOperator[0], setOperator[1]);
                start = setOperator[0] + setOperator[1];
            }
            return result.Append(JoinPart(sql.Substring(start))).ToString();
        }

        private static string JoinPart(string part)
        {
            int[] from = TopLevel(part, new Regex(@"\bfrom\b", RegexOptions.IgnoreCase)).FirstOrDefault();
            int[] where = TopLevel(part, new Regex(@"\bwhere\b", RegexOptions.IgnoreCase)).FirstOrDefault(m => from != null && m[0] > from[0]);
            if (where == null) return part;
            int[] tail = TopLevel(part, new Regex(@"\b(group\s+by|order\s+by|having)\b", RegexOptions.IgnoreCase)).FirstOrDefault(m => m[0] > where[0]);
            int end = tail == null ? part.Length : tail[0];
            string condition = part.Substring(where[0] + 5, end - where[0] - 5);
            if (!condition.Contains("(+)")) return part;
            List<string> items = Split(part.Substring(from[0] + 4, where[0] - from[0] - 4), new Regex(","));
            List<string> kept = new List<string>();
            Dictionary<string, List<string>> joined = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string term in Split(condition, new Regex(@"\band\b", RegexOptions.IgnoreCase)))
            {
                Match outer = Regex.Match(term, @"(\w+)\.\w+\s*\(\+\)");
                if (!outer.Success) { kept.Add(term.Trim()); continue; }
                if (!joined.ContainsKey(outer.Groups[1].Value)) joined[outer.Groups[1].Value] = new List<string>();
                joined[outer.Groups[1].Value].Add(term.Replace("(+)", "").Trim());
            }
            Func<string, string> alias = item => item.Trim().Split(' ', '\t', '\r', '\n').Last();
            List<string> inner = items.Where(item => !joined.ContainsKey(alias(item))).Select(item => item.Trim()).ToList();
            StringBuilder tables = new StringBuilder(inner.Count > 1 ? "(" + string.Join(", ", inner) + ")" : inner[0]);
            foreach (string item in items.Where(item => joined.ContainsKey(alias(item))))
                tables.Append(" left join ").Append(item.Trim()).Append(" on ").Append(string.Join(" and ", joined[alias(item)]));
            return part.Substring(0, from[0] + 4) + " " + tables + " " + (kept.Count > 0 ? "where " + string.Join(" and ", kept) + " " : "") + part.Substring(end);
        }

        /// <summary>Matches of a pattern outside parentheses and quotes, as {index, length}.</summary>
        private static List<int[]> TopLevel(string sql, Regex pattern)
        {
            List<int[]> found = new List<int[]>();
            int depth = 0;
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '\'' || c == '"') { quote = c; continue; }
                if (depth == 0)
                {
                    Match match = pattern.Match(sql, i);
                    if (match.Success && match.Index == i) { found.Add(new[] { i, match.Length }); i += match.Length - 1; continue; }
                }
                if (c == '(') depth++;
                else if (c == ')') depth--;
            }
            return found;
        }

        private static int Close(string sql, int open)
        {
            int depth = 0;
            for (int i = open; i < sql.Length; i++)
            {
                if (sql[i] == '(') depth++;
                else if (sql[i] == ')' && --depth == 0) return i;
            }
            return sql.Length;
        }

        private static List<string> Split(string text, Regex separator)
        {
            List<string> parts = new List<string>();
            int start = 0;
            foreach (int[] match in TopLevel(text, separator))
            {
                parts.Add(text.Substring(start, match[0] - start));
                start = match[0] + match[1];
            }
            parts.Add(text.Substring(start));
            return parts;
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
                    int name = i + 1;
                    int end = name;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_')) end++;
                    if (end > name && parameters.ContainsKey(sql.Substring(name, end - name))) { c = '@'; i = name - 1; }
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
