#!/usr/bin/env bash
# Starts the stand-in server in the background and the stand-in phone in front; the server stops
# when the phone quits.
set -e
cd "$(dirname "$0")/.."
port=${HIBP_PORT:-8745}
export HIBP_MOBILE_KEY=${HIBP_MOBILE_KEY:-local-key}
export HIBP_API_URL=http://127.0.0.1:$port/ HIBP_MOBILE_URL=http://127.0.0.1:$port/
dotnet build stubs/Phone -v q -nologo >/dev/null
dotnet build stubs/Server -v q -nologo >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
