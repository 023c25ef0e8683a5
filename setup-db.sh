#!/usr/bin/env bash
# Installs PostgreSQL if missing, starts it and creates, on localhost, the WelleLio database
# (003_WelleLioDominio/wellelio.sql) and the Selnelin ERP stand-in (stubs/selnelin.sql),
# both owned by the role wellelio (password wellelio), as conexoes.xml expects.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
versao=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$versao" main status >/dev/null || pg_ctlcluster "$versao" main start
como_postgres() { su postgres -c "psql -q -v ON_ERROR_STOP=1 -c \"$1\""; }
su postgres -c "psql -tAc \"select 1 from pg_roles where rolname = 'wellelio'\"" | grep -q 1 ||
    como_postgres "create role wellelio login password 'wellelio'"
for banco in wellelio selnelin; do
    como_postgres "drop database if exists $banco with (force)"
    como_postgres "create database $banco owner wellelio"
done
export PGPASSWORD=wellelio
psql -q -v ON_ERROR_STOP=1 -h localhost -U wellelio -d wellelio -f 003_WelleLioDominio/wellelio.sql
psql -q -v ON_ERROR_STOP=1 -h localhost -U wellelio -d selnelin -f stubs/selnelin.sql
echo "setup-db: wellelio and selnelin created on localhost"
