#!/bin/sh
# Installs PostgreSQL when missing, starts it, creates the role and database cfe, loads
# db/schema.sql, then builds and runs the tests.
set -e
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
# a lock file left by a server that was killed would stop the start; no server answers behind it
pg_isready -q || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='cfe'\"" | grep -q 1 || su postgres -c "psql -c \"CREATE ROLE cfe LOGIN PASSWORD 'cfe'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='cfe'\"" | grep -q 1 || su postgres -c "createdb -O cfe cfe"
PGPASSWORD=cfe psql -h localhost -U cfe -d cfe -q -v ON_ERROR_STOP=1 -v xsddir="$PWD/xsd/" -f db/schema.sql
dotnet test tests/tests.csproj
