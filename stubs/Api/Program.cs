// Stand-in for the program's web API (api.php), which can't be had here: a small working
// replacement written from the calls in src/Program.cs, listening on 127.0.0.1 only.
// Usage: Api.exe <port> <store.json>. The store holds the tenants by guid, each with its artikli
// (each naming its blagajna), kupci, barkodovi, nacini_placanja and the orders received; received
// orders are written back to the file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Api
{
    static class Program
    {
        static readonly string[] Lists = { "artikli", "kupci", "barkodovi", "nacini_placanja" };

        static void Main(string[] args)
        {
            string file = args[1];
            JObject store = JObject.Parse(File.ReadAllText(file));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"API stand-in: http://127.0.0.1:{args[0]}/api.php, store {file}");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                JObject answer;
                try { answer = Answer(store, file, context.Request); }
                catch (JsonException ex) { answer = Error(ex.Message); }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static JObject Answer(JObject store, string file, HttpListenerRequest request)
        {
            string action = request.QueryString["action"];
            if (action == "orders" && request.HttpMethod == "POST")
            {
                JObject root = JObject.Parse(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
                JObject owner = store[(string)root["guid"] ?? ""] as JObject;
                JArray orders = root["orders"] as JArray;
                if (owner == null) return Error("Nepoznat guid.");
                if (orders == null || orders.Count == 0) return Error("Nema računa.");
                foreach (JToken order in orders) ((JArray)owner["orders"]).Add(order);
                File.WriteAllText(file, store.ToString());
                return new JObject { ["status"] = "success" };
            }
            JObject tenant = store[request.QueryString["guid"] ?? ""] as JObject;
            if (tenant == null) return Error("Nepoznat guid.");
            if (request.HttpMethod != "GET" || !Lists.Contains(action)) return Error("Nepoznata akcija.");
            var rows = tenant[action].Where(r => action != "artikli" || (string)r["blagajna"] == request.QueryString["blagajna"]);
            return new JObject { ["data"] = new JArray(rows) };
        }

        static JObject Error(string message) => new JObject { ["status"] = "error", ["message"] = message };
    }
}
