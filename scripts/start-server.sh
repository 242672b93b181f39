#!/usr/bin/env bash
# Starts the server: nginx on 127.0.0.1:$LS_PORT in front of fastcgi-mono-server4 (Mono's ASP.NET)
# on 127.0.0.1:$LS_FCGI_PORT, serving the web root build/web laid out from build/Application.Server/.
# Ports: server.env, where the environment does not set them. Stop with scripts/stop-server.sh.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
WEB="$ROOT/build/web"
RUN="$ROOT/build/server"
PORT="${LS_PORT:-$(sed -n 's/^LS_PORT=//p' "$ROOT/server.env")}"
FCGI_PORT="${LS_FCGI_PORT:-$(sed -n 's/^LS_FCGI_PORT=//p' "$ROOT/server.env")}"

bash "$ROOT/scripts/stop-server.sh" >/dev/null

# Web root: Web.config, bin/, UnityProxy/UnityProxy.aspx.
rm -rf "$WEB"
mkdir -p "$WEB/bin" "$WEB/UnityProxy" "$RUN/tmp"
cp "$ROOT/Application.Server/Web.config" "$WEB/"
cp "$ROOT"/build/Application.Server/*.dll "$WEB/bin/"
cp "$ROOT/Application.Server/UnityProxy/UnityProxy.aspx" "$WEB/UnityProxy/"
sed -e "s|@RUN@|$RUN|g" -e "s|@WEB@|$WEB|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    "$ROOT/scripts/nginx.conf.template" > "$RUN/nginx.conf"

setsid fastcgi-mono-server4 "/applications=/:$WEB" "/socket=tcp:127.0.0.1:$FCGI_PORT" > "$RUN/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN/" -e "$RUN/nginx-error.log" -c "$RUN/nginx.conf"

# The first request compiles the page: wait until it answers.
for i in $(seq 1 90); do
    code="$(curl -s -o /dev/null -m 30 -w '%{http_code}' "http://127.0.0.1:$PORT/UnityProxy/UnityProxy.aspx" || true)"
    [ "$code" = 200 ] && { echo "server: http://127.0.0.1:$PORT/"; exit 0; }
    sleep 1
done
echo "start-server: no answer on 127.0.0.1:$PORT (logs in $RUN)" >&2
bash "$ROOT/scripts/stop-server.sh"
exit 1
