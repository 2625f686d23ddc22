// A small working stand-in for the SQL Server that the service's connection settings name.
// It listens on 127.0.0.1 (port 1433 unless the first argument says otherwise), creates a fresh
// database from the schema script (the second argument) and serves the TDS that Mono's SqlClient
// and FreeTDS send: PRELOGIN, LOGIN7, SQL batches, RPC calls of sp_executesql and transaction
// requests. The SQL itself runs in SQLite
// through Mono.Data.Sqlite; only what SQLite lacks of this project's T-SQL is rewritten.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    enum SqlType { BigInt, Int, Bit, DateTime, NVarChar }

    class Program
    {
        /// <summary>
        /// One lock makes every batch, RPC and transaction request from all connections take turns
        /// on the single SQLite connection, whereas SQL Server runs its sessions concurrently.
        /// </summary>
        static readonly object Gate = new object();
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        const long TicksPerDay = 300L * 86400;
        static SqliteConnection db;
        /// <summary>
        /// Transaction depth and id are shared by every connection, so a BEGIN from one connection
        /// also covers statements sent on others. SQL Server keeps a separate transaction per
        /// session.
        /// </summary>
        static int transactionDepth;
        static long transactionId;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            SqliteFunction.RegisterFunction(typeof(DateTimeCollation));
            // The database lives only in memory and is rebuilt from the schema script at each
            // start, so no data survives a restart, unlike SQL Server.
            db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            Run(new MemoryStream(), "ATTACH DATABASE ':memory:' AS dbo", new Dictionary<string, object>(), false);
            if (args.Length > 1)
            {
                var result = new MemoryStream();
                if (!Run(result, File.ReadAllText(args[1]), new Dictionary<string, object>(), false))
                    throw new InvalidOperationException("The schema script failed: " + args[1]);
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                int packetSize = 4096;
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        var output = new MemoryStream();
                        var w = new BinaryWriter(output);
                        switch (type)
                        {
                            case 0x12: PreLogin(w); break;
                            case 0x10: packetSize = Login(w, message); break;
                            case 0x01:
                                lock (Gate) Run(output, Encoding.Unicode.GetString(message, SkipHeaders(message), message.Length - SkipHeaders(message)), new Dictionary<string, object>(), false);
                                break;
                            case 0x03: lock (Gate) Rpc(w, message); break;
                            case 0x0E: lock (Gate) Transaction(w, message); break;
                            case 0x06: Done(w, 0xFD, 0x20, 0, 0); break;
                            default: return;
                        }
                        Send(stream, output.ToArray(), packetSize);
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        static byte[] ReadMessage(Stream s, out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(s, 8);
                if (header == null) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(s, length - 8);
                if (body == null) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }

        static void Send(Stream s, byte[] data, int packetSize)
        {
            int chunk = packetSize - 8, id = 1, offset = 0;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var header = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, (byte)id++, 0 };
                s.Write(header, 0, 8);
                s.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            s.Flush();
        }

        static int SkipHeaders(byte[] message)
        {
            return message.Length >= 4 ? BitConverter.ToInt32(message, 0) : 0;
        }

        static void PreLogin(BinaryWriter w)
        {
            // VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID, MARS (0: off).
            byte[][] options = { new byte[] { 10, 50, 0x06, 0x40, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write((byte)i);
                w.Write(new[] { (byte)(offset >> 8), (byte)offset, (byte)0, (byte)options[i].Length });
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] option in options) w.Write(option);
        }

        /// <summary>
        /// The user name and password in LOGIN7 are never read, so any login succeeds. SQL Server
        /// checks them and refuses bad ones.
        /// </summary>
        static int Login(BinaryWriter w, byte[] login)
        {
            int packetSize = BitConverter.ToInt32(login, 8);
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            // With no database named in the login, the stub reports a fixed name, and it always
            // gives master as the old database. SQL Server reports the login's own default
            // database.
            string database = length > 0 ? Encoding.Unicode.GetString(login, offset, length * 2) : "mskfdb";
            EnvChange(w, 1, Unicode(database), Unicode("master"));
            EnvChange(w, 7, Collation, new byte[0]);
            EnvChange(w, 4, Unicode(packetSize.ToString()), Unicode(packetSize.ToString()));
            string program = "Microsoft SQL Server";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 0x04 });
            w.Write((byte)program.Length);
            w.Write(Encoding.Unicode.GetBytes(program));
            w.Write(new byte[] { 10, 50, 0x06, 0x40 });
            Done(w, 0xFD, 0, 0, 0);
            return packetSize;
        }

        static byte[] Unicode(string s)
        {
            return new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        }

        static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            bool raw = type == 7 || type == 8 || type == 9 || type == 10;
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length + (raw ? 2 : 0)));
            w.Write(type);
            if (raw) w.Write((byte)newValue.Length);
            w.Write(newValue);
            if (raw) w.Write((byte)oldValue.Length);
            w.Write(oldValue);
        }

        static void Done(BinaryWriter w, byte token, ushort status, ushort command, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(rows);
        }

        static void Transaction(BinaryWriter w, byte[] message)
        {
            int request = BitConverter.ToUInt16(message, SkipHeaders(message));
            byte[] id = BitConverter.GetBytes(transactionId);
            if (request == 5)
            {
                if (transactionDepth++ == 0) Execute("BEGIN");
                id = BitConverter.GetBytes(++transactionId);
                EnvChange(w, 8, id, new byte[0]);
            }
            else if (request == 7)
            {
                if (transactionDepth > 0 && --transactionDepth == 0) Execute("COMMIT");
                EnvChange(w, 9, new byte[0], id);
            }
            else if (request == 8)
            {
                if (transactionDepth > 0) Execute("ROLLBACK");
                transactionDepth = 0;
                EnvChange(w, 10, new byte[0], id);
            }
            Done(w, 0xFD, 0, 0, 0);
        }

        static void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, db)) command.ExecuteNonQuery();
        }

        // One RPC request: sp_executesql, with its statement, its declarations and its parameters.
        // Any other procedure is answered with an error.
        static void Rpc(BinaryWriter w, byte[] message)
        {
            var r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = SkipHeaders(message);
            int nameLength = r.ReadUInt16();
            string name = nameLength == 0xFFFF ? "procedure id " + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            if (name != "procedure id 10" && name.ToLowerInvariant() != "sp_executesql")
            {
                Error(w, "The stand-in runs no procedure but sp_executesql: " + name);
                Done(w, 0xFE, 2, 0xE0, 0);
                return;
            }
            r.ReadUInt16();
            var names = new List<string>();
            var values = new List<object>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                int length = r.ReadByte();
                if (length == 0x80 || length == 0xFF) break;
                names.Add(Encoding.Unicode.GetString(r.ReadBytes(length * 2)));
                r.ReadByte();
                values.Add(ReadValue(r));
            }
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < values.Count; i++) parameters[names[i] != "" ? names[i] : "@P" + (i - 1)] = values[i];
            bool ok = Run(w.BaseStream, (string)values[0], parameters, true);
            w.Write((byte)0x79);
            w.Write(ok ? 0 : 1);
            Done(w, 0xFE, (ushort)(ok ? 0 : 2), 0xE0, 0);
        }

        // The parameter types that LINQ to SQL and FreeTDS send: bigint and int, bit, datetime,
        // varchar and nvarchar ((MAX) ones as PLP) and FreeTDS's ntext.
        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6F:
                {
                    r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    if (type == 0x68) return r.ReadByte() != 0;
                    if (type == 0x6F) return ToDateTime(r.ReadInt32(), r.ReadUInt32());
                    return length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : r.ReadInt64();
                }
                case 0x63:
                {
                    r.ReadInt32();
                    r.ReadBytes(5);
                    int length = r.ReadInt32();
                    return length == -1 ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
                }
                case 0xE7: case 0xA7:
                {
                    int max = r.ReadUInt16();
                    r.ReadBytes(5);
                    byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadShortData(r);
                    if (data == null) return null;
                    return type == 0xE7 ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(28591).GetString(data);
                }
            }
            // An unlisted parameter type throws. Serve catches the exception and closes the
            // connection without a reply, while SQL Server accepts its full range of types.
            throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2"));
        }

        static byte[] ReadShortData(BinaryReader r)
        {
            int length = r.ReadUInt16();
            return length == 0xFFFF ? null : r.ReadBytes(length);
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            var data = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0;) data.Write(r.ReadBytes(chunk), 0, chunk);
            return data.ToArray();
        }

        static DateTime ToDateTime(int days, uint ticks300)
        {
            return Epoch.AddDays(days).AddTicks((long)Math.Round(ticks300 * (double)TimeSpan.TicksPerSecond / 300));
        }

        // Runs each statement of the SQL text and writes its results, its DONE (DONEINPROC in an
        // RPC) or an ERROR token. Returns false when a statement failed.
        static bool Run(Stream output, string sql, Dictionary<string, object> parameters, bool inProcedure)
        {
            var w = new BinaryWriter(output);
            List<string> statements = Split(sql);
            for (int i = 0; i < statements.Count; i++)
            {
                string statement = Rewrite(statements[i]);
                byte token = inProcedure ? (byte)0xFF : (byte)0xFD;
                ushort more = (ushort)(i < statements.Count - 1 || inProcedure ? 1 : 0);
                // SET, USE and IF @@TRANCOUNT statements only get a DONE token: no option changes,
                // USE switches no database and the IF body is not run. SQL Server executes all
                // three.
                if (Regex.IsMatch(statement, @"^\s*(SET|USE|IF\s+@@TRANCOUNT)\b", RegexOptions.IgnoreCase))
                {
                    Done(w, token, more, 0, 0);
                    continue;
                }
                try
                {
                    using (var command = new SqliteCommand(statement, db))
                    {
                        foreach (var p in parameters)
                            if (Regex.IsMatch(statement, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                                command.Parameters.Add(new SqliteParameter(p.Key, ToSqlite(p.Value)));
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            if (reader.FieldCount > 0)
                                Done(w, token, (ushort)(more | 0x10), 0xC1, WriteRows(w, reader, statement));
                            else
                                Done(w, token, (ushort)(more | 0x10), 0xC5, Math.Max(reader.RecordsAffected, 0));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message + "\n  " + statement);
                    Error(w, ex.Message);
                    Done(w, token, (ushort)(more | 0x02), 0, 0);
                    return false;
                }
            }
            if (statements.Count == 0) Done(w, inProcedure ? (byte)0xFF : (byte)0xFD, (ushort)(inProcedure ? 1 : 0), 0, 0);
            return true;
        }

        static object ToSqlite(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is byte || value is short || value is int) return Convert.ToInt64(value);
            return value;
        }

        static void Error(BinaryWriter w, string message)
        {
            var body = new BinaryWriter(new MemoryStream());
            body.Write(50000);
            body.Write((byte)1);
            body.Write((byte)16);
            body.Write((ushort)message.Length);
            body.Write(Encoding.Unicode.GetBytes(message));
            body.Write(Unicode("SqlServerStub"));
            body.Write((byte)0);
            body.Write(1);
            byte[] bytes = ((MemoryStream)body.BaseStream).ToArray();
            w.Write((byte)0xAA);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        // Writes COLMETADATA and one ROW a record; each column gets the SQL Server type that its
        // declared type (or, for an expression, its CONVERT and values) gives.
        static long WriteRows(BinaryWriter w, SqliteDataReader reader, string statement)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                rows.Add(row);
            }
            List<string> expressions = SelectList(statement);
            var types = new SqlType[reader.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                object sample = rows.Select(row => row[i]).FirstOrDefault(v => v != null);
                types[i] = TypeOf(reader.GetDataTypeName(i), i < expressions.Count ? expressions[i] : "", sample);
                w.Write(0);
                w.Write((ushort)1);
                switch (types[i])
                {
                    case SqlType.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                    case SqlType.Int: w.Write(new byte[] { 0x26, 4 }); break;
                    case SqlType.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                    case SqlType.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                    // Text columns, and any column whose type is not recognised, go out as
                    // nvarchar(max) with a fixed collation. SQL Server would describe a
                    // varchar(50) column as varchar(50).
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                }
                w.Write(Unicode(reader.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) WriteValue(w, types[i], row[i]);
            }
            return rows.Count;
        }

        static SqlType TypeOf(string declared, string expression, object sample)
        {
            string d = (declared ?? "").ToUpperInvariant();
            if (d == "" && Regex.IsMatch(expression, @"\bAS\s+BIGINT\s*\)", RegexOptions.IgnoreCase)) d = "BIGINT";
            if (d == "" && Regex.IsMatch(expression, @"\bAS\s+N?VARCHAR", RegexOptions.IgnoreCase)) d = "TEXT";
            if (d == "")
            {
                d = sample is long || sample is int ? "INT" : "TEXT";
            }
            if (d.Contains("CHAR") || d.Contains("TEXT")) return SqlType.NVarChar;
            if (d.Contains("BIGINT") || d == "INTEGER") return SqlType.BigInt;
            if (d.Contains("INT")) return SqlType.Int;
            if (d.Contains("BIT") || d.Contains("BOOL")) return SqlType.Bit;
            if (d.Contains("DATE")) return SqlType.DateTime;
            return SqlType.NVarChar;
        }

        static void WriteValue(BinaryWriter w, SqlType type, object value)
        {
            if (type == SqlType.NVarChar)
            {
                if (value == null) { w.Write(ulong.MaxValue); return; }
                byte[] data = Encoding.Unicode.GetBytes(value is DateTime
                    ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
                return;
            }
            if (value == null) { w.Write((byte)0); return; }
            switch (type)
            {
                case SqlType.BigInt: w.Write((byte)8); w.Write(Convert.ToInt64(value)); break;
                case SqlType.Int: w.Write((byte)4); w.Write(Convert.ToInt32(value)); break;
                case SqlType.Bit: w.Write((byte)1); w.Write((byte)(Convert.ToInt64(value) != 0 ? 1 : 0)); break;
                case SqlType.DateTime:
                {
                    long t = SqlDateTime(value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value), CultureInfo.InvariantCulture));
                    w.Write((byte)8); w.Write((int)(t / TicksPerDay)); w.Write((uint)(t % TicksPerDay));
                    break;
                }
            }
        }

        // A DATETIME as SQL Server keeps it: three-hundredths of a second since 1900-01-01.
        internal static long SqlDateTime(DateTime t)
        {
            return (t.Date - Epoch).Days * TicksPerDay + (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
        }

        // Splits SQL text into statements at semicolons and at blank lines outside quotes.
        static List<string> Split(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*--.*$", "", RegexOptions.Multiline);
            var statements = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                bool blankLine = !quoted && c == '\n' && Regex.IsMatch(sql.Substring(i + 1, Math.Min(40, sql.Length - i - 1)), @"^[ \t\r]*\n");
                if (!quoted && (c == ';' || blankLine))
                {
                    statements.Add(current.ToString());
                    current.Clear();
                }
                else current.Append(c);
            }
            statements.Add(current.ToString());
            return statements.Where(s => s.Trim().Length > 0).ToList();
        }

        // What SQLite lacks of this project's T-SQL: TOP (n), CONVERT(type, x), SCOPE_IDENTITY(),
        // (MAX) lengths, IDENTITY keys and DATETIME comparisons (a collation on each DATETIME column).
        static string Rewrite(string sql)
        {
            if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase))
                sql = Regex.Replace(sql, @"\bDATETIME\b", "DATETIME COLLATE SQLDATETIME", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\b\w+\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            Match m;
            while ((m = Regex.Match(sql, @"\bCONVERT\s*\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft)).Success)
            {
                int open = m.Index + m.Length - 1, close = Closing(sql, open);
                List<string> args = TopLevel(sql.Substring(open + 1, close - open - 1), ',');
                string type = Regex.IsMatch(args[0], "DATE", RegexOptions.IgnoreCase) ? "TEXT" : args[0].Trim();
                sql = sql.Substring(0, m.Index) + "CAST(" + args[1] + " AS " + type + ")" + sql.Substring(close + 1);
            }
            while ((m = Regex.Match(sql, @"\bSELECT\s+TOP\s*(\(\s*(?<n>[\w@]+)\s*\)|(?<n>\d+))", RegexOptions.IgnoreCase | RegexOptions.RightToLeft)).Success)
            {
                int end = ScopeEnd(sql, m.Index + m.Length);
                sql = sql.Substring(0, end) + " LIMIT " + m.Groups["n"].Value + sql.Substring(end);
                sql = sql.Substring(0, m.Index) + "SELECT" + sql.Substring(m.Index + m.Length);
            }
            return sql;
        }

        static int Closing(string sql, int open)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = open; i < sql.Length; i++)
            {
                if (sql[i] == '\'') quoted = !quoted;
                if (quoted) continue;
                if (sql[i] == '(') depth++;
                if (sql[i] == ')' && --depth == 0) return i;
            }
            return sql.Length - 1;
        }

        static int ScopeEnd(string sql, int start)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = start; i < sql.Length; i++)
            {
                if (sql[i] == '\'') quoted = !quoted;
                if (quoted) continue;
                if (sql[i] == '(') depth++;
                if (sql[i] == ')' && --depth < 0) return i;
            }
            return sql.TrimEnd().Length;
        }

        static List<string> TopLevel(string text, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(') depth++;
                if (c == ')') depth--;
                if (c == separator && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        // The expressions of the outermost SELECT's column list.
        static List<string> SelectList(string statement)
        {
            Match select = Regex.Match(statement, @"^\s*SELECT\s+(DISTINCT\s+)?", RegexOptions.IgnoreCase);
            if (!select.Success) return new List<string>();
            string rest = statement.Substring(select.Length);
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < rest.Length; i++)
            {
                char c = rest[i];
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(') depth++;
                if (c == ')') depth--;
                if (depth == 0 && Regex.IsMatch(rest.Substring(i), @"^\sFROM\b", RegexOptions.IgnoreCase))
                {
                    rest = rest.Substring(0, i);
                    break;
                }
            }
            return TopLevel(rest, ',');
        }
    }

    // Compares the DATETIME texts of a column and a value (a literal such as '2026-12-01', or a
    // parameter's) as the instants SQL Server would keep; other text compares as it is.
    [SqliteFunction(Name = "SQLDATETIME", FuncType = FunctionType.Collation)]
    class DateTimeCollation : SqliteFunction
    {
        public override int Compare(string x, string y)
        {
            DateTime a, b;
            return DateTime.TryParse(x, CultureInfo.InvariantCulture, DateTimeStyles.None, out a) && DateTime.TryParse(y, CultureInfo.InvariantCulture, DateTimeStyles.None, out b)
                ? Program.SqlDateTime(a).CompareTo(Program.SqlDateTime(b)) : string.CompareOrdinal(x, y);
        }
    }
}
