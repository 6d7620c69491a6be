#!/bin/bash
# Builds both programs and runs every test against a throw-away PostgreSQL cluster.
# Needs root (the cluster runs as user postgres), the .NET SDK, Mono, Xvfb and PostgreSQL 15.
set -e
cd "$(dirname "$0")/.."
export CODEX_TEST_PGBIN=${CODEX_TEST_PGBIN:-/usr/lib/postgresql/15/bin}
export CODEX_TEST_PGPORT=${CODEX_TEST_PGPORT:-55432}
PGROOT=$(mktemp -d /tmp/codex-pg.XXXXXX)
chown postgres "$PGROOT"
runuser -u postgres -- "$CODEX_TEST_PGBIN/initdb" -D "$PGROOT/data" -U postgres -A trust >/dev/null
runuser -u postgres -- "$CODEX_TEST_PGBIN/pg_ctl" -D "$PGROOT/data" -l "$PGROOT/log" -w \
    -o "-p $CODEX_TEST_PGPORT -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null
trap 'runuser -u postgres -- "$CODEX_TEST_PGBIN/pg_ctl" -D "$PGROOT/data" -m fast stop >/dev/null; rm -rf "$PGROOT"' EXIT
dotnet test tests/LanbeTra.Tests

# The database installer (part 001): built for net48, its tests run under Mono inside Xvfb.
# They start their own PostgreSQL clusters (as user postgres) through the service-manager stand-in.
dotnet build tests/DbInstaller.Tests
DISPLAY_NUMBER=${CODEX_TEST_DISPLAY:-199}
Xvfb ":$DISPLAY_NUMBER" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
XVFB_PID=$!
trap 'kill $XVFB_PID; runuser -u postgres -- "$CODEX_TEST_PGBIN/pg_ctl" -D "$PGROOT/data" -m fast stop >/dev/null; rm -rf "$PGROOT"' EXIT
while [ ! -e "/tmp/.X11-unix/X$DISPLAY_NUMBER" ]; do kill -0 $XVFB_PID; sleep 0.2; done
DISPLAY=":$DISPLAY_NUMBER" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/DbInstaller.Tests/bin/Debug/net48/DbInstaller.Tests.dll -parallel none -noshadow
