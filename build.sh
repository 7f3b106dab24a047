#!/usr/bin/env bash
# ./build.sh test : restore, build the solution, run the tests (xUnit console runner, mono, Xvfb)
# ./build.sh run  : build and start the program under mono
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
CONFIG=Debug

build() {
  dotnet restore DralaDex.sln
  dotnet build DralaDex.sln -c "$CONFIG" --no-restore
}

case "${1:-}" in
  test)
    build
    runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48"
    bin=tests/DralaDex.Tests/bin/"$CONFIG"
    # the runner beside the tests: the program finds its databases and images at its start path
    cp "$runner"/xunit.* "$bin"/
    home="$(mktemp -d)"
    out="$(mktemp)"
    status=0
    # a fresh HOME for every run: the program keeps its tree under ~/RENSARA/OCTA4TEK
    HOME="$home" timeout 1800 xvfb-run -a mono "$bin"/xunit.console.exe "$bin"/DralaDex.Tests.dll -noshadow 2>&1 | tee "$out" || status=$?
    summary="$(grep -E 'Total: [0-9]+' "$out" | tail -1)"
    total="$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")"
    failed="$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")"
    errors="$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")"
    echo "$((total - failed)) passed, $((failed + errors)) failed"
    rm -rf "$home" "$out"
    [ -n "$summary" ] && [ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
    ;;
  run)
    build
    exe=005_DralaDex/bin/$CONFIG/DralaDex.exe
    if [ ! -f "$exe" ]; then
      echo "Part 005 (DralaDex) does not build yet, so there is no program to start (see README)."
      exit 1
    fi
    # the licence-server stand-in listens at the endpoint of the program's config until the end
    mono stubs/LicenseServer/bin/"$CONFIG"/LicenseServer.exe "$exe.config" & lic=$!
    trap 'kill $lic 2>/dev/null' EXIT
    if [ -n "${DISPLAY:-}" ]; then mono "$exe"; else xvfb-run -a mono "$exe"; fi
    ;;
  *)
    echo "usage: $0 test|run" >&2
    exit 2
    ;;
esac
