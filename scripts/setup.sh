#!/usr/bin/env bash
# Run as root on Debian: installs what the build, the tests and the program need, starts MariaDB
# when it is not running, and creates the program's database, the test database and their user,
# with the schema loaded. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

pkgs="mono-devel libgdiplus xvfb xauth mariadb-server unixodbc odbc-mariadb"
missing=""
for p in $pkgs; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'ok installed' || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

if ! mysqladmin ping --silent >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    (mysqld_safe >/dev/null 2>&1 &)
    for _ in $(seq 60); do
        mysqladmin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
fi

mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS calciowinner;
CREATE DATABASE IF NOT EXISTS calciowinner_test;
CREATE USER IF NOT EXISTS 'calcio'@'localhost' IDENTIFIED BY 'calcio';
GRANT ALL ON calciowinner.* TO 'calcio'@'localhost';
GRANT ALL ON calciowinner_test.* TO 'calcio'@'localhost';
SQL
mysql calciowinner < db/schema.sql
mysql calciowinner_test < db/schema.sql
mysql calciowinner < db/data.sql
