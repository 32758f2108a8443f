#!/usr/bin/env bash
# Starts the game: the game-server stand-in on the port of Game/settings.json ("gameServer") in
# the background, then the host, which reads its lines from standard input; the server stops when
# the host ends. The recharge-server stand-in runs beside it on the ports of "rechargeServers".
set -e
cd "$(dirname "$0")"
port=$(sed -n 's/.*"gameServer": *"[^"]*:\([0-9]*\)".*/\1/p' Game/settings.json)
recharge=$(sed -n 's/.*"rechargeServers": *\[\(.*\)\].*/\1/p' Game/settings.json | grep -o ':[0-9]*"' | tr -d ':"')
for project in stubs/GameServer stubs/RechargeServer host; do
	dotnet build "$project" -nologo -v q -clp:NoSummary >&2
done
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" &
server=$!
dotnet stubs/RechargeServer/bin/Debug/net10.0/RechargeServer.dll $recharge &
rechargeServer=$!
trap 'kill $server $rechargeServer' EXIT
dotnet host/bin/Debug/net10.0/Host.dll
