#!/usr/bin/env bash
# Starts what the programs need: MariaDB (installed if missing) with the database, user and schema
# named in config/QNConfig.xml, and the UID service stand-in (stubs/UIDService). As root.
# "services.sh stop" stops what an earlier start started.
set -euo pipefail
cd "$(dirname "$0")"
run=/tmp/quarelor-services
mkdir -p $run
if [ "${1:-start}" = stop ]; then
  [ -f $run/uid.pid ] && kill "$(cat $run/uid.pid)" 2>/dev/null || true
  rm -f $run/uid.pid
  [ -f $run/mariadb.started ] && { mysqladmin shutdown 2>/dev/null || true; rm -f $run/mariadb.started; }
  exit 0
fi
if ! command -v mysqld >/dev/null && ! command -v mariadbd >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  touch $run/mariadb.started
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
cfg() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" config/QNConfig.xml | head -1; }
db=$(cfg Name); user=$(cfg User); pw=$(cfg PW)
mysql -e "CREATE DATABASE IF NOT EXISTS \`$db\`;
  CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$pw';
  CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$pw';
  GRANT ALL ON \`$db\`.* TO '$user'@'localhost';
  GRANT ALL ON \`$db\`.* TO '$user'@'127.0.0.1';"
mysql "$db" < config/schema.sql
if ! { [ -f $run/uid.pid ] && kill -0 "$(cat $run/uid.pid)" 2>/dev/null; }; then
  [ -f stubs/UIDService/bin/Debug/UIDService.exe ] || dotnet build stubs/UIDService -nologo -v q
  nohup mono stubs/UIDService/bin/Debug/UIDService.exe /var/tmp/quarelor-uid.state > $run/uid.log 2>&1 &
  echo $! > $run/uid.pid
  for i in $(seq 20); do (exec 3<>/dev/tcp/127.0.0.1/6194) 2>/dev/null && break; sleep 0.5; done
fi
