#!/usr/bin/env bash
# Builds everything and runs all tests; installs what is missing (Debian packages, NuGet).
# Ends with the line "N passed, N failed"; exits non-zero when a test fails or errors.
set -u
cd "$(dirname "$0")"
bash ./build.sh || exit 1
runner=$(ls -d "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net472 | head -1)
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/native/bin/libkernel32stub.so"
cd tests/bin/Release/net48 || exit 1
timeout 1800 xvfb-run -a mono "$runner/xunit.console.exe" Tests.dll -noshadow -parallel none 2>&1 | tee /tmp/conexlds-tests.log
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/conexlds-tests.log | tail -1)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
