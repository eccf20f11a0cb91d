#!/usr/bin/env bash
# Starts the site: builds it if needed, prepares a data folder with the sample data when none is
# given, then runs fastcgi-mono-server4 (MONO_IOMAP=all) behind nginx on 127.0.0.1.
# Usage: ./start.sh [DATA_FOLDER] [PORT]        Ctrl-C stops both.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
SITE=$ROOT/out/site
DATA=${1:-}
PORT=${2:-8080}
FCGI=${FCGI_PORT:-$((PORT + 1000))}
ULI=${ULI_PORT:-8079}   # the ULI catalogue stand-in (stubs/uli), started on its own
RUN=$ROOT/out/run/$PORT

dotnet build build/Site.csproj -nologo -v q >/dev/null || { echo "build failed: dotnet build build/Site.csproj"; exit 1; }
if [ -z "$DATA" ]; then
    DATA=$ROOT/out/data
    [ -f "$DATA/hbooks.db" ] || scripts/mkdata.sh "$DATA" tests/data
fi
DATA=$(cd "$DATA" && pwd)/
mkdir -p "$RUN"/{body,fastcgi,proxy,uwsgi,scgi}
# The settings that point at this data folder.
sed -i -e "s#key=\"dataFolder\" value=\"[^\"]*\"#key=\"dataFolder\" value=\"$DATA\"#" \
       -e "s#key=\"singlePagePath\" value=\"[^\"]*\"#key=\"singlePagePath\" value=\"${DATA}single/\"#" \
       -e "s#proxyaddress=\"[^\"]*\"#proxyaddress=\"http://127.0.0.1:$ULI\"#" \
       "$SITE/web.config"
sed -e "s#@RUN@#$RUN#g" -e "s#@PORT@#$PORT#g" -e "s#@FCGI@#$FCGI#g" -e "s#@ROOT@#$SITE#g" \
    build/nginx.conf > "$RUN/nginx.conf"

MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI \
    > "$RUN/fastcgi.log" 2>&1 &
FCGI_PID=$!
nginx -p "$RUN" -c "$RUN/nginx.conf" &
NGINX_PID=$!
trap 'kill $NGINX_PID $FCGI_PID 2>/dev/null; wait 2>/dev/null' INT TERM EXIT
echo "Site: http://127.0.0.1:$PORT/home   (data: $DATA; Ctrl-C stops it)"
wait -n $FCGI_PID $NGINX_PID
