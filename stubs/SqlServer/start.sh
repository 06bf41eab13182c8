#!/bin/bash
# Stand-in for Microsoft SQL Server: starts MariaDB (own data folder under <run-dir>) and the
# TDS front end (SqlServer.csproj) on 127.0.0.1:<tds-port>, which accepts user sa / <sa-password>.
# Usage: start.sh <run-dir> <tds-port> <sa-password>     (SQLSERVER_LOG=1 logs every statement)
# Safe to run again while running. Stop with stop.sh <run-dir>.
set -euo pipefail
if [ $# -lt 3 ]; then echo "usage: $0 <run-dir> <tds-port> <sa-password>" >&2; exit 2; fi
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
mkdir -p "$1"
RUN="$(cd "$1" && pwd)"
PORT="$2"
PW="$3"
DATA="$RUN/mariadb-data"
SOCK="$RUN/mysql.sock"
USEROPT=()
if [ "$(id -u)" = 0 ]; then USEROPT=(--user=root); fi

alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }

# --- MariaDB ---
if ! alive "$RUN/mariadb.pid"; then
  if [ ! -d "$DATA/mysql" ]; then
    mariadb-install-db --no-defaults --datadir="$DATA" --auth-root-authentication-method=normal \
      --skip-test-db "${USEROPT[@]}" >"$RUN/mariadb-install.log" 2>&1 \
      || { echo "mariadb-install-db failed, see $RUN/mariadb-install.log" >&2; exit 1; }
  fi
  rm -f "$SOCK"
  nohup mariadbd --no-defaults --datadir="$DATA" --socket="$SOCK" --skip-networking \
    --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.err" \
    --lower_case_table_names=1 --sql_mode=MSSQL,NO_ENGINE_SUBSTITUTION \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --max_allowed_packet=256M --log_bin_trust_function_creators=1 "${USEROPT[@]}" \
    >>"$RUN/mariadb.out" 2>&1 &
  for _ in $(seq 1 120); do
    if mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then break; fi
    sleep 0.5
  done
  mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 \
    || { echo "MariaDB did not start, see $RUN/mariadb.err" >&2; exit 1; }
fi

# --- TDS front end: build once (again when a source is newer than the build) ---
BIN="$RUN/sqlserver-bin"
if [ ! -f "$BIN/SqlServer.dll" ] || [ -n "$(find "$HERE" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$BIN/SqlServer.dll")" ]; then
  dotnet build "$HERE/SqlServer.csproj" -c Release -o "$BIN" -nologo -v q >"$RUN/sqlserver-build.log" 2>&1 \
    || { cat "$RUN/sqlserver-build.log" >&2; exit 1; }
  touch "$BIN/SqlServer.dll"
  # a server still running the previous build is restarted
  if alive "$RUN/sqlserver.pid"; then kill "$(cat "$RUN/sqlserver.pid")"; sleep 1; rm -f "$RUN/sqlserver.pid"; fi
fi
if ! alive "$RUN/sqlserver.pid"; then
  LOGOPT=()
  if [ -n "${SQLSERVER_LOG:-}" ]; then LOGOPT=(--log); fi
  nohup dotnet "$BIN/SqlServer.dll" --port "$PORT" --password "$PW" --socket "$SOCK" "${LOGOPT[@]}" \
    >>"$RUN/sqlserver.log" 2>&1 &
  echo $! >"$RUN/sqlserver.pid"
  for _ in $(seq 1 120); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then break; fi
    alive "$RUN/sqlserver.pid" || break
    sleep 0.5
  done
  (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null \
    || { echo "TDS server did not start, see $RUN/sqlserver.log" >&2; exit 1; }
fi
echo "SQL Server stand-in on 127.0.0.1,$PORT (MariaDB socket $SOCK)"
