#!/usr/bin/env bash
# Starts the site at http://127.0.0.1:8080/ with everything it needs, all on 127.0.0.1:
# MariaDB (data in .data/mysql, schema and seed loaded on first start, sql_mode=MSSQL),
# the local SMTP sink (port 2525, messages in .data/mail.log), Mono's fastcgi server and nginx.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DATA=$ROOT/.data
mkdir -p "$DATA/log" "$DATA/nginx"
export MONO_IOMAP=all

# database
if ! mariadb-admin --socket="$DATA/mysql.sock" ping >/dev/null 2>&1; then
  fresh=0
  if [ ! -d "$DATA/mysql/mysql" ]; then
    mariadb-install-db --datadir="$DATA/mysql" --user=root --auth-root-authentication-method=socket >"$DATA/log/install-db.log" 2>&1
    fresh=1
  fi
  mariadbd --datadir="$DATA/mysql" --socket="$DATA/mysql.sock" --pid-file="$DATA/mysql.pid" --port=3306 \
    --bind-address=127.0.0.1 --sql-mode=MSSQL --character-set-server=utf8mb4 --user=root \
    --log-error="$DATA/log/mariadb.err" >/dev/null 2>&1 &
  for i in $(seq 1 60); do mariadb-admin --socket="$DATA/mysql.sock" ping >/dev/null 2>&1 && break; sleep 0.5; done
fi
if ! mariadb --socket="$DATA/mysql.sock" -e "USE symevik" >/dev/null 2>&1; then
  mariadb --socket="$DATA/mysql.sock" -e "CREATE DATABASE symevik DEFAULT CHARSET utf8mb4;
    CREATE USER IF NOT EXISTS 'symevik'@'127.0.0.1' IDENTIFIED BY 'symevik';
    CREATE USER IF NOT EXISTS 'symevik'@'localhost' IDENTIFIED BY 'symevik';
    GRANT ALL ON symevik.* TO 'symevik'@'127.0.0.1'; GRANT ALL ON symevik.* TO 'symevik'@'localhost';"
  for f in "$ROOT"/db/schema/*.sql "$ROOT"/db/seed/*.sql; do
    [ -f "$f" ] && mariadb --socket="$DATA/mysql.sock" symevik < "$f"
  done
fi

# mail sink
if ! (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
  nohup /usr/bin/python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 >>"$DATA/mail.log" 2>&1 &
fi

# web: mono fastcgi (the site, and the licence stand-in under /verify) behind nginx
if ! (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null; then
  nohup fastcgi-mono-server4 /applications=/:"$ROOT/src",/verify:"$ROOT/stubs/VerifyService" \
    /socket=tcp:127.0.0.1:9000 >>"$DATA/log/fastcgi.log" 2>&1 &
fi
sed "s|@ROOT@|$ROOT|g" "$ROOT/scripts/nginx.conf" > "$DATA/nginx/nginx.conf"
if [ -f "$DATA/nginx/nginx.pid" ] && kill -0 "$(cat "$DATA/nginx/nginx.pid")" 2>/dev/null; then
  nginx -p "$DATA/nginx" -c "$DATA/nginx/nginx.conf" -s reload
else
  nginx -p "$DATA/nginx" -c "$DATA/nginx/nginx.conf"
fi
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/ || true)
  [ "$code" = "200" ] && break; sleep 1
done
echo "site: http://127.0.0.1:8080/ (HTTP $code)"
