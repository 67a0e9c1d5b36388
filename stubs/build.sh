#!/usr/bin/env bash
# Builds the stand-ins that are missing or older than their sources into <folder>, beside the program.
# Usage: stubs/build.sh folder
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
folder=$1
stale() { local out=$1; shift; [ ! -e "$out" ] || [ -n "$(find "$@" -newer "$out" -not -path '*/bin/*' -not -path '*/obj/*')" ]; }

if stale "$folder/libserialcable.so" "$here/serialcable"; then
    gcc -shared -fPIC -O2 -o "$folder/libserialcable.so" "$here/serialcable/serialcable.c" -ldl
fi
if stale "$folder/DeviceStandIn.exe" "$here/device"; then
    dotnet build "$here/device" -o "$folder" -v q -nologo -clp:ErrorsOnly
    touch "$folder/DeviceStandIn.exe"
fi
if stale "$folder/libuser32.so" "$here/startcenter"; then
    gcc -shared -fPIC -O2 -o "$folder/libuser32.so" "$here/startcenter/user32.c"
fi
if stale "$folder/Fennetro_Report_Editor.exe" "$here/report"; then
    dotnet build "$here/report" -o "$folder" -v q -nologo -clp:ErrorsOnly
    cp "$folder/Fennetro_Report_Viewer.exe" "$folder/Fennetro_Report_Editor.exe"
fi
