#!/usr/bin/env bash
# Builds and starts the site on http://127.0.0.1:PORT (first argument, else $PORT, else 8080):
# fastcgi-mono-server4 on PORT+1 behind nginx, both on 127.0.0.1. Ctrl-C stops both.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
port=${1:-${PORT:-8080}}
fcgi=$((port + 1))
site=$top/ValteRo.UI.Mvc
dotnet build -v q -nologo "$site/ValteRo.UI.Mvc.csproj"
run=$(mktemp -d)
sed "s|@PORT@|$port|; s|@FCGI@|$fcgi|; s|@SITE@|$site|; s|@RUN@|$run|" "$top/nginx.conf" > "$run/nginx.conf"
# the host starts in the site folder, so the relative db40.path and the SQLite file land there
cd "$site"
[ -f valtero.db ] || sqlite3 valtero.db < "$top/ValteRo.Infrastructure.Repository.EF/Model/ValteRo.sql"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
host=$!
trap 'kill $host 2>/dev/null' EXIT
echo "ValteRo on http://127.0.0.1:$port/"
nginx -p "$run" -c "$run/nginx.conf"
