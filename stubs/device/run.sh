#!/usr/bin/env bash
# Starts the device stand-in on COM<port>: builds what is missing into <folder> (the program's folder),
# sets the program's port setting (CURRPORT in Mono's registry) to <port> and joins the pseudo-terminal
# <folder>/COM<port> to the stand-in with socat. Runs until stopped; the stand-in logs to standard error.
# Usage: stubs/device/run.sh port [datafile] [folder]
set -euo pipefail
port=$1
here=$(cd "$(dirname "$0")" && pwd)
folder=$(cd "${3:-$here/../../src/Fennetro/bin/Debug/net48}" && pwd)
data=$(realpath "${2:-$folder/device.txt}")
"$here/../build.sh" "$folder"
python3 - "$port" <<'PY'
import os, sys, xml.etree.ElementTree as ET
folder = os.path.expanduser("~/.mono/registry/CurrentUser/software/fennetroplus")
os.makedirs(folder, exist_ok=True)
path = os.path.join(folder, "values.xml")
values = ET.parse(path).getroot() if os.path.exists(path) else ET.Element("values")
port = [v for v in values if v.get("name") == "CURRPORT"]
port = port[0] if port else ET.SubElement(values, "value", name="CURRPORT", type="int")
port.text = sys.argv[1]
ET.ElementTree(values).write(path)
PY
cd "$folder"
rm -f "COM$port"
exec socat pty,raw,echo=0,link="COM$port" EXEC:"mono DeviceStandIn.exe '$data'"
