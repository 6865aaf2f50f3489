#!/usr/bin/env bash
# Installs what the program and its tests need, starts MariaDB and loads the schema.
set -e
cd "$(dirname "$0")"
missing=""
for p in mono-complete xvfb xauth mariadb-server; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start
fi
mysql < RENRILIACargo.sql
