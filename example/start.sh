#!/usr/bin/env bash
# Starts the program: builds, starts the loopback stand-in servers (stubs/Servers), waits for their "listening" line,
# runs the example player with the arguments given (e.g. --frames 900), then stops the servers.
set -e
cd "$(dirname "$0")/.."
dotnet build MelneLor.slnx -nologo -v q -clp:ErrorsOnly
out=$(mktemp)
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll > "$out" &
servers=$!
trap 'kill $servers; rm -f "$out"' EXIT
tail -f --pid=$servers "$out" &
until grep -q listening "$out"; do kill -0 $servers; sleep 0.1; done
cd example/Player/bin/Debug/net10.0
dotnet Player.dll "$@"
