#!/usr/bin/env bash
# Builds the solution and runs the tests under mono (the README's test command).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.sln -nologo -v q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/Game.Tests/bin/Debug/net48/Game.Tests.dll -parallel none
