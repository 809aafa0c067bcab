#!/usr/bin/env bash
# Starts the API stand-in on this machine and the phone with the app against it.
# Options go to the phone: --gps LAT,LON (a position; none = GPS off), --offline.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ZensaVio.sln -v q -nologo >/dev/null
port="${ZENSAVIO_PORT:-5080}"
dotnet stubs/Api/bin/Debug/net10.0/Api.dll --port "$port" > /dev/null &
api=$!
trap 'kill $api 2>/dev/null' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null; do sleep 0.2; done
ZENSAVIO_API="http://127.0.0.1:$port/api/" dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll "$@"
