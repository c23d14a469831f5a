#!/usr/bin/env bash
# Starts the stand-in Melridex service (stubs/MelridexServer) and the program under Mono; Xvfb when no display is set.
set -eu
cd "$(dirname "$0")"
# Under LANG=C (or unset) Mono reports the invariant culture, whose language "iv" the program can't load.
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_US.UTF-8 ;; esac
mkdir -p ~/Desktop  # Mono's file dialogs open there and block when it is missing
[ -f 005_MelridexMainDesktop/bin/Debug/net48/Melridex.exe ] || dotnet build Melridex.sln -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:99
fi
mono stubs/MelridexServer/bin/Debug/net48/MelridexServer.exe &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 2
cd 005_MelridexMainDesktop/bin/Debug/net48 && mono Melridex.exe
