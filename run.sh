#!/bin/bash
# 启动网站: fastcgi-mono-server4 + nginx, http://127.0.0.1:8080/search.aspx
cd "$(dirname "$0")"
[ -f src/App_Data/alravio.db ] || sqlite3 src/App_Data/alravio.db < src/App_Data/alravio.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
mono=$!
trap 'kill $mono' EXIT
nginx -p "$PWD/" -c nginx.conf
