#!/usr/bin/env bash
# Prepara esta máquina para compilar, rodar e testar: pacotes do Debian, PostgreSQL e o banco do
# projeto (papel e banco dorlelio, recriados vazios com DAL/schema.sql).
set -e
cd "$(dirname "$0")/.."

faltam=""
for pacote in mono-complete libgdiplus python3-pyftpdlib postgresql; do
    dpkg -s "$pacote" >/dev/null 2>&1 || faltam="$faltam $pacote"
done
if [ -n "$faltam" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $faltam
fi

# Um servidor morto sem parar deixa o pid no postmaster.pid e no .lock do socket; se esse pid ainda
# está na tabela de processos, o pg_ctl dá o servidor por vivo e o postgres não sobe.
if ! pg_isready -q; then
    rm -f /var/run/postgresql/.s.PGSQL.5432.lock
    pg_ctlcluster 15 main start
fi

su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
drop database if exists dorlelio with (force);
drop role if exists dorlelio;
create role dorlelio login password 'dorlelio';
create database dorlelio owner dorlelio;
SQL
PGPASSWORD=dorlelio psql -h localhost -U dorlelio -d dorlelio -q -v ON_ERROR_STOP=1 -f DAL/schema.sql
