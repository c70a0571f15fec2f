#!/bin/sh
# The start command: builds the example, starts the time server's replacement and runs the game with
# http_proxy pointing at it, for the game's process alone. Commands are read from standard input.
cd "$(dirname "$0")/.." || exit 1
dotnet build example -nologo -v q >&2 || exit 1
PORT=${TIME_PORT:-8089}
python3 stubs/timeserver.py "$PORT" 2>/dev/null &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
sleep 0.5
http_proxy=http://127.0.0.1:$PORT dotnet example/bin/Debug/net10.0/Example.dll
