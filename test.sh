#!/usr/bin/env bash
# Builds every project (the C stand-ins too) and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build All.sln -nologo -v q
xvfb-run -a -s "-screen 0 1024x768x24" mono \
  "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/Tests.dll -noshadow "$@"
