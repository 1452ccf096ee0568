// Stands in for Microsoft SQL Server's T-SQL dialect: splits a batch into statements and rewrites
// each into MariaDB SQL (sql_mode MSSQL,NO_BACKSLASH_ESCAPES) or into a request the session
// carries out itself (USE, SET options, EXEC of a procedure, database users).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public class Tok
    {
        public char K;      // w word, q quoted name, s string, n number, v variable, o operator
        public string T;
        public bool Sp;     // whitespace before
        public int Pos;
        public Tok(char k, string t, bool sp = true, int pos = -1) { K = k; T = t; Sp = sp; Pos = pos; }
        public bool Is(string w) => (K == 'w' || K == 'o') && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
        public override string ToString() => T;
    }

    public class ProcArg
    {
        public string Name;     // without @, or null for a positional argument
        public string Expr;     // MariaDB expression
        public bool Output;
        public string OutVar;   // the caller's variable for OUTPUT
    }

    public class Stmt
    {
        public string Kind = "sql";   // sql, use, noop, nocount, fmtonly, browse, exec, execstr, createdb, adduser, login
        public string Sql, Arg, Arg2;
        public bool On, NoResult;
        public int CurCmd = 0xC1;
        public List<ProcArg> Args;
        public string RetVar;
    }

    public static class Rewriter
    {
        #region tokenizer
        public static List<Tok> Tokenize(string s)
        {
            var l = new List<Tok>();
            bool sp = false;
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { sp = true; i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; sp = true; continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var b = new StringBuilder("'");
                    i++;
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { b.Append("''"); i += 2; continue; } i++; break; }
                        b.Append(s[i++]);
                    }
                    l.Add(new Tok('s', b.Append('\'').ToString(), sp, start));
                }
                else if (c == '[' || c == '"' || c == '`')
                {
                    // Double quotes always delimit names here. SQL Server reads them as strings
                    // when QUOTED_IDENTIFIER is OFF, and SET QUOTED_IDENTIFIER is ignored below.
                    char close = c == '[' ? ']' : c;
                    var b = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { b.Append(close); i += 2; continue; } i++; break; }
                        b.Append(s[i++]);
                    }
                    l.Add(new Tok('q', "`" + b.ToString().Replace("`", "``") + "`", sp, start));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        string hex = s.Substring(start + 2, i - start - 2);
                        l.Add(new Tok('n', hex.Length == 0 ? "''" : "0x" + (hex.Length % 2 == 1 ? "0" : "") + hex, sp, start));
                    }
                    else
                    {
                        while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                        if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                        { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                        l.Add(new Tok('n', s.Substring(start, i - start), sp, start));
                    }
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    l.Add(new Tok('w', s.Substring(start, i - start), sp, start));
                }
                else if (c == '@')
                {
                    i++; if (i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    l.Add(new Tok('v', s.Substring(start, i - start), sp, start));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" || two == ":=")
                    { l.Add(new Tok('o', two == "!<" ? ">=" : two == "!>" ? "<=" : two, sp, start)); i += 2; }
                    else { l.Add(new Tok('o', c.ToString(), sp, start)); i++; }
                }
                sp = false;
            }
            return l;
        }

        public static string Join(IEnumerable<Tok> toks)
        {
            var b = new StringBuilder();
            foreach (var t in toks) { if (b.Length > 0 && t.Sp) b.Append(' '); b.Append(t.T); }
            return b.ToString();
        }
        #endregion

        static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "EXEC", "EXECUTE", "USE", "CREATE", "ALTER", "DROP",
          "TRUNCATE", "PRINT", "DBCC", "BEGIN", "COMMIT", "ROLLBACK", "SAVE", "RETURN", "GRANT", "REVOKE", "DENY", "WITH" };

        // Words MariaDB reserves that T-SQL code uses as plain names.
        static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "KEY", "KEYS", "CHANGE", "CONDITION", "DIV", "MOD", "LEAVE", "LOOP", "REPEAT", "READ", "WRITE", "LOCK", "LONG",
          "RELEASE", "USAGE", "INTERVAL", "SCHEMA", "SEPARATOR", "SIGNAL", "MATCH", "RANGE", "VIRTUAL", "RLIKE", "REGEXP",
          "LINES", "STARTING", "MAXVALUE", "SENSITIVE", "ACCESSIBLE", "OUT", "INOUT", "ITERATE", "SPATIAL", "XOR" };

        static readonly HashSet<string> NotAlias = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "WHERE", "ORDER", "GROUP", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "ON", "UNION", "HAVING", "LIMIT", "WITH", "SET", "EXCEPT", "INTERSECT" };

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "NOLOCK", "TABLOCK", "TABLOCKX", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "XLOCK", "PAGLOCK",
          "READUNCOMMITTED", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD", "NOWAIT", "INDEX", "FASTFIRSTROW" };

        static readonly HashSet<string> StringFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "LEFT", "RIGHT", "SUBSTRING", "UPPER", "LOWER", "LTRIM", "RTRIM", "REPLACE", "CHAR", "NCHAR", "STR",
          "DATE_FORMAT", "CONCAT", "SPACE", "REPLICATE", "REVERSE", "DB_NAME", "SUSER_SNAME", "USER_NAME", "NEWID" };

        #region statements
        public static List<Stmt> Translate(string sql, Session s, ISet<string> stringVars)
        {
            var toks = Tokenize(sql);
            var result = new List<Stmt>();
            int i = 0;
            bool first = true;
            while (i < toks.Count)
            {
                if (toks[i].Is(";")) { i++; continue; }
                // CREATE PROCEDURE/FUNCTION/TRIGGER takes the rest of the batch, as in T-SQL, unchanged.
                if ((toks[i].Is("CREATE") || toks[i].Is("ALTER")) && i + 1 < toks.Count &&
                    (toks[i + 1].Is("PROCEDURE") || toks[i + 1].Is("PROC") || toks[i + 1].Is("FUNCTION") || toks[i + 1].Is("TRIGGER")))
                {
                    string body = sql.Substring(toks[i].Pos);
                    result.Add(new Stmt { Sql = body, CurCmd = 0xC6 });
                    break;
                }
                int end = StatementEnd(toks, i);
                var st = toks.GetRange(i, end - i);
                i = end;
                var stmt = One(st, s, stringVars, first);
                first = false;
                if (stmt != null) result.Add(stmt);
            }
            return result;
        }

        static int StatementEnd(List<Tok> t, int start)
        {
            string head = t[start].T.ToUpperInvariant();
            int depth = 0;
            bool sawSet = false, sawValuesOrSelect = false, sawFrom = false;
            for (int i = start; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Is("(")) depth++;
                else if (k.Is(")")) depth--;
                if (depth > 0 || i == start) continue;
                if (k.Is(";")) return i;
                if (k.K != 'w') continue;
                string w = k.T.ToUpperInvariant();
                string prev = i > start ? t[i - 1].T.ToUpperInvariant() : "";
                if (w == "SET" && head == "UPDATE" && !sawSet) { sawSet = true; continue; }
                if (w == "FROM") sawFrom = true;
                if ((w == "SELECT" || w == "VALUES") && head == "INSERT" && !sawValuesOrSelect) { sawValuesOrSelect = true; continue; }
                if (w == "EXEC" || w == "EXECUTE") { if (head == "INSERT" && !sawValuesOrSelect) { sawValuesOrSelect = true; continue; } }
                if (!StartWords.Contains(w)) continue;
                if (w == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || prev == "AS")) continue;
                if ((w == "DELETE" || w == "UPDATE" || w == "SET") && (prev == "ON" || prev == "FOR" || prev == ",")) continue;
                if (w == "SET" && (head == "ALTER" || prev == "DELETE" || prev == "UPDATE")) continue;
                if (w == "WITH" && (head != "SELECT" || !sawFrom)) continue;
                if (w == "WITH") continue;
                if ((w == "TRAN" || w == "TRANSACTION")) continue;
                if (w == "SAVE" && head == "ROLLBACK") continue;
                return i;
            }
            return t.Count;
        }

        static string Name(Tok t) => t.K == 'q' ? t.T.Substring(1, t.T.Length - 2).Replace("``", "`") : t.T;
        static string Quote(string n) => "`" + n.Replace("`", "``") + "`";
        static string StrLit(string v) => "'" + (v ?? "").Replace("'", "''") + "'";
        static string Unq(string lit) => lit.Length >= 2 && lit[0] == '\'' ? lit.Substring(1, lit.Length - 2).Replace("''", "'") : lit;

        static Stmt One(List<Tok> t, Session s, ISet<string> sv, bool first)
        {
            string w0 = t[0].K == 'w' ? t[0].T.ToUpperInvariant() : "";
            string w1 = t.Count > 1 && t[1].K == 'w' ? t[1].T.ToUpperInvariant() : "";
            switch (w0)
            {
                case "USE": return new Stmt { Kind = "use", Arg = Name(t[1]) };
                case "DBCC":
                {
                    // DBCC CLEANTABLE (db, table[, batch]) reclaims the space of dropped columns: OPTIMIZE TABLE.
                    var a = t.Where(x => x.K == 's' || x.K == 'q' || (x.K == 'w' && !x.Is("DBCC") && !x.Is("CLEANTABLE"))).Select(x => x.K == 's' ? Unq(x.T) : Name(x)).ToList();
                    if (w1 == "CLEANTABLE" && a.Count >= 2) return new Stmt { Sql = "OPTIMIZE TABLE " + Quote(a[0]) + "." + Quote(a[1]), NoResult = true, CurCmd = 0xC6 };
                    return new Stmt { Kind = "noop" };
                }
                // Unlike SQL Server, PRINT sends no message and RETURN does not end the batch, so
                // the statements after it still run. GRANT, REVOKE and DENY record no permission.
                case "PRINT": case "RETURN": case "GRANT": case "REVOKE": case "DENY": return new Stmt { Kind = "noop" };
                case "BEGIN":
                    // A lone BEGIN, such as the head of a BEGIN ... END block, also starts a
                    // transaction here. In SQL Server a block opens none. The name in BEGIN TRAN
                    // name is dropped.
                    if (w1 == "TRAN" || w1 == "TRANSACTION" || t.Count == 1) return new Stmt { Sql = "START TRANSACTION", CurCmd = 0xD4 };
                    return new Stmt { Kind = "noop" };
                case "COMMIT": return new Stmt { Sql = "COMMIT", CurCmd = 0xD5 };
                case "ROLLBACK":
                {
                    var rest = t.Skip(1).Where(x => !x.Is("TRAN") && !x.Is("TRANSACTION") && !x.Is("WORK")).ToList();
                    // Any name after ROLLBACK is taken as a savepoint. In SQL Server, ROLLBACK
                    // TRAN with the transaction's own name rolls back the whole transaction
                    // instead.
                    return new Stmt { Sql = rest.Count > 0 ? "ROLLBACK TO SAVEPOINT " + Quote(Name(rest[0])) : "ROLLBACK", CurCmd = 0xD5 };
                }
                case "SAVE": return new Stmt { Sql = "SAVEPOINT " + Quote(Name(t[t.Count - 1])) };
                case "SET":
                    if (t.Count > 1 && t[1].K == 'w')
                    {
                        bool on = t.Count > 2 && t[t.Count - 1].Is("ON");
                        switch (w1)
                        {
                            case "NOCOUNT": return new Stmt { Kind = "nocount", On = on };
                            case "FMTONLY": return new Stmt { Kind = "fmtonly", On = on };
                            case "NO_BROWSETABLE": return new Stmt { Kind = "browse", On = on };
                            case "TRANSACTION": return new Stmt { Sql = Join(t), CurCmd = 0xC7 };
                            // Every other SET option has no effect here, unlike in SQL Server.
                            // This includes ANSI_NULLS, QUOTED_IDENTIFIER, DATEFORMAT, XACT_ABORT
                            // and LANGUAGE.
                            default: return new Stmt { Kind = "noop" };
                        }
                    }
                    return new Stmt { Sql = Join(Expr(t, s, sv)), CurCmd = 0xC7, NoResult = true };
                case "DECLARE": return Declare(t, s, sv);
                case "EXEC": case "EXECUTE": return Exec(t, 1, s, sv);
                case "CREATE":
                    if (w1 == "DATABASE") return new Stmt { Kind = "createdb", Arg = Name(t[2]) };
                    // Only the login name reaches the session. PASSWORD and the other options of
                    // CREATE LOGIN are dropped, where SQL Server stores them.
                    if (w1 == "LOGIN") return new Stmt { Kind = "login", Arg = Name(t[2]) };
                    if (w1 == "USER")
                    {
                        int li = t.FindIndex(x => x.Is("LOGIN"));
                        return new Stmt { Kind = "adduser", Arg = Name(t[2]), Arg2 = li > 0 && li + 1 < t.Count ? Name(t[li + 1]) : Name(t[2]) };
                    }
                    break;
                case "ALTER":
                    // These ALTER statements change nothing here, whereas SQL Server applies them.
                    if (w1 == "DATABASE" || w1 == "LOGIN" || w1 == "USER" || w1 == "AUTHORIZATION") return new Stmt { Kind = "noop" };
                    break;
                case "DROP":
                    if (w1 == "DATABASE") return new Stmt { Sql = "DROP DATABASE " + Quote(Name(t[2])), CurCmd = 0xC6 };
                    if (w1 == "USER" || w1 == "LOGIN") return new Stmt { Kind = "dropuser", Arg = Name(t[2]), Arg2 = w1 };
                    break;
                case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "WITH": case "TRUNCATE":
                    break;
                default:
                    // A batch may start with a procedure name and no EXEC.
                    if (first && (t[0].K == 'w' || t[0].K == 'q') && !StartWords.Contains(w0)) return Exec(t, 0, s, sv);
                    break;
            }
            var st = new Stmt { CurCmd = w0 switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, "SELECT" or "WITH" => 0xC1, _ => 0xC6 } };
            t = Names(t, s);
            if (w0 == "UPDATE") t = UpdateFrom(t);
            if (w0 == "DELETE") t = DeleteFrom(t);
            if (w0 == "INSERT") t = InsertColumns(t);
            if (w0 == "SELECT" && t.Count > 2 && t[1].K == 'v' && t[2].Is("="))
            {
                st.NoResult = true;
                t = AssignSelect(t);
            }
            if (w0 == "INSERT" && t.Count > 2 && t[t.Count - 2].Is("DEFAULT") && t[t.Count - 1].Is("VALUES"))
                t = t.Take(t.Count - 2).Concat(new[] { new Tok('o', "()"), new Tok('w', "VALUES"), new Tok('o', "()") }).ToList();
            st.Sql = Join(Expr(t, s, sv));
            return st;
        }

        static Stmt Declare(List<Tok> t, Session s, ISet<string> sv)
        {
            var sets = new List<string>();
            foreach (var part in Split(t.Skip(1).ToList()))
            {
                if (part.Count == 0 || part[0].K != 'v') continue;
                int eq = part.FindIndex(x => x.Is("="));
                string type = part.Count > 1 ? part[1].T.ToUpperInvariant() : "";
                if (type.Contains("CHAR") || type == "TEXT" || type == "NTEXT") sv.Add(part[0].T.ToLowerInvariant());
                // The declared type is not kept: the variable just holds whatever the value is.
                // DECLARE @x int = 3.7 holds 3.7 here where SQL Server stores 4, and DECLARE @t
                // TABLE (...) only sets @t to NULL. The variables also outlive the batch, unlike
                // T-SQL variables.
                sets.Add(part[0].T + " = " + (eq > 0 ? Join(Expr(Names(part.Skip(eq + 1).ToList(), s), s, sv)) : "NULL"));
            }
            return sets.Count == 0 ? new Stmt { Kind = "noop" } : new Stmt { Sql = "SET " + string.Join(", ", sets), NoResult = true, CurCmd = 0xC7 };
        }

        static Stmt Exec(List<Tok> t, int i, Session s, ISet<string> sv)
        {
            var st = new Stmt { Kind = "exec", Args = new List<ProcArg>(), CurCmd = 0xE0 };
            if (i < t.Count && t[i].Is("("))
            {
                st.Kind = "execstr";
                st.Sql = "SELECT " + Join(Expr(Names(t.Skip(i).ToList(), s), s, sv));
                return st;
            }
            if (i + 1 < t.Count && t[i].K == 'v' && t[i + 1].Is("=")) { st.RetVar = t[i].T; i += 2; }
            var name = new StringBuilder();
            while (i < t.Count && (t[i].K == 'w' || t[i].K == 'q' || t[i].Is(".")) && (name.Length == 0 || !t[i].Sp || t[i].Is(".") || t[i - 1].Is(".")))
            { name.Append(t[i].K == 'q' ? Name(t[i]) : t[i].T); i++; }
            st.Arg = name.ToString();
            foreach (var part in Split(t.Skip(i).ToList()))
            {
                if (part.Count == 0) continue;
                var a = new ProcArg();
                var p = part;
                if (p.Count > 1 && p[0].K == 'v' && p[1].Is("=")) { a.Name = p[0].T.Substring(1); p = p.Skip(2).ToList(); }
                if (p.Count > 1 && (p[p.Count - 1].Is("OUTPUT") || p[p.Count - 1].Is("OUT"))) { a.Output = true; p = p.Take(p.Count - 1).ToList(); a.OutVar = p[0].T; }
                if (p.Count == 1 && p[0].K == 'w' && !p[0].Is("NULL") && !p[0].Is("DEFAULT")) p = new List<Tok> { new Tok('s', StrLit(p[0].T)) };
                if (p.Count == 1 && p[0].Is("DEFAULT")) continue;
                a.Expr = Join(Expr(Names(p, s), s, sv));
                st.Args.Add(a);
            }
            return st;
        }

        /// <summary>Splits at commas outside parentheses.</summary>
        static List<List<Tok>> Split(List<Tok> t)
        {
            var r = new List<List<Tok>> { new List<Tok>() };
            int d = 0;
            foreach (var k in t)
            {
                if (k.Is("(")) d++; else if (k.Is(")")) d--;
                if (d == 0 && k.Is(",")) { r.Add(new List<Tok>()); continue; }
                r[r.Count - 1].Add(k);
            }
            return r;
        }
        #endregion

        #region names
        /// <summary>db..obj and db.dbo.obj become db.obj, dbo.obj becomes obj, system views are mapped.</summary>
        static List<Tok> Names(List<Tok> t, Session s)
        {
            var r = new List<Tok>();
            bool ddl = t.Count > 0 && (t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DROP"));
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                bool nameTok = k.K == 'w' || k.K == 'q';
                if (nameTok && i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].Is(".") && !t[i + 1].Sp)
                { r.Add(k); r.Add(t[i + 1]); i += 2; continue; }
                if (nameTok && Name(k).Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].Is(".") && (r.Count == 0 || !r[r.Count - 1].Is(".")))
                { i++; if (i + 1 < t.Count) t[i + 1].Sp = k.Sp; continue; }
                if (nameTok && Name(k).Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].Is(".") && r.Count > 0 && r[r.Count - 1].Is("."))
                { i++; continue; }
                if (k.Is("sys") && i + 2 < t.Count && t[i + 1].Is("."))
                {
                    string v = Name(t[i + 2]).ToLowerInvariant();
                    // These views are far narrower than SQL Server's catalog views. sys.databases
                    // gives every database id 0, sys.tables has only a name column, and
                    // sys.objects has only name and type, with every function typed FN.
                    string rep = v switch
                    {
                        "database_principals" => "(SELECT name, principal_id, type, type_desc, default_schema_name, sid FROM sqlserver_sys.principals WHERE db = " + StrLit(s?.CurrentDb) + ")",
                        "databases" => "(SELECT SCHEMA_NAME AS name, 0 AS database_id FROM information_schema.SCHEMATA)",
                        "server_principals" or "syslogins" or "sql_logins" => "(SELECT name, name AS loginname, 'S' AS type FROM sqlserver_sys.logins)",
                        "tables" => "(SELECT TABLE_NAME AS name FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE')",
                        "objects" or "sysobjects" => "(SELECT ROUTINE_NAME AS name, CASE ROUTINE_TYPE WHEN 'PROCEDURE' THEN 'P' ELSE 'FN' END AS type FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() UNION ALL SELECT TABLE_NAME, CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE())",
                        _ => null
                    };
                    if (rep != null)
                    {
                        // the view keeps the alias the statement gives it, else takes its own name
                        bool aliased = i + 3 < t.Count && (t[i + 3].Is("AS") || ((t[i + 3].K == 'w' || t[i + 3].K == 'q') && !NotAlias.Contains(t[i + 3].T)));
                        r.Add(new Tok('w', rep + (aliased ? "" : " AS " + Quote(v)), k.Sp)); i += 2; continue;
                    }
                }
                // sysobjects and sysdatabases get the same narrow views as sys.objects and
                // sys.databases, not the columns (id, xtype, dbid and the like) SQL Server gives
                // them.
                if (k.K == 'w' && (k.Is("sysobjects") || k.Is("sysdatabases")) && (r.Count == 0 || !r[r.Count - 1].Is(".")) && (i + 1 >= t.Count || !t[i + 1].Is("(")))
                {
                    var sub = Names(new List<Tok> { new Tok('w', "sys"), new Tok('o', ".", false), new Tok('w', k.Is("sysobjects") ? "objects" : "databases", false) }, s);
                    sub[0].Sp = k.Sp; r.AddRange(sub); continue;
                }
                if (k.K == 'w' && !ddl && Reserved.Contains(k.T) && (i + 1 >= t.Count || !t[i + 1].Is("(")))
                { r.Add(new Tok('q', Quote(k.T), k.Sp)); continue; }
                r.Add(k);
            }
            return r;
        }
        #endregion

        #region statement shapes
        /// <summary>UPDATE a SET x = y FROM a JOIN b ON ... WHERE ... becomes UPDATE a JOIN b ON ... SET a.x = y WHERE ...</summary>
        static List<Tok> UpdateFrom(List<Tok> t)
        {
            int set = IndexTop(t, "SET", 1), from = IndexTop(t, "FROM", set + 1);
            if (set < 0 || from < 0) return WithoutHints(t);
            int where = IndexTop(t, "WHERE", from + 1);
            if (where < 0) where = t.Count;
            var target = t.GetRange(1, set - 1);
            var fromList = t.GetRange(from + 1, where - from - 1);
            string tn = target.Count == 1 ? Name(target[0]) : null;
            bool inFrom = tn != null && fromList.Any(x => (x.K == 'w' || x.K == 'q') && Name(x).Equals(tn, StringComparison.OrdinalIgnoreCase));
            var r = new List<Tok> { t[0] };
            if (!inFrom) { r.AddRange(target); r.Add(new Tok('o', ",", false)); }
            r.AddRange(fromList);
            r.Add(new Tok('w', "SET"));
            bool firstA = true;
            foreach (var a in Split(t.GetRange(set + 1, from - set - 1)))
            {
                if (!firstA) r.Add(new Tok('o', ",", false));
                firstA = false;
                if (tn != null && a.Count > 1 && a[1].Is("=") && (a[0].K == 'w' || a[0].K == 'q'))
                { r.Add(new Tok('q', Quote(tn))); r.Add(new Tok('o', ".", false)); a[0].Sp = false; }
                r.AddRange(a);
            }
            r.AddRange(t.Skip(where));
            return WithoutHints(r);
        }

        /// <summary>DELETE t WHERE becomes DELETE FROM t WHERE; DELETE FROM t FROM ... becomes DELETE t FROM ...</summary>
        static List<Tok> DeleteFrom(List<Tok> t)
        {
            int f1 = IndexTop(t, "FROM", 1);
            if (f1 == 1)
            {
                int f2 = IndexTop(t, "FROM", 2);
                if (f2 > 0) { var r = new List<Tok> { t[0] }; r.AddRange(t.Skip(2)); return WithoutHints(r); }
                return WithoutHints(t);
            }
            if (f1 < 0)
            {
                var r = new List<Tok> { t[0], new Tok('w', "FROM") };
                r.AddRange(t.Skip(1));
                return WithoutHints(r);
            }
            return WithoutHints(t);
        }

        /// <summary>INSERT INTO t (a.x, a.y) ...: the column list loses its qualifiers.</summary>
        static List<Tok> InsertColumns(List<Tok> t)
        {
            int i = 1;
            if (i < t.Count && t[i].Is("INTO")) i++;
            while (i + 1 < t.Count && (t[i + 1].Is(".") || t[i].Is("."))) i++;
            i++;
            if (i >= t.Count || !t[i].Is("(")) return t;
            int close = Close(t, i);
            var r = t.Take(i + 1).ToList();
            for (int j = i + 1; j < close; j++)
            {
                if ((t[j].K == 'w' || t[j].K == 'q') && j + 1 < close && t[j + 1].Is(".")) { t[j + 2].Sp = t[j].Sp; j++; continue; }
                r.Add(t[j]);
            }
            r.AddRange(t.Skip(close));
            return r;
        }

        static List<Tok> AssignSelect(List<Tok> t)
        {
            int from = IndexTop(t, "FROM", 1);
            int end = from < 0 ? t.Count : from;
            var r = new List<Tok> { t[0] };
            bool firstA = true;
            foreach (var a in Split(t.GetRange(1, end - 1)))
            {
                if (!firstA) r.Add(new Tok('o', ",", false));
                firstA = false;
                if (a.Count > 1 && a[0].K == 'v' && a[1].Is("=")) a[1] = new Tok('o', ":=");
                r.AddRange(a);
            }
            r.AddRange(t.Skip(end));
            return r;
        }

        static int IndexTop(List<Tok> t, string w, int from)
        {
            int d = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
                else if (d == 0 && i >= from && t[i].Is(w)) return i;
            }
            return -1;
        }

        static List<Tok> WithoutHints(List<Tok> t) => t;
        #endregion

        #region expressions
        static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")") && --d == 0) return i;
            }
            return t.Count - 1;
        }

        static string Unit(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "YEAR";
                case "qq": case "q": case "quarter": return "QUARTER";
                case "mm": case "m": case "month": return "MONTH";
                case "dy": case "y": case "dayofyear": return "DAYOFYEAR";
                case "dd": case "d": case "day": return "DAY";
                case "wk": case "ww": case "week": return "WEEK";
                case "dw": case "w": case "weekday": return "WEEKDAY";
                case "hh": case "hour": return "HOUR";
                case "mi": case "n": case "minute": return "MINUTE";
                case "ss": case "s": case "second": return "SECOND";
                case "ms": case "millisecond": return "MILLISECOND";
                default: return p.ToUpperInvariant();
            }
        }

        static string CastType(List<Tok> ty, out bool isString)
        {
            string n = ty.Count > 0 ? ty[0].T.Trim('`').ToLowerInvariant() : "";
            string args = ty.Count > 1 ? Join(ty.Skip(1)) : "";
            isString = false;
            switch (n)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname": case "xml":
                    isString = true;
                    // A character type without a length becomes an unbounded CHAR. SQL Server cuts
                    // CAST(x AS varchar) to 30 characters, so a 40-character value keeps all 40
                    // here and only 30 there.
                    return args.Contains("max", StringComparison.OrdinalIgnoreCase) || args == "" ? "CHAR" : "CHAR" + args;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "BINARY";
                // bit becomes a signed integer, so CAST(5 AS bit) gives 5 here, where SQL Server
                // gives 1 for any nonzero value.
                case "int": case "smallint": case "tinyint": case "bigint": case "bit": return "SIGNED";
                // datetimeoffset loses its offset here.
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return "DATETIME";
                case "date": return "DATE";
                case "time": return "TIME";
                case "decimal": case "numeric": return "DECIMAL" + (args == "" ? "(18,0)" : args);
                case "money": case "smallmoney": return "DECIMAL(19,4)";
                // real becomes an 8-byte DOUBLE here, not SQL Server's 4-byte real.
                case "float": case "real": return "DOUBLE";
                case "uniqueidentifier": isString = true; return "CHAR(36)";
                default: return n.ToUpperInvariant() + args;
            }
        }

        /// <summary>
        /// A style not listed falls back to the default format here, where SQL Server raises an
        /// error for an invalid style. Style 126 puts a space, not T, between date and time. %f
        /// writes six fractional digits, where styles 121 and 126 give three.
        /// </summary>
        static string DateStyle(string style) => style switch
        {
            "101" => "%m/%d/%Y", "103" => "%d/%m/%Y", "104" => "%d.%m.%Y", "105" => "%d-%m-%Y", "111" => "%Y/%m/%d",
            "112" => "%Y%m%d", "108" or "8" => "%H:%i:%s", "102" => "%Y.%m.%d", "110" => "%m-%d-%Y", "106" => "%d %b %Y",
            "120" or "20" => "%Y-%m-%d %H:%i:%s", "121" or "21" or "126" => "%Y-%m-%d %H:%i:%s.%f",
            _ => "%b %e %Y %l:%i%p"
        };

        static bool IsStringOperand(List<Tok> t, int i, ISet<string> sv)
        {
            if (t == null || i < 0 || i >= t.Count) return false;
            var k = t[i];
            if (k.K == 's') return true;
            if (k.K == 'v' && sv.Contains(k.T.ToLowerInvariant())) return true;
            if (k.K == 'w' && StringFuncs.Contains(k.T) && i + 1 < t.Count && t[i + 1].Is("(")) return true;
            return false;
        }

        /// <summary>Rewrites functions, variables, TOP, hints, string + in a token list (one level; nested parentheses recurse).</summary>
        public static List<Tok> Expr(List<Tok> t, Session s, ISet<string> sv)
        {
            var r = new List<Tok>();
            string limit = null;
            bool lastString = false;
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                bool call = i + 1 < t.Count && t[i + 1].Is("(") && k.K == 'w';
                bool thisString = false;
                if (k.Is("TOP") && r.Count > 0 && (r[r.Count - 1].Is("SELECT") || r[r.Count - 1].Is("DISTINCT")) && i + 1 < t.Count)
                {
                    int j = i + 1;
                    if (t[j].Is("(")) { int c = Close(t, j); limit = Join(Expr(t.GetRange(j + 1, c - j - 1), s, sv)); j = c + 1; }
                    else { limit = t[j].T; j++; }
                    // TOP n PERCENT drops the limit entirely, so every row comes back. WITH TIES
                    // is skipped, so rows tied with the last one are not added as SQL Server adds
                    // them.
                    if (j < t.Count && t[j].Is("PERCENT")) { limit = null; j++; }
                    if (j < t.Count && t[j].Is("WITH") && j + 1 < t.Count && t[j + 1].Is("TIES")) j += 2;
                    i = j - 1;
                    continue;
                }
                // Table hints are dropped, so NOLOCK, UPDLOCK, HOLDLOCK and the rest do not change
                // locking or isolation as in SQL Server.
                if (k.Is("WITH") && i + 2 < t.Count && t[i + 1].Is("(") && Hints.Contains(t[i + 2].T))
                { i = Close(t, i + 1); continue; }
                if (k.Is("(") && i + 1 < t.Count && Hints.Contains(t[i + 1].T) && r.Count > 0 && (r[r.Count - 1].K == 'w' || r[r.Count - 1].K == 'q'))
                { i = Close(t, i); continue; }
                // COLLATE and its collation name are dropped, so comparisons use the column's own
                // collation.
                if (k.Is("COLLATE") && i + 1 < t.Count) { i++; continue; }
                // Only literals, variables declared with a character type and StringFuncs calls
                // count as strings here. Two character columns joined with + therefore stay an
                // arithmetic + that MariaDB evaluates numerically, where SQL Server concatenates
                // them.
                if (k.Is("+") && (lastString || IsStringOperand(t, i + 1, sv)))
                { r.Add(new Tok('o', "||", k.Sp)); lastString = true; continue; }
                if (k.K == 'v' && k.T.StartsWith("@@"))
                {
                    // @@TRANCOUNT and @@ERROR are always 0 here, even inside a transaction or
                    // after an error. ROW_COUNT() gives -1 after a SELECT, where @@ROWCOUNT gives
                    // the rows selected.
                    string rep = k.T.ToUpperInvariant() switch
                    {
                        "@@IDENTITY" => "CAST(LAST_INSERT_ID() AS DECIMAL(38,0))",
                        "@@ROWCOUNT" => "ROW_COUNT()",
                        "@@SPID" => "CONNECTION_ID()",
                        "@@VERSION" => StrLit("Microsoft SQL Server " + Program.Version + " (stand-in over MariaDB)"),
                        "@@SERVERNAME" => StrLit(Program.ServerName),
                        "@@TRANCOUNT" or "@@ERROR" => "0",
                        _ => k.T
                    };
                    r.Add(new Tok('w', rep, k.Sp));
                    lastString = false;
                    continue;
                }
                if (k.Is("(") )
                {
                    int c = Close(t, i);
                    r.Add(k);
                    r.AddRange(Expr(t.GetRange(i + 1, Math.Max(0, c - i - 1)), s, sv));
                    if (c > i) r.Add(t[c]);
                    i = c;
                    lastString = false;
                    continue;
                }
                if (call && i + 3 < t.Count && Hints.Contains(t[i + 2].T) && (t[i + 3].Is(")") || t[i + 3].Is(",")))
                { r.Add(k); i = Close(t, i + 1); lastString = false; continue; }
                if (call)
                {
                    int open = i + 1, close = Close(t, open);
                    var args = Split(t.GetRange(open + 1, Math.Max(0, close - open - 1)));
                    List<Tok> A(int n) => n < args.Count ? Expr(args[n], s, sv) : new List<Tok>();
                    string fn = k.T.ToUpperInvariant();
                    string rep = null;
                    switch (fn)
                    {
                        case "GETDATE": case "SYSDATETIME": rep = "NOW()"; break;
                        case "GETUTCDATE": case "SYSUTCDATETIME": rep = "UTC_TIMESTAMP()"; break;
                        // IDENT_CURRENT's table argument is ignored. It gives this connection's
                        // last insert id, not the last identity value of the named table from any
                        // session.
                        case "SCOPE_IDENTITY": case "IDENT_CURRENT": rep = "CAST(LAST_INSERT_ID() AS DECIMAL(38,0))"; break;
                        case "NEWID": rep = "UUID()"; thisString = true; break;
                        case "DB_NAME": if (args[0].Count == 0) rep = "DATABASE()"; thisString = true; break;
                        case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "ORIGINAL_LOGIN":
                            // Any argument is ignored, so SUSER_SNAME(sid) does not look up that
                            // sid. USER_NAME gives the login rather than the database user name as
                            // in SQL Server.
                            rep = StrLit(s?.Login ?? "sa"); thisString = true; break;
                        case "SERVERPROPERTY":
                        {
                            string p = Unq(Join(args[0])).ToLowerInvariant();
                            rep = p switch
                            {
                                "productversion" => StrLit(Program.Version),
                                "productlevel" => "'RTM'",
                                "edition" => "'Standard Edition'",
                                "engineedition" => "2",
                                "machinename" or "servername" => StrLit(Program.ServerName),
                                "collation" => "'SQL_Latin1_General_CP1_CI_AS'",
                                "isintegratedsecurityonly" or "isclustered" or "issingleuser" => "0",
                                _ => "NULL"
                            };
                            thisString = true;
                            break;
                        }
                        case "ISNULL": rep = "IFNULL(" + Join(A(0)) + ", " + Join(A(1)) + ")"; thisString = IsStringOperand(args[0], 0, sv) || IsStringOperand(args.Count > 1 ? args[1] : null, 0, sv); break;
                        case "LEN": rep = "CHAR_LENGTH(RTRIM(" + Join(A(0)) + "))"; break;
                        case "DATALENGTH": rep = "OCTET_LENGTH(" + Join(A(0)) + ")"; break;
                        case "CHARINDEX": rep = "LOCATE(" + string.Join(", ", args.Select((x, n) => Join(A(n)))) + ")"; break;
                        case "DATEPART":
                        {
                            string u = Unit(Join(args[0]));
                            string e = Join(A(1));
                            rep = u switch
                            {
                                "DAYOFYEAR" => "DAYOFYEAR(" + e + ")",
                                "WEEKDAY" => "DAYOFWEEK(" + e + ")",
                                "MILLISECOND" => "FLOOR(MICROSECOND(" + e + ") / 1000)",
                                _ => "EXTRACT(" + u + " FROM " + e + ")"
                            };
                            break;
                        }
                        case "DATENAME":
                        {
                            string u = Unit(Join(args[0])); string e = Join(A(1));
                            rep = u == "MONTH" ? "MONTHNAME(" + e + ")" : u == "WEEKDAY" ? "DAYNAME(" + e + ")" : "CAST(EXTRACT(" + u + " FROM " + e + ") AS CHAR)";
                            thisString = true; break;
                        }
                        case "DATEADD": rep = "TIMESTAMPADD(" + Unit(Join(args[0])) + ", " + Join(A(1)) + ", " + Join(A(2)) + ")"; break;
                        // TIMESTAMPDIFF counts whole units elapsed, while DATEDIFF counts
                        // boundaries crossed. From 23:59 to 00:01 of the next day, DATEDIFF(day,
                        // ...) gives 1 in SQL Server but 0 here.
                        case "DATEDIFF": rep = "TIMESTAMPDIFF(" + Unit(Join(args[0])) + ", " + Join(A(1)) + ", " + Join(A(2)) + ")"; break;
                        case "CONVERT":
                        {
                            string ty = CastType(args[0], out bool str);
                            string e = Join(A(1));
                            if (str && args.Count > 2) rep = "DATE_FORMAT(" + e + ", " + StrLit(DateStyle(Join(args[2]))) + ")";
                            else rep = "CAST(" + e + " AS " + ty + ")";
                            thisString = str;
                            break;
                        }
                        case "CAST":
                        {
                            var inner = t.GetRange(open + 1, Math.Max(0, close - open - 1));
                            int asAt = IndexTop(inner, "AS", 0);
                            if (asAt > 0)
                            {
                                string ty = CastType(inner.Skip(asAt + 1).ToList(), out bool str);
                                rep = "CAST(" + Join(Expr(inner.Take(asAt).ToList(), s, sv)) + " AS " + ty + ")";
                                thisString = str;
                            }
                            break;
                        }
                        case "REPLICATE": rep = "REPEAT(" + Join(A(0)) + ", " + Join(A(1)) + ")"; thisString = true; break;
                        // The length and decimal arguments are ignored. STR(3.7) gives '3.7' here,
                        // while SQL Server rounds it and right-justifies it to 10 characters.
                        case "STR": rep = "CAST(" + Join(A(0)) + " AS CHAR)"; thisString = true; break;
                        case "SPACE": case "LEFT": case "RIGHT": case "SUBSTRING": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "REPLACE":
                            thisString = true; break;
                    }
                    if (rep != null)
                    {
                        r.Add(new Tok('w', rep, k.Sp));
                        i = close;
                        lastString = thisString;
                        continue;
                    }
                    r.Add(k);
                    lastString = false;
                    // arguments are rewritten by the "(" branch on the next round; keep the string flag
                    var rr = Expr(t.GetRange(open, close - open + 1), s, sv);
                    r.AddRange(rr);
                    i = close;
                    lastString = thisString;
                    continue;
                }
                // CURRENT_USER and SESSION_USER give the login here, not the database user name
                // SQL Server returns.
                if (k.Is("SYSTEM_USER") || k.Is("CURRENT_USER") || k.Is("SESSION_USER"))
                { r.Add(new Tok('s', StrLit(s?.Login ?? "sa"), k.Sp)); lastString = true; continue; }
                r.Add(k);
                lastString = k.K == 's' || (k.K == 'v' && sv.Contains(k.T.ToLowerInvariant())) || (k.Is(")") && lastString);
            }
            if (limit != null) r.Add(new Tok('w', "LIMIT " + limit));
            return r;
        }
        #endregion
    }
}
