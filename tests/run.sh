#!/usr/bin/env bash
# The test command: builds the site and the tests, starts the site on a free local port with the
# test data from tests/data, runs the tests against it over HTTP, and stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build build/Site.csproj -nologo -v q
dotnet build tests/SiteTests/SiteTests.csproj -nologo -v q
DATA=$PWD/out/testdata
rm -rf "$DATA"
scripts/mkdata.sh "$DATA" tests/data
free_port() { python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])'; }
PORT=$(free_port)
FCGI_PORT=$(free_port)
ULI_PORT=$(free_port)
export FCGI_PORT ULI_PORT
mono out/bin/UliCatalogue/UliCatalogue.exe "$ULI_PORT" > out/uli-test.log 2>&1 &
export ULI_STUB_PID=$!
./start.sh "$DATA" "$PORT" > out/site-test.log 2>&1 &
SITE_PID=$!
trap 'kill $SITE_PID $ULI_STUB_PID 2>/dev/null; wait $SITE_PID 2>/dev/null || true' EXIT
export SITE_URL=http://127.0.0.1:$PORT/ SITE_DIR=$PWD/out/site DATA_DIR=$DATA
for i in $(seq 1 120); do
    curl -sf -o /dev/null -m 120 "${SITE_URL}about" && break
    sleep 1
done
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
mono "$RUNNER" out/bin/SiteTests/SiteTests.dll -noshadow -parallel none -xml out/test-results.xml "$@"
RC=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("out/test-results.xml").getroot().find("assembly")
print("tests: %s passed, %s failed" % (a.get("passed"), int(a.get("failed")) + int(a.get("errors", "0"))))
PY
exit $RC
