#!/usr/bin/env bash
# Starts the local back end (stubs/Firebase) and the stand-in phone (stubs/Android/Phone) running
# the app against it. Ctrl+C stops both. PORT chooses the back end's port (default 9000).
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-9000}
dotnet build PrineNex.slnx -v q -nologo -clp:ErrorsOnly
dotnet run --no-build --project stubs/Firebase -- --urls "http://127.0.0.1:$port" &
backend=$!
trap 'kill $backend 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
export PRINENEX_BACKEND="http://127.0.0.1:$port" PRINENEX_WEATHER_KEY="${PRINENEX_WEATHER_KEY:-local-weather-key}"
dotnet run --no-build --project stubs/Android/Phone
