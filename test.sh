#!/usr/bin/env bash
# Builds the solution and runs every test: installs Mono and Xvfb when missing, starts a private
# PostgreSQL cluster on 127.0.0.1:5432 holding the PT3 and HEM stand-in databases, and sets the
# registry values and settings folder the tests read.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth
fi
pgbin=/usr/lib/postgresql/15/bin
if [ ! -x $pgbin/initdb ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql-15
fi
work=$(mktemp -d); chmod 755 "$work"
mkdir "$work/pg"; chown postgres "$work/pg"; echo password > "$work/pg/pw"; chown postgres "$work/pg/pw"
su postgres -c "$pgbin/initdb -D $work/pg/data -U postgres --auth-local=trust --auth-host=scram-sha-256 --pwfile=$work/pg/pw" >/dev/null
su postgres -c "$pgbin/pg_ctl -D $work/pg/data -l $work/pg/log -o '-c listen_addresses=127.0.0.1 -p 5432 -k $work/pg' -w start" >/dev/null
trap 'su postgres -c "$pgbin/pg_ctl -D $work/pg/data -w stop" >/dev/null; rm -rf "$work"' EXIT
export PGPASSWORD=password
sql() { psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U postgres "$@"; }
sql -c 'CREATE DATABASE "PT3_2010_05_25_111141"'
sql -c 'CREATE DATABASE pt3'
sql -d PT3_2010_05_25_111141 -f stubs/hem/hem-schema.sql
sql -d pt3 -f stubs/pt3/pt3-schema.sql -f tests/data/pt3/pt3-data.sql

# PokerTracker 3's installation (its config file) and the two registry values TestA.Test4 reads.
mkdir -p "$work/pt3/Data/Config" "$work/beltelin" "$work/config/Roaming/BelteLin/config" "$work/hh/stars" "$work/hh/tilt" "$work/hh/pacific"
echo 'DisableFTPRushTableListDownload=True' > "$work/config/Roaming/BelteLin/config/Configuration.txt"
printf '[Database]\r\nLocal.Default=Y\r\nLocal.Postgres.Server=127.0.0.1\r\nLocal.Postgres.Port=5432\r\nLocal.Postgres.Database=pt3\r\nLocal.Postgres.User=postgres\r\nLocal.Postgres.Password=password\r\n[Site.PokerStars]\r\nHandHistoryDirectory=%s\r\nPreferred.10=4\r\n[Site.FullTilt]\r\nHandHistoryDirectory=%s\r\nPreferred.6=2\r\n[Site.Pacific]\r\nHandHistoryDirectory=%s\r\nPreferred.6=5\r\n' "$work/hh/stars" "$work/hh/tilt" "$work/hh/pacific" > "$work/pt3/Data/Config/PokerTracker.cfg"
export MONO_REGISTRY_PATH="$work/registry"
key() { mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/$1"; echo "<values><value name=\"$2\" type=\"string\">$3</value></values>" > "$MONO_REGISTRY_PATH/LocalMachine/$1/values.xml"; }
key "software/priderix software/beltelin" InstallationFolder "$work/beltelin"
key software/pokertracker3 InstallDir "$work/pt3"
export LANG=C.UTF-8 MONO_IOMAP=all XDG_CONFIG_HOME="$work/config"

# The window tests run on a private X display; xvfb-run picks a free display number and waits for
# the server. Its log is printed when a test fails.
status=0
xvfb-run -a -e "$work/xvfb.log" -s "-screen 0 1366x800x24" dotnet test PokerSuite.sln 2>&1 | tee "$work/test.log" || status=$?
passed=$(grep -Eo 'Passed: +[0-9]+' "$work/test.log" | awk '{s+=$2} END {print s+0}')
failed=$(grep -Eo 'Failed: +[0-9]+' "$work/test.log" | awk '{s+=$2} END {print s+0}')
[ "$failed" -eq 0 ] || { echo "Xvfb log:"; cat "$work/xvfb.log"; }
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$passed" -gt 0 ] && [ "$failed" -eq 0 ]
