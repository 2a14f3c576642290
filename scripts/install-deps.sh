#!/usr/bin/env bash
# Installs the Debian packages the project needs to build, run and test (as root).
set -e
PKGS="mono-complete mono-fastcgi-server4 nginx sqlite3 libmono-system-web-mvc3.0-cil ca-certificates mariadb-server mariadb-client"
missing=""
for p in $PKGS; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $missing
fi
