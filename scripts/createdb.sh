#!/usr/bin/env bash
# Creates the product's databases (016_evvoDor/sql) in the MariaDB behind the SQL Server stand-in:
# oit_master with its procedures and seed rows, the first company's database, and the scripts
# TAdmCom.CreateCompany / CreateCompanyArchive run (oit_master..db_database, archdb_archivedatabase).
# Existing databases of these names are dropped first.
# Settings (environment), as scripts/sqlserver.sh: SQLSERVER_PORT, MARIADB_SOCKET (default $RUN_DIR/mariadb/mysqld.sock),
# MARIADB_USER / MARIADB_PASSWORD (default sqlserver / sqlserver); and COMPANY_DB (default oit_demo),
# COMPANY_NAME (default Demo), COMPANY_ABR (default DEMO). sql_mode is the stand-in's
# (MSSQL,NO_BACKSLASH_ESCAPES), so procedures made here and through the stand-in behave alike.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
source "$ROOT/scripts/env.sh"
SQL="$ROOT/016_evvoDor/sql"
MARIADB_SOCKET="${MARIADB_SOCKET:-${MARIADB_DIR:-$RUN_DIR/mariadb}/mysqld.sock}"
COMPANY_DB="${COMPANY_DB:-oit_demo}"
COMPANY_NAME="${COMPANY_NAME:-Demo}"
COMPANY_ABR="${COMPANY_ABR:-DEMO}"
db() { mariadb --socket="$MARIADB_SOCKET" -u"${MARIADB_USER:-sqlserver}" -p"${MARIADB_PASSWORD:-sqlserver}" \
  --init-command="SET sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'" "$@"; }
# A script file: statements separated by lines holding GO, run one by one.
run() { { echo 'DELIMITER $$'; sed -e 's/\r$//' -e 's/^GO$/$$/' "$2"; } | db "$1"; }
# The statements of a script as rows of a script table (Db_seq 10, 20, ...), comments before
# each statement left out.
rows() {
  python3 - "$1" "$2" <<'PY'
import sys
table, path = sys.argv[1], sys.argv[2]
text = open(path, encoding='utf-8').read().replace('\r', '')
seq = 0
for chunk in text.split('\nGO\n'):
    lines = chunk.strip('\n').split('\n')
    while lines and (lines[0].startswith('--') or not lines[0].strip()):
        lines.pop(0)
    if not lines:
        continue
    seq += 10
    stmt = '\n'.join(lines).replace("'", "''")
    print("INSERT INTO %s (Db_seq, Db_script) VALUES (%d, '%s');" % (table, seq, stmt))
PY
}
db -e "DROP DATABASE IF EXISTS oit_master; DROP DATABASE IF EXISTS \`$COMPANY_DB\`;
       DELETE FROM sqlserver_sys.principals WHERE db IN ('oit_master', '$COMPANY_DB');
       CREATE DATABASE oit_master CHARACTER SET utf8mb4; CREATE DATABASE \`$COMPANY_DB\` CHARACTER SET utf8mb4;"
run oit_master "$SQL/master.sql"
run oit_master "$SQL/master_procs.sql"
run oit_master "$SQL/seed.sql"
rows db_database "$SQL/company.sql" | db oit_master
rows archdb_archivedatabase "$SQL/archive.sql" | db oit_master
run "$COMPANY_DB" "$SQL/company.sql"
sed -e "s/COMPANY_DB/$COMPANY_DB/g" -e "s/COMPANY_NAME/$COMPANY_NAME/g" -e "s/COMPANY_ABR/$COMPANY_ABR/g" "$SQL/seed_company.sql" > "$RUN_DIR/seed_company.sql"
run oit_master "$RUN_DIR/seed_company.sql"
# The web application's login and its user in oit_master, as the setup (006) makes them on an install
# (019 OITSsis_Job.Oit_WebUser gives SQL Agent jobs to this login); made through the stand-in, which keeps
# logins and users.
for stmt in "CREATE LOGIN [oitWebUser] FROM WINDOWS" "CREATE USER [oitWebUser] FOR LOGIN [oitWebUser]"; do
  csharp -r:System.Data -e "var c = new System.Data.SqlClient.SqlConnection(\"Data Source=127.0.0.1,${SQLSERVER_PORT:-14330};Initial Catalog=oit_master;User ID=sa;Password=sa\"); c.Open(); new System.Data.SqlClient.SqlCommand(\"$stmt\", c).ExecuteNonQuery();" >/dev/null
done
echo "Databases oit_master and $COMPANY_DB created (MariaDB socket $MARIADB_SOCKET)"
