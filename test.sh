#!/usr/bin/env bash
# Installs what is missing (Mono, libgdiplus, Xvfb), builds the program, the stand-ins and the tests, and runs
# all tests under Mono on a virtual display. Prints "N passed, N failed" at the end.
set -u
cd "$(dirname "$0")"
if ! dpkg -s mono-devel libgdiplus xvfb xauth >/dev/null 2>&1; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libgdiplus xvfb xauth || exit 1
fi
dotnet build tests/Tests.csproj -nologo -v q || exit 1
cd tests/bin/Debug/net48
export MONO_IOMAP=all
timeout 1800 xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe Tests.dll -noshadow -noappdomain 2>&1 | tee /tmp/dataget-tests.log
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/dataget-tests.log | tail -n 1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "$(( ${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${errors:-0} + ${failed:-0} )) failed"
# Judged by the runner's summary: Mono may still print errors from finalizers after it, while shutting down.
[ -n "$summary" ] && [ "${total:-0}" -gt 0 ] && [ $(( ${errors:-0} + ${failed:-0} )) -eq 0 ]
