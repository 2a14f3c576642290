#!/usr/bin/env bash
# Builds the solution and runs every test assembly (tests/*/) with the xunit console runner under
# mono. Prints "N passed, N failed" last; exits non-zero on a build error or any failed test.
set -u
cd "$(dirname "$0")/.."
dotnet build Shop.sln -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
passed=0; failed=0; status=0
for proj in tests/*/*.csproj; do
  name=$(basename "$proj" .csproj)
  dll="$(dirname "$proj")/bin/Debug/net48/$name.dll"
  out=$(mono "$RUNNER" "$dll" -noshadow -nocolor 2>&1) || status=1
  echo "$out"
  line=$(echo "$out" | grep -E "Total: [0-9]+" | tail -1)
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  errs=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  fails=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  skips=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  if [ -z "$line" ]; then failed=$((failed + 1)); status=1; continue; fi
  passed=$((passed + total - fails - skips)); failed=$((failed + fails + errs))
done
echo "$passed passed, $failed failed"
exit $status
