#!/usr/bin/env bash
# Starts the LightSwitch restaurant server: nginx on 127.0.0.1:$LS_PORT in front of
# fastcgi-mono-server4 (Mono's ASP.NET) on 127.0.0.1:$LS_FCGI_PORT, serving the web root
# build/web laid out from build/Application.Server/ (run `dotnet build
# 002_LightSwitchApplications/Application.Server.csproj` first).
#
# Ports: server.env at the repo root (LS_PORT, LS_FCGI_PORT); variables already set in the
# environment win. Other settings: LS_START_TIMEOUT (seconds, default 90).
# Stop with scripts/stop-server.sh.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
BUILD="$ROOT/build"
SERVER_OUT="$BUILD/Application.Server"
WEB="$BUILD/web"
RUN="$BUILD/server"

# Settings: server.env, each variable only where the environment does not set it already.
if [ -f "$ROOT/server.env" ]; then
    while IFS='=' read -r key value; do
        key="${key//[[:space:]]/}"
        case "$key" in ''|\#*) continue ;; esac
        [[ "$key" =~ ^[A-Za-z_][A-Za-z0-9_]*$ ]] || continue
        value="${value%$'\r'}"
        value="${value#\"}"; value="${value%\"}"
        if [ -z "${!key+x}" ]; then export "$key=$value"; fi
    done < "$ROOT/server.env"
fi
PORT="${LS_PORT:-8080}"
FCGI_PORT="${LS_FCGI_PORT:-9000}"
TIMEOUT="${LS_START_TIMEOUT:-90}"

die() { echo "start-server: $*" >&2; exit 1; }
port_in_use() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

command -v nginx >/dev/null || die "nginx not found (apt-get install nginx-light)"
command -v fastcgi-mono-server4 >/dev/null || die "fastcgi-mono-server4 not found (apt-get install mono-fastcgi-server4)"
[ -f "$SERVER_OUT/Application.Server.dll" ] || \
    die "$SERVER_OUT/Application.Server.dll is missing; run: dotnet build 002_LightSwitchApplications/Application.Server.csproj"

# A server started earlier from this tree is stopped first.
if [ -f "$RUN/nginx.pid" ] || [ -f "$RUN/fastcgi.pid" ]; then
    "$ROOT/scripts/stop-server.sh" || true
fi
port_in_use "$PORT" && die "127.0.0.1:$PORT is already in use (set LS_PORT)"
port_in_use "$FCGI_PORT" && die "127.0.0.1:$FCGI_PORT is already in use (set LS_FCGI_PORT)"

# Web root: Web.config, bin/, UnityProxy/UnityProxy.aspx.
rm -rf "$WEB"
mkdir -p "$WEB/bin" "$WEB/UnityProxy"
cp "$ROOT/002_LightSwitchApplications/Web.config" "$WEB/Web.config"
shopt -s nullglob
for f in "$SERVER_OUT"/*.dll "$SERVER_OUT"/*.pdb; do cp "$f" "$WEB/bin/"; done
shopt -u nullglob
cp "$ROOT/002_LightSwitchApplications/src/LightSwitch_Applications/ClientGenerated/HTML/UnityProxy.aspx" \
   "$WEB/UnityProxy/UnityProxy.aspx"

# Run directory: nginx conf, pid files, logs, temp paths.
mkdir -p "$RUN/tmp/body" "$RUN/tmp/proxy" "$RUN/tmp/fastcgi" "$RUN/tmp/uwsgi" "$RUN/tmp/scgi"
USER_LINE=""
if [ "$(id -u)" = 0 ]; then USER_LINE="user root;"; fi
sed -e "s|@USER_LINE@|$USER_LINE|" -e "s|@RUN@|$RUN|g" -e "s|@WEB@|$WEB|g" \
    -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    "$ROOT/scripts/nginx.conf.template" > "$RUN/nginx.conf"

# Mono's ASP.NET behind FastCGI.
: > "$RUN/fastcgi.log"
setsid nohup fastcgi-mono-server4 "/applications=/:$WEB" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
    "/logfile=$RUN/fastcgi.log" /loglevels=Standard \
    > "$RUN/fastcgi.out" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"

# nginx (daemonizes; its pid file is in $RUN).
if ! nginx -p "$RUN/" -e "$RUN/nginx-error.log" -c "$RUN/nginx.conf"; then
    "$ROOT/scripts/stop-server.sh" || true
    die "nginx failed to start (see $RUN/nginx-error.log)"
fi

# Wait until the page answers through nginx and Mono (the first hit compiles the page).
URL="http://127.0.0.1:$PORT/UnityProxy/UnityProxy.aspx"
deadline=$((SECONDS + TIMEOUT))
code=000
while :; do
    if ! kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
        tail -n 30 "$RUN/fastcgi.out" "$RUN/fastcgi.log" >&2 || true
        "$ROOT/scripts/stop-server.sh" || true
        die "fastcgi-mono-server4 exited"
    fi
    code="$(curl -s -o /dev/null -m 30 -w '%{http_code}' "$URL" || true)"
    case "$code" in 000|502|503|504) ;; *) break ;; esac
    if [ "$SECONDS" -ge "$deadline" ]; then
        "$ROOT/scripts/stop-server.sh" || true
        die "no answer from $URL within ${TIMEOUT}s (last status $code; logs in $RUN)"
    fi
    sleep 1
done
if [ "$code" != 200 ]; then
    echo "start-server: warning: $URL answered HTTP $code (logs in $RUN)" >&2
fi
echo "LightSwitch server: http://127.0.0.1:$PORT/ (web root $WEB, fastcgi 127.0.0.1:$FCGI_PORT, logs $RUN)"
