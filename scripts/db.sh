#!/usr/bin/env bash
# Stand-in for the maker's database server (SQL Server / VistaDB files): starts a local MariaDB for the EvlaViaCore database layer.
#
# Usage: scripts/db.sh            (idempotent; safe to run again)
#
# Starts MariaDB on this machine unless something already answers on 127.0.0.1:$RENTAL_DB_PORT,
# with its own data folder ${RENTAL_DATA:-$HOME/.rental}/mariadb (created with
# mariadb-install-db when missing), loopback only, lower_case_table_names=1, utf8mb4,
# in the background, and waits until it answers. Then it creates the user rental/rental
# (all privileges) and, when missing or empty, the databases:
#   memdb_feestorage, memdbfee                 <- src/schema.sql      (empty if absent)
#   memdb_feestorage_blob, memdbfee_blob       <- src/schema_blob.sql (empty if absent)
# The server is left running; its socket is $RENTAL_DATA/mariadb/mariadb.sock.
set -euo pipefail

SCRIPT_DIR="$(cd "$(dirname "$0")" && pwd)"
SRC_DIR="$SCRIPT_DIR/../src"

DATA_ROOT="${RENTAL_DATA:-${HOME:-/root}/.rental}"
BASE="$DATA_ROOT/mariadb"
DATADIR="$BASE/data"
SOCK="$BASE/mariadb.sock"
CNF="$BASE/my.cnf"
LOG="$BASE/mariadb.log"
PORT="${RENTAL_DB_PORT:-3306}"
APP_USER="${RENTAL_DB_USER:-rental}"
APP_PASS="${RENTAL_DB_PASS:-rental}"

log() { echo "db.sh: $*" >&2; }

# The server and client programs (Debian's mariadb-server / mariadb-client); installed when
# missing and we may (root with apt-get).
find_bin() { command -v "$1" 2>/dev/null || { [ -x "/usr/sbin/$1" ] && echo "/usr/sbin/$1"; } || true; }
if [ -z "$(find_bin mariadbd)" ] || [ -z "$(find_bin mariadb)" ]; then
    if [ "$(id -u)" = 0 ] && command -v apt-get >/dev/null 2>&1; then
        log "installing mariadb-server and mariadb-client"
        apt-get update -qq >/dev/null
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server mariadb-client >/dev/null
    fi
fi
MARIADBD="$(find_bin mariadbd)"; [ -n "$MARIADBD" ] || MARIADBD="$(find_bin mysqld)"
INSTALL_DB="$(find_bin mariadb-install-db)"; [ -n "$INSTALL_DB" ] || INSTALL_DB="$(find_bin mysql_install_db)"
if [ -z "$MARIADBD" ] || [ -z "$INSTALL_DB" ] || [ -z "$(find_bin mariadb)" ]; then
    log "MariaDB (mariadbd, mariadb-install-db, mariadb) is not installed"; exit 1
fi

mkdir -p "$BASE"

# Our own option file: used by mariadb-install-db, the server and the admin client below.
cat > "$CNF" <<EOF
[mysqld]
user=root
datadir=$DATADIR
socket=$SOCK
pid-file=$BASE/mariadb.pid
log-error=$LOG
port=$PORT
bind-address=127.0.0.1
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_unicode_ci
skip-log-bin
innodb_buffer_pool_size=128M

[client]
socket=$SOCK
port=$PORT
default-character-set=utf8mb4
EOF

tcp_alive() {
    # mariadb-admin ping exits 0 when the server answers, even if access is denied.
    mariadb-admin --no-defaults --protocol=tcp -h 127.0.0.1 -P "$PORT" \
        --connect-timeout=2 ping >/dev/null 2>&1
}

if tcp_alive; then
    log "MariaDB already answers on 127.0.0.1:$PORT"
