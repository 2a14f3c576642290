#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:8080/ with nginx in front of fastcgi-mono-server4, building it
# first when it is not built. Ctrl-C stops both.
# Settings: PORT (8080), FCGI_PORT (9000), SITE_DIR (out/site).
# Also starts the SMS gateway stand-in (stubs/SmsGateway) on 127.0.0.1:8181 unless one already answers there.
set -u
cd "$(dirname "$0")/.."
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SITE_DIR=${SITE_DIR:-$(pwd)/out/site}
if [ ! -f "$SITE_DIR/bin/Shop.dll" ]; then
  dotnet build Shop.sln -nologo -v q || exit 1
fi
[ -f stubs/SmsGateway/bin/Debug/net48/SmsGateway.exe ] || dotnet build stubs/SmsGateway/SmsGateway.csproj -nologo -v q || exit 1
SMS_PID=
if ! (exec 3<>/dev/tcp/127.0.0.1/8181) 2>/dev/null; then
  mono stubs/SmsGateway/bin/Debug/net48/SmsGateway.exe 8181 &
  SMS_PID=$!
fi
RUN=$(mktemp -d)
sed -e "s|@PORT@|$PORT|g; s|@FCGI@|$FCGI_PORT|g; s|@SITE@|$SITE_DIR|g; s|@RUN@|$RUN|g" scripts/nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$SITE_DIR" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
MONO_PID=$!
nginx -c "$RUN/nginx.conf" -g 'daemon off;' &
NGINX_PID=$!
stop() { kill "$NGINX_PID" "$MONO_PID" $SMS_PID 2>/dev/null; wait 2>/dev/null; rm -rf "$RUN"; exit 0; }
trap stop INT TERM
echo "Serving $SITE_DIR on http://127.0.0.1:$PORT/"
wait
