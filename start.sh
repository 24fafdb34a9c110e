#!/bin/bash
# Builds the screen, creates the database from db/schema.sql when it is missing, and runs Apache
# with mod_mono in the foreground on http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
dotnet build UID02806C.csproj -c Release -o web/bin
mkdir -p web/App_Data apache/run
[ -f web/App_Data/UID02806C.db ] || sqlite3 web/App_Data/UID02806C.db < db/schema.sql
chown -R www-data:www-data web apache/run
exec apache2 -f "$ROOT/apache/UID02806C.conf" -C "Define ROOT $ROOT" -DFOREGROUND