else
    if [ ! -d "$DATADIR/mysql" ]; then
        log "initialising data folder $DATADIR"
        mkdir -p "$DATADIR"
        "$INSTALL_DB" --defaults-file="$CNF" --auth-root-authentication-method=socket \
            --skip-test-db >"$BASE/install.log" 2>&1 || {
            log "mariadb-install-db failed, see $BASE/install.log"; cat "$BASE/install.log" >&2; exit 1; }
    fi
    log "starting MariaDB (port $PORT, socket $SOCK, log $LOG)"
    setsid nohup "$MARIADBD" --defaults-file="$CNF" </dev/null >>"$LOG" 2>&1 &
    for _ in $(seq 1 120); do
        if tcp_alive && mariadb-admin --defaults-file="$CNF" -u root ping >/dev/null 2>&1; then
            break
        fi
        sleep 0.5
    done
    if ! tcp_alive; then
        log "MariaDB did not start; last lines of $LOG:"; tail -n 30 "$LOG" >&2 || true
        exit 1
    fi
    log "MariaDB is up"
fi

# How to talk to the server as an administrator: our own socket as root (unix_socket auth);
# failing that (a server we did not start), the system socket as root, or root over TCP
# without a password.
ADMIN=()
if [ -S "$SOCK" ] && mariadb --defaults-file="$CNF" -u root -e "select 1" >/dev/null 2>&1; then
    ADMIN=(mariadb --defaults-file="$CNF" -u root)
elif mariadb --no-defaults -u root -e "select 1" >/dev/null 2>&1; then
    ADMIN=(mariadb --no-defaults -u root --default-character-set=utf8mb4)
elif mariadb --no-defaults --protocol=tcp -h 127.0.0.1 -P "$PORT" -u root -e "select 1" >/dev/null 2>&1; then
    ADMIN=(mariadb --no-defaults --protocol=tcp -h 127.0.0.1 -P "$PORT" -u root --default-character-set=utf8mb4)
else
    if mariadb --no-defaults --protocol=tcp -h 127.0.0.1 -P "$PORT" -u "$APP_USER" -p"$APP_PASS" -e "select 1" >/dev/null 2>&1; then
        log "no admin access to the running server; user $APP_USER works, leaving it as it is"
        exit 0
    fi
    log "cannot log in to the MariaDB on port $PORT as root or as $APP_USER"
    exit 1
fi

sql() { "${ADMIN[@]}" -N -B -e "$1"; }

# The application user, for the socket (localhost) and for TCP from anywhere allowed to connect.
for host in localhost 127.0.0.1 '%'; do
    sql "CREATE USER IF NOT EXISTS '$APP_USER'@'$host' IDENTIFIED BY '$APP_PASS';
         ALTER USER '$APP_USER'@'$host' IDENTIFIED BY '$APP_PASS';
         GRANT ALL PRIVILEGES ON *.* TO '$APP_USER'@'$host' WITH GRANT OPTION;"
done
sql "FLUSH PRIVILEGES;"

# ensure_db NAME SCHEMA_FILE: create the database when missing; load the schema file (if it
# exists) when the database is new or still has no tables. A failed load drops the database
# again so that the next run retries.
ensure_db() {
    local name="$1" schema="$2"
    sql "CREATE DATABASE IF NOT EXISTS \`$name\` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;"
    local tables
    tables="$(sql "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='$name';")"
    if [ "$tables" = "0" ]; then
        if [ -f "$schema" ]; then
            log "loading $(basename "$schema") into $name"
            if ! "${ADMIN[@]}" --default-character-set=utf8mb4 "$name" <"$schema"; then
                log "loading $schema into $name failed; dropping $name"
                sql "DROP DATABASE \`$name\`;"
                return 1
            fi
        else
            log "$name: $(basename "$schema") not found, database left empty"
        fi
    fi
}

ensure_db memdb_feestorage "$SRC_DIR/schema.sql"
ensure_db memdbfee "$SRC_DIR/schema.sql"
ensure_db memdb_feestorage_blob "$SRC_DIR/schema_blob.sql"
ensure_db memdbfee_blob "$SRC_DIR/schema_blob.sql"

log "ready: 127.0.0.1:$PORT, socket $SOCK, user $APP_USER"
