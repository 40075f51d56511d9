#!/usr/bin/env bash
# H2232MT 基本集計表: bash run.sh test  (build and run the tests)  |  bash run.sh start  (start the program)
# Installs Mono, Xvfb, libgdiplus and PostgreSQL when missing, starts PostgreSQL, creates and loads the database.
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
if ! dpkg -s mono-complete xvfb xauth libgdiplus fonts-ipafont-gothic postgresql >/dev/null 2>&1; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb xauth libgdiplus fonts-ipafont-gothic postgresql
fi
ver=$(ls /etc/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$ver *main .*online" || pg_ctlcluster "$ver" main start
psqlp() { su postgres -c "psql -qtA -c \"$1\""; }
[ "$(psqlp "SELECT 1 FROM pg_roles WHERE rolname='h2232mt'")" = 1 ] || psqlp "CREATE ROLE h2232mt LOGIN PASSWORD 'h2232mt'"
[ "$(psqlp "SELECT 1 FROM pg_database WHERE datname='h2232mt'")" = 1 ] || psqlp "CREATE DATABASE h2232mt OWNER h2232mt"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=h2232mt psql -q -h localhost -U h2232mt -d h2232mt -v ON_ERROR_STOP=1 -f db/H2232MT.sql
# Mono under LANG=ja_JP.UTF-8 (dates go through the culture's short date), on Xvfb when there is no display
x() { if [ -n "${DISPLAY:-}" ]; then LANG=ja_JP.UTF-8 "$@"; else LANG=ja_JP.UTF-8 xvfb-run -a "$@"; fi; }
case "${1:-test}" in
  test)
    dotnet build tests/H2232MT.Tests -c Release -v q -nologo
    runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
    x mono "$runner" tests/H2232MT.Tests/bin/Release/net48/H2232MT.Tests.dll -noappdomain ;;
  start)
    dotnet build src -c Release -v q -nologo
    x mono src/bin/Release/net48/H2232MT.exe ;;
esac
