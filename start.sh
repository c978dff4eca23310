#!/usr/bin/env bash
# Starts the CONEX-LDS Applet on the stand-ins: builds, starts Xvfb where there is no DISPLAY,
# puts the device stand-in behind a pty at $CONEXLDS_PORT (default /dev/ttyUSB10), starts the XPS
# stand-in on 127.0.0.1:$XPS_PORT (default 5001), writes the launcher INI, runs the launcher.
# CONEXLDS_LOG=1 turns the applet's log on.
set -u
cd "$(dirname "$0")"
here=$PWD
bash ./build.sh >/dev/null || { echo "build failed"; exit 1; }
port=${CONEXLDS_PORT:-/dev/ttyUSB10}
xps_port=${XPS_PORT:-5001}
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  n=50; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1400x1000x24 >/dev/null 2>&1 & pids+=($!)
  export DISPLAY=:$n
fi
rm -f "$port"
socat PTY,link="$port",raw,echo=0 EXEC:"mono $here/stubs/ConexLDSDevice/bin/Release/net48/ConexLDSDevice.exe" & pids+=($!)
mono stubs/XPSController/bin/Release/net48/XPSController.exe "$xps_port" >/dev/null & pids+=($!)
printf '[Conex-LDS Applet]\r\nCONEXLDS_InstrumentKey=%s\r\nXPS_InstrumentKey=TCPIP::127.0.0.1::%s::SOCKET:XPS\r\nLog=%s\r\n' \
  "$port" "$xps_port" "${CONEXLDS_LOG:-0}" > run/Config/Pelrevan.CONEXLDS.Configuration.ini
sleep 1
LD_PRELOAD=$here/stubs/native/bin/libkernel32stub.so MONO_IOMAP=all mono run/Bin/CONEXLDS.exe
