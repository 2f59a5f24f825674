// PORFORM1's host: plays the GAIA web application and workflow engine for the plug-in, and no more.
// Usage: Porform1Host.exe [--user EMPID] seed | GET <path?query> | POST <path> <url-encoded body>
//                                        | submit <formNo> | approve <formNo> <status> | recall <formNo>
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Benq.Flower.Form.PORFORM1.V1;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using BenQGuru.GAIA.BPM.Common.Utility;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Porform1Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The site root is the parent of the directory holding the executable, so the program
            // runs from the site's bin folder, which is also where Script reads its SQL files
            // from.
            string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            // CreateApplicationHost starts a separate ASP.NET application domain for the site and
            // returns a proxy to a Host created there; because Host is a MarshalByRefObject, Run
            // executes inside that domain and only its string result comes back.
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            Console.WriteLine(host.Run(args));
            return 0;
        }
    }

    /// <summary>
    /// 在网站的应用程序域中执行一个请求或一个引擎事件
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string Run(string[] args)
        {
            var words = args.ToList();
            // "--user EMPID" may appear anywhere but must have a value after it; that value
            // becomes the logged-on employee, and without the option the logged-on employee is set
            // to null.
            int userAt = words.IndexOf("--user");
            BPMUser.LogonEmployeeID = userAt >= 0 ? words[userAt + 1] : null;
            if (userAt >= 0)
            {
                // Both words are removed so the command name is always words[0].
                words.RemoveRange(userAt, 2);
            }
            string appData = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            // This points a |DataDirectory| placeholder in the connection string at App_Data.
            AppDomain.CurrentDomain.SetData("DataDirectory", appData);
            // The two schema scripts run, in this order, only while porform1.db is missing; seed
            // data is loaded only by the explicit "seed" command.
            if (!File.Exists(Path.Combine(appData, "porform1.db")))
            {
                Directory.CreateDirectory(appData);
                Execute(Script("PORFORM1.sql"));
                Execute(Script("host-schema.sql"));
            }

            string user = BPMUser.LogonEmployeeID;
            // No remaining words falls through to the usage text.
            switch (words.Count == 0 ? "" : words[0])
            {
                case "seed":
                    Execute(Script("seed.sql"));
                    return "seeded";
                case "GET":
                case "POST":
                    var output = new StringWriter();
                    // A third word is the url-encoded body (normally for POST); without it the
                    // body is empty.
                    var worker = new Worker(words[1], words[0], words.Count > 2 ? words[2] : null, output);
                    HttpRuntime.ProcessRequest(worker);
                    // ProcessRequest can return before the request finishes, so Status and output
                    // are read only after EndOfRequest has set Done.
                    worker.Done.WaitOne();
                    return "HTTP " + worker.Status + "\n" + output;
                case "submit":
                    bool submitted = new Porform1FormCradle().CustomSaveForm("POR.FORM.1", int.Parse(words[1]), user, user);
                    // After a submit, the approver rows stored for that form number are printed in
                    // sequence order.
                    return "submitted: " + submitted + "\n" + Approvers(int.Parse(words[1]));
                case "approve":
                    // The form's status is overwritten with the given value (single quotes
                    // doubled) before the approve action runs for the same form number.
                    Execute("update form_instance set status = '" + words[2].Replace("'", "''") + "' where form_kind = 'POR.FORM.1' and form_no = " + int.Parse(words[1]));
                    return "approved: " + new FormAction().Action("POR.FORM.1", int.Parse(words[1]), "", "Y", "", user);
                case "recall":
                    return "recalled: " + new FormAction().RecalledAction("POR.FORM.1", int.Parse(words[1]), user, "");
                default:
                    return "usage: [--user EMPID] seed | GET <path?query> | POST <path> <body> | submit <formNo> | approve <formNo> <status> | recall <formNo>";
            }
        }

        private static string Script(string name)
        {
            return File.ReadAllText(Path.Combine(HttpRuntime.BinDirectory, name));
        }

        private static void Execute(string sql)
        {
            // Each call builds its Database from the configured connection string and sends the
            // whole script as one command.
            Database db = DatabaseFactory.CreateDatabase(new DatabaseKeyManager().GetConnectionString());
            db.ExecuteNonQuery(db.GetSqlStringCommand(sql));
        }

        private static string Approvers(int formNo)
        {
            Database db = DatabaseFactory.CreateDatabase(new DatabaseKeyManager().GetConnectionString());
            var lines = new List<string>();
            using (IDataReader reader = db.ExecuteReader(db.GetSqlStringCommand(
                "select sequence_no, approver_id, approver_role from porform1_app where form_no = " + formNo + " order by sequence_no")))
            {
                while (reader.Read())
                {
                    // Each row prints as "sequence approver role", separated by spaces.
                    lines.Add(reader[0] + " " + reader[1] + " " + reader[2]);
                }
            }
            // No matching rows gives an empty string.
            return string.Join("\n", lines);
        }
    }

    /// <summary>
    /// 一个 GET 或 POST(url-encoded 表单)请求
    /// </summary>
    public class Worker : SimpleWorkerRequest
    {
        private readonly string _verb;
        private readonly byte[] _body;

        /// <summary>
        /// The path is split at the first '?': for "/Form.aspx?a=1?b", the page is "Form.aspx" and
        /// the query is "a=1?b".
        /// </summary>
        public Worker(string pathAndQuery, string verb, string body, TextWriter output)
            : base(pathAndQuery.Split('?')[0].TrimStart('/'), pathAndQuery.Contains("?") ? pathAndQuery.Split(new[] { '?' }, 2)[1] : "", output)
        {
            _verb = verb;
            // A null body becomes an empty byte array, so every length check below sees zero
            // rather than null.
            _body = Encoding.UTF8.GetBytes(body ?? "");
            Done = new ManualResetEvent(false);
        }

        public int Status { get; private set; }
        public ManualResetEvent Done { get; private set; }

        public override string GetHttpVerbName()
        {
            return _verb;
        }

        public override string GetKnownRequestHeader(int index)
        {
            // The content type is sent only when there is a body, so the runtime parses posted
            // fields as UTF-8 url-encoded data; Content-Length is always sent and is "0" for an
            // empty body.
            if (index == HeaderContentType && _body.Length > 0)
            {
                return "application/x-www-form-urlencoded; charset=utf-8";
            }
            if (index == HeaderContentLength)
            {
                return _body.Length.ToString();
            }
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return _body;
        }

        public override int GetPreloadedEntityBodyLength()
        {
            return _body.Length;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            // The whole body is handed over up front, so the runtime does not need to read any
            // more of it.
            return true;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            // Only the status code is kept; the description is dropped.
            Status = statusCode;
        }

        public override void EndOfRequest()
        {
            // This releases the wait in Run.
            Done.Set();
        }
    }
}
