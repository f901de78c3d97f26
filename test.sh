#!/usr/bin/env bash
# The single test command: makes sure a MariaDB server answers on 127.0.0.1, that the test user
# exists, then runs the xunit tests (which load db/*.sql into a fresh database).
# Settings (environment, with defaults): BPOCARTAO_DB_HOST=127.0.0.1 BPOCARTAO_DB_PORT=3306
# BPOCARTAO_DB_USER=bpo BPOCARTAO_DB_PASSWORD=bpo BPOCARTAO_DB=bpocartao_test
# MARIADB_DATADIR=/var/lib/mysql (only used when this script starts the server).
# Extra arguments go to `dotnet test` (e.g. --filter Loja).
set -euo pipefail
cd "$(dirname "$0")"

export BPOCARTAO_DB_HOST="${BPOCARTAO_DB_HOST:-127.0.0.1}"
export BPOCARTAO_DB_PORT="${BPOCARTAO_DB_PORT:-3306}"
export BPOCARTAO_DB_USER="${BPOCARTAO_DB_USER:-bpo}"
export BPOCARTAO_DB_PASSWORD="${BPOCARTAO_DB_PASSWORD:-bpo}"
export BPOCARTAO_DB="${BPOCARTAO_DB:-bpocartao_test}"
DATADIR="${MARIADB_DATADIR:-/var/lib/mysql}"
LOG="${TMPDIR:-/tmp}/bpocartao-mariadb.log"

if command -v mariadb >/dev/null 2>&1; then CLIENT=mariadb; else CLIENT=mysql; fi
if command -v mariadb-admin >/dev/null 2>&1; then ADMIN=mariadb-admin; else ADMIN=mysqladmin; fi
if command -v mariadbd >/dev/null 2>&1; then SERVER=mariadbd; else SERVER=mysqld; fi
[ -x "/usr/sbin/$SERVER" ] && SERVER="/usr/sbin/$SERVER"

# Answers (exit 0) when a server is up, even if the login is refused.
servidor_no_ar() {
    "$ADMIN" --protocol=TCP -h "$BPOCARTAO_DB_HOST" -P "$BPOCARTAO_DB_PORT" --connect-timeout=2 ping >/dev/null 2>&1
}

if ! servidor_no_ar; then
    echo "test.sh: starting MariaDB on $BPOCARTAO_DB_HOST:$BPOCARTAO_DB_PORT (datadir $DATADIR, log $LOG)"
    mkdir -p /run/mysqld "$DATADIR"
    chown mysql:mysql /run/mysqld "$DATADIR"
    if [ ! -d "$DATADIR/mysql" ]; then
        mariadb-install-db --user=mysql --datadir="$DATADIR" --auth-root-authentication-method=socket >>"$LOG" 2>&1
    fi
    nohup "$SERVER" --user=mysql --datadir="$DATADIR" --bind-address="$BPOCARTAO_DB_HOST" \
        --port="$BPOCARTAO_DB_PORT" >>"$LOG" 2>&1 </dev/null &
    for _ in $(seq 1 60); do
        servidor_no_ar && break
        sleep 1
    done
    servidor_no_ar || { echo "test.sh: MariaDB did not start; see $LOG" >&2; tail -n 30 "$LOG" >&2; exit 1; }
fi

# The test user (all privileges: the tests drop and create their database), made through the
# unix socket as root when its login does not work yet.
if ! MYSQL_PWD="$BPOCARTAO_DB_PASSWORD" "$CLIENT" --protocol=TCP -h "$BPOCARTAO_DB_HOST" -P "$BPOCARTAO_DB_PORT" \
        -u "$BPOCARTAO_DB_USER" -e 'SELECT 1' >/dev/null 2>&1; then
    echo "test.sh: creating database user $BPOCARTAO_DB_USER"
    "$CLIENT" -u root <<SQL
CREATE USER IF NOT EXISTS '$BPOCARTAO_DB_USER'@'localhost' IDENTIFIED BY '$BPOCARTAO_DB_PASSWORD';
CREATE USER IF NOT EXISTS '$BPOCARTAO_DB_USER'@'127.0.0.1' IDENTIFIED BY '$BPOCARTAO_DB_PASSWORD';
ALTER USER '$BPOCARTAO_DB_USER'@'localhost' IDENTIFIED BY '$BPOCARTAO_DB_PASSWORD';
ALTER USER '$BPOCARTAO_DB_USER'@'127.0.0.1' IDENTIFIED BY '$BPOCARTAO_DB_PASSWORD';
GRANT ALL PRIVILEGES ON *.* TO '$BPOCARTAO_DB_USER'@'localhost' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO '$BPOCARTAO_DB_USER'@'127.0.0.1' WITH GRANT OPTION;
FLUSH PRIVILEGES;
SQL
fi

# The runner's summary is repeated as a plain "N passed, N failed" closing line.
SAIDA=$(mktemp)
set +e
dotnet test tests/TELVOVIO.BPOCartao.Tests.csproj "$@" 2>&1 | tee "$SAIDA"
STATUS=${PIPESTATUS[0]}
set -e
RESUMO=$(grep -aEo 'Failed: +[0-9]+, Passed: +[0-9]+' "$SAIDA" | tail -n 1)
if [ -n "$RESUMO" ]; then
    echo "$(echo "$RESUMO" | grep -Eo 'Passed: +[0-9]+' | grep -Eo '[0-9]+') passed, $(echo "$RESUMO" | grep -Eo 'Failed: +[0-9]+' | grep -Eo '[0-9]+') failed"
fi
exit "$STATUS"
