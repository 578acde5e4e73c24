#!/usr/bin/env bash
# Starts the example site: builds stubs/Services and site/Site.csproj, then runs stubs/Services on 127.0.0.1:8085,
# fastcgi-mono-server4 on 127.0.0.1:9085 and nginx on 127.0.0.1:8080. PIDs go to $SITE_RUN_DIR/pids (stop.sh).
set -euo pipefail
SITE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(dirname "$SITE")"
RUN="${SITE_RUN_DIR:-/tmp/garletor-site}"
STUB_PORT=8085 FCGI_PORT=9085 HTTP_PORT=8080

if [ -s "$RUN/pids" ] && kill -0 $(cat "$RUN/pids") 2>/dev/null; then
  echo "already running (PIDs $(tr '\n' ' ' < "$RUN/pids")); stop it with $SITE/stop.sh"; exit 1
fi
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null; then
  SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
  $SUDO apt-get update && $SUDO apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
fi

cd "$ROOT"
dotnet build stubs/Services/Services.csproj -nologo -v q
dotnet build site/Site.csproj -nologo -v q

for port in $STUB_PORT $FCGI_PORT $HTTP_PORT; do
  if (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then echo "port $port on 127.0.0.1 is in use"; exit 1; fi
done
mkdir -p "$RUN"
: > "$RUN/pids"
fail() { echo "$1 (see $RUN)"; "$SITE/stop.sh" >/dev/null; exit 1; }
export MONO_IOMAP=all
mono stubs/Services/bin/Debug/net48/StubServices.exe $STUB_PORT > "$RUN/stubs.log" 2>&1 < /dev/null &
echo $! >> "$RUN/pids"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 < /dev/null &
echo $! >> "$RUN/pids"

cat > "$RUN/nginx.conf" <<CONF
daemon off;
$([ "$(id -u)" = 0 ] && echo "user root;")
error_log $RUN/error.log;
pid $RUN/nginx.pid;
events {}
http {
  access_log off;
  client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN;
  uwsgi_temp_path $RUN; scgi_temp_path $RUN;
  server {
    listen 127.0.0.1:$HTTP_PORT;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $SITE\$fastcgi_script_name;
    }
  }
}
CONF
nginx -p "$RUN" -e "$RUN/error.log" -c "$RUN/nginx.conf" > "$RUN/nginx.log" 2>&1 < /dev/null &
echo $! >> "$RUN/pids"

for i in $(seq 1 100); do
  kill -0 $(cat "$RUN/pids") 2>/dev/null || fail "a process ended at start"
  curl -s -o /dev/null http://127.0.0.1:$STUB_PORT/ && curl -s -o /dev/null http://127.0.0.1:$HTTP_PORT/ && break
  sleep 0.2
done
curl -s -o /dev/null http://127.0.0.1:$STUB_PORT/ && curl -s -o /dev/null http://127.0.0.1:$HTTP_PORT/ || fail "no answer on ports $STUB_PORT/$HTTP_PORT"
echo "site: http://127.0.0.1:$HTTP_PORT/Default.aspx (logs in $RUN; stop with $SITE/stop.sh)"
