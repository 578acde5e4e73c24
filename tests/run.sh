#!/usr/bin/env bash
# Builds the solution, starts redis-server and stubs/Services on 127.0.0.1, runs every test project, then stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Garletor.sln -nologo
PIDS=()
trap 'for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT
if ! redis-cli -p 6379 ping >/dev/null 2>&1; then
  redis-server --port 6379 --bind 127.0.0.1 --save '' --appendonly no >/dev/null & PIDS+=($!)
fi
mono stubs/Services/bin/Debug/net48/StubServices.exe 8085 > stubs/Services/bin/stub.log 2>&1 & PIDS+=($!)
for i in $(seq 1 50); do
  curl -s -o /dev/null http://127.0.0.1:8085/ && redis-cli -p 6379 ping >/dev/null 2>&1 && break
  sleep 0.2
done
# Each test project runs on its own; a project whose Mono test host crashed or loaded an assembly without code
# ("Method has zero rva", not a failed test) runs once more.
status=0; passed=0; failed=0
for proj in $(dotnet sln Garletor.sln list | grep '^tests/'); do
  out=$(dotnet test "$proj" --no-build -nologo 2>&1) || {
    if grep -qE 'Test host process crashed|Method has zero rva' <<<"$out"; then out=$(dotnet test "$proj" --no-build -nologo 2>&1) || status=1; else status=1; fi
  }
  echo "$out" | grep -vE '^\s*$'
  passed=$((passed + $(grep -oE 'Passed: +[0-9]+' <<<"$out" | grep -oE '[0-9]+' | tail -1 || echo 0)))
  failed=$((failed + $(grep -oE 'Failed: +[0-9]+' <<<"$out" | grep -oE '[0-9]+' | tail -1 || echo 0)))
done
echo "tests: $passed passed, $failed failed"
exit $status
