// Part of the GAIA host stand-in: how its services read and write their own tables, in the same
// database as the form (the connection string that DatabaseKeyManager names).
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using BenQGuru.GAIA.BPM.Common.Utility;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace BenQGuru.GAIA
{
    internal static class HostData
    {
        /// <summary>
        /// 执行查询, 参数依次为 @p0、@p1 ...
        /// </summary>
        internal static DataTable Query(string sql, params object[] values)
        {
            Database db = HostDatabase();
            var table = new DataTable();
            using (IDataReader reader = db.ExecuteReader(Command(db, sql, Numbered(values))))
            {
                table.Load(reader);
            }
            return table;
        }

        internal static int Execute(string sql, params object[] values)
        {
            Database db = HostDatabase();
            return db.ExecuteNonQuery(Command(db, sql, Numbered(values)));
        }

        internal static DbCommand Command(Database db, string sql, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            DbCommand command = db.GetSqlStringCommand(sql);
            foreach (var pair in parameters)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = pair.Key;
                parameter.Value = pair.Value ?? System.DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static Database HostDatabase()
        {
            return DatabaseFactory.CreateDatabase(new DatabaseKeyManager().GetConnectionString());
        }

        private static IEnumerable<KeyValuePair<string, object>> Numbered(object[] values)
        {
            return values.Select((v, i) => new KeyValuePair<string, object>("@p" + i, v));
        }
    }
}
