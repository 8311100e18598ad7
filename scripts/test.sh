#!/usr/bin/env bash
# Installs what a new machine lacks, builds the site, starts it (scripts/start.sh) and runs the tests against it.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
bash scripts/install.sh
dotnet build Symevik.WebSite.csproj -nologo -v q
bash scripts/start.sh
set +e
dotnet test tests/Symevik.Tests.csproj -nologo -v q 2>&1 | tee .data/log/test.log
rc=${PIPESTATUS[0]}
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' .data/log/test.log | tail -1
exit $rc
