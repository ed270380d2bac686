#!/bin/bash
# Builds the program and the stand-ins, starts the suggest stand-in on 127.0.0.1, points the
# program's settings at it, puts the updater stand-in beside the exe and runs the program under
# Mono. The stand-in stops when the program exits.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8731}
OUT=bin/Debug/net48
for project in NicheTargetDiscovery.csproj stubs/SuggestServer stubs/AppUpdater; do dotnet build -v q "$project"; done
cp stubs/AppUpdater/bin/Debug/net48/AppUpdater.exe $OUT/
sed -i -e "s|\"SuggestUrl\" value=\"[^\"]*\"|\"SuggestUrl\" value=\"http://127.0.0.1:$PORT/suggest?q=\"|" \
       -e "s|\"SearchUrl\" value=\"[^\"]*\"|\"SearchUrl\" value=\"http://127.0.0.1:$PORT/search?q=\"|" $OUT/NicheTargetDiscovery.exe.config
mono stubs/SuggestServer/bin/Debug/net48/SuggestServer.exe $PORT stubs/phrases.txt &
trap "kill $!" EXIT
cd $OUT && MONO_IOMAP=all mono NicheTargetDiscovery.exe
