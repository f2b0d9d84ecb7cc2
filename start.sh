#!/usr/bin/env bash
# Starts the site: a local PostgreSQL with the site's database (RESET=1 makes it anew), the build,
# fastcgi-mono-server4 on 127.0.0.1:9000 and nginx on http://127.0.0.1:8080/sc/default.aspx.
# "bash start.sh stop" stops the two servers.
set -e
cd "$(dirname "$0")"
mkdir -p .run
for p in .run/fastcgi.pid .run/nginx.pid; do
  [ -f $p ] && kill "$(cat $p)" 2>/dev/null || true
  rm -f $p
done
[ "$1" = stop ] && exit 0

pg_lsclusters -h | grep -q '^15 main' || pg_createcluster 15 main
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
psql_() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ -n "$(psql_ -c "select 1 from pg_roles where rolname='sc'")" ] || psql_ -c "create role sc login password 'sc'"
[ "$RESET" = 1 ] && psql_ -c "drop database if exists sc"
fresh=
[ -n "$(psql_ -c "select 1 from pg_database where datname='sc'")" ] || { psql_ -c "create database sc owner sc"; fresh=1; }

dotnet build -nologo -v q src/site.csproj
mcs -nologo -nowarn:436 -out:src/bin/sqlcmd.exe -r:System.Data -r:src/bin/Npgsql.dll -r:Facades/netstandard stubs/sqlcmd.cs stubs/SqlClient.cs
[ -n "$fresh" ] && mono src/bin/sqlcmd.exe "Server=127.0.0.1;Database=sc;User Id=sc;Password=sc" src/App_Data/schema.sql

MONO_IOMAP=all nohup fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nohup nginx -p "$PWD/" -c nginx.conf > .run/nginx.log 2>&1 &
echo $! > .run/nginx.pid
echo "site: http://127.0.0.1:8080/sc/default.aspx"
