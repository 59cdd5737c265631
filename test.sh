#!/bin/bash
# Builds the program, the stand-ins and the tests, then runs the tests under Xvfb with trayer,
# the stand-ins loaded, the IP server stand-in as http_proxy and a fresh HOME (Mono's registry).
set -e
cd "$(dirname "$0")"
here=$PWD
make -s -C stubs
xbuild /nologo /verbosity:quiet tests/Volume_Controler.Tests.csproj >/dev/null || {
    xbuild /nologo /verbosity:quiet tests/Volume_Controler.Tests.csproj | grep -E "error" ; exit 1; }
work=$(mktemp -d)
python3 stubs/ipserver.py 0 >"$work/port" &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$work"' EXIT
while [ ! -s "$work/port" ]; do sleep 0.1; done
export HOME=$work http_proxy=http://127.0.0.1:$(head -1 "$work/port") VOLUME_STANDIN_FILE=$work/volume.txt
export LD_LIBRARY_PATH=$here/stubs KERNEL32_STANDIN=$here/stubs/libkernel32.so
xvfb-run -a -s "-screen 0 1024x768x24" bash -c '
    trayer --edge top --align right --widthtype request --height 24 >/dev/null 2>&1 &
    sleep 1
    LD_PRELOAD=$KERNEL32_STANDIN nunit-console tests/bin/Debug/Volume_Controler.Tests.dll -nologo -noshadow -work="$HOME" "$@"
    status=$?
    kill %1
    exit $status' test "$@"
