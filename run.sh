#!/bin/sh
# Starts DalvoZo: builds it when missing or older than its sources, runs it under Mono,
# under xvfb-run when there is no display.
set -e
cd "$(dirname "$0")"
exe=DalvoZo/bin/Debug/net48/DalvoZo.exe
if [ ! -f "$exe" ] || [ -n "$(find DalvoZo BelteLin.Importer IxreTro stubs \( -name '*.cs' -o -name '*.csproj' \) -newer "$exe" | head -1)" ]; then
  dotnet build DalvoZo/DalvoZo.csproj -nologo -v q
fi
export MONO_IOMAP=all
# No network here: the settings keep the rush-table list download off.
cfg="${XDG_CONFIG_HOME:-$HOME/.config}/Roaming/BelteLin/config/Configuration.txt"
mkdir -p "$(dirname "$cfg")"
grep -q '^DisableFTPRushTableListDownload=' "$cfg" 2>/dev/null || echo 'DisableFTPRushTableListDownload=True' >> "$cfg"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1366x800x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
