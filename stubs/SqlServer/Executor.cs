// Stands in for Microsoft SQL Server: runs one request (batch or RPC) against MariaDB and writes the
// TDS tokens SqlClient reads (COLMETADATA, ROW, DONE*, RETURNSTATUS, RETURNVALUE, ERROR).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServer
{
    public class SqlServerError : Exception
    {
        public int Number;
        public SqlServerError(int number, string message) : base(message) { Number = number; }
    }

    public class Executor
    {
        readonly Session ms;
        readonly MySqlConnection mdb;
        readonly TdsWriter mw;
        readonly bool mrpc;
        int mintLastDone = -1, mintLastStatus;
        bool mblnInProc;
        string mstrLastSql = "";

        public Executor(Session s, MySqlConnection db, TdsWriter w, bool rpc) { ms = s; mdb = db; mw = w; mrpc = rpc; }

        #region DONE tokens
        void Done(int status, int curCmd, long rows)
        {
            byte tok = mblnInProc ? (byte)0xFF : (byte)0xFD;
            mintLastDone = mw.Length + 1; mintLastStatus = status | TdsWriter.DONE_MORE;
            mw.Done(tok, mintLastStatus, curCmd, rows);
        }
        void DoneProc(int status)
        {
            mintLastDone = mw.Length + 1; mintLastStatus = status | TdsWriter.DONE_MORE;
            mw.Done(0xFE, mintLastStatus, 0xE0, 0);
        }
        // Like SQL Server, only SELECT, INSERT, UPDATE, DELETE and EXEC report a row count.
        void DoneCount(int curCmd, long rows) =>
            Done(ms.NoCount || rows < 0 || !(curCmd == 0xC1 || curCmd == 0xC3 || curCmd == 0xC4 || curCmd == 0xC5 || curCmd == 0xE0) ? 0 : TdsWriter.DONE_COUNT, curCmd, Math.Max(0, rows));

        public void Finish()
        {
            if (mintLastDone < 0) { mw.Done(0xFD, 0, 0, 0); return; }
            mw.PatchUShort(mintLastDone, mintLastStatus & ~TdsWriter.DONE_MORE);
        }

        void Error(Exception e)
        {
            Errors.Write(mw, e, mstrLastSql);
            Done(TdsWriter.DONE_ERROR, 0, 0);
        }
        #endregion

        #region batches
        static HashSet<string> StringVars(IEnumerable<RpcParam> ps) => new HashSet<string>(ps.Where(p =>
            p.Type.Type == TdsType.NVARCHAR || p.Type.Type == TdsType.BIGVARCHAR || p.Type.Type == TdsType.NCHAR ||
            p.Type.Type == TdsType.BIGCHAR || p.Type.Type == TdsType.NTEXT || p.Type.Type == TdsType.TEXT).Select(p => p.Name.ToLowerInvariant()));

        /// <summary>Runs a T-SQL batch; false when a statement failed (the rest is skipped).</summary>
        public bool RunBatch(string sql, List<RpcParam> ps)
        {
            Program.Trace("SQL " + sql);
            List<Stmt> stmts;
            try { stmts = Rewriter.Translate(sql, ms, StringVars(ps)); }
            catch (Exception e) { Error(new SqlServerError(102, "Incorrect syntax: " + e.Message)); return false; }
            // Any failing statement ends the whole batch here. In SQL Server, errors such as key
            // or constraint violations end only that statement, and the statements after it still
            // run.
            foreach (var st in stmts)
            {
                try { Statement(st, ps); }
                catch (Exception e) { Error(e); return false; }
            }
            return true;
        }

        void Statement(Stmt st, List<RpcParam> ps)
        {
            switch (st.Kind)
            {
                case "noop": Done(0, 0xC6, 0); return;
                case "nocount": ms.NoCount = st.On; Done(0, 0xC7, 0); return;
                case "fmtonly": ms.FmtOnly = st.On; Done(0, 0xC7, 0); return;
                case "browse": ms.Browse = st.On; Done(0, 0xC7, 0); return;
                case "use":
                {
                    if (!ms.DatabaseExists(st.Arg)) throw new SqlServerError(911, "Database '" + st.Arg + "' does not exist. Make sure that the name is entered correctly.");
                    string old = ms.CurrentDb;
                    ms.UseDatabase(st.Arg);
                    mw.EnvChange(1, st.Arg, old);
                    mw.Message(false, 5701, 1, 0, "Changed database context to '" + st.Arg + "'.", Program.ServerName, "", 1);
                    Done(0, 0xC6, 0);
                    return;
                }
                case "createdb":
                    if (ms.DatabaseExists(st.Arg)) throw new SqlServerError(1801, "Database '" + st.Arg + "' already exists. Choose a different database name.");
                    ms.Exec("CREATE DATABASE `" + st.Arg.Replace("`", "``") + "`");
                    Done(0, 0xC6, 0);
                    return;
                case "login":
                    // INSERT IGNORE keeps an existing login without complaint, where SQL Server
                    // raises an error for a login name that is already in use.
                    ms.Exec("INSERT IGNORE INTO sqlserver_sys.logins (name) VALUES (@n)", ("@n", st.Arg));
                    Done(0, 0xC6, 0);
                    return;
                case "adduser":
                    AddUser(st.Arg, st.Arg2);
                    Done(0, 0xC6, 0);
                    return;
                case "dropuser":
                    // Dropping a user or login that does not exist deletes nothing and raises no
                    // error, unlike SQL Server, which reports an error for an unknown user or
                    // login.
                    if (st.Arg2 == "LOGIN") ms.Exec("DELETE FROM sqlserver_sys.logins WHERE name = @n", ("@n", st.Arg));
                    else ms.Exec("DELETE FROM sqlserver_sys.principals WHERE db = @d AND name = @n", ("@d", ms.CurrentDb), ("@n", st.Arg));
                    Done(0, 0xC6, 0);
                    return;
                case "execstr":
                {
                    var text = Convert.ToString(Query1(st.Sql, ps));
                    if (!RunBatch(text, ps)) throw new Handled();
                    return;
                }
                case "exec":
                    CallProc(st.Arg, st.Args, ps, null, st.RetVar);
                    return;
                default:
                    Query(st.Sql, ps, st.NoResult, st.CurCmd);
                    return;
            }
        }

        class Handled : Exception { }

        MySqlCommand Command(string sql, List<RpcParam> ps)
        {
            mstrLastSql = sql;
            Program.Trace("  -> " + sql);
            var c = new MySqlCommand(sql, mdb);
            if (ps != null)
                foreach (var p in ps)
                    if (!p.Output && p.Name.StartsWith("@") && sql.IndexOf(p.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                        c.Parameters.AddWithValue(p.Name, Backend(p.Value));
            return c;
        }

        static object Backend(object v) => v is Guid g ? g.ToString() : v ?? DBNull.Value;

        object Query1(string sql, List<RpcParam> ps)
        {
            using var c = Command(sql, ps);
            return c.ExecuteScalar();
        }

        void Query(string sql, List<RpcParam> ps, bool noResult, int curCmd)
        {
            using var c = Command(sql, ps);
            using var rd = c.ExecuteReader();
            bool sets = false;
            do
            {
                if (rd.FieldCount > 0 && !noResult) { ResultSet(rd); sets = true; }
                else while (rd.Read()) { }
            } while (rd.NextResult());
            if (!sets) DoneCount(curCmd, rd.RecordsAffected);
        }
        #endregion

        #region result sets
        static TdsType Map(System.Data.Common.DbColumn c)
        {
            Type t = c.DataType;
            string dt = (c.DataTypeName ?? "").ToUpperInvariant();
            int size = c.ColumnSize ?? 0;
            if (t == typeof(bool) || (dt == "BIT" && size <= 1)) return new TdsType { Type = TdsType.BITN, MaxLen = 1 };
            if (t == typeof(byte)) return TdsType.Int(1);
            if (t == typeof(sbyte) || t == typeof(short)) return TdsType.Int(2);
            if (t == typeof(ushort) || t == typeof(int)) return TdsType.Int(4);
            if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) return TdsType.Int(8);
            if (t == typeof(decimal))
            {
                byte p = (byte)Math.Clamp(c.NumericPrecision ?? 38, 1, 38), sc = (byte)Math.Clamp(c.NumericScale ?? 0, 0, 38);
                if (sc > p) p = 38;
                return new TdsType { Type = TdsType.DECIMALN, MaxLen = 17, Precision = p, Scale = sc };
            }
            if (t == typeof(float)) return new TdsType { Type = TdsType.FLTN, MaxLen = 4 };
            if (t == typeof(double)) return new TdsType { Type = TdsType.FLTN, MaxLen = 8 };
            if (t == typeof(DateTime) || t == typeof(DateTimeOffset)) return new TdsType { Type = TdsType.DATETIMN, MaxLen = 8 };
            if (t == typeof(Guid)) return new TdsType { Type = TdsType.GUID, MaxLen = 16 };
            if (t == typeof(byte[]))
            {
                if (dt == "BINARY" && size == 8) return new TdsType { Type = TdsType.BIGBINARY, MaxLen = 8 };
                return TdsType.VarBinary(dt.Contains("BLOB") ? int.MaxValue : size);
            }
            if (t == typeof(string)) return TdsType.NVarChar(dt.Contains("TEXT") || dt == "JSON" ? int.MaxValue : size);
            return TdsType.NVarChar(4000);
        }

        void ResultSet(MySqlDataReader rd)
        {
            var cols = rd.GetColumnSchema();
            var types = cols.Select(c => (c.AllowDBNull ?? true) ? Map(c) : Map(c).NotNull()).ToArray();
            mw.Byte(0x81); mw.UShort(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                int flags = (c.AllowDBNull ?? true) ? 1 : 0;
                if (!string.IsNullOrEmpty(c.BaseTableName)) flags |= 0x08; // updatable (SqlClient reads (flags & 0x0b) >> 2)
                if (c.IsAutoIncrement == true) flags |= 0x10;
                mw.Int(0); mw.UShort(flags);
                types[i].Write(mw);
                mw.BVarChar(c.ColumnName);
            }
            if (ms.Browse)
            {
                var tables = cols.Select(c => c.BaseTableName).Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                var tw = new TdsWriter();
                foreach (var t in tables) { tw.Byte(1); tw.UsVarChar(t); }
                mw.Byte(0xA4); mw.UShort(tw.Length); mw.Bytes(tw.ToArray());
                var ci = new TdsWriter();
                for (int i = 0; i < cols.Count; i++)
                {
                    var c = cols[i];
                    int tn = string.IsNullOrEmpty(c.BaseTableName) ? 0 : tables.FindIndex(x => x.Equals(c.BaseTableName, StringComparison.OrdinalIgnoreCase)) + 1;
                    bool diff = tn > 0 && !string.IsNullOrEmpty(c.BaseColumnName) && c.BaseColumnName != c.ColumnName;
                    int status = (tn == 0 ? 0x04 : 0) | (c.IsKey == true ? 0x08 : 0) | (diff ? 0x20 : 0);
                    ci.Byte((byte)(i + 1)); ci.Byte((byte)tn); ci.Byte((byte)status);
                    if (diff) ci.BVarChar(c.BaseColumnName);
                }
                mw.Byte(0xA5); mw.UShort(ci.Length); mw.Bytes(ci.ToArray());
            }
            long rows = 0;
            // By this point the statement has already run on MariaDB, and with FMTONLY on its rows
            // are only read and dropped. SQL Server, with FMTONLY on, returns the metadata without
            // executing the statement.
            if (!ms.FmtOnly)
            {
                while (rd.Read())
                {
                    mw.Byte(0xD1);
                    for (int i = 0; i < cols.Count; i++)
                    {
                        object v;
                        try { v = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i); }
                        catch (Exception) { v = DBNull.Value; }
                        types[i].WriteValue(mw, v);
                    }
                    rows++;
                }
            }
            else while (rd.Read()) { }
            Done(TdsWriter.DONE_COUNT, 0xC1, rows);
        }
        #endregion

        #region RPC
        public void RunRpc(string proc, List<RpcParam> ps)
        {
            mblnInProc = true;
            string name = proc.ToLowerInvariant();
            int status = 0;
            var outs = new List<(int, object)>();
            try
            {
                switch (name)
                {
                    case "sp_executesql":
                    case "sp_prepexec":
                    case "sp_execute":
                    {
                        int first = 0; string sql;
                        if (name == "sp_executesql") { sql = Convert.ToString(ps[0].Value); first = ps.Count > 1 && !ps[1].Name.StartsWith("@") || (ps.Count > 1 && ps[1].Name == "@params") ? 2 : 1; }
                        else if (name == "sp_prepexec")
                        {
                            sql = Convert.ToString(ps[2].Value);
                            int h = ms.NewHandle(Convert.ToString(ps[1].Value), sql);
                            outs.Add((0, h));
                            first = 3;
                        }
                        else
                        {
                            var pr = ms.Prepared(Convert.ToInt32(ps[0].Value)) ?? throw new SqlServerError(8179, "Could not find prepared statement with handle " + ps[0].Value + ".");
                            sql = pr[1]; first = 1;
                        }
                        var args = ps.Skip(first).ToList();
                        foreach (var o in args.Where(p => p.Output))
                            ms.Exec("SET " + o.Name + " = @v", ("@v", Backend(o.Value)));
                        // As in SQL Server, SET FMTONLY / NO_BROWSETABLE inside the statement (SqlClient's schema query) end with it.
                        bool fmt = ms.FmtOnly, browse = ms.Browse;
                        bool ok = RunBatch(sql, args);
                        ms.FmtOnly = fmt; ms.Browse = browse;
                        if (!ok) { mblnInProc = false; DoneProc(TdsWriter.DONE_ERROR); return; }
                        foreach (var o in args.Where(p => p.Output))
                            outs.Add((ps.IndexOf(o), ms.Scalar("SELECT " + o.Name)));
                        break;
                    }
                    case "sp_prepare":
                        outs.Add((0, ms.NewHandle(Convert.ToString(ps[1].Value), Convert.ToString(ps[2].Value))));
                        break;
                    case "sp_unprepare":
                        ms.Unprepare(Convert.ToInt32(ps[0].Value));
                        break;
                    default:
                    {
                        var args = ps.Select((p, i) => new ProcArg { Name = p.Name.TrimStart('@'), Expr = p.Output ? null : p.Name, Output = p.Output }).ToList();
                        var named = new List<RpcParam>();
                        for (int i = 0; i < ps.Count; i++)
                        {
                            var p = ps[i];
                            string pn = "@__rpc" + i;
                            args[i].Expr = pn;
                            named.Add(new RpcParam { Name = pn, Type = p.Type, Value = p.Value });
                            if (p.Name == "") args[i].Name = null;
                        }
                        var res = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        status = CallProc(proc, args, named, res, null);
                        for (int i = 0; i < ps.Count; i++)
                            if (ps[i].Output && res.TryGetValue(ps[i].Name.TrimStart('@'), out var v)) outs.Add((i, v));
                            else if (ps[i].Output) outs.Add((i, ps[i].Value));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is Handled)) Errors.Write(mw, e, mstrLastSql);
                mblnInProc = false;
                mw.Byte(0x79); mw.Int(status);
                DoneProc(TdsWriter.DONE_ERROR);
                return;
            }
            mblnInProc = false;
            mw.Byte(0x79); mw.Int(status);
            foreach (var (i, v) in outs)
            {
                var p = ps[i];
                var t = Nullable(p.Type);
                mw.Byte(0xAC); mw.UShort(i); mw.BVarChar(p.Name); mw.Byte(1); mw.Int(0); mw.UShort(0);
                t.Write(mw);
                t.WriteValue(mw, v);
            }
            DoneProc(0);
        }

        static TdsType Nullable(TdsType t)
        {
            switch (t.Type)
            {
                case TdsType.INT1: case TdsType.INT2: case TdsType.INT4: case TdsType.INT8: return TdsType.Int(t.MaxLen);
                case TdsType.BIT: return new TdsType { Type = TdsType.BITN, MaxLen = 1 };
                case TdsType.FLT4: case TdsType.FLT8: return new TdsType { Type = TdsType.FLTN, MaxLen = t.MaxLen };
                case TdsType.DATETIME: case TdsType.DATETIM4: return new TdsType { Type = TdsType.DATETIMN, MaxLen = t.MaxLen };
                case TdsType.MONEY: case TdsType.MONEY4: return new TdsType { Type = TdsType.MONEYN, MaxLen = t.MaxLen };
                case TdsType.NTEXT: case TdsType.TEXT: case TdsType.XML: return TdsType.NVarChar(int.MaxValue);
                case TdsType.IMAGE: return TdsType.VarBinary(int.MaxValue);
                default: return t;
            }
        }

        /// <summary>Calls a procedure: the stand-in's own system procedures, or a MariaDB procedure
        /// (parameters matched by name, else by position; OUT parameters through user variables; an OUT
        /// parameter named return_value gives the return status). Returns the return status.</summary>
        int CallProc(string proc, List<ProcArg> args, List<RpcParam> ps, Dictionary<string, object> outVals, string retVar)
        {
            // A two-part name such as x.proc takes its first part as the database, unlike SQL
            // Server, where that part names the schema. A dbo part is dropped wherever it appears,
            // so db.dbo.proc and db..proc both resolve to procedure proc in db.
            var parts = proc.Split('.').Select(x => x.Trim('[', ']', '`', '"')).Where(x => x != "" && !x.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToList();
            string pname = parts[parts.Count - 1];
            string db = parts.Count > 1 ? parts[0] : ms.CurrentDb;
            object Val(string n, int pos)
            {
                var a = args.FirstOrDefault(x => x.Name != null && x.Name.Equals(n, StringComparison.OrdinalIgnoreCase)) ?? (pos < args.Count && args[pos].Name == null ? args[pos] : null);
                return a == null || a.Expr == null ? null : Query1("SELECT " + a.Expr, ps);
            }
            switch (pname.ToLowerInvariant())
            {
                case "sp_helpuser":
                {
                    object who = Val("name_in_db", 0);
                    // DefDBName is always NULL here, where SQL Server's sp_helpuser gives the
                    // login's default database.
                    Query("SELECT p.name AS UserName, IFNULL(m.role, 'public') AS RoleName, p.login AS LoginName, " +
                          "CAST(NULL AS CHAR(128)) AS DefDBName, p.default_schema_name AS DefSchemaName, p.principal_id AS UserID, p.sid AS SID " +
                          "FROM sqlserver_sys.principals p LEFT JOIN sqlserver_sys.rolemembers m ON m.db = p.db AND m.member = p.name " +
                          "WHERE p.db = @__db AND (@__who IS NULL OR p.name = @__who) ORDER BY p.name",
                          new List<RpcParam> { P("@__db", db), P("@__who", who) }, false, 0xC1);
                    return 0;
                }
                case "sp_grantdbaccess":
                case "sp_adduser":
                {
                    // Only loginame and name_in_db are read. sp_adduser's third argument, the role
                    // to join, is ignored here, unlike SQL Server, which adds the new user to that
                    // role.
                    string login = Convert.ToString(Val("loginame", 0));
                    string user = Convert.ToString(Val("name_in_db", 1) ?? login);
                    AddUser(user, login, db);
                    DoneCount(0xE0, -1);
                    return 0;
                }
                case "xp_instance_regread":
                case "xp_regread":
                {
                    // Only the server's setup key is known: SQLDataRoot is where MariaDB keeps its data.
                    string key = Convert.ToString(Val("key", 1)), value = Convert.ToString(Val("value_name", 2));
                    // Any other key or value name gives null, so the query form returns no row and
                    // an OUTPUT argument is set to NULL. SQL Server reads the actual registry
                    // value instead.
                    object data = key.EndsWith("Setup", StringComparison.OrdinalIgnoreCase) && value.Equals("SQLDataRoot", StringComparison.OrdinalIgnoreCase)
                        ? System.IO.Path.GetDirectoryName(Convert.ToString(ms.Scalar("SELECT @@datadir")).TrimEnd('/')) : null;
                    var outArg = args.FirstOrDefault(x => x.Output);
                    if (outArg != null)
                    {
                        if (outVals != null) outVals[outArg.Name ?? ""] = data;
                        if (outArg.OutVar != null) ms.Exec("SET " + outArg.OutVar + " = @v", ("@v", data));
                        DoneCount(0xE0, -1);
                    }
                    else Query("SELECT @__v AS Value, @__d AS Data FROM DUAL WHERE @__d IS NOT NULL", new List<RpcParam> { P("@__v", value), P("@__d", data) }, false, 0xC1);
                    return 0;
                }
                case "sp_revokedbaccess":
                case "sp_dropuser":
                    ms.Exec("DELETE FROM sqlserver_sys.principals WHERE db = @d AND name = @n", ("@d", db), ("@n", Convert.ToString(Val("name_in_db", 0))));
                    DoneCount(0xE0, -1);
                    return 0;
                case "sp_addrolemember":
                case "sp_droprolemember":
                {
                    string role = Convert.ToString(Val("rolename", 0)), member = Convert.ToString(Val("membername", 1));
                    if (pname.ToLowerInvariant() == "sp_droprolemember")
                        ms.Exec("DELETE FROM sqlserver_sys.rolemembers WHERE db = @d AND role = @r AND member = @m", ("@d", db), ("@r", role), ("@m", member));
                    else
                    {
                        // Only the member is checked here. A role name that does not exist is
                        // stored as given, where SQL Server's sp_addrolemember fails for an
                        // unknown role.
                        if (Convert.ToInt32(ms.Scalar("SELECT COUNT(*) FROM sqlserver_sys.principals WHERE db = @d AND name = @m", ("@d", db), ("@m", member))) == 0)
                            throw new SqlServerError(15410, "User or role '" + member + "' does not exist in this database.");
                        ms.Exec("INSERT IGNORE INTO sqlserver_sys.rolemembers (db, role, member) VALUES (@d, @r, @m)", ("@d", db), ("@r", role), ("@m", member));
                    }
                    DoneCount(0xE0, -1);
                    return 0;
                }
            }
            var prm = Params(db, pname);
            if (prm == null && pname.StartsWith("sp_", StringComparison.OrdinalIgnoreCase))
                foreach (var alt in new[] { "master", "msdb" })
                    if ((prm = Params(alt, pname)) != null) { db = alt; break; }
            if (prm == null) throw new SqlServerError(2812, "Could not find stored procedure '" + proc + "'.");
            var pre = new List<string>();
            var call = new List<string>();
            var outs = new List<(string var, string name, ProcArg arg)>();
            int positional = 0;
            for (int k = 0; k < prm.Count; k++)
            {
                var (pn, mode) = prm[k];
                var a = args.FirstOrDefault(x => x.Name != null && x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase));
                if (a == null && positional < args.Count && args[positional].Name == null) a = args[positional++];
                if (mode == "IN") { call.Add(a?.Expr ?? "NULL"); continue; }
                string v = "@__o" + k;
                pre.Add(v + " = " + (a?.Expr ?? "NULL"));
                call.Add(v);
                outs.Add((v, pn, a));
            }
            if (pre.Count > 0) { using var c = Command("SET " + string.Join(", ", pre), ps); c.ExecuteNonQuery(); }
            Query("CALL `" + db + "`.`" + pname + "`(" + string.Join(", ", call) + ")", ps, false, 0xE0);
            int status = 0;
            foreach (var (v, pn, a) in outs)
            {
                object val = ms.Scalar("SELECT " + v);
                if (pn.Equals("return_value", StringComparison.OrdinalIgnoreCase) || pn.Equals("returnvalue", StringComparison.OrdinalIgnoreCase))
                    status = val == null || val is DBNull ? 0 : Convert.ToInt32(val);
                if (outVals != null) outVals[pn] = val;
                if (a?.OutVar != null) ms.Exec("SET " + a.OutVar + " = " + v);
            }
            if (retVar != null) ms.Exec("SET " + retVar + " = " + status);
            return status;
        }

        static RpcParam P(string n, object v) => new RpcParam { Name = n, Value = v ?? DBNull.Value, Type = TdsType.NVarChar(100) };

        static readonly Dictionary<string, List<(string, string)>> sdicParams = new Dictionary<string, List<(string, string)>>(StringComparer.OrdinalIgnoreCase);

        List<(string, string)> Params(string db, string proc)
        {
            // cached per procedure and creation time, so a procedure made again is read again
            object created = ms.Scalar("SELECT CREATED FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = @d AND ROUTINE_NAME = @p AND ROUTINE_TYPE = 'PROCEDURE'", ("@d", db), ("@p", proc));
            if (created == null || created is DBNull) return null;
            string key = db + "." + proc + "@" + Convert.ToDateTime(created).Ticks;
            lock (sdicParams) if (sdicParams.TryGetValue(key, out var l)) return l;
            var r = new List<(string, string)>();
            using (var c = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = @d AND SPECIFIC_NAME = @p AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", mdb))
            {
                c.Parameters.AddWithValue("@d", db); c.Parameters.AddWithValue("@p", proc);
                using var rd = c.ExecuteReader();
                while (rd.Read()) r.Add((rd.GetString(0), rd.GetString(1)));
            }
            lock (sdicParams) sdicParams[key] = r;
            return r;
        }

        void AddUser(string user, string login, string db = null)
        {
            db ??= ms.CurrentDb;
            if (Convert.ToInt32(ms.Scalar("SELECT COUNT(*) FROM sqlserver_sys.principals WHERE db = @d AND name = @n", ("@d", db), ("@n", user))) > 0)
                throw new SqlServerError(15023, "User, group, or role '" + user + "' already exists in the current database.");
            // The SID stored is an MD5 hash of the login name, not the login's own security
            // identifier as SQL Server keeps it.
            ms.Exec("INSERT INTO sqlserver_sys.principals (db, name, login, type, type_desc, default_schema_name, sid) VALUES (@d, @n, @l, @t, @td, 'dbo', UNHEX(MD5(@l)))",
                ("@d", db), ("@n", user), ("@l", login), ("@t", login.Contains('\\') ? "U" : "S"), ("@td", login.Contains('\\') ? "WINDOWS_USER" : "SQL_USER"));
        }
        #endregion
    }

    /// <summary>MariaDB errors as the SQL Server errors the code tests for.</summary>
    public static class Errors
    {
        public static void Write(TdsWriter w, Exception e, string lastSql)
        {
            int num = 50000; byte cls = 16; string msg = e.Message;
            if (e is SqlServerError se) num = se.Number;
            else if (e is MySqlException sg && sg.SqlState == "45000") num = sg.Number == 1644 ? 50000 : sg.Number; // SIGNAL from a procedure: RAISERROR
            else if (e is MySqlException me)
            {
                string table = Regex.Match(lastSql ?? "", @"(?i)\b(?:INSERT\s+(?:INTO\s+)?|UPDATE\s+)([`\w.]+)").Groups[1].Value.Replace("`", "");
                if (table.Contains('.')) table = table.Substring(table.LastIndexOf('.') + 1);
                Match m;
                switch (me.Number)
                {
                    case 1062:
                    {
                        m = Regex.Match(me.Message, @"Duplicate entry '(.*)' for key '(?:[^']*\.)?([^']*)'");
                        string key = m.Groups[2].Value, val = m.Groups[1].Value;
                        // For a duplicate on MariaDB's PRIMARY key, the constraint is reported as
                        // PK_ plus the table taken from the last INSERT or UPDATE text. That need
                        // not be the name SQL Server would give, and the table part is empty when
                        // the last statement was neither.
                        if (key.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) || key.StartsWith("PK", StringComparison.OrdinalIgnoreCase))
                        { num = 2627; msg = "Violation of PRIMARY KEY constraint '" + (key == "PRIMARY" ? "PK_" + table : key) + "'. Cannot insert duplicate key in object 'dbo." + table + "'. The duplicate key value is (" + val + ")."; }
                        else if (key.StartsWith("UQ", StringComparison.OrdinalIgnoreCase) || key.StartsWith("UK", StringComparison.OrdinalIgnoreCase))
                        { num = 2627; msg = "Violation of UNIQUE KEY constraint '" + key + "'. Cannot insert duplicate key in object 'dbo." + table + "'. The duplicate key value is (" + val + ")."; }
                        else
                        { num = 2601; msg = "Cannot insert duplicate key row in object 'dbo." + table + "' with unique index '" + key + "'. The duplicate key value is (" + val + ")."; }
                        break;
                    }
                    case 1451: case 1452:
                    {
                        m = Regex.Match(me.Message.Replace('"', '`'), @"\(`([^`]*)`\.`([^`]*)`, CONSTRAINT `([^`]*)` FOREIGN KEY \(`([^`]*)`\) REFERENCES `([^`]*)` \(`([^`]*)`\)");
                        num = 547;
                        msg = me.Number == 1451
                            ? "The " + Verb(lastSql) + " statement conflicted with the REFERENCE constraint \"" + m.Groups[3].Value + "\". The conflict occurred in database \"" + m.Groups[1].Value + "\", table \"dbo." + m.Groups[2].Value + "\", column '" + m.Groups[4].Value + "'."
                            : "The " + Verb(lastSql) + " statement conflicted with the FOREIGN KEY constraint \"" + m.Groups[3].Value + "\". The conflict occurred in database \"" + m.Groups[1].Value + "\", table \"dbo." + m.Groups[5].Value + "\", column '" + m.Groups[6].Value + "'.";
                        break;
                    }
                    case 1146:
                        m = Regex.Match(me.Message, @"Table '(?:[^'.]*\.)?([^']*)' doesn't exist");
                        num = 208; msg = "Invalid object name '" + m.Groups[1].Value + "'."; break;
                    case 1054:
                        m = Regex.Match(me.Message, @"Unknown column '([^']*)'");
                        num = 207; msg = "Invalid column name '" + m.Groups[1].Value + "'."; break;
                    case 1048:
                        m = Regex.Match(me.Message, @"Column '([^']*)'");
                        // The message always ends in INSERT fails and names the table without
                        // database and schema. SQL Server says UPDATE fails for an update and
                        // gives the full database.schema.table name.
                        num = 515; msg = "Cannot insert the value NULL into column '" + m.Groups[1].Value + "', table '" + table + "'; column does not allow nulls. INSERT fails."; break;
                    case 1064: num = 102; msg = "Incorrect syntax. " + me.Message; break;
                    case 1305: num = 2812; break;
                    case 1049: num = 911; break;
                    case 1007: num = 1801; break;
                    case 1213: num = 1205; cls = 13; break;
                    case 1205: num = 1222; break;
                    case 1406: num = 8152; msg = "String or binary data would be truncated."; break;
                    case 1366: case 1292: num = 245; msg = "Conversion failed. " + me.Message; break;
                    // MariaDB errors with no mapping below 50000 keep number 50000, severity 16
                    // and MariaDB's own message text, not the number and text SQL Server would
                    // send.
                    default:
                        if (me.Number >= 50000) num = me.Number; // SIGNAL ... MYSQL_ERRNO = n from a procedure: RAISERROR
                        break;
                }
            }
            else if (e is NotSupportedException || e is InvalidCastException || e is FormatException || e is OverflowException) num = 50000;
            Program.Log("error " + num + ": " + msg + (e is MySqlException ? " [" + e.Message + "] in: " + lastSql : e is SqlServerError ? "" : " " + e));
            w.Message(true, num, 1, cls, msg, Program.ServerName, "", 1);
        }

        static string Verb(string sql)
        {
            string w = Regex.Match(sql ?? "", @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            // CALL is reported as INSERT, so a foreign key conflict raised inside a procedure is
            // described as an INSERT statement whatever the procedure did.
            return w == "CALL" ? "INSERT" : w;
        }
    }
}
