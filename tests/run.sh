#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (needs DISPLAY for the forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Connex.sln -nologo -v q -clp:ErrorsOnly
set +e
dotnet test tests/Tests.csproj --no-build -nologo -v q | tee /tmp/connex-test.log
rc=${PIPESTATUS[0]}
set -e
# The plain closing line: "N passed, N failed".
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\), Skipped: *\([0-9]*\).*/\2 passed, \1 failed, \3 skipped/p' /tmp/connex-test.log | tail -1
exit $rc
