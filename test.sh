#!/usr/bin/env bash
# Builds the solution and runs the tests under mono (the README's test command).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.sln -nologo -v q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
results=tests/Game.Tests/bin/results.xml
status=0
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/Game.Tests/bin/Debug/net48/Game.Tests.dll -parallel none -xml "$results" || status=$?
passed=$(grep -o 'passed="[0-9]*"' "$results" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$results" | head -1 | tr -dc 0-9)
echo "Tests: ${passed:-0} passed, ${failed:-0} failed"
exit $status
