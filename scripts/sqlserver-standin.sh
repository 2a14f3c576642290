#!/usr/bin/env bash
# Starts or stops the SQL Server stand-in for the DAL (003_DAL) on this machine (as root):
#   start: MariaDB in a fresh temporary datadir on a loopback port, with 003_DAL/sql/*.sql loaded into
#          database test4, and the TDS stand-in (stubs/SqlServer) on 127.0.0.1:1433 in front of it;
#          returns once the stand-in answers.
#   stop:  ends both and removes the datadir.
# SQLSERVER_STANDIN_PORT (1433), SQLSERVER_STANDIN_MARIADB_PORT (33061) and SQLSERVER_STANDIN_STATE
# (/tmp/shop-sqlserver-standin, where the pids and the datadir's name are kept) can be set.
set -eu
cd "$(dirname "$0")/.."
PORT="${SQLSERVER_STANDIN_PORT:-1433}"
DBPORT="${SQLSERVER_STANDIN_MARIADB_PORT:-33061}"
STATE="${SQLSERVER_STANDIN_STATE:-/tmp/shop-sqlserver-standin}"
EXE=stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe

wait_port() { # port seconds
  for _ in $(seq $(($2 * 5))); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.2
  done
  return 1
}

stop() {
  [ -d "$STATE" ] || return 0
  for f in standin.pid mariadb.pid; do
    if [ -f "$STATE/$f" ]; then
      pid=$(cat "$STATE/$f")
      kill "$pid" 2>/dev/null || true
      for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
      kill -9 "$pid" 2>/dev/null || true
    fi
  done
  [ -f "$STATE/datadir" ] && rm -rf "$(cat "$STATE/datadir")"
  rm -rf "$STATE"
}

start() {
  stop
  mkdir -p "$STATE"
  [ -f "$EXE" ] || dotnet build stubs/SqlServer/SqlServerStandIn.csproj -nologo -v q >"$STATE/build.log"
  datadir=$(mktemp -d /tmp/shop-mariadb.XXXXXX)
  echo "$datadir" >"$STATE/datadir"
  mariadb-install-db --datadir="$datadir/data" >"$STATE/mariadb-install.log" 2>&1
  mariadbd --user=root --datadir="$datadir/data" --port="$DBPORT" --socket="$datadir/sock" \
    --bind-address=127.0.0.1 --skip-grant-tables </dev/null >"$STATE/mariadb.log" 2>&1 &
  echo $! >"$STATE/mariadb.pid"
  wait_port "$DBPORT" 30 || { echo "MariaDB did not start (see $STATE/mariadb.log)" >&2; exit 1; }
  mariadb --socket="$datadir/sock" -u root -e "CREATE DATABASE test4 CHARACTER SET utf8mb4"
  for f in 003_DAL/sql/*.sql; do
    mariadb --socket="$datadir/sock" -u root test4 <"$f"
  done
  nohup mono "$EXE" "$PORT" "Server=127.0.0.1;Port=$DBPORT;User ID=root" </dev/null >"$STATE/standin.log" 2>&1 &
  echo $! >"$STATE/standin.pid"
  wait_port "$PORT" 30 || { echo "The stand-in did not start (see $STATE/standin.log)" >&2; exit 1; }
  echo "SQL Server stand-in on 127.0.0.1:$PORT (MariaDB on 127.0.0.1:$DBPORT)"
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
