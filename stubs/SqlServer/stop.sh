#!/bin/bash
# Stand-in for Microsoft SQL Server: stops what start.sh <run-dir> started (TDS front end, MariaDB).
# Usage: stop.sh <run-dir>
if [ $# -lt 1 ]; then echo "usage: $0 <run-dir>" >&2; exit 2; fi
RUN="$(cd "$1" 2>/dev/null && pwd)" || exit 0
stop_pid() {
  local f="$1" p
  [ -f "$f" ] || return 0
  p="$(cat "$f")"
  if kill -0 "$p" 2>/dev/null; then
    kill "$p" 2>/dev/null
    for _ in $(seq 1 60); do kill -0 "$p" 2>/dev/null || break; sleep 0.5; done
    kill -9 "$p" 2>/dev/null
  fi
  rm -f "$f"
}
stop_pid "$RUN/sqlserver.pid"
stop_pid "$RUN/mariadb.pid"
exit 0
