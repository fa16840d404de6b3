#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using Npgsql;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>
    /// Runs SQL on PostgreSQL for both data layers. Parameters come from the public properties of
    /// an object (an entity or an anonymous object) whose type is a value type or string: @name in
    /// the SQL takes the property of that name. Rows map onto entities by column name.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>The connection string from SERVICELINK_DB, or the local default.</summary>
        public static string DefaultConnection =>
            Environment.GetEnvironmentVariable("SERVICELINK_DB") ?? "Host=localhost;Database=servicelink;Username=postgres;Password=postgres";

        /// <summary>Paging by page: PageIndex counts from 1 (0 is taken as 1), PageSize 0 means all rows.</summary>
        public const string Page = " LIMIT NULLIF(@PageSize, 0) OFFSET GREATEST(@PageIndex - 1, 0) * @PageSize";

        /// <summary>Paging by row: StartIndex is the 0-based offset, PageSize 0 means all rows.</summary>
        public const string Rows = " LIMIT NULLIF(@PageSize, 0) OFFSET @StartIndex";

        /// <summary>A price or time given as text (invariant culture); null when it is empty or unreadable.</summary>
        public static decimal? Number(string text)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : null;
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object args)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            if (args != null)
            {
                foreach (PropertyInfo property in args.GetType().GetProperties())
                {
                    if (property.PropertyType.IsValueType || property.PropertyType == typeof(string))
                    {
                        command.Parameters.AddWithValue(property.Name, property.GetValue(args) ?? DBNull.Value);
                    }
                }
            }
            return command;
        }

        private static NpgsqlConnection Open(string con)
        {
            NpgsqlConnection connection = new NpgsqlConnection(con);
            connection.Open();
            return connection;
        }

        /// <summary>Reads every row of the query into a new T, member by column name.</summary>
        public static List<T> Query<T>(string con, string sql, object args = null) where T : new()
        {
            List<T> rows = new List<T>();
            using (NpgsqlConnection connection = Open(con))
            using (NpgsqlDataReader reader = Command(connection, sql, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    T row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i),
                            BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (property != null && !reader.IsDBNull(i))
                        {
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type));
                        }
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>The first row of the query, or null when it has none.</summary>
        public static T Single<T>(string con, string sql, object args = null) where T : class, new()
        {
            List<T> rows = Query<T>(con, sql, args);
            return rows.Count > 0 ? rows[0] : null;
        }

        /// <summary>The first column of the first row, or null.</summary>
        public static object Scalar(string con, string sql, object args = null)
        {
            using (NpgsqlConnection connection = Open(con))
            {
                object value = Command(connection, sql, args).ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Runs the statement and returns the number of rows it changed.</summary>
        public static int Execute(string con, string sql, object args = null)
        {
            using (NpgsqlConnection connection = Open(con))
            {
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row, or null.</summary>
        public static async Task<object> ScalarAsync(string con, string sql, object args = null)
        {
            await using (NpgsqlConnection connection = new NpgsqlConnection(con))
            {
                await connection.OpenAsync();
                object value = await Command(connection, sql, args).ExecuteScalarAsync();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Runs the statements and returns the number of rows they changed.</summary>
        public static async Task<int> ExecuteAsync(string con, string sql, object args = null)
        {
            await using (NpgsqlConnection connection = new NpgsqlConnection(con))
            {
                await connection.OpenAsync();
                return await Command(connection, sql, args).ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Runs one or more queries and returns their results as a DataSet, one table a query,
        /// named in order by names.
        /// </summary>
        public static async Task<DataSet> TablesAsync(string con, string sql, object args, params string[] names)
        {
            DataSet result = new DataSet();
            await using (NpgsqlConnection connection = new NpgsqlConnection(con))
            {
                await connection.OpenAsync();
                using (NpgsqlDataReader reader = await Command(connection, sql, args).ExecuteReaderAsync())
                {
                    foreach (string name in names)
                    {
                        DataTable table = new DataTable(name);
                        table.Load(reader);
                        result.Tables.Add(table);
                    }
                }
            }
            return result;
        }
    }
}
