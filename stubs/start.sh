#!/usr/bin/env bash
# Start script (stand-in environment): runs DustToolTest on this Linux machine under Mono, talking over a
# socat pseudo-terminal pair to the instrument stand-in (stubs/Instrument), through the launcher
# (stubs/SerialPatch, DustToolLauncher.exe) that mends Mono's SerialPort, under Xvfb unless DISPLAY is set.
#
# Usage: bash stubs/start.sh [single|router] [instrument options...]
#   single|router         what the instrument stand-in plays (default: single)
#   instrument options    passed on to Instrument.exe as they are (mono Instrument.exe --help lists them)
# Environment: DUSTTOOL_PORT  the near end the program finds (default /dev/ttyUSB0)
#              XVFB_SCREEN    Xvfb screen (default 1280x900x24)
# Builds nothing unless an exe is missing. Cleans up socat and the stand-in when the program exits.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
MODE="single"
if [[ $# -gt 0 && ( "$1" == "single" || "$1" == "router" ) ]]; then MODE="$1"; shift; fi

PROGRAM_EXE="$ROOT/src/bin/Debug/net48/DustToolTest.exe"
LAUNCHER_DIR="$ROOT/stubs/SerialPatch/bin/Debug/net48"
INSTRUMENT_EXE="$ROOT/stubs/Instrument/bin/Debug/net48/Instrument.exe"
NEAR="${DUSTTOOL_PORT:-/dev/ttyUSB0}"

# --- build only what is missing -------------------------------------------------------------
if [[ ! -f "$PROGRAM_EXE" || ! -f "$LAUNCHER_DIR/DustToolLauncher.exe" || ! -f "$INSTRUMENT_EXE" ]]; then
    echo "start.sh: building (an exe is missing)"
    dotnet build "$ROOT/src/DustToolTest.csproj"
    for proj in "$ROOT"/stubs/*/*.csproj; do
        dotnet build "$proj"
    done
fi
for f in "$PROGRAM_EXE" "$LAUNCHER_DIR/DustToolLauncher.exe" "$INSTRUMENT_EXE"; do
    [[ -f "$f" ]] || { echo "start.sh: missing after build: $f" >&2; exit 1; }
done

# The launcher runs from the program's folder, so that folder is the app base (its assemblies,
# its config with the settings and binding redirects), as if the program had been started itself.
PROGRAM_DIR="$(dirname "$PROGRAM_EXE")"
cp -f "$LAUNCHER_DIR/DustToolLauncher.exe" "$LAUNCHER_DIR/0Harmony.dll" "$PROGRAM_DIR/"
if [[ -f "$PROGRAM_EXE.config" ]]; then
    cp -f "$PROGRAM_EXE.config" "$PROGRAM_DIR/DustToolLauncher.exe.config"
else
    cp -f "$LAUNCHER_DIR/DustToolLauncher.exe.config" "$PROGRAM_DIR/"
fi

# --- cleanup --------------------------------------------------------------------------------
SOCAT_PID=""
INSTRUMENT_PID=""
FAR="$(mktemp -u /tmp/dusttool-instrument.XXXXXX.pty)"
cleanup() {
    [[ -n "$INSTRUMENT_PID" ]] && kill "$INSTRUMENT_PID" 2>/dev/null || true
    [[ -n "$SOCAT_PID" ]] && kill "$SOCAT_PID" 2>/dev/null || true
    wait 2>/dev/null || true
    [[ -L "$NEAR" ]] && rm -f "$NEAR" || true
    rm -f "$FAR"
}
trap cleanup EXIT
trap 'exit 130' INT TERM

# --- the serial line --------------------------------------------------------------------------
if [[ -L "$NEAR" ]]; then
    rm -f "$NEAR"          # a link left by an earlier run
elif [[ -e "$NEAR" ]]; then
    echo "start.sh: $NEAR exists and is not a link; set DUSTTOOL_PORT to another name" >&2
    exit 1
fi
socat "pty,raw,echo=0,link=$NEAR" "pty,raw,echo=0,link=$FAR" &
SOCAT_PID=$!
for _ in $(seq 50); do [[ -e "$NEAR" && -e "$FAR" ]] && break; sleep 0.1; done
[[ -e "$NEAR" && -e "$FAR" ]] || { echo "start.sh: socat did not make $NEAR and $FAR" >&2; exit 1; }
echo "start.sh: serial line $NEAR <-> $FAR"

# --- the instrument stand-in ------------------------------------------------------------------
mono "$INSTRUMENT_EXE" --port "$FAR" --mode "$MODE" "$@" &
INSTRUMENT_PID=$!
echo "start.sh: instrument stand-in ($MODE) pid $INSTRUMENT_PID"

# --- the program --------------------------------------------------------------------------------
set +e
if [[ -n "${DISPLAY:-}" ]]; then
    mono "$PROGRAM_DIR/DustToolLauncher.exe"
else
    xvfb-run -a -s "-screen 0 ${XVFB_SCREEN:-1280x900x24}" mono "$PROGRAM_DIR/DustToolLauncher.exe"
fi
RC=$?
set -e
echo "start.sh: program exited with $RC"
exit "$RC"
