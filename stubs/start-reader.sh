#!/bin/bash
# Stand-in for the barcode reader device: starts the simulated reader (stubs/ReaderSimulator) behind a
# pseudo-terminal pair made by socat. The program's end is linked as /dev/ttyUSB<n> (the first free n, printed on
# stdout), the simulator runs on the other end. Options are passed on to the simulator:
#   --device-id N   value of "/Info/DeviceID" (default 13; 14 selects the program's other pane set)
#   --image FILE    the image the reader sees (default: a Code 128 code)
# Build the simulator first (README). Ctrl+C or kill stops the simulator and socat.
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/ReaderSimulator/bin/Debug/net48/ReaderSimulator.exe"
if [ ! -f "$exe" ]; then
	echo "$exe is missing; build it: dotnet build stubs/ReaderSimulator/ReaderSimulator.csproj" >&2
	exit 1
fi

n=0
while [ -e "/dev/ttyUSB$n" ] || [ -L "/dev/ttyUSB$n" ]; do
	n=$((n + 1))
done
port="/dev/ttyUSB$n"
private="$(mktemp -u /tmp/reader-simulator.XXXXXX)"

socat_pid=
simulator_pid=
stop() {
	[ -n "$simulator_pid" ] && kill "$simulator_pid" 2>/dev/null
	[ -n "$socat_pid" ] && kill "$socat_pid" 2>/dev/null
	wait 2>/dev/null
}
trap stop EXIT
trap 'exit 130' INT TERM

socat "pty,raw,echo=0,link=$port" "pty,raw,echo=0,link=$private" &
socat_pid=$!
for _ in $(seq 50); do
	[ -e "$port" ] && [ -e "$private" ] && break
	sleep 0.1
done
if [ ! -e "$port" ] || [ ! -e "$private" ]; then
	echo "socat could not make $port" >&2
	exit 1
fi
echo "$port"

mono "$exe" --port "$private" "$@" &
simulator_pid=$!
wait "$simulator_pid"
