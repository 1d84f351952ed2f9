#!/usr/bin/env bash
# Starts PostgreSQL 15 (when it is not running) and the SQL Server stand-in on 127.0.0.1:${SQLSERVER_PORT:-14330}.
# With DATABASE given, first creates that database from the print history schema script, unless it exists.
#   bash stubs/SqlServer/start.sh [DATABASE]
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${SQLSERVER_PORT:-14330}
pgconn="Host=127.0.0.1;Port=5432;Username=standin;Password=standin;Database=standin"
pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
su postgres -c "psql -tAc \"select 1 from pg_roles where rolname='standin'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"create role standin login password 'standin'\" -c 'create database standin owner standin'"
dotnet build -c Release -v q -nologo "$here/SqlServer.csproj" > /dev/null
server="$here/bin/Release/net10.0/SqlServer.dll"
exists=$(su postgres -c "psql -d standin -tAc \"select 1 from pg_namespace where nspname = lower('${1:-master}')\"")
if [ -n "$1" ] && [ -z "$exists" ]; then
  dotnet "$server" "$port" "$pgconn" "$1" "$here/../../002_PrintHistoryConsole/sql/PrintHistory.sql"
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  nohup dotnet "$server" "$port" "$pgconn" > /tmp/sqlserver-standin.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
fi
echo "SQL Server stand-in on 127.0.0.1,$port"
