#!/usr/bin/env bash
# Starts the program: builds, starts the loopback stand-in servers (stubs/Servers), runs the example player with
# the arguments given (e.g. --frames 900), then stops the servers.
set -e
cd "$(dirname "$0")/.."
dotnet build MelneLor.slnx -nologo -v q -clp:ErrorsOnly
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll &
servers=$!
trap 'kill $servers' EXIT
sleep 1
cd example/Player/bin/Debug/net10.0
dotnet Player.dll "$@"
