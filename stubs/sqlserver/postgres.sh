#!/usr/bin/env bash
# Starts the local PostgreSQL cluster that the SQL server stand-in hands its SQL to, and makes the
# role and database of the stand-in's settings (App.config), and the client's default database,
# if they are missing. Run as root, after Debian's postgresql package is installed.
set -euo pipefail
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q . || pg_createcluster "$ver" main >/dev/null
cluster=$(pg_lsclusters -h | head -1 | awk '{print $1" "$2}')
if ! pg_lsclusters -h | head -1 | grep -q online; then
  pg_ctlcluster $cluster start
fi
for i in $(seq 1 30); do
  su postgres -c "psql -tAc 'select 1'" >/dev/null 2>&1 && break
  sleep 1
done
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -tAc \"$1\""; }
psql_admin "select 1 from pg_roles where rolname = 'veltalin'" | grep -q 1 ||
  psql_admin "create role veltalin login superuser password 'veltalin'" >/dev/null
# veltalin is the stand-in's own; veltalinSQL is the client's default database (Initial Catalog).
for db in veltalin veltalinSQL; do
  psql_admin "select 1 from pg_database where datname = '$db'" | grep -q 1 ||
    su postgres -c "createdb -O veltalin $db"
done
