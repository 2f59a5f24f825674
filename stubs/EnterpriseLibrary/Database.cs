// Stands in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library Data Access Block):
// a small replacement that hands the project's SQL, as it is, to SQLite through Mono.Data.Sqlite.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// 按配置文件中的连接字符串名称建立数据库对象
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            var setting = ConfigurationManager.ConnectionStrings[name];
            if (setting == null)
            {
                throw new ConfigurationErrorsException("No connection string named '" + name + "'.");
            }
            return new Database(setting.ConnectionString);
        }
    }

    /// <summary>
    /// Unlike the Data Access Block's abstract Database, which is built with a DbProviderFactory
    /// and uses the provider the configuration names, this one is concrete, and every connection
    /// and command it makes is SQLite, whatever provider the connection string setting names.
    /// </summary>
    public class Database
    {
        private readonly string _connectionString;

        public Database(string connectionString)
        {
            _connectionString = connectionString;
        }

        public DbConnection CreateConnection()
        {
            return new SqliteConnection(_connectionString);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new SqliteCommand(query);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddInParameter(command, name, dbType, null);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            //与 SQL Server 数据库一样, 没有前缀的参数名补上 @
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (var connection = new SqliteConnection(_connectionString))
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteNonQuery();
        }

        public IDataReader ExecuteReader(DbCommand command)
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            command.Connection = connection;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }
    }
}
