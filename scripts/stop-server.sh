#!/usr/bin/env bash
# Stops the server started by scripts/start-server.sh (nginx and fastcgi-mono-server4),
# using the pid files in build/server.
set -uo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/build/server"

# stop_pid <pidfile> <word expected in the process's command line>
stop_pid() {
    local pidfile="$1" expect="$2" pid i
    [ -f "$pidfile" ] || return 0
    pid="$(tr -dc '0-9' < "$pidfile")"
    if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null && \
       tr '\0' ' ' < "/proc/$pid/cmdline" 2>/dev/null | grep -q -- "$expect"; then
        kill -TERM "$pid" 2>/dev/null
        for i in $(seq 1 50); do
            kill -0 "$pid" 2>/dev/null || break
            sleep 0.2
        done
        if kill -0 "$pid" 2>/dev/null; then
            kill -KILL "$pid" 2>/dev/null
        fi
        echo "stopped $expect (pid $pid)"
    fi
    rm -f "$pidfile"
}

stop_pid "$RUN/nginx.pid" nginx
stop_pid "$RUN/fastcgi.pid" fastcgi-mono-server4
exit 0
