#!/usr/bin/env bash
# Starts the program: builds it, starts the niconico site's stand-in (stubs/NicoServer) on 127.0.0.1:8080,
# which the program's Test.exe.config points NicoUrl at, then runs Test.exe (under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build 001_Test/Test.csproj -v q -nologo
dotnet build stubs/NicoServer/NicoServer.csproj -v q -nologo
mono stubs/NicoServer/bin/Debug/net48/NicoServer.exe 8080 < /dev/null &
server=$!
trap 'kill $server' EXIT
sleep 1
if [ -n "${DISPLAY:-}" ]; then
  mono 001_Test/bin/Debug/net48/Test.exe
else
  xvfb-run -a mono 001_Test/bin/Debug/net48/Test.exe
fi
