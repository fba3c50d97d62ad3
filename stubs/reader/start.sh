#!/bin/bash
# Stand-in for the USB reader device: starts the pty pair (socat; $DIR/ttyA = stand-in side,
# $DIR/ttyB = program side) and the reader stand-in on ttyA with the card file $DIR/card.json,
# in the background; pids go to $DIR/reader.pids. Also builds the Mono pty shim and writes
# $DIR/mono-config (use `mono --config $DIR/mono-config` for the program, the stand-in and tests).
# Usage: stubs/reader/start.sh DIR
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
DIR=$(cd "$1" && pwd)

gcc -shared -fPIC -o "$DIR/libptyserial.so" "$HERE/ptyserial.c" -Wl,--no-as-needed /usr/lib/libMonoPosixHelper.so
sed "s#target=\"\$mono_libdir/libMonoPosixHelper.so\"#target=\"$DIR/libptyserial.so\"#" /etc/mono/config > "$DIR/mono-config"

EXE="$HERE/bin/Debug/net48/ReaderStandIn.exe"
# LFEncoder.slnx builds the stand-in; build it here only when that has not happened
if [ ! -f "$EXE" ] && ! dotnet build "$HERE/ReaderStandIn.csproj" -nologo -v q > "$DIR/reader-build.log" 2>&1; then
  cat "$DIR/reader-build.log"; exit 1
fi

[ -f "$DIR/card.json" ] || cat > "$DIR/card.json" <<'CARD'
{"lf_type":"","lf_data":"","chip":1,"locked":false,"readonly":false,"password":"00000000",
 "blocks":["00000000","00000000","00000000","00000000","00000000","00000000","00000000","00000000"],
 "hf_uid":"04A1B2C3","ndef":""}
CARD

rm -f "$DIR/ttyA" "$DIR/ttyB"
socat pty,raw,echo=0,link="$DIR/ttyA" pty,raw,echo=0,link="$DIR/ttyB" < /dev/null > "$DIR/socat.log" 2>&1 &
echo $! > "$DIR/reader.pids"
for i in $(seq 100); do [ -e "$DIR/ttyA" ] && [ -e "$DIR/ttyB" ] && break; sleep 0.1; done

mono --config "$DIR/mono-config" "$EXE" "$DIR/ttyA" "$DIR/card.json" < /dev/null > "$DIR/reader.log" 2>&1 &
echo $! >> "$DIR/reader.pids"
for i in $(seq 150); do grep -q ready "$DIR/reader.log" && exit 0; sleep 0.1; done
cat "$DIR/reader.log"; exit 1
