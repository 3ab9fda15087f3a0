#!/usr/bin/env bash
# Builds TRxConsole and runs the built exe under Mono on parameter files written here, one case a job.
cd "$(dirname "$0")/.." || exit 1
dotnet build src >/dev/null || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
exe=$PWD/src/bin/Debug/net48/TRxConsole.exe
base=$(mktemp -d); trap 'rm -rf "$base"' EXIT
passed=0 failed=0

run() { # runs the exe in a fresh folder holding TRx_PAR.par $1 and TRx_ERR.log $2 (each left out if empty); sets rc
	cd "$(mktemp -d -p "$base")" || exit 1
	[ -n "$1" ] && printf '%b' "$1" > TRx_PAR.par
	[ -n "$2" ] && printf '%b' "$2" > TRx_ERR.log
	MONO_IOMAP=all mono "$exe" >/dev/null 2>&1; rc=$?
}
check() { # name, then a condition evaluated in the case's folder
	if eval "$2"; then passed=$((passed + 1)); echo "ok: $1"; else failed=$((failed + 1)); echo "FAILED: $1"; fi
}

run 'sh -c "sleep 1; echo one >> out.txt"\n\nsh -c "echo two >> out.txt"\n' ''
check "batch runs each line in order, awaiting each" '[ $rc = 0 ] && [ "$(cat out.txt)" = "$(printf "one\ntwo")" ] && [ ! -e TRx_ERR.log ]'

run '' 'earlier entry\n'
check "missing parameter file is logged after earlier entries" '[ $rc = 1 ] && [ "$(head -1 TRx_ERR.log)" = "earlier entry" ] && grep -qx "Missing Parameter File = TRx_PAR.par" TRx_ERR.log'

run 'sh -c "echo one >> out.txt"\nno-such-command-trx\nsh -c "echo three >> out.txt"\n' ''
check "a command that cannot start is logged and ends the run" '[ $rc = 1 ] && [ "$(cat out.txt)" = one ] && grep -q "Exception" TRx_ERR.log'

cd "$(mktemp -d -p "$base")" && printf 'sh -c "echo one >> out.txt"\n' > TRx_PAR.par
TERM=xterm script -qec "MONO_IOMAP=all mono '$exe'" /dev/null </dev/null >/dev/null 2>&1; rc=$?
check "a terminal whose window cannot be sized still runs the commands" '[ $rc = 0 ] && [ "$(cat out.txt)" = one ] && [ ! -e TRx_ERR.log ]'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
