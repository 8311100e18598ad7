#!/usr/bin/env bash
# Installs what a new machine lacks: Mono with its fastcgi server, nginx, MariaDB, jQuery (Debian packages).
set -e
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
command -v nginx >/dev/null || need="$need nginx"
command -v mariadbd >/dev/null || need="$need mariadb-server"
[ -f /usr/share/javascript/jquery/jquery.min.js ] || need="$need libjs-jquery"
[ -x /usr/bin/python3 ] || need="$need python3"
if [ -n "$need" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
