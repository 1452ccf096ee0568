// Stands in for Microsoft SQL Server: one client connection (login, SQL batches, RPC, transaction
// requests), each statement handed to MariaDB on one backend connection per client connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// Serves one TDS client connection. Run reads each message in turn: prelogin and login are
    /// answered here, with an NTLM exchange for integrated logins. The MariaDB connection is opened
    /// once login finishes, and batches, RPC calls and transaction requests go to an Executor over
    /// it. Every reply token is gathered in one TdsWriter and sent as one message. Unlike SQL
    /// Server, this code never checks a password and always answers that encryption is not
    /// supported. Each request runs to the end before the next message is read, so an attention
    /// message cancels nothing and only gets a DONE token with the attention bit.
    /// </summary>
    public class RpcParam
    {
        public string Name;
        public bool Output;
        public TdsType Type;
        public object Value;
    }

    public class Session
    {
        readonly TcpClient mclient;
        readonly TdsStream mts;
        MySqlConnection mdb;
        string mstrLoginDb = "master", mstrLogin = "sa";
        public string CurrentDb = "master";
        public bool NoCount, FmtOnly, Browse;
        long mlngTxn;
        int mintNextHandle = 1;
        readonly Dictionary<int, string[]> mdicPrepared = new Dictionary<int, string[]>();
        static long slngTxnSeq;

        public Session(TcpClient c) { mclient = c; mts = new TdsStream(c.GetStream()); }

        public string Login => mstrLogin;

        #region loop
        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] msg = mts.Read(out byte type, out bool reset);
                    if (reset) ResetConnection();
                    if (type == 0x01 || type == 0x03 || type == 0x0E) Reconnect();
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login7(msg); break;
                        case 0x11: SspiContinue(msg); break;
                        case 0x01: Batch(msg, reset); break;
                        case 0x03: Rpc(msg, reset); break;
                        case 0x0E: TransactionRequest(msg, reset); break;
                        case 0x06:
                        {
                            var w = new TdsWriter(); w.Done(0xFD, TdsWriter.DONE_ATTN, 0, 0); mts.Write(4, w.ToArray());
                            break;
                        }
                        default: throw new InvalidDataException("TDS packet type " + type);
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (Exception e) { Program.Log("session ended: " + e); }
            finally
            {
                try { mdb?.Dispose(); } catch { }
                mclient.Dispose();
            }
        }

        /// <summary>Opens the backend connection again when MariaDB dropped it (the client's
        /// connection then starts anew in its current database).</summary>
        void Reconnect()
        {
            if (mdb == null || mdb.State == ConnectionState.Open) return;
            try
            {
                mdb.Dispose();
                mdb = new MySqlConnection(Program.BackendConnectionString(null));
                mdb.Open();
                Exec("SET sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'");
                UseDatabase(CurrentDb);
                mlngTxn = 0;
            }
            catch (Exception e) { Program.Log("reconnect: " + e.Message); }
        }

        /// <summary>
        /// A reset here only rolls back an open transaction, goes back to the login database and
        /// clears NoCount, FmtOnly and Browse. SQL Server's connection reset also clears other
        /// session state, such as temporary tables and SET options.
        /// </summary>
        void ResetConnection()
        {
            try
            {
                if (mlngTxn != 0) { Exec("ROLLBACK"); mlngTxn = 0; }
                UseDatabase(mstrLoginDb);
                NoCount = FmtOnly = Browse = false;
            }
            catch (Exception e) { Program.Log("reset: " + e.Message); }
        }
        #endregion

        #region login
        void PreLogin()
        {
            var w = new TdsWriter();
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then the data.
            byte[][] data = { new byte[] { 10, 50, 0x06, 0x40, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.Byte((byte)i); w.Byte((byte)(off >> 8)); w.Byte((byte)off); w.Byte(0); w.Byte((byte)data[i].Length);
                off += data[i].Length;
            }
            w.Byte(0xFF);
            foreach (var d in data) w.Bytes(d);
            mts.Write(4, w.ToArray());
        }

        void Login7(byte[] msg)
        {
            var r = new TdsReader(msg);
            Func<int, string> field = pos =>
            {
                r.Pos = pos; int o = r.UShort(), n = r.UShort();
                return n == 0 ? "" : Encoding.Unicode.GetString(msg, o, n * 2);
            };
            r.Pos = 8; int packetSize = r.Int();
            r.Pos = 25; bool integrated = (msg[25] & 0x80) != 0;
            string user = field(40);
            string db = field(68);
            r.Pos = 78; int sspiOff = r.UShort(), sspiLen = r.UShort();
            if (packetSize >= 512 && packetSize <= 32767) mts.PacketSize = packetSize;
            mstrLogin = integrated ? "" : user;
            if (!string.IsNullOrEmpty(db)) mstrLoginDb = db;
            if (integrated && sspiLen > 0)
            {
                byte[] token = new byte[sspiLen];
                Array.Copy(msg, sspiOff, token, 0, sspiLen);
                byte[] answer = Ntlm.Challenge(token);
                if (answer != null)
                {
                    var w = new TdsWriter(); w.Byte(0xED); w.UShort(answer.Length); w.Bytes(answer);
                    mts.Write(4, w.ToArray());
                    return;
                }
            }
            FinishLogin();
        }

        void SspiContinue(byte[] msg)
        {
            string who = Ntlm.UserOf(msg);
            if (who != null) mstrLogin = who;
            FinishLogin();
        }

        void FinishLogin()
        {
            var w = new TdsWriter();
            try
            {
                mdb = new MySqlConnection(Program.BackendConnectionString(null));
                mdb.Open();
                Exec("SET sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'");
                if (!DatabaseExists(mstrLoginDb))
                {
                    w.Message(true, 4060, 1, 11, "Cannot open database \"" + mstrLoginDb + "\" requested by the login. The login failed.", Program.ServerName, "", 1);
                    w.Message(true, 18456, 1, 14, "Login failed for user '" + mstrLogin + "'.", Program.ServerName, "", 1);
                    w.Done(0xFD, TdsWriter.DONE_ERROR, 0, 0);
                    mts.Write(4, w.ToArray());
                    throw new EndOfStreamException();
                }
                Exec("USE `" + mstrLoginDb + "`");
                // any login is accepted, so every login that connected exists as a server login
                Exec("INSERT IGNORE INTO sqlserver_sys.logins (name) VALUES (@n)", ("@n", mstrLogin));
                CurrentDb = mstrLoginDb;
            }
            catch (MySqlException e)
            {
                w.Message(true, 18456, 1, 14, "Login failed for user '" + mstrLogin + "'. " + e.Message, Program.ServerName, "", 1);
                w.Done(0xFD, TdsWriter.DONE_ERROR, 0, 0);
                mts.Write(4, w.ToArray());
                throw new EndOfStreamException();
            }
            w.EnvChange(1, CurrentDb, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + CurrentDb + "'.", Program.ServerName, "", 1);
            w.EnvChangeBytes(7, TdsType.DefaultCollation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.", Program.ServerName, "", 1);
            w.EnvChange(4, mts.PacketSize.ToString(), "4096");
            // LOGINACK: interface, TDS 7.4, program name, program version
            var t = new TdsWriter();
            t.Byte(1); t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); t.BVarChar("Microsoft SQL Server");
            string[] v = Program.Version.Split('.');
            int part(int i) => v.Length > i && int.TryParse(v[i], out int n) ? n : 0;
            t.Byte((byte)part(0)); t.Byte((byte)part(1)); t.Byte((byte)(part(2) >> 8)); t.Byte((byte)part(2));
            w.Byte(0xAD); w.UShort(t.Length); w.Bytes(t.ToArray());
            w.Done(0xFD, 0, 0, 0);
            mts.Write(4, w.ToArray());
            Program.Log("login " + mstrLogin + " db " + CurrentDb);
        }
        #endregion

        #region backend helpers
        public bool DatabaseExists(string db)
        {
            using var c = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @d", mdb);
            c.Parameters.AddWithValue("@d", db);
            return Convert.ToInt32(c.ExecuteScalar()) > 0;
        }

        public int Exec(string sql, params (string, object)[] args)
        {
            using var c = new MySqlCommand(sql, mdb);
            foreach (var a in args) c.Parameters.AddWithValue(a.Item1, a.Item2 ?? DBNull.Value);
            return c.ExecuteNonQuery();
        }

        public object Scalar(string sql, params (string, object)[] args)
        {
            using var c = new MySqlCommand(sql, mdb);
            foreach (var a in args) c.Parameters.AddWithValue(a.Item1, a.Item2 ?? DBNull.Value);
            return c.ExecuteScalar();
        }

        public void UseDatabase(string db)
        {
            Exec("USE `" + db.Replace("`", "``") + "`");
            CurrentDb = db;
        }
        #endregion

        #region requests
        static int SkipHeaders(byte[] msg)
        {
            int total = BitConverter.ToInt32(msg, 0);
            return total >= 4 && total < msg.Length ? total : 0;
        }

        void Batch(byte[] msg, bool reset)
        {
            int p = SkipHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, p, msg.Length - p);
            var w = new TdsWriter();
            if (reset) w.EnvChangeBytes(18, new byte[0], new byte[0]);
            var ctx = new Executor(this, mdb, w, false);
            ctx.RunBatch(sql, new List<RpcParam>());
            ctx.Finish();
            mts.Write(4, w.ToArray());
        }

        void Rpc(byte[] msg, bool reset)
        {
            var r = new TdsReader(msg, SkipHeaders(msg));
            var w = new TdsWriter();
            if (reset) w.EnvChangeBytes(18, new byte[0], new byte[0]);
            var ctx = new Executor(this, mdb, w, true);
            while (!r.End)
            {
                int n = r.UShort();
                string proc;
                if (n == 0xFFFF)
                {
                    int id = r.UShort();
                    proc = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_id" + id };
                }
                else proc = r.Chars(n);
                r.UShort(); // option flags
                var ps = new List<RpcParam>();
                while (!r.End && msg[r.Pos] != 0xFF && msg[r.Pos] != 0x80)
                {
                    var prm = new RpcParam { Name = r.BVarChar() };
                    prm.Output = (r.Byte() & 1) != 0;
                    prm.Type = TdsType.Read(r);
                    prm.Value = prm.Type.ReadValue(r);
                    ps.Add(prm);
                }
                if (!r.End) r.Byte();
                Program.Trace("RPC " + proc + " " + string.Join(", ", ps.Select(x => x.Name + "=" + Show(x.Value))));
                ctx.RunRpc(proc, ps);
            }
            ctx.Finish();
            mts.Write(4, w.ToArray());
        }

        static string Show(object v) => v is byte[] b ? "0x" + Convert.ToHexString(b.Take(16).ToArray()) : v is string s && s.Length > 200 ? s.Substring(0, 200) + "..." : Convert.ToString(v);

        public int NewHandle(string decl, string stmt) { int h = mintNextHandle++; mdicPrepared[h] = new[] { decl, stmt }; return h; }
        public string[] Prepared(int h) => mdicPrepared.TryGetValue(h, out var s) ? s : null;
        public void Unprepare(int h) => mdicPrepared.Remove(h);

        void TransactionRequest(byte[] msg, bool reset)
        {
            var r = new TdsReader(msg, SkipHeaders(msg));
            int kind = r.UShort();
            var w = new TdsWriter();
            if (reset) w.EnvChangeBytes(18, new byte[0], new byte[0]);
            try
            {
                switch (kind)
                {
                    case 5: // begin
                    {
                        int iso = r.Byte();
                        // TDS isolation value 0 (keep the current level) and 5 (snapshot) both
                        // become READ COMMITTED here. SQL Server keeps the current level for 0 and
                        // runs SNAPSHOT for 5.
                        string lvl = iso switch { 1 => "READ UNCOMMITTED", 3 => "REPEATABLE READ", 4 => "SERIALIZABLE", _ => "READ COMMITTED" };
                        Exec("SET TRANSACTION ISOLATION LEVEL " + lvl);
                        Exec("START TRANSACTION");
                        mlngTxn = System.Threading.Interlocked.Increment(ref slngTxnSeq);
                        w.EnvChangeBytes(8, BitConverter.GetBytes(mlngTxn), new byte[0]);
                        break;
                    }
                    case 7: // commit
                    case 8: // rollback
                    {
                        // Only the transaction name is read. The flag by which a commit or
                        // rollback request asks to begin a new transaction is ignored, whereas SQL
                        // Server then starts that transaction.
                        string name = r.End ? "" : r.BVarChar();
                        if (kind == 8 && name != "") { Exec("ROLLBACK TO SAVEPOINT `" + name + "`"); break; }
                        Exec(kind == 7 ? "COMMIT" : "ROLLBACK");
                        w.EnvChangeBytes((byte)(kind == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(mlngTxn));
                        mlngTxn = 0;
                        break;
                    }
                    case 9: // save
                        Exec("SAVEPOINT `" + r.BVarChar() + "`");
                        break;
                    default:
                        // Other transaction manager requests, such as getting the DTC address or
                        // propagating or promoting a transaction, fail here, while SQL Server
                        // serves them.
                        throw new NotSupportedException("transaction request " + kind);
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                Errors.Write(w, e, "");
                w.Done(0xFD, TdsWriter.DONE_ERROR, 0, 0);
            }
            mts.Write(4, w.ToArray());
        }
        #endregion
    }

    /// <summary>The NTLM part of an SSPI login: the challenge for the client's NEGOTIATE message,
    /// and the user name from its AUTHENTICATE message. Any user is accepted.</summary>
    public static class Ntlm
    {
        static readonly byte[] Sig = Encoding.ASCII.GetBytes("NTLMSSP\0");
        static readonly byte[] NtlmOid = { 0x06, 0x0A, 0x2B, 0x06, 0x01, 0x04, 0x01, 0x82, 0x37, 0x02, 0x02, 0x0A };

        static int Find(byte[] b)
        {
            for (int i = 0; i + 12 <= b.Length; i++)
                if (b.AsSpan(i, 8).SequenceEqual(Sig)) return i;
            return -1;
        }

        public static byte[] Challenge(byte[] token)
        {
            int i = Find(token);
            if (i < 0 || BitConverter.ToInt32(token, i + 8) != 1) return null;
            uint flags = BitConverter.ToUInt32(token, i + 12);
            byte[] ch = Build(flags);
            if (i == 0) return ch;
            // SPNEGO: negTokenResp { negState accept-incomplete, supportedMech NTLM, responseToken }
            var inner = Concat(Tlv(0xA0, new byte[] { 0x0A, 0x01, 0x01 }), Tlv(0xA1, NtlmOid), Tlv(0xA2, Tlv(0x04, ch)));
            return Tlv(0xA1, Tlv(0x30, inner));
        }

        static byte[] Build(uint clientFlags)
        {
            uint flags = (clientFlags & 0xE2088235u) | 0x00810201u; // client's options + UNICODE, NTLM, TARGET_INFO, TYPE_DOMAIN
            byte[] target = Encoding.Unicode.GetBytes("NORDETRA");
            var info = new MemoryStream();
            void av(int id, byte[] v) { info.Write(BitConverter.GetBytes((ushort)id)); info.Write(BitConverter.GetBytes((ushort)v.Length)); info.Write(v); }
            av(2, target); av(1, Encoding.Unicode.GetBytes("SQLSERVER")); av(4, Encoding.Unicode.GetBytes("nordetra.local"));
            av(3, Encoding.Unicode.GetBytes("sqlserver.nordetra.local")); av(7, BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc())); av(0, new byte[0]);
            byte[] ti = info.ToArray();
            var m = new MemoryStream();
            m.Write(Sig); m.Write(BitConverter.GetBytes(2));
            int off = 56;
            m.Write(BitConverter.GetBytes((ushort)target.Length)); m.Write(BitConverter.GetBytes((ushort)target.Length)); m.Write(BitConverter.GetBytes(off));
            m.Write(BitConverter.GetBytes(flags));
            var challenge = new byte[8]; new Random().NextBytes(challenge); m.Write(challenge);
            m.Write(new byte[8]);
            m.Write(BitConverter.GetBytes((ushort)ti.Length)); m.Write(BitConverter.GetBytes((ushort)ti.Length)); m.Write(BitConverter.GetBytes(off + target.Length));
            m.Write(new byte[] { 6, 1, 0xB1, 0x1D, 0, 0, 0, 0x0F });
            m.Write(target); m.Write(ti);
            return m.ToArray();
        }

        public static string UserOf(byte[] msg)
        {
            int i = Find(msg);
            if (i < 0 || BitConverter.ToInt32(msg, i + 8) != 3) return null;
            bool unicode = (BitConverter.ToUInt32(msg, i + 60) & 1) != 0;
            string f(int pos)
            {
                int len = BitConverter.ToUInt16(msg, i + pos), off = BitConverter.ToInt32(msg, i + pos + 4);
                if (i + off + len > msg.Length) return "";
                return unicode ? Encoding.Unicode.GetString(msg, i + off, len) : Encoding.ASCII.GetString(msg, i + off, len);
            }
            string dom = f(28), user = f(36);
            return dom == "" ? user : dom + "\\" + user;
        }

        static byte[] Concat(params byte[][] parts) => parts.SelectMany(x => x).ToArray();
        static byte[] Tlv(byte tag, byte[] v)
        {
            byte[] len = v.Length < 128 ? new[] { (byte)v.Length } : v.Length < 256 ? new byte[] { 0x81, (byte)v.Length } : new byte[] { 0x82, (byte)(v.Length >> 8), (byte)v.Length };
            return Concat(new[] { tag }, len, v);
        }
    }
}
