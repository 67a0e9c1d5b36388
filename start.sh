#!/usr/bin/env bash
# Builds the program, points its port setting (CURRPORT in Mono's registry) at COM<port> and starts it.
# Usage: ./start.sh [port]   (default 5)
set -euo pipefail
port=${1:-5}
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/Fennetro" -v q -nologo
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
cd "$here/src/Fennetro/bin/Debug/net48"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono Fennetro.exe; else exec xvfb-run -a -s "-screen 0 1024x768x24" mono Fennetro.exe; fi
