#!/usr/bin/env bash
# Builds the program and its tests, runs the tests under Xvfb with Mono's xunit console runner
# and ends with one line "N passed, N failed"; exits non-zero on any failure.
set -o pipefail
cd "$(dirname "$0")/.." || exit 1
dotnet build tests/WiFiSensor.Tests.csproj -c Release -nologo -v q || exit 1
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
results="$(mktemp -d)/results.xml"
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/bin/Release/net48/WiFiSensor.Tests.dll -parallel none -nologo -xml "$results" | tail -n 60
status=$?
passed=$(grep -o 'passed="[0-9]*"' "$results" 2>/dev/null | head -n 1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$results" 2>/dev/null | head -n 1 | grep -o '[0-9]*')
errors=$(grep -o 'errors="[0-9]*"' "$results" 2>/dev/null | head -n 1 | grep -o '[0-9]*')
if [ -z "$passed" ]; then
  echo "0 passed, 1 failed"
  exit 1
fi
failed=$((failed + ${errors:-0}))
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
