#!/usr/bin/env bash
# Stops the server that scripts/start-server.sh started, through its pid files in build/server.
RUN="$(cd "$(dirname "$0")/.." && pwd)/build/server"
for name in nginx fastcgi; do
    if [ -f "$RUN/$name.pid" ]; then
        kill "$(cat "$RUN/$name.pid")" 2>/dev/null && echo "stopped $name"
        rm -f "$RUN/$name.pid"
    fi
done
exit 0
