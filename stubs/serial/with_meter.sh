#!/usr/bin/env bash
# Stand-in serial line: socat ties the stand-in meter (stubs/meter) to a pty linked at /dev/ttyUSB0,
# and the given command runs with pty_modem_lines.so preloaded, so that Mono's SerialPort can open
# that pty. The meter reads a copy of METER_DATA (default: the sample stubs/meter/data).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -O2 -o "$here/pty_modem_lines.so" "$here/pty_modem_lines.c" -ldl
dotnet build -nologo -v q "$here/../meter/meter.csproj" >/dev/null
data=$(mktemp -d)
cp "${METER_DATA:-$here/../meter/data}"/* "$data"
socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:"mono $here/../meter/bin/Debug/net48/meter.exe $data" &
socat_pid=$!
trap 'kill $socat_pid' EXIT
for i in $(seq 50); do [ -e /dev/ttyUSB0 ] && break; sleep 0.1; done
LD_PRELOAD="$here/pty_modem_lines.so" "$@"
