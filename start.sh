#!/usr/bin/env bash
# Starts the academy API stand-in on this machine and the app on the text-screen host, with the
# app's HTTP and HTTPS pointed at the stand-in through the proxy setting. Arguments go to the host
# (for example --screens 2).
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-5080}"
dotnet build stubs/Host/Host.csproj -v q -nologo
dotnet build stubs/ApiServer/ApiServer.csproj -v q -nologo
dotnet stubs/ApiServer/bin/Debug/net10.0/Quanelio.ApiServer.dll --urls "http://127.0.0.1:$PORT" &
api=$!
trap 'kill $api 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; do sleep 0.3; done
HTTP_PROXY="http://127.0.0.1:$PORT" HTTPS_PROXY="http://127.0.0.1:$PORT" dotnet stubs/Host/bin/Debug/net10.0/Quanelio.Host.dll "$@"
