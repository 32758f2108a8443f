#!/usr/bin/env bash
# Starts the game: the game-server stand-in on the port of 002_part/settings.json ("gameServer") in
# the background, then the host, which reads its lines from standard input; the server stops when
# the host ends.
set -e
cd "$(dirname "$0")"
port=$(sed -n 's/.*"gameServer": *"[^"]*:\([0-9]*\)".*/\1/p' 002_part/settings.json)
for project in stubs/GameServer host; do
	dotnet build "$project" -nologo -v q -clp:NoSummary >&2
done
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" &
server=$!
trap 'kill $server' EXIT
dotnet host/bin/Debug/net10.0/Host.dll
