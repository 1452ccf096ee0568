// Stands in for Microsoft SQL Server: listens for TDS (SqlClient) on 127.0.0.1 (see SQLSERVER_LISTEN)
// and hands every statement to MariaDB. Settings (environment): SQLSERVER_PORT (default 14330),
// SQLSERVER_VERSION (SERVERPROPERTY('ProductVersion'), default 10.50.1600.1), MARIADB_SOCKET,
// MARIADB_USER, MARIADB_PASSWORD, SQLSERVER_TRACE=1 (log every statement and its MariaDB form; 2 also the replies),
// SQLSERVER_LISTEN (addresses to listen on, comma-separated, default 127.0.0.1: IP addresses or host
// names; this machine's own name also stands for its network interfaces' addresses, which Mono's
// Dns gives for it, so Data Source=<machine name> reaches the stand-in), SQLSERVER_INSTANCE (a named
// instance: SQL Server Browser's UDP port 1434 on the listen addresses answers its name with the TDS
// port, so Data Source=<machine>\<instance> finds it).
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
            string instance = Env("SQLSERVER_INSTANCE", "");
            Bootstrap();
            foreach (IPAddress a in ListenAddresses())
            {
                var l = new TcpListener(a, port);
                // A name may resolve to an address this machine does not have.
                try { l.Start(); }
                catch (SocketException e) { Log("Not listening on " + a + "," + port + ": " + e.Message); continue; }
                Log("SQL Server stand-in " + Version + " listening on " + a + "," + port);
                new Thread(() => Accept(l)) { IsBackground = true }.Start();
                if (instance != "")
                {
                    UdpClient u;
                    // Another stand-in may answer there already: it then names its own port.
                    try { u = new UdpClient(new IPEndPoint(a, 1434)); }
                    catch (SocketException e) { Log("SQL Server Browser: " + a + ",1434: " + e.Message); continue; }
                    Log("SQL Server Browser: instance " + instance + " on " + a + ",1434");
                    new Thread(() => Browse(u, instance, port)) { IsBackground = true }.Start();
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Accept(TcpListener l)
        {
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
            }
        }

        /// <summary>The addresses of SQLSERVER_LISTEN's entries, each once.</summary>
        static IPAddress[] ListenAddresses()
        {
            var list = new System.Collections.Generic.List<IPAddress>();
            foreach (string e in Env("SQLSERVER_LISTEN", "127.0.0.1").Split(',').Select(x => x.Trim()).Where(x => x != ""))
            {
                if (IPAddress.TryParse(e, out IPAddress ip)) { list.Add(ip); continue; }
                list.AddRange(Dns.GetHostAddresses(e).Where(x => x.AddressFamily == AddressFamily.InterNetwork));
                if (string.Equals(e, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
                    list.AddRange(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                        .Where(n => n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                        .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
                        .Where(x => x.AddressFamily == AddressFamily.InterNetwork));
            }
            return list.Distinct().ToArray();
        }

        /// <summary>SQL Server Browser (SSRP): a CLNT_UCAST_INST request (0x04, instance name, 0) naming
        /// this instance, or a CLNT_UCAST_EX / CLNT_BCAST_EX (0x03 / 0x02), gets SVR_RESP (0x05, length,
        /// ServerName;..;InstanceName;..;IsClustered;No;Version;..;tcp;port;;). Other names get no answer.</summary>
        static void Browse(UdpClient u, string instance, int port)
        {
            string info = "ServerName;" + Environment.MachineName.ToUpperInvariant() + ";InstanceName;" + instance +
                ";IsClustered;No;Version;" + Version + ";tcp;" + port + ";;";
            while (true)
            {
                IPEndPoint from = null;
                byte[] req = u.Receive(ref from);
                if (req.Length == 0) continue;
                string name = System.Text.Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0');
                Trace("SQL Server Browser: request " + req[0] + " " + name + " from " + from);
                if (req[0] == 0x04 && !string.Equals(name, instance, StringComparison.OrdinalIgnoreCase)) continue;
                if (req[0] != 0x02 && req[0] != 0x03 && req[0] != 0x04) continue;
                byte[] text = System.Text.Encoding.ASCII.GetBytes(info);
                byte[] resp = new byte[3 + text.Length];
                resp[0] = 0x05;
                BitConverter.GetBytes((ushort)text.Length).CopyTo(resp, 1);
                text.CopyTo(resp, 3);
                u.Send(resp, resp.Length, from);
            }
        }
    }
}
