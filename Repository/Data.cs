#region NameSpaces

using System.Data;
using System.Threading.Tasks;
using DAL.Helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion NameSpaces

namespace Repository
{
    /// <summary>
    /// Runs the Repository's SQL on the database of SERVICELINK_DB (or the local default) and turns
    /// the results into the JSON text that ServiceLink reads.
    /// </summary>
    internal static class Data
    {
        /// <summary>The JSON of the queries' results: one property a table, named in order.</summary>
        internal static async Task<string> Read(string sql, object args, params string[] names)
        {
            return JsonConvert.SerializeObject(await SqlHelper.TablesAsync(SqlHelper.DefaultConnection, sql, args, names));
        }

        /// <summary>The first row of the query as one JSON object, or "{}" when it has none.</summary>
        internal static async Task<string> ReadRow(string sql, object args)
        {
            DataSet result = await SqlHelper.TablesAsync(SqlHelper.DefaultConnection, sql, args, "rootNode");
            JArray rows = JArray.FromObject(result.Tables[0]);
            return rows.Count > 0 ? rows[0].ToString(Formatting.None) : "{}";
        }

        /// <summary>Runs a write and returns the id it selects as text, or "0" when none.</summary>
        internal static async Task<string> Write(string sql, object args)
        {
            return (await SqlHelper.ScalarAsync(SqlHelper.DefaultConnection, sql, args))?.ToString() ?? "0";
        }
    }
}
