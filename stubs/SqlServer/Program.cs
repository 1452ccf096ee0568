// Stands in for Microsoft SQL Server: listens for TDS (SqlClient) on 127.0.0.1 and hands every
// statement to MariaDB. Settings (environment): SQLSERVER_PORT (default 14330), SQLSERVER_VERSION
// (SERVERPROPERTY('ProductVersion'), default 10.50.1600.1), MARIADB_SOCKET, MARIADB_USER,
// MARIADB_PASSWORD, SQLSERVER_TRACE=1 (log every statement and its MariaDB form; 2 also the replies).
// `dotnet SqlServer.dll --rewrite` prints the MariaDB form of T-SQL batches read from standard input.
// For procedures written in MariaDB: parameters take the caller's names without @ and are matched by
// name (else by position, missing ones are NULL); an OUT parameter named return_value is the
// procedure's return status; SIGNAL SQLSTATE '45000' ... MYSQL_ERRNO = n arrives as SQL Server error
// n (50000 when none is given). Database users (CREATE USER, sp_grantdbaccess, sp_addrolemember,
// sp_helpuser, sys.database_principals) live in sqlserver_sys.principals / rolemembers, logins in
// sqlserver_sys.logins.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using MySqlConnector;

namespace SqlServer
{
    public static class Program
    {
        public static string Version = Env("SQLSERVER_VERSION", "10.50.1600.1");
        public static string ServerName = Env("SQLSERVER_NAME", "SQLSERVER");
        static readonly bool sblnTrace = Env("SQLSERVER_TRACE", "0") != "0";
        static readonly object soLog = new object();

        static string Env(string n, string d) { string v = Environment.GetEnvironmentVariable(n); return string.IsNullOrEmpty(v) ? d : v; }

        public static string BackendConnectionString(string db)
        {
            var b = new MySqlConnectionStringBuilder
            {
                Server = Env("MARIADB_SOCKET", "/run/mysqld/mysqld.sock"),
                ConnectionProtocol = MySqlConnectionProtocol.UnixSocket,
                UserID = Env("MARIADB_USER", "sqlserver"),
                Password = Env("MARIADB_PASSWORD", "sqlserver"),
                AllowUserVariables = true,
                NoBackslashEscapes = true,
                Pooling = false,
                DefaultCommandTimeout = 0,
                ConvertZeroDateTime = true,
                TreatTinyAsBoolean = true,
                IgnoreCommandTransaction = true,
                CharacterSet = "utf8mb4",
            };
            if (db != null) b.Database = db;
            return b.ConnectionString;
        }

        public static void Log(string s) { lock (soLog) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s); }
        public static void Trace(string s) { if (sblnTrace) Log(s); }

        /// <summary>Creates what SQL Server has before any user database: master, msdb (SQL Agent
        /// tables and procedures, package store) and the stand-in's own sqlserver_sys (users, logins).</summary>
        static void Bootstrap()
        {
            using var c = new MySqlConnection(BackendConnectionString(null));
            c.Open();
            using var s = Assembly.GetExecutingAssembly().GetManifestResourceStream("msdb.sql");
            string script = new StreamReader(s).ReadToEnd();
            foreach (string part in script.Split("\n-- go\n"))
            {
                if (part.Trim().Length == 0) continue;
                using var cmd = new MySqlCommand(part, c);
                cmd.ExecuteNonQuery();
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "--rewrite")
            {
                // Shows the MariaDB form of each T-SQL batch read from standard input, one a line.
                for (string line; (line = Console.ReadLine()) != null;)
                    foreach (var st in Rewriter.Translate(line, null, new System.Collections.Generic.HashSet<string>()))
                        Console.WriteLine(st.Kind + ": " + (st.Sql ?? st.Arg + " " + (st.Args == null ? "" : string.Join(", ", st.Args.Select(a => a.Name + "=" + a.Expr)))));
                return 0;
            }
            int port = int.Parse(Env("SQLSERVER_PORT", "14330"));
            Bootstrap();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Log("SQL Server stand-in " + Version + " listening on 127.0.0.1," + port);
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
