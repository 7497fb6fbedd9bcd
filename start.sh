#!/bin/bash
# 生成模块，缺少数据库时按架构建库，再在 127.0.0.1 上启动 fastcgi-mono-server4 与 nginx；Ctrl-C 停止二者。
# 环境变量：PORT（默认 8080），WEB（网站根目录，默认 web），SKIP_BUILD=1 时不生成。
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
WEB=$(realpath "${WEB:-web}")
if [ -z "$SKIP_BUILD" ]; then dotnet build src/LingDaoRiCheng.csproj; fi
if [ ! -f "$WEB/App_Data/LingDaoRiCheng.db" ]; then sqlite3 "$WEB/App_Data/LingDaoRiCheng.db" < "$WEB/App_Data/LingDaoRiCheng.sql"; fi
RUN=$(mktemp -d)
sed -e "s|@PORT@|$PORT|; s|@WEB@|$WEB|; s|@SOCKET@|$RUN/fcgi.sock|" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$WEB" /socket=unix:"$RUN/fcgi.sock" &
FCGI=$!
nginx -e stderr -p "$RUN" -c "$RUN/nginx.conf" -g "daemon off; user root;" &
NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
echo "http://127.0.0.1:$PORT/"
wait
