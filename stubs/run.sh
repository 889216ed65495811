#!/usr/bin/env bash
# Starts the program with its device stand-ins (PLAN decisions 3 and 4): a virtual display when none
# is set, the pty shim, one socat pty pair per stand-in in stubs/devices (its app end linked as
# $RUN_DIR/<name>, e.g. stubs/bin/run/gps), then bin/Debug/net48/App.exe under Mono with the shim
# preloaded, MONO_IOMAP=all, LANG=C.UTF-8 and a registry kept in $RUN_DIR/registry between runs.
# Stand-ins stop when the program ends.
#   bash stubs/run.sh
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
run="${RUN_DIR:-$root/stubs/bin/run}"
mkdir -p "$root/stubs/bin"
mkdir -p "$run"
pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT

if [ -z "${DISPLAY:-}" ]; then
	Xvfb :98 -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
	pids+=($!)
	export DISPLAY=:98
	sleep 1
fi

gcc -shared -fPIC -O2 -o "$root/stubs/bin/ptyshim.so" "$root/stubs/ptyshim.c" -ldl
dotnet build "$root/stubs/devices/Devices.csproj" -nologo -v q -o "$root/stubs/bin/devices" >/dev/null
dotnet build "$root/App.csproj" -nologo -v q >/dev/null

# Each stand-in's arguments (see the top of its file); a stand-in not listed here gets none.
declare -A device_args=(
	[gps]="-25.4600 -49.3100 90 12"   # start lat, lon, heading deg, speed km/h
)

# One pty pair per stand-in file (stubs/devices/<Name>Device.cs; extra partial files <Name>Device.<x>.cs
# are parts of the same stand-in).
for f in "$root"/stubs/devices/*Device.cs; do
	name="$(basename "$f" Device.cs)"
	name="${name,,}"
	rm -f "$run/$name" "$run/$name.dev"
	socat "pty,raw,echo=0,link=$run/$name" "pty,raw,echo=0,link=$run/$name.dev" &
	pids+=($!)
	for _ in $(seq 50); do [ -e "$run/$name.dev" ] && break; sleep 0.1; done
	# shellcheck disable=SC2086
	mono "$root/stubs/bin/devices/Devices.exe" "$name" "$run/$name.dev" ${device_args[$name]:-} &
	pids+=($!)
done

export MONO_IOMAP=all LANG=C.UTF-8
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$run/registry}"

# ---------------------------------------------------------------------------------------------
# PORT SETTINGS: TO BE FILLED IN when the settings stores (_BackInfoPilot, 004 _BackInfoSeed) exist.
# Port names are settings; before the program starts they must name the links made above:
#   BackInfoPilot.PortAntenaNumber          = $run/gps          (MainForm nmeaCom, 021 GetInfoAntennaMat)
#   BackInfoPilot.PortModuleNumber          = $run/seedmodule   (001's module dialogs, SyncArrayToModule)
#   BackInfoSeed.Port.PortNumber            = $run/seedmodule   (SeedCom, VerifyAllSensor, FeedBackCheck;
#                                                                registry HKU\Software\BackInfoSemi\Data)
#   BackInfoPilot.PortModuleMFRNumber       = $run/masterflow   (MasterFlowRs232Com)
#   BackInfoPilot.PortModuleSwicheraNumber  = $run/switch       (SwicherRs232Com)
#   the CAN adapter's and the tool monitor's ports, as their stand-ins (stubs/can, ToolMonitorDevice) say.
# Speeds may stay as they are (a pty ignores them). Write them into $MONO_REGISTRY_PATH here.
# ---------------------------------------------------------------------------------------------

LD_PRELOAD="$root/stubs/bin/ptyshim.so" mono "$root/bin/Debug/net48/App.exe" "$@"
