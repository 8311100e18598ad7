#!/usr/bin/env bash
# Stops what scripts/start.sh started.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DATA=$ROOT/.data
[ -f "$DATA/nginx/nginx.pid" ] && nginx -p "$DATA/nginx" -c "$DATA/nginx/nginx.conf" -s stop 2>/dev/null
pkill -f "fastcgi-mono-server4.*$ROOT" 2>/dev/null
pkill -f "smtpd -n -c DebuggingServer 127.0.0.1:2525" 2>/dev/null
[ -f "$DATA/mysql.pid" ] && kill "$(cat "$DATA/mysql.pid")" 2>/dev/null
true
