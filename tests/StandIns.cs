/*
 * Each instance owns a temporary directory, the child processes it starts and their ports. The
 * constructor copies the API's JSON store into that directory and starts the API, then starts the
 * SQL Server process with a database path in the same directory plus the stub's pos.sql and the
 * project's schema.sql, waiting each time until the port accepts connections. Tests read results
 * back through Store, which rereads the JSON file on every call, and through Rows, which uses the
 * connection string handed to the form. Dispose kills the processes before removing the directory.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace CalveTec.Tests
{
    // Starts the stand-ins of stubs/ on free ports with fresh copies of their sample data, and
    // points the program's setting TextBoxes at them.
    sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Found once per test run by walking up from the test binaries to the first folder that
        /// holds stubs.
        /// </summary>
        static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// A unique folder per instance, so its data files never mix with another instance's.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "calvetec-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> processes = new List<Process>();
        readonly string apiStore;
        readonly int apiPort;
        readonly string connectionString;

        public StandIns()
        {
            Directory.CreateDirectory(dir);
            apiStore = Path.Combine(dir, "data.json");
            // The API writes received orders back to this copy, so the sample data.json never
            // changes.
            File.Copy(Path.Combine(Root, "stubs", "Api", "data.json"), apiStore);
            apiPort = Start("Api.exe", apiStore);
            int sqlPort = Start("SqlServer.exe", Path.Combine(dir, "pos.db"), Path.Combine(Root, "stubs", "SqlServer", "pos.sql"), Path.Combine(Root, "db", "schema.sql"));
            connectionString = $"Server=127.0.0.1,{sqlPort};Database=POSDB;User Id=xx;Password=xx;";
        }

        /// <summary>
        /// valrorel is the tenant the tests read in Store; any other guid makes the API answer with
        /// an error.
        /// </summary>
        public void PointAt(Form1 form, string guid = "valrorel")
        {
            form.Get<TextBox>("txtApiUrl").Text = $"http://127.0.0.1:{apiPort}/api.php";
            form.Get<TextBox>("txtGuid").Text = guid;
            form.Get<TextBox>("txtBlagajna").Text = "3200";
            form.Get<TextBox>("txtConnectionString").Text = connectionString;
        }

        // The API stand-in's store: tenants by guid, with the orders it received.
        public JObject Store => JObject.Parse(File.ReadAllText(apiStore));

        // A query on the POS database through the SQL Server stand-in; each row's values joined by '|'.
        public string[] Rows(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                // Values bind to @p0, @p1 and so on, in the order they are passed.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                var rows = new List<string>();
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
                return rows.ToArray();
            }
        }

        int Start(string exe, params string[] args)
        {
            // Port 0 lets the OS pick a free port, which is read and then released so the child
            // process can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Every argument, the exe path included, is quoted so that paths with spaces pass as
            // one argument; the port always comes first.
            string line = string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), port.ToString() }.Concat(args).Select(a => $"\"{a}\""));
            processes.Add(Process.Start(new ProcessStartInfo("mono", line) { UseShellExecute = false }));
            var watch = Stopwatch.StartNew();
            while (true)
            {
                // Polls every 100 ms until the port accepts a TCP connection. After 30 seconds the
                // when filter stops matching and the SocketException reaches the caller.
                try { using (new TcpClient("127.0.0.1", port)) return port; }
                catch (SocketException) when (watch.Elapsed < TimeSpan.FromSeconds(30)) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// TrimEnd('/') drops the trailing slash of BaseDirectory, so GetDirectoryName returns the
        /// parent folder instead of the same one.
        /// </summary>
        static string FindRoot(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));

        public void Dispose()
        {
            // The processes are killed before the delete, since the SQL process was given a
            // database file inside dir.
            foreach (Process process in processes) process.Kill();
            Directory.Delete(dir, true);
        }
    }
}
