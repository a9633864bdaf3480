#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (needs DISPLAY for the forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Connex.sln -nologo -v q -clp:ErrorsOnly
# The Remoting jobs, and the upload that runs through Remoting, each run in a test process of their own: under Mono, a
# silent Remoting run started after another test has made the main window on a thread of its own never gets its completion.
set +e
log=$(mktemp)
rc=0
for filter in "FullyQualifiedName~Connex.Tests.Remoting." "FullyQualifiedName~Connex.Tests.DigitalContent." \
	"FullyQualifiedName!~Connex.Tests.Remoting.&FullyQualifiedName!~Connex.Tests.DigitalContent."; do
	dotnet test tests/Tests.csproj --no-build -nologo -v q --filter "$filter" | tee -a "$log"
	[ ${PIPESTATUS[0]} -eq 0 ] || rc=1
done
set -e
# The plain closing line: "N passed, N failed".
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\), Skipped: *\([0-9]*\).*/\2 \1 \3/p' "$log" \
	| awk '{p+=$1; f+=$2; s+=$3} END {printf "%d passed, %d failed, %d skipped\n", p, f, s}'
[ $rc -eq 0 ]
