#!/usr/bin/env bash
# Installs PostgreSQL when it is missing, starts it, and recreates database servicelink from db/schema.sql.
# Safe to run again and again.
set -euo pipefail
cd "$(dirname "$0")"
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
if ! pg_lsclusters -h | grep -q "^$version main"; then
    pg_createcluster "$version" main
fi
pg_ctlcluster "$version" main start 2>/dev/null || true
for i in $(seq 1 30); do
    pg_isready -q -h localhost && break
    sleep 1
done
run() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*"; }
run "-c \"ALTER USER postgres PASSWORD 'postgres'\""
run "-c 'DROP DATABASE IF EXISTS servicelink WITH (FORCE)'"
run "-c 'CREATE DATABASE servicelink'"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d servicelink" < schema.sql
echo "database servicelink ready"
