/*
 * Rebuilds the test database before each test: it points DataDirectory at App_Data under the test
 * folder, deletes porform1.db, runs the form's and the host's schema scripts, adds employee E001
 * and logs it on. Execute and Query then reach that database through Enterprise Library with the
 * connection string from DatabaseKeyManager. Tests run one at a time because they all share this
 * one file and the logged-on user.
 */
using System;
using System.Data;
using System.IO;
using BenQGuru.GAIA.BPM.Common.Utility;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PORFORM1.Tests
{
    /// <summary>
    /// A fresh SQLite database for each test, where the web application's Web.config finds it too, with the form's and the host's tables and one logged-on employee.
    /// </summary>
    internal static class TestDatabase
    {
        public static void Reset()
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            Directory.CreateDirectory(directory);
            // DataDirectory is the AppDomain value that "|DataDirectory|" expands to in connection
            // strings.
            AppDomain.CurrentDomain.SetData("DataDirectory", directory);
            File.Delete(Path.Combine(directory, "porform1.db"));
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PORFORM1.sql")));
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host-schema.sql")));
            // E001's scope S-E001, department D01 and culture en-US are relied on by the approver,
            // workflow and page-culture tests.
            Execute("insert into om_user (user_id, scope_id, dept_id, culture_code) values ('E001', 'S-E001', 'D01', 'en-US')");
            // Saves take the form applicant from this logged-on employee.
            BPMUser.LogonEmployeeID = "E001";
        }

        public static void Execute(string sql)
        {
            Database db = Db();
            db.ExecuteNonQuery(db.GetSqlStringCommand(sql));
        }

        public static DataTable Query(string sql)
        {
            Database db = Db();
            var table = new DataTable();
            using (IDataReader reader = db.ExecuteReader(db.GetSqlStringCommand(sql)))
            {
                // The reader is fully loaded into the table before the using block disposes it.
                table.Load(reader);
            }
            return table;
        }

        private static Database Db()
        {
            // A new Database object is created for each call.
            return DatabaseFactory.CreateDatabase(new DatabaseKeyManager().GetConnectionString());
        }
    }
}
