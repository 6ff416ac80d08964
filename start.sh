#!/bin/bash
# Builds ObbeNo and serves it on http://localhost:8080 until it is stopped (Ctrl+C).
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/APIstart.db ] || sqlite3 src/App_Data/APIstart.db < src/App_Data/APIstart.sql
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap exit INT TERM
/usr/bin/python3 -m aiosmtpd -n -l localhost:2525 &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -c "$PWD/nginx.conf" &
wait
