#!/usr/bin/env bash
# Installs what is missing, builds everything and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
. scripts/setup.sh
dotnet build examples/WebService -c Release
dotnet build tests/Tests.csproj -c Release
cd tests/bin/Release/net48
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll -noappdomain
