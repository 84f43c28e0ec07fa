using System;
using System.Collections.Generic;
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
        static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        readonly string dir = Path.Combine(Path.GetTempPath(), "calvetec-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> processes = new List<Process>();
        public readonly string ApiStore;
        readonly int apiPort;

        public StandIns()
        {
            Directory.CreateDirectory(dir);
            ApiStore = Path.Combine(dir, "data.json");
            File.Copy(Path.Combine(Root, "stubs", "Api", "data.json"), ApiStore);
            apiPort = Start("Api.exe", ApiStore);
        }

        public void PointAt(Form1 form, string guid = "valrorel", string blagajna = "3200")
        {
            form.Get<TextBox>("txtApiUrl").Text = $"http://127.0.0.1:{apiPort}/api.php";
            form.Get<TextBox>("txtGuid").Text = guid;
            form.Get<TextBox>("txtBlagajna").Text = blagajna;
        }

        // The API stand-in's store: tenants by guid, with the orders it received.
        public JObject Store => JObject.Parse(File.ReadAllText(ApiStore));

        int Start(string exe, params string[] args)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string line = string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), port.ToString() }.Concat(args).Select(a => $"\"{a}\""));
            processes.Add(Process.Start(new ProcessStartInfo("mono", line) { UseShellExecute = false }));
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try { using (new TcpClient("127.0.0.1", port)) return port; }
                catch (SocketException) when (watch.Elapsed < TimeSpan.FromSeconds(30)) { Thread.Sleep(100); }
            }
        }

        static string FindRoot(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));

        public void Dispose()
        {
            foreach (Process process in processes) process.Kill();
            Directory.Delete(dir, true);
        }
    }
}
