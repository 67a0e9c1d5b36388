#!/usr/bin/env bash
# Builds the program and the stand-ins, starts the device stand-in on COM<port> with a data file
# (stubs/device/run.sh, which also points the program's port setting at it) and starts the program.
# Usage: ./start.sh [port] [datafile]   (default 5 and stubs/device/device.txt)
set -euo pipefail
port=${1:-5}
here=$(cd "$(dirname "$0")" && pwd)
data=$(realpath "${2:-$here/stubs/device/device.txt}")
bin=$here/src/Fennetro/bin/Debug/net48
dotnet build "$here/src/Fennetro" -v q -nologo -clp:ErrorsOnly
"$here/stubs/device/run.sh" "$port" "$data" "$bin" 2> "$bin/device.log" &
device=$!
trap 'kill $device 2>/dev/null' EXIT
while [ ! -e "$bin/COM$port" ]; do sleep 0.2; done
cd "$bin"
export MONO_IOMAP=all LD_PRELOAD=$bin/libserialcable.so
if [ -n "${DISPLAY:-}" ]; then mono Fennetro.exe; else xvfb-run -a -s "-screen 0 1024x768x24" mono Fennetro.exe; fi
