// Stand-in for the maker's DataProvider library (not available): the provider interface, with
// only the members that src/ calls.
using System.Data;

namespace Interface
{
    public interface IDataProvider
    {
        /// <summary>The statement to run next, in Oracle's dialect with :name placeholders.</summary>
        string Sql { get; set; }

        /// <summary>Binds a value to a :name placeholder of the next statement.</summary>
        void AddParameters(string name, object value);

        DataTable ExecuteDataTable();

        /// <summary>Returns the number of rows the statement affected.</summary>
        int ExecuteNonQuery();

        /// <summary>Returns true when the statement ran; a database error throws.</summary>
        bool ExecuteSQLString();

        /// <summary>Keeps one connection open for the statements that follow.</summary>
        void OpenConnection();
    }
}
