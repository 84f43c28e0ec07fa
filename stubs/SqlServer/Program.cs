// Stand-in for SQL Server, the POS database server, which can't be had here: just enough of the
// TDS protocol for System.Data.SqlClient as Mono ships it (the CoreFX client) to log in, run the
// program's statements, call its procedures and bulk-copy, with the SQL run by SQLite. No TLS,
// transactions, MARS or authentication. Listens on 127.0.0.1 only.
// Usage: SqlServer.exe <port> <file.db> <script.sql>... Each start makes the database afresh
// from the scripts, split at GO; a CREATE PROCEDURE batch keeps its body, run when it is called.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    static class Program
    {
        static readonly Dictionary<string, string> Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly byte[] PreloginAnswer = { 0, 0, 0x0B, 0, 6, 1, 0, 0x11, 0, 1, 0xFF, 0x0F, 0, 7, 0xD0, 0, 0, 2 };
        static readonly RegexOptions Ic = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static SqliteConnection db;

        static void Main(string[] args)
        {
            File.Delete(args[1]);
            db = new SqliteConnection("Data Source=" + args[1]);
            db.Open();
            foreach (string script in args.Skip(2))
                foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    Match procedure = Regex.Match(batch, @"CREATE\s+PROCEDURE\s+(?:dbo\.)?(\w+)\s+AS\s+BEGIN(.*)END", Ic);
                    if (procedure.Success) Procedures[procedure.Groups[1].Value] = procedure.Groups[2].Value;
                    else if (batch.Trim() != "") new SqliteCommand(batch, db).ExecuteNonQuery();
                }
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine($"SQL Server stand-in: 127.0.0.1,{args[0]}, database {args[1]}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client.GetStream())) { IsBackground = true }.Start();
            }
        }

        // One connection: each request message gets one answer message.
        static void Serve(NetworkStream stream)
        {
            string bulkTable = null;
            try
            {
                while (true)
                {
                    byte type;
                    byte[] message = Receive(stream, out type);
                    var answer = new BinaryWriter(new MemoryStream());
                    // All connections share one SQLite connection and take turns under this lock,
                    // so each session sees the others' changes at once, whereas SQL Server runs
                    // sessions side by side.
                    lock (db)
                    {
                        try { Answer(answer, type, message, ref bulkTable); }
                        catch (Exception ex)
                        {
                            answer = new BinaryWriter(new MemoryStream());
                            Error(answer, ex.Message, (byte)(type == 3 ? 0xFE : 0xFD));
                        }
                    }
                    Send(stream, ((MemoryStream)answer.BaseStream).ToArray());
                }
            }
            catch (IOException) { }
            finally { stream.Dispose(); }
        }

        static void Answer(BinaryWriter w, byte type, byte[] message, ref string bulkTable)
        {
            switch (type)
            {
                case 0x12: // PRELOGIN: no encryption
                    w.Write(PreloginAnswer);
                    return;
                case 0x10: // LOGIN7: any credentials; collation, LOGINACK, DONE
                    w.Write(new byte[] { 0xE3, 8, 0, 7, 5 }); w.Write(Collation); w.Write((byte)0);
                    byte[] name = Encoding.Unicode.GetBytes("SqlServer");
                    w.Write((byte)0xAD); w.Write((ushort)(10 + name.Length)); w.Write((byte)1);
                    w.Write(new byte[] { 0x74, 0, 0, 4 }); w.Write((byte)(name.Length / 2)); w.Write(name); w.Write(new byte[] { 16, 0, 0, 0 });
                    Done(w, 0xFD, 0);
                    return;
                case 0x01: // SQL batch
                    int headers = BitConverter.ToInt32(message, 0);
                    Batch(w, Encoding.Unicode.GetString(message, headers, message.Length - headers), ref bulkTable);
                    return;
                case 0x03:
                    Rpc(w, message);
                    return;
                case 0x07:
                    Done(w, 0xFD, 0x10, BulkLoad(message, bulkTable));
                    return;
                case 0x06: // ATTENTION
                    Done(w, 0xFD, 0x20);
                    return;
                default:
                    throw new NotSupportedException($"TDS message type {type} is not supported.");
            }
        }

        static void Batch(BinaryWriter w, string sql, ref string bulkTable)
        {
            Match insertBulk = Regex.Match(sql, @"^\s*insert\s+bulk\s+\[?(\w+)", Ic);
            Match probe = Regex.Match(sql, @"select \* from \[?(\w+).*sp_tablecollations_100", Ic);
            if (insertBulk.Success)
            {
                bulkTable = insertBulk.Groups[1].Value;
            }
            else if (probe.Success)
            {
                // SqlBulkCopy's look at the target: @@trancount, the table's columns, their collations.
                Columns(w, new[] { "" }); Row(w, new[] { "0" }); Done(w, 0xFD, 0x11);
                var columns = new List<string>();
                using (SqliteDataReader r = new SqliteCommand($"PRAGMA table_info([{probe.Groups[1].Value}])", db).ExecuteReader())
                    while (r.Read()) columns.Add(r.GetString(1));
                Columns(w, columns); Done(w, 0xFD, 0x01);
                Columns(w, new[] { "colid", "name", "tds_collation", "collation_name" });
                for (int i = 0; i < columns.Count; i++) Row(w, new[] { (i + 1).ToString(), columns[i], null, null });
            }
            else
            {
                Execute(w, sql, new List<SqliteParameter>(), 0xFD);
                return;
            }
            Done(w, 0xFD, 0);
        }

        // A procedure by name (no parameters), or sp_executesql (id 10) with its statement,
        // its declarations and the values, bound as SQLite parameters.
        static void Rpc(BinaryWriter w, byte[] m)
        {
            int at = BitConverter.ToInt32(m, 0);
            int length = BitConverter.ToUInt16(m, at);
            // An RPC by procedure id other than 10 gets the name "?" and then fails as an unknown
            // procedure, whereas SQL Server also runs its other numbered procedures, such as
            // sp_prepexec.
            string name = length == 0xFFFF ? (BitConverter.ToUInt16(m, at + 2) == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(m, at + 2, length * 2);
            at += (length == 0xFFFF ? 4 : 2 + length * 2) + 2;
            var values = new List<SqliteParameter>();
            while (at < m.Length)
            {
                string parameter = Encoding.Unicode.GetString(m, at + 1, m[at] * 2);
                at += 2 + m[at] * 2;
                values.Add(new SqliteParameter(parameter, Value(m, ref at)));
            }
            name = Regex.Replace(name, @"^(\[?dbo\]?\.)?\[?|\]$", "");
            // The declarations in the second value are never read, so declared types and output
            // parameters have no effect here, unlike in SQL Server.
            if (name == "sp_executesql")
                Execute(w, (string)values[0].Value, values.Skip(2).ToList(), 0xFF);
            else if (Procedures.ContainsKey(name))
                Execute(w, Procedures[name], values, 0xFF);
            else
                throw new InvalidOperationException($"Could not find stored procedure '{name}'.");
            Done(w, 0xFE, 0);
        }

        // An RPC parameter's type info and value; the program sends strings only: NVARCHAR (PLP when
        // max), or NTEXT for a statement above 4000 characters.
        static object Value(byte[] m, ref int at)
        {
            byte type = m[at];
            if (type == 0x63)
            {
                int size = BitConverter.ToInt32(m, at + 10);
                at += 14 + Math.Max(size, 0);
                return size < 0 ? (object)DBNull.Value : Encoding.Unicode.GetString(m, at - size, size);
            }
            if (type != 0xE7) throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported.");
            bool plp = BitConverter.ToUInt16(m, at + 1) == 0xFFFF;
            at += 8;
            if (!plp) return Nvarchar(m, ref at);
            at += 8;
            if (BitConverter.ToInt64(m, at - 8) == -1) return DBNull.Value;
            var text = new MemoryStream();
            for (int chunk; (chunk = BitConverter.ToInt32(m, at)) != 0; at += 4 + chunk) text.Write(m, at + 4, chunk);
            at += 4;
            return Encoding.Unicode.GetString(text.ToArray());
        }

        // <length 2><UCS-2>, NULL as FFFF: a parameter's value, or a value in a bulk-loaded row.
        static object Nvarchar(byte[] m, ref int at)
        {
            int size = BitConverter.ToUInt16(m, at);
            at += 2 + (size == 0xFFFF ? 0 : size);
            return size == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(m, at - size, size);
        }

        // Runs T-SQL in SQLite, rewritten no further than the program's and the schema's statements
        // need; every result column goes back as NVARCHAR.
        static void Execute(BinaryWriter w, string sql, List<SqliteParameter> values, byte done)
        {
            sql = Regex.Replace(sql, @"\bTRUNCATE\s+TABLE\b", "DELETE FROM", Ic);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", Ic);
            var command = new SqliteCommand(sql, db);
            command.Parameters.AddRange(values.ToArray());
            using (SqliteDataReader r = command.ExecuteReader())
                do
                {
                    if (r.FieldCount == 0) continue;
                    Columns(w, Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToList());
                    while (r.Read()) Row(w, Enumerable.Range(0, r.FieldCount).Select(i => Text(r.GetValue(i))).ToList());
                    Done(w, done, 0x11);
                } while (r.NextResult());
            // No DONE here carries a count of changed rows, so ExecuteNonQuery gets none, whereas
            // SQL Server sends one for each INSERT, UPDATE or DELETE unless NOCOUNT is on.
            if (done == 0xFD) Done(w, 0xFD, 0);
        }

        static string Text(object value) =>
            value is DBNull ? null :
            value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) :
            Convert.ToString(value, CultureInfo.InvariantCulture);

        // A bulk load: COLMETADATA (the NVARCHAR columns this server gave, echoed back), then ROWs.
        static long BulkLoad(byte[] m, string table)
        {
            int count = BitConverter.ToUInt16(m, 1), at = 3;
            var columns = new List<string>();
            for (int i = 0; i < count; i++)
            {
                at += 14;
                columns.Add(Encoding.Unicode.GetString(m, at + 1, m[at] * 2));
                at += 1 + m[at] * 2;
            }
            var insert = new SqliteCommand($"INSERT INTO [{table}] ([{string.Join("], [", columns)}]) VALUES ({string.Join(", ", columns.Select((c, i) => "@p" + i))})", db);
            long rows = 0;
            using (SqliteTransaction transaction = db.BeginTransaction())
            {
                for (; m[at] == 0xD1; rows++)
                {
                    at++;
                    insert.Parameters.Clear();
                    for (int i = 0; i < count; i++)
                        insert.Parameters.Add(new SqliteParameter("@p" + i, Nvarchar(m, ref at)));
                    insert.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            return rows;
        }

        static void Columns(BinaryWriter w, IList<string> names)
        {
            w.Write((byte)0x81); w.Write((ushort)names.Count);
            foreach (string name in names)
            {
                w.Write(0); w.Write((ushort)9); w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation);
                w.Write((byte)name.Length); w.Write(Encoding.Unicode.GetBytes(name));
            }
        }

        static void Row(BinaryWriter w, IList<string> values)
        {
            w.Write((byte)0xD1);
            foreach (string value in values)
                if (value == null) w.Write((ushort)0xFFFF);
                else { w.Write((ushort)(value.Length * 2)); w.Write(Encoding.Unicode.GetBytes(value)); }
        }

        // DONE (FD), DONEPROC (FE) or DONEINPROC (FF).
        static void Done(BinaryWriter w, byte token, ushort status, long count = 0)
        {
            w.Write(token); w.Write(status); w.Write((ushort)0); w.Write(count);
        }

        // An ERROR token, as SQL Server sends it, then a DONE marked as an error.
        static void Error(BinaryWriter w, string message, byte done)
        {
            byte[] text = Encoding.Unicode.GetBytes(message), server = Encoding.Unicode.GetBytes("SqlServer");
            w.Write((byte)0xAA); w.Write((ushort)(14 + text.Length + server.Length));
            // Every error goes out as number 50000, state 1, class 16, whatever its cause, whereas
            // SQL Server gives each error its own number and severity.
            w.Write(50000); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)message.Length); w.Write(text); w.Write((byte)(server.Length / 2)); w.Write(server); w.Write((byte)0); w.Write(1);
            Done(w, done, 0x02);
        }

        // A message: packets of an 8-byte header and a body, up to the one whose status has bit 0x01.
        static byte[] Receive(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                Fill(stream, header);
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                Fill(stream, body);
                message.Write(body, 0, body.Length);
            } while ((header[1] & 1) == 0);
            type = header[0];
            return message.ToArray();
        }

        static void Fill(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) throw new IOException("Connection closed.");
        }

        // The answer in 4096-byte packets of type 0x04, the last with status 0x01.
        static void Send(Stream stream, byte[] data)
        {
            for (int at = 0, id = 1; ; id++)
            {
                int size = Math.Min(data.Length - at, 4088);
                bool last = at + size == data.Length;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)id, 0 }, 0, 8);
                stream.Write(data, at, size);
                at += size;
                if (last) return;
            }
        }
    }
}
