#!/usr/bin/env bash
# Starts the program with its device stand-ins: a virtual display when none
# is set, the pty shim, the two small programs the program starts (stubs/wince: cam.exe into the
# program's folder, GPS_Car.exe into the SD card folder), one socat pty pair per stand-in in
# stubs/devices (its app end linked as $RUN_DIR/<name>, e.g. stubs/bin/run/gps; its log in
# $RUN_DIR/<name>.log), the port settings naming those links (the module port names the section
# module when the stored settings have the sections mode on, else the seed module), then
# bin/Debug/net48/App.exe under Mono, in $RUN_DIR, with the shim preloaded, MONO_IOMAP=all,
# LANG=C.UTF-8 and a registry kept in $RUN_DIR/registry between runs. The licence service tool (LicenseMax)
# opens its ports by name (COM1-COM4) in the working directory: $RUN_DIR/COM2 links to the licence
# programmer. Stand-ins and that link go when the program ends.
#   bash stubs/run.sh
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
run="${RUN_DIR:-$root/stubs/bin/run}"
app="$root/bin/Debug/net48"
mkdir -p "$root/stubs/bin"
mkdir -p "$run"
run="$(cd "$run" && pwd)"
pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; rm -f "$run/COM2"' EXIT

if [ -z "${DISPLAY:-}" ]; then
	Xvfb :98 -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
	pids+=($!)
	export DISPLAY=:98
	sleep 1
fi

gcc -shared -fPIC -O2 -o "$root/stubs/bin/ptyshim.so" "$root/stubs/ptyshim.c" -ldl
# A build that fails shows its log and stops the start.
build() { dotnet build "$@" -nologo -v q >"$run/build.log" || { cat "$run/build.log"; exit 1; }; }
build "$root/stubs/devices/Devices.csproj" -o "$root/stubs/bin/devices"
build "$root/App.csproj"
# The rear camera is started from the program's folder (DirApp\cam.exe), the GPS car program from
# the SD card (DriveSD\Tecla-GPScar\GPS_Car.exe, Max10SeedConfMain TecCalibrateMagnet; DriveSD is set below).
mkdir -p "$run/sd/Tecla-GPScar"
mcs -nologo -out:"$app/cam.exe" "$root/stubs/wince/cam/Cam.cs"
mcs -nologo -out:"$run/sd/Tecla-GPScar/GPS_Car.exe" "$root/stubs/wince/gpscar/GPS_Car.cs"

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
	mono "$root/stubs/bin/devices/Devices.exe" "$name" "$run/$name.dev" ${device_args[$name]:-} 2>"$run/$name.log" &
	pids+=($!)
done

export MONO_IOMAP=all LANG=C.UTF-8
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$run/registry}"

# ---------------------------------------------------------------------------------------------
# PORT SETTINGS: each program port names its stand-in's link. They are written through the
# program's own settings stores (a missing store gets its factory values first, as the program
# itself would), so value names and formats are theirs:
#   BackInfoPilot (HKU\<key MainForm loads>)  PortAntenaNumber = gps, PortModuleNumber = seedmodule
#                                             (sectionmodule with ModesWorkSystem.SectionSeed on:
#                                             the section bar, ControlCorteSections, talks on that port),
#                                             PortModuleMFRNumber = masterflow,
#                                             PortModuleSwicheraNumber = switch, DriveSD = $run/sd
#   BackInfoSeed (HKU\Software\BackInfoSemi\Data, PortPortNumber) = seedmodule (SeedCom)
#   HKU\Software\CanAdapter PortName = steering (stubs/can), HKU\Software\ToolMonitor PortName = toolmonitor
# The storage card the licence check reads (HKLM\Software\LannoFen\ModuleCommunication
# FileNameSDCard, stubs/licence) is an empty folder: the check runs and finds no licence.
# Speeds stay as they are (a pty ignores them).
# ---------------------------------------------------------------------------------------------
mkdir -p "$run/card"
cat >"$root/stubs/bin/ports.cs" <<'CS'
using System;
using System.Reflection;
using Microsoft.Win32;
using _BackInfoPilot;
using _BackInfoSeed;

static class Ports
{
	static void Main(string[] a)
	{
		string run = a[0];
		// MainForm keeps the pilot settings under a hidden string: ask its stand-in for the name.
		string key = (string)Type.GetType("StringTable, App").GetMethod("Get", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { -868259438 });
		BackInfoPilot.GetInfoFromRegistry(key, true);
		BackInfoPilot.PortAntenaNumber = run + "/gps";
		BackInfoPilot.PortModuleNumber = run + (BackInfoPilot.ModesWorkSystem.SectionSeed ? "/sectionmodule" : "/seedmodule");
		BackInfoPilot.PortModuleMFRNumber = run + "/masterflow";
		BackInfoPilot.PortModuleSwicheraNumber = run + "/switch";
		BackInfoPilot.DriveSD = run + "/sd";
		BackInfoPilot.SaveToRegistry(key);
		BackInfoSeed.GetInfoFromRegistry(false);
		BackInfoSeed.Port.PortNumber = run + "/seedmodule";
		BackInfoSeed.SaveToRegistry();
		Registry.Users.CreateSubKey(_FlexCan.FlexCanAdapter.SettingsKey).SetValue("PortName", run + "/steering");
		Registry.Users.CreateSubKey(_ToolMonitorRunApp.ToolMonitorRunApp.SettingsKey).SetValue("PortName", run + "/toolmonitor");
		Registry.LocalMachine.CreateSubKey(@"Software\LannoFen\ModuleCommunication").SetValue("FileNameSDCard", run + "/card/");
	}
}
CS
mcs -nologo -r:"$app/App.exe" -r:System.Windows.Forms.dll -out:"$root/stubs/bin/ports.exe" "$root/stubs/bin/ports.cs"
MONO_PATH="$app" mono "$root/stubs/bin/ports.exe" "$run"

ln -sfn "$run/licenceprogrammer" "$run/COM2"
cd "$run"
LD_PRELOAD="$root/stubs/bin/ptyshim.so" mono "$app/App.exe" "$@"
