#!/usr/bin/env bash
# Builds everything (the native stand-in, then the solution); `build.sh test` also runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -f stubs/native/CMakeLists.txt ]; then
  cmake -S stubs/native -B stubs/native/build -DCMAKE_BUILD_TYPE=Release >/dev/null
  cmake --build stubs/native/build -j >/dev/null
fi
dotnet build Project.slnx -nologo -v q -clp:ErrorsOnly
if [ "${1:-}" = test ]; then
  runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
  out=$(mktemp)
  set +e
  mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow | tee "$out"
  rc=${PIPESTATUS[0]}
  set -e
  total=$(grep -oP 'Total: \K[0-9]+' "$out" | tail -1); failed=$(grep -oP 'Failed: \K[0-9]+' "$out" | tail -1)
  errors=$(grep -oP 'Errors: \K[0-9]+' "$out" | tail -1)
  total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}
  echo "$((total - failed - errors)) passed, $((failed + errors)) failed"
  exit $rc
fi
