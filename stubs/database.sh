#!/usr/bin/env bash
# Stand-in for the Oracle server: starts MariaDB (Oracle mode) in a folder of its own on
# 127.0.0.1:3307, creates the database and loads oracle.sql (the stand-in's functions) and
# src/schema.sql (the project's schema).  Usage: stubs/database.sh start|stop
set -eu
here=$(cd "$(dirname "$0")" && pwd)
dir=${DB_DIR:-$here/../.db}
sock=$dir/mysqld.sock
client() { mariadb --socket="$sock" -uroot "$@"; }
case "${1:-start}" in
start)
  mkdir -p "$dir"
  if [ ! -d "$dir/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$dir/data" --auth-root-authentication-method=socket >/dev/null
  fi
  mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$sock" --pid-file="$dir/mysqld.pid" \
    --bind-address=127.0.0.1 --port=3307 --lower-case-table-names=1 --skip-name-resolve --performance-schema=ON \
    --sql-mode=ORACLE,EMPTY_STRING_IS_NULL --character-set-server=utf8mb4 --log-error="$dir/error.log" >/dev/null 2>&1 &
  for i in $(seq 1 60); do client -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
  client -e "drop database if exists components; create database components;
    drop database if exists telrora; create database telrora; drop database if exists shangx; create database shangx;
    create user if not exists components@'%' identified by 'components';
    grant all on *.* to components@'%' with grant option;"
  cat "$here/oracle.sql" "$here/../src/schema.sql" | client --default-character-set=utf8mb4 components
  # Oracle schemas that src/ names: the same rows as the unqualified tables.
  client -e "create view telrora.branch as select * from components.branch;
    create view telrora.job as select * from components.job; create view shangx.job as select * from components.job;"
  ;;
stop)
  [ -f "$dir/mysqld.pid" ] && kill "$(cat "$dir/mysqld.pid")" || true
  ;;
esac
