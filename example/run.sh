#!/usr/bin/env bash
# Runs the example: loads db/*.sql into a fresh database BPOCARTAO_DB (default bpocartao_exemplo)
# with the mariadb client, points BPOCARTAO at it and runs Program.cs. Server and login settings
# as in test.sh (run `bash test.sh` once first: it starts MariaDB and creates the user).
set -euo pipefail
cd "$(dirname "$0")/.."

HOST="${BPOCARTAO_DB_HOST:-127.0.0.1}"; PORT="${BPOCARTAO_DB_PORT:-3306}"
USUARIO="${BPOCARTAO_DB_USER:-bpo}"; export MYSQL_PWD="${BPOCARTAO_DB_PASSWORD:-bpo}"
DB="${BPOCARTAO_DB:-bpocartao_exemplo}"
cliente() { mariadb --protocol=TCP -h "$HOST" -P "$PORT" -u "$USUARIO" --default-character-set=utf8mb4 "$@"; }

cliente -e "DROP DATABASE IF EXISTS \`$DB\`; CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4;"
for f in db/*.sql; do cliente "$DB" < "$f"; done

export BPOCARTAO="Server=$HOST;Port=$PORT;User ID=$USUARIO;Password=$MYSQL_PWD;Database=$DB"
dotnet run --project example/TELVOVIO.BPOCartao.Exemplo.csproj
