#!/bin/bash
# Sourced by test.sh and run.sh: builds everything, then starts the stand-ins in the work dir $W
# (reader over a socat pty pair, cloud on 127.0.0.1, Xvfb when there is no display). stop_stand_ins ends them.
cd "$(dirname "${BASH_SOURCE[0]}")"
ROOT=$PWD
W=${W:-$(mktemp -d /tmp/lfenc.XXXXXX)}
PIDS=()
stop_stand_ins() {
    for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null; done
    [ -f "$W/reader.pids" ] && kill $(cat "$W/reader.pids") 2>/dev/null
    return 0
}
dotnet build "$ROOT/LFEncoder.slnx" -nologo -v q -clp:ErrorsOnly || return 1
for d in src/bin/Debug/net48 tests/LFEncoder.Tests/bin/Debug/net48; do
    bash stubs/printer/build.sh "$ROOT/$d" || return 1
done
bash stubs/reader/start.sh "$W" || return 1
if [ -z "$DISPLAY" ]; then
    n=99; while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
    Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 & PIDS+=($!)
    export DISPLAY=:$n
    sleep 1
fi
CLOUD_PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')
mono stubs/cloud/bin/Debug/net48/CloudStandIn.exe "http://127.0.0.1:$CLOUD_PORT/" stubs/cloud/cloud-data.json >"$W/cloud.log" 2>&1 & PIDS+=($!)
export LFENC_CLOUD="http://127.0.0.1:$CLOUD_PORT/api/" LFENC_PORT="$W/ttyB" LFENC_CARD="$W/card.json"
MONO="mono --config $W/mono-config"
for i in $(seq 150); do curl -s -o /dev/null "http://127.0.0.1:$CLOUD_PORT/" && break; sleep 0.2; done
