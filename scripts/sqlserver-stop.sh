#!/usr/bin/env bash
# Stops the SQL Server stand-in and its private MariaDB started by scripts/sqlserver.sh.
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
source "$ROOT/scripts/env.sh"
MARIADB_DIR="${MARIADB_DIR:-$RUN_DIR/mariadb}"
MARIADB_SOCKET="${MARIADB_SOCKET:-$MARIADB_DIR/mysqld.sock}"
[ -f "$RUN_DIR/sqlserver.pid" ] && kill "$(cat "$RUN_DIR/sqlserver.pid")" 2>/dev/null; rm -f "$RUN_DIR/sqlserver.pid"
mariadb-admin --socket="$MARIADB_SOCKET" -u"$(id -un)" shutdown 2>/dev/null || true
