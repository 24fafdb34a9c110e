#!/bin/bash
# ./run.sh test   installs the Debian packages the build needs, then builds and runs the tests.
# ./run.sh start  also installs Apache with mod_mono, builds, creates the database from
#                 db/schema.sql when it is missing, and serves http://127.0.0.1:8080/ in the foreground.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PACKAGES="mono-devel libmono-system-web4.0-cil libmono-sqlite4.0-cil libmono-system-messaging4.0-cil"
[ "$1" = start ] && PACKAGES="$PACKAGES apache2 libapache2-mod-mono mono-apache-server4 sqlite3"
dpkg -s $PACKAGES > /dev/null 2>&1 || { apt-get update -q; DEBIAN_FRONTEND=noninteractive apt-get install -y -q $PACKAGES; }
[ "$1" = test ] && exec dotnet test tests
dotnet build UID02806C.csproj -c Release -o web/bin
mkdir -p web/App_Data apache/run
[ -f web/App_Data/UID02806C.db ] || sqlite3 web/App_Data/UID02806C.db < db/schema.sql
# Apache runs the application as www-data, which must write the database and the logs.
chown -R www-data:www-data web apache/run
exec apache2 -f "$ROOT/apache/UID02806C.conf" -C "Define ROOT $ROOT" -DFOREGROUND
