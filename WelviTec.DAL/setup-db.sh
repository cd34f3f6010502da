#!/bin/sh
# Run as root: installs and starts MariaDB, then makes the welvitec database and user afresh.
set -e
if ! command -v mariadbd >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mysql <<SQL
DROP DATABASE IF EXISTS welvitec;
CREATE DATABASE welvitec;
CREATE OR REPLACE USER 'welvitec'@'localhost' IDENTIFIED BY 'welvitec';
GRANT ALL PRIVILEGES ON welvitec.* TO 'welvitec'@'localhost';
SQL
mysql welvitec < "$(dirname "$0")/schema.sql"
