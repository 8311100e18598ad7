#!/usr/bin/env bash
# Installs what a new machine lacks, builds the site, starts it (scripts/start.sh) and runs the tests against it.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
bash scripts/install.sh
dotnet build Symevik.WebSite.csproj -nologo -v q
bash scripts/start.sh
dotnet test tests/Symevik.Tests.csproj -nologo -v q
