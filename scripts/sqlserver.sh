#!/usr/bin/env bash
# Starts the SQL Server stand-in: a private MariaDB instance and stubs/SqlServer (TDS on 127.0.0.1,
# SQLSERVER_LISTEN).
# Settings (environment): SQLSERVER_PORT (TDS port, default 14330), SQLSERVER_VERSION (what
# SERVERPROPERTY('ProductVersion') answers, default 10.50.1600.1), MARIADB_DIR (data folder, default
# $RUN_DIR/mariadb), MARIADB_SOCKET (default $MARIADB_DIR/mysqld.sock), MARIADB_USER and
# MARIADB_PASSWORD (the account the stand-in uses, created here; default sqlserver/sqlserver);
# SQLSERVER_LISTEN (addresses, default 127.0.0.1; keep 127.0.0.1 among them, and add "$(hostname)"
# for programs that name the machine: Data Source=<machine>) and SQLSERVER_INSTANCE (a named
# instance answered on SQL Server Browser's UDP port 1434: Data Source=<machine>\<instance>).
# Returns when the stand-in accepts connections; scripts/sqlserver-stop.sh stops both.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
source "$ROOT/scripts/env.sh"
export SQLSERVER_PORT="${SQLSERVER_PORT:-14330}"
export SQLSERVER_VERSION="${SQLSERVER_VERSION:-10.50.1600.1}"
export MARIADB_DIR="${MARIADB_DIR:-$RUN_DIR/mariadb}"
export MARIADB_SOCKET="${MARIADB_SOCKET:-$MARIADB_DIR/mysqld.sock}"
export MARIADB_USER="${MARIADB_USER:-sqlserver}" MARIADB_PASSWORD="${MARIADB_PASSWORD:-sqlserver}"
mkdir -p "$MARIADB_DIR"
CNF="$MARIADB_DIR/my.cnf"
cat > "$CNF" <<CNF
[mysqld]
datadir=$MARIADB_DIR/data
socket=$MARIADB_SOCKET
pid-file=$MARIADB_DIR/mysqld.pid
log-error=$MARIADB_DIR/mysqld.err
skip-networking
lower_case_table_names=1
sql_mode=MSSQL,NO_BACKSLASH_ESCAPES
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
log_bin_trust_function_creators=1
max_connections=500
max_allowed_packet=256M
innodb_flush_log_at_trx_commit=2
CNF
if [ ! -d "$MARIADB_DIR/data/mysql" ]; then
  mariadb-install-db --defaults-file="$CNF" --auth-root-authentication-method=socket \
    --user="$(id -un)" --skip-test-db >"$MARIADB_DIR/install.log" 2>&1
fi
if ! mariadb-admin --socket="$MARIADB_SOCKET" -u"$(id -un)" ping >/dev/null 2>&1; then
  MYSQLD=$(command -v mariadbd || echo /usr/sbin/mariadbd)
  nohup "$MYSQLD" --defaults-file="$CNF" --user="$(id -un)" >/dev/null 2>&1 &
  for i in $(seq 1 60); do
    mariadb-admin --socket="$MARIADB_SOCKET" -u"$(id -un)" ping >/dev/null 2>&1 && break; sleep 0.5
  done
fi
mariadb --socket="$MARIADB_SOCKET" -u"$(id -un)" -e "CREATE USER IF NOT EXISTS '$MARIADB_USER'@'localhost' IDENTIFIED BY '$MARIADB_PASSWORD';
  GRANT ALL ON *.* TO '$MARIADB_USER'@'localhost' WITH GRANT OPTION;"
if ! (exec 3<>/dev/tcp/127.0.0.1/$SQLSERVER_PORT) 2>/dev/null; then
  # Built into $RUN_DIR, so a rebuild never touches the files of a stand-in running elsewhere.
  for i in 1 2 3; do
    dotnet build -c Release -o "$RUN_DIR/sqlserver-bin" "$ROOT/stubs/SqlServer/SqlServer.csproj" >"$RUN_DIR/sqlserver-build.log" 2>&1 && break
    sleep 3
  done
  [ -f "$RUN_DIR/sqlserver-bin/SqlServer.dll" ] || { cat "$RUN_DIR/sqlserver-build.log" >&2; exit 1; }
  nohup dotnet "$RUN_DIR/sqlserver-bin/SqlServer.dll" >"$RUN_DIR/sqlserver.log" 2>&1 &
  echo $! > "$RUN_DIR/sqlserver.pid"
  for i in $(seq 1 60); do
    (exec 3<>/dev/tcp/127.0.0.1/$SQLSERVER_PORT) 2>/dev/null && break; sleep 0.5
  done
fi
(exec 3<>/dev/tcp/127.0.0.1/$SQLSERVER_PORT) 2>/dev/null || { echo "SQL Server stand-in did not start, see $RUN_DIR/sqlserver.log" >&2; exit 1; }
echo "SQL Server stand-in on 127.0.0.1,$SQLSERVER_PORT (MariaDB socket $MARIADB_SOCKET)"
