#!/usr/bin/env bash
# Builds the solution, starts the SQL Server stand-in with the product's database and the web
# application, points the programs at them (registry, through 014 norbeRex), and runs every test
# (WinForms tests need an X display: xvfb-run), one test assembly after another, as several log in
# as the same administrator. The services are stopped at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
source scripts/env.sh
export SQLSERVER_PORT="${SQLSERVER_PORT:-14330}" WEB_PORT="${WEB_PORT:-8080}" SQLSERVER_INSTANCE="${SQLSERVER_INSTANCE:-SQLEXPRESS}"
# The setup program (006) reaches the server by the machine's name: Mono resolves it to a network address.
export SQLSERVER_LISTEN="${SQLSERVER_LISTEN:-127.0.0.1,$(hostname)}"
dotnet build Enterprise.sln -nologo -v q
trap 'scripts/web.sh stop; scripts/sqlserver-stop.sh' EXIT
scripts/sqlserver.sh
scripts/createdb.sh
mono 014_norbeRex/bin/Debug/net48/norbeRex.exe mode:4 "oitDatabaseServer:127.0.0.1,$SQLSERVER_PORT" </dev/null >/dev/null
scripts/web.sh
xvfb-run -a dotnet test Enterprise.sln --no-build -nologo -m:1
