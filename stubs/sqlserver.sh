#!/bin/sh
# Stand-in for SQL Server, which can't be had here: Debian's MariaDB with sql_mode ORACLE,MSSQL,
# which takes the pages' T-SQL as written. Starts it unless it runs, creates the site's login
# (see src/content/web.config) and loads db/InfoSendSystem.sql.
set -e
cd "$(dirname "$0")/.."
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql: /run/mysqld
  mariadbd --user=mysql >/tmp/mariadb.log 2>&1 &
  for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql < db/InfoSendSystem.sql
mysql -e "SET GLOBAL sql_mode = 'ORACLE,MSSQL';
  CREATE USER IF NOT EXISTS infosend@localhost IDENTIFIED BY 'infosend';
  GRANT SELECT, EXECUTE ON InfoSendSystem.* TO infosend@localhost;"
