#!/bin/bash
# Starts the project's own MariaDB on a private data folder and the loopback port 3307, as root,
# and creates each database named on the command line (default: erp) from schema.sql and
# seed.sql when it does not exist yet. The server keeps running in the background.
set -e
DB_DIR="$(cd "$(dirname "$0")" && pwd)"
DADOS="${ERP_DADOS:-$DB_DIR/../.dados}"
PORTA=3307
mkdir -p "$DADOS"
DADOS="$(cd "$DADOS" && pwd)"
SQL="mariadb --protocol=tcp -h127.0.0.1 -P$PORTA -uroot"

if ! $SQL -e "SELECT 1" >/dev/null 2>&1; then
  if [ ! -d "$DADOS/mysql/mysql" ]; then
    mariadb-install-db --user=root --datadir="$DADOS/mysql" --auth-root-authentication-method=normal >"$DADOS/install.log" 2>&1
  fi
  (mariadbd --user=root --datadir="$DADOS/mysql" --port=$PORTA --bind-address=127.0.0.1 \
     --socket="$DADOS/mysql.sock" --pid-file="$DADOS/mysql.pid" \
     --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
     >"$DADOS/mysql.log" 2>&1 &)
  for i in $(seq 60); do $SQL -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
fi

for BANCO in "${@:-erp}"; do
  if [ -z "$($SQL -N -e "SHOW DATABASES LIKE '$BANCO'")" ]; then
    $SQL -e "CREATE DATABASE \`$BANCO\`"
    cat "$DB_DIR/schema.sql" "$DB_DIR/seed.sql" | $SQL --default-character-set=utf8mb4 "$BANCO"
  fi
done
