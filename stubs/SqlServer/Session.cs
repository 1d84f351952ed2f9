// Part of the SQL Server stand-in: one client connection speaking TDS 7.4, with its own PostgreSQL connection.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    class Session
    {
        const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        const ushort MORE = 0x01, ERROR = 0x02, COUNT = 0x10, ATTENTION = 0x20;
        const RegexOptions I = RegexOptions.IgnoreCase;
        // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpClient client;
        NetworkStream stream;
        NpgsqlConnection pg;
        readonly MemoryStream output = new MemoryStream();
        int packetSize = 4096;
        string loginDatabase, database, lastError;
        /// <summary>Column names as CREATE TABLE declared them (kept as column comments), by lower-case name.</summary>
        readonly Dictionary<string, string> declaredNames = new Dictionary<string, string>();

        public Session(TcpClient client)
        {
            this.client = client;
        }

        public void Run()
        {
            try
            {
                stream = client.GetStream();
                while (true)
                {
                    byte[] payload = ReadMessage(out byte type, out byte status);
                    if (payload == null) break;
                    // Status bit 0x08 is the client's reset-connection flag; SQL Server then
                    // clears the whole session state, while Reset here only returns to the login
                    // database and acknowledges the reset.
                    if ((status & 0x08) != 0 && pg != null) Reset();
                    switch (type)
                    {
                        case 0x12: Prelogin(); break;
                        case 0x10: Login7(payload); break;
                        case 0x01:
                            int start = SkipAllHeaders(payload, 0);
                            Batch(Encoding.Unicode.GetString(payload, start, payload.Length - start), null);
                            break;
                        case 0x03: Rpc(payload); break;
                        // Each batch runs to completion before the next message is read, so an
                        // attention packet gets only its acknowledging DONE and nothing is
                        // cancelled.
                        case 0x06: Done(DONE, ATTENTION, 0); break;
                        default: Done(DONE, 0, 0); break;
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                pg?.Dispose();
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header)) return null;
                if (message.Length == 0) { type = header[0]; status = header[1]; }
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(body)) return null;
                message.Write(body);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            return true;
        }

        /// <summary>Sends what the tokens wrote as tabular-result packets of the agreed size.</summary>
        void Flush()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int pos = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(packetSize - 8, data.Length - pos);
                bool last = pos + n >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, packetId++, 0 });
                stream.Write(data, pos, n);
                pos += n;
            } while (pos < data.Length);
        }

        void Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data
            byte[] options = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF };
            output.Write(options);
            output.Write(new byte[] { 16, 0, 0x0F, 0xA0, 0, 0, 0x02, 0, 0, 0, 0, 0, 0 });
        }

        void Login7(byte[] login)
        {
            // Only the packet size and database name are read from the LOGIN7 record; user name
            // and password are never checked, whereas SQL Server authenticates the login.
            packetSize = (int)BitConverter.ToUInt32(login, 8);
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string db = length > 0 ? Encoding.Unicode.GetString(login, offset, length * 2) : "master";
            string error = Login(db);
            if (error != null)
            {
                Error(4060, error);
                Done(DONE, ERROR, 0);
                return;
            }
            EnvChange(1, Bytes(db), Bytes("master"));
            EnvChange(7, Collation, new byte[0]);
            EnvChange(4, Bytes(packetSize.ToString()), Bytes(packetSize.ToString()));
            var ack = new MemoryStream();
            ack.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
            ack.Write(Bytes("Microsoft SQL Server"));
            ack.Write(new byte[] { 16, 0, 0x0F, 0xA0 });
            Token(0xAD, ack.ToArray());
            Done(DONE, 0, 0);
        }

        /// <summary>Opens the PostgreSQL side in the given database; returns why not, or null.</summary>
        public string Login(string db)
        {
            pg = new NpgsqlConnection(Program.PostgresConnectionString);
            pg.Open();
            loginDatabase = db;
            using (var reader = new NpgsqlCommand("select description from pg_description where objsubid > 0", pg).ExecuteReader())
                while (reader.Read()) declaredNames[reader.GetString(0).ToLowerInvariant()] = reader.GetString(0);
            return Use(db) == null ? null : "Cannot open database \"" + db + "\" requested by the login. The login failed.";
        }

        /// <summary>A pooled connection handed out again starts over in its login database.</summary>
        void Reset()
        {
            Use(loginDatabase);
            EnvChange(18, new byte[0], new byte[0]);
        }

        /// <summary>
        /// A database here is a PostgreSQL schema with the lower-cased name, selected through
        /// search_path, so CREATE DATABASE and USE work on schemas of one PostgreSQL database.
        /// </summary>
        string Use(string db)
        {
            string schema = Schema(db);
            var exists = new NpgsqlCommand("select count(*) from pg_namespace where nspname = @schema", pg);
            exists.Parameters.AddWithValue("schema", schema);
            if ((long)exists.ExecuteScalar() == 0) return "Database '" + db + "' does not exist. Make sure that the name is entered correctly.";
            new NpgsqlCommand("set search_path to " + schema, pg).ExecuteNonQuery();
            database = db;
            return null;
        }

        static string Schema(string db)
        {
            if (!Regex.IsMatch(db, @"^\w+$")) throw new ArgumentException("Invalid database name '" + db + "'.");
            return db.ToLowerInvariant();
        }

        /// <summary>Runs a T-SQL script as a batch; returns the first error, or null.</summary>
        public string RunScript(string sql)
        {
            Batch(sql, null);
            output.SetLength(0);
            return lastError;
        }

        /// <summary>Runs each statement of the batch; an RPC (parameters given) ends with DONEPROC.</summary>
        void Batch(string sql, Dictionary<string, string> parameters)
        {
            byte done = parameters == null ? DONE : DONEINPROC;
            ushort status = 0;
            lastError = null;
            foreach (string statement in Translator.Split(sql))
            {
                try
                {
                    string text = parameters == null ? statement.Trim()
                        : Translator.MapCode(statement.Trim(), code => Regex.Replace(code, @"@\w+", m => parameters.TryGetValue(m.Value, out string value) ? value : m.Value));
                    Execute(text, done);
                }
                catch (Exception e)
                {
                    lastError = (e as PostgresException)?.MessageText ?? e.Message;
                    // Every failure is sent as error 50000 at severity 16 with the PostgreSQL
                    // message, and the batch stops at its first failing statement; SQL Server uses
                    // a number per error and continues after many statement-level errors.
                    Error(50000, lastError);
                    status = ERROR;
                    break;
                }
            }
            if (parameters == null) Done(DONE, status, 0);
            else
            {
                output.WriteByte(0x79);
                output.Write(BitConverter.GetBytes(0));
                Done(DONEPROC, status, 0);
            }
        }

        void Execute(string text, byte done)
        {
            Match m;
            if ((m = Regex.Match(text, @"^use\s+\[?(\w+)\]?$", I)).Success)
            {
                string old = database, error = Use(m.Groups[1].Value);
                if (error != null) throw new Exception(error);
                EnvChange(1, Bytes(database), Bytes(old));
                Done(done, MORE, 0);
                return;
            }
            if ((m = Regex.Match(text, @"^create\s+database\s+\[?(\w+)\]?$", I)).Success)
            {
                new NpgsqlCommand("create schema " + Schema(m.Groups[1].Value), pg).ExecuteNonQuery();
                Done(done, MORE, 0);
                return;
            }
            if ((m = Regex.Match(text, @"^(exec(ute)?\s+)?sp_(addlinkedserver|dropserver)\b", I)).Success)
            {
                bool add = m.Groups[3].Value.ToLowerInvariant() == "addlinkedserver";
                var arguments = Translator.ProcedureArguments(text);
                var command = new NpgsqlCommand(add ? "insert into sys.servers(name, product, provider, data_source) values (@server, @srvproduct, @provider, @datasrc)"
                    : "delete from sys.servers where lower(name) = lower(@server)", pg);
                string server = add ? arguments.GetValueOrDefault("server") : Regex.Match(text, "'((?:[^']|'')*)'").Groups[1].Value.Replace("''", "'");
                command.Parameters.AddWithValue("server", server);
                foreach (string name in new[] { "srvproduct", "provider", "datasrc" })
                    command.Parameters.AddWithValue(name, (object)arguments.GetValueOrDefault(name) ?? DBNull.Value);
                Done(done, MORE | COUNT, command.ExecuteNonQuery());
                return;
            }
            using (var command = new NpgsqlCommand(Translator.Translate(text, CheckLinkedServer), pg))
            using (var reader = command.ExecuteReader())
            {
                if (reader.FieldCount > 0) Done(done, MORE | COUNT, Results(reader, Translator.Spellings(text)));
                else Done(done, (ushort)(reader.RecordsAffected >= 0 ? MORE | COUNT : MORE), Math.Max(0, reader.RecordsAffected));
            }
            string[] table = Translator.TableColumns(text);
            for (int i = 1; table != null && i < table.Length; i++)
            {
                new NpgsqlCommand("comment on column " + table[0] + "." + table[i] + " is '" + table[i] + "'", pg).ExecuteNonQuery();
                declaredNames[table[i].ToLowerInvariant()] = table[i];
            }
        }

        /// <summary>A four-part name reaches the other databases of this server through a linked server that points here.</summary>
        void CheckLinkedServer(string name)
        {
            // Linked servers are only rows of a sys.servers table on the PostgreSQL side, and a
            // four-part query runs locally rather than on a remote server; it is accepted only
            // when the row's port (1433 if none is given, 1500 for a data source "HOST,1500")
            // equals this server's port.
            var command = new NpgsqlCommand("select data_source from sys.servers where lower(name) = lower(@name)", pg);
            command.Parameters.AddWithValue("name", name);
            string source = command.ExecuteScalar() as string;
            if (source == null) throw new Exception("Could not find server '" + name + "' in sys.servers.");
            string port = source.Contains(',') ? source.Substring(source.LastIndexOf(',') + 1).Trim() : "1433";
            if (port != Program.Port.ToString()) throw new Exception("The linked server '" + name + "' (" + source + ") is not this server.");
        }

        /// <summary>
        /// Every RPC is treated like sp_executesql: the procedure name is skipped, the first value
        /// becomes the statement, the second (the declarations) is dropped, and the rest are pasted
        /// into the text as literals instead of being bound.
        /// </summary>
        void Rpc(byte[] p)
        {
            int pos = SkipAllHeaders(p, 0);
            int nameLength = BitConverter.ToUInt16(p, pos);
            pos += 2 + (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2;
            var values = new List<KeyValuePair<string, object>>();
            while (pos < p.Length)
            {
                int length = p[pos++];
                string name = Encoding.Unicode.GetString(p, pos, length * 2);
                pos += length * 2 + 1;
                values.Add(new KeyValuePair<string, object>(name, ReadValue(p, ref pos)));
            }
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var value in values.Skip(2)) parameters[value.Key] = Literal(value.Value);
            Batch((string)values[0].Value, parameters);
        }

        static int SkipAllHeaders(byte[] p, int pos)
        {
            return pos + (int)BitConverter.ToUInt32(p, pos);
        }

        static object ReadValue(byte[] p, ref int pos)
        {
            byte type = p[pos++];
            switch (type)
            {
                case 0x26: case 0x68: case 0x6F: case 0x6D:
                    {
                        int length = p[pos + 1];
                        int at = pos + 2;
                        pos += 2 + length;
                        if (length == 0) return null;
                        if (type == 0x68) return p[at] != 0;
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(p, at) : BitConverter.ToDouble(p, at);
                        if (type == 0x6F)
                            return length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(p, at)).AddMinutes(BitConverter.ToUInt16(p, at + 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(p, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(p, at + 4) / 0.3));
                        return length == 1 ? p[at] : length == 2 ? BitConverter.ToInt16(p, at) : length == 4 ? BitConverter.ToInt32(p, at) : BitConverter.ToInt64(p, at);
                    }
                case 0x6A: case 0x6C:
                    {
                        int scale = p[pos + 2], length = p[pos + 3];
                        int at = pos + 4;
                        pos += 4 + length;
                        if (length == 0) return null;
                        decimal magnitude = (decimal)new BigInteger(p.AsSpan(at + 1, length - 1), isUnsigned: true);
                        return (p[at] == 1 ? magnitude : -magnitude) / (decimal)Math.Pow(10, scale);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = BitConverter.ToUInt16(p, pos);
                        pos += 2 + (type == 0xA5 || type == 0xAD ? 0 : 5);
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(p, pos);
                            pos += 8;
                            if (total == ulong.MaxValue) return null;
                            var chunks = new MemoryStream();
                            for (int chunk; (chunk = (int)BitConverter.ToUInt32(p, pos)) != 0; pos += chunk) chunks.Write(p, pos += 4, chunk);
                            pos += 4;
                            data = chunks.ToArray();
                        }
                        else
                        {
                            int length = BitConverter.ToUInt16(p, pos);
                            pos += 2;
                            if (length == 0xFFFF) return null;
                            data = p.AsSpan(pos, length).ToArray();
                            pos += length;
                        }
                        if (type == 0xA5 || type == 0xAD) return data;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                    }
                default:
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        static string Literal(object value)
        {
            switch (value)
            {
                case null: return "NULL";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case DateTime d: return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
                case byte[] x: return "decode('" + Convert.ToHexString(x) + "', 'hex')";
                default: return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>COLMETADATA and a ROW for each row; returns the number of rows.</summary>
        int Results(NpgsqlDataReader reader, Dictionary<string, string> spellings)
        {
            int count = reader.FieldCount;
            var kinds = new char[count];
            output.WriteByte(0x81);
            output.Write(BitConverter.GetBytes((ushort)count));
            for (int i = 0; i < count; i++)
            {
                Type type = reader.GetFieldType(i);
                // Each column goes out with a nullable type (4- or 8-byte integer, bit, datetime,
                // 8-byte float, varbinary(max), else nvarchar(max)) rather than its real type, so
                // decimals arrive as float.
                kinds[i] = type == typeof(int) || type == typeof(short) ? 'i' : type == typeof(long) ? 'l' : type == typeof(bool) ? 'b'
                    : type == typeof(DateTime) ? 'd' : type == typeof(double) || type == typeof(float) || type == typeof(decimal) ? 'f'
                    : type == typeof(byte[]) ? 'x' : 's';
                output.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
                switch (kinds[i])
                {
                    case 'i': output.Write(new byte[] { 0x26, 4 }); break;
                    case 'l': output.Write(new byte[] { 0x26, 8 }); break;
                    case 'b': output.Write(new byte[] { 0x68, 1 }); break;
                    case 'd': output.Write(new byte[] { 0x6F, 8 }); break;
                    case 'f': output.Write(new byte[] { 0x6D, 8 }); break;
                    case 'x': output.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                    default: output.Write(new byte[] { 0xE7, 0xFF, 0xFF }); output.Write(Collation); break;
                }
                // PostgreSQL folds unquoted names to lower case, so a column name is returned as
                // the statement spelled it, else as CREATE TABLE declared it, else as PostgreSQL
                // reports it.
                string name = reader.GetName(i).ToLowerInvariant();
                output.Write(Bytes(spellings.GetValueOrDefault(name) ?? declaredNames.GetValueOrDefault(name) ?? reader.GetName(i)));
            }
            int rows = 0;
            for (; reader.Read(); rows++)
            {
                output.WriteByte(0xD1);
                for (int i = 0; i < count; i++)
                {
                    object value = reader.GetValue(i);
                    bool isNull = value is DBNull;
                    switch (kinds[i])
                    {
                        case 'i': output.WriteByte((byte)(isNull ? 0 : 4)); if (!isNull) output.Write(BitConverter.GetBytes(Convert.ToInt32(value))); break;
                        case 'l': output.WriteByte((byte)(isNull ? 0 : 8)); if (!isNull) output.Write(BitConverter.GetBytes((long)value)); break;
                        case 'b': output.WriteByte((byte)(isNull ? 0 : 1)); if (!isNull) output.WriteByte((byte)((bool)value ? 1 : 0)); break;
                        case 'f': output.WriteByte((byte)(isNull ? 0 : 8)); if (!isNull) output.Write(BitConverter.GetBytes(Convert.ToDouble(value))); break;
                        case 'd':
                            output.WriteByte((byte)(isNull ? 0 : 8));
                            if (isNull) break;
                            DateTime d = (DateTime)value;
                            // SQL Server would round 23:59:59.999 up to the next day; here the
                            // count of three-hundredths of a second is capped at 25919999, because
                            // 86399.999 × 300 rounds to 25920000.
                            long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                            output.Write(BitConverter.GetBytes((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays));
                            output.Write(BitConverter.GetBytes((uint)Math.Min(ticks, 25919999)));
                            break;
                        default:
                            if (isNull) { output.Write(BitConverter.GetBytes(ulong.MaxValue)); break; }
                            byte[] data = kinds[i] == 'x' ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                            output.Write(BitConverter.GetBytes((ulong)data.Length));
                            if (data.Length > 0) { output.Write(BitConverter.GetBytes(data.Length)); output.Write(data); }
                            output.Write(BitConverter.GetBytes(0));
                            break;
                    }
                }
            }
            return rows;
        }

        /// <summary>B_VARCHAR: a length in characters, then UTF-16.</summary>
        static byte[] Bytes(string text)
        {
            return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
        }

        void Token(byte token, byte[] body)
        {
            output.WriteByte(token);
            output.Write(BitConverter.GetBytes((ushort)body.Length));
            output.Write(body);
        }

        /// <summary>ENVCHANGE; the values are written as given (B_VARCHAR or B_VARBYTE).</summary>
        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            if (type == 7 || type == 18)
            {
                newValue = new[] { (byte)newValue.Length }.Concat(newValue).ToArray();
                oldValue = new[] { (byte)oldValue.Length }.Concat(oldValue).ToArray();
            }
            Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());
        }

        void Error(int number, string message)
        {
            var body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number));
            body.Write(new byte[] { 1, 16 });
            body.Write(BitConverter.GetBytes((ushort)message.Length));
            body.Write(Encoding.Unicode.GetBytes(message));
            body.Write(Bytes("SqlServerStandIn"));
            body.Write(Bytes(""));
            body.Write(BitConverter.GetBytes(1));
            Token(0xAA, body.ToArray());
        }

        void Done(byte token, ushort status, long rows)
        {
            output.WriteByte(token);
            output.Write(BitConverter.GetBytes(status));
            output.Write(BitConverter.GetBytes((ushort)0));
            output.Write(BitConverter.GetBytes(rows));
        }
    }
}
