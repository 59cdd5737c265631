#!/bin/bash
# Builds and starts Volume_Controler under Mono with the Windows stand-ins from stubs/ and the
# stand-in IP server. Where no DISPLAY is set, it starts Xvfb and trayer (the system tray) itself.
set -e
cd "$(dirname "$0")"
here=$PWD
make -s -C stubs
xbuild /nologo /verbosity:quiet src/Volume_Controler.csproj >/dev/null
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
if [ -z "$DISPLAY" ]; then
    n=99
    while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
    Xvfb :$n -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 & pids+=($!)
    export DISPLAY=:$n
    while [ ! -e /tmp/.X11-unix/X$n ]; do sleep 0.1; done
    trayer --edge top --align right --widthtype request --height 24 >/dev/null 2>&1 & pids+=($!)
    sleep 1
    echo "Xvfb and trayer started on display $DISPLAY"
fi
portfile=$(mktemp)
python3 stubs/ipserver.py 0 >"$portfile" & pids+=($!)
while [ ! -s "$portfile" ]; do sleep 0.1; done
export http_proxy=http://127.0.0.1:$(head -1 "$portfile")
rm -f "$portfile"
export VOLUME_STANDIN_FILE=${VOLUME_STANDIN_FILE:-$here/stubs/volume.txt}
echo "IP server stand-in: $http_proxy; volume stand-in file: $VOLUME_STANDIN_FILE"
LD_LIBRARY_PATH=$here/stubs LD_PRELOAD=$here/stubs/libkernel32.so mono src/bin/Debug/Volume_Controler.exe "$@"
