#!/usr/bin/env bash
# Starts the web application (001 web services + 002 support site) on 127.0.0.1:$WEB_PORT
# (default 8080) at /veltevikWeb and /VELTEVIKWeb: Debian's nginx in front of mono-fastcgi-server4.
# The web root is assembled under $RUN_DIR/web from 001_part/web (markup, web.config), the 002 pages
# (SupportSite/) and the built web assembly with its references (bin/). Build the solution first.
# `scripts/web.sh stop` stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
source scripts/env.sh
WEB_PORT="${WEB_PORT:-8080}"; FCGI_PORT="${FCGI_PORT:-9090}"; WEB="$RUN_DIR/web"
stop() {
  [ -f "$RUN_DIR/nginx.pid" ] && kill "$(cat "$RUN_DIR/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN_DIR/fcgi.pid" ] && kill "$(cat "$RUN_DIR/fcgi.pid")" 2>/dev/null || true
  rm -f "$RUN_DIR/nginx.pid" "$RUN_DIR/fcgi.pid"
}
stop; [ "${1:-}" = stop ] && exit 0
rm -rf "$WEB"; mkdir -p "$WEB/bin" "$WEB/SupportSite" "$RUN_DIR/nginx"
cp 001_part/web/* "$WEB/"
cp 002_SupportSite/src/supporttasks.aspx* 002_SupportSite/src/organiseitWeb/SupportSite/*.aspx "$WEB/SupportSite/"
cp 001_part/bin/*/net48/*.dll 001_part/bin/*/net48/*.xml "$WEB/bin/" 2>/dev/null || true
cat > "$RUN_DIR/nginx.conf" <<CONF
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $RUN_DIR/nginx/body; fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
  proxy_temp_path $RUN_DIR/nginx/proxy; uwsgi_temp_path $RUN_DIR/nginx/uwsgi; scgi_temp_path $RUN_DIR/nginx/scgi;
  client_max_body_size 64m;
  server {
    listen 127.0.0.1:$WEB_PORT;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $WEB\$fastcgi_script_name;
    }
  }
}
CONF
nohup fastcgi-mono-server4 "/applications=/veltevikWeb:$WEB,/VELTEVIKWeb:$WEB" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
  > "$RUN_DIR/fcgi.log" 2>&1 & echo $! > "$RUN_DIR/fcgi.pid"
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR/nginx"
for i in $(seq 1 60); do
  curl -sf -o /dev/null "http://127.0.0.1:$WEB_PORT/veltevikWeb/OITSecurity.asmx?WSDL" && { echo "web application on http://127.0.0.1:$WEB_PORT/veltevikWeb"; exit 0; }
  sleep 2
done
echo "web application did not answer; see $RUN_DIR/fcgi.log" >&2; exit 1
