#!/bin/sh
# Starts Comet3 on this machine with the stand-ins it needs, all on 127.0.0.1:
#   1. builds the solution (dotnet build Comet3.slnx);
#   2. starts the stand-in instrument (stubs/Instrument, port 7500, family $1, default bam1020),
#      the cloud stand-in (stubs/CloudServer, port 8750, api key local-cloud-key) and the update
#      feed (stubs/UpdateFeed, port 8760, announcing 99.0.0);
#   3. points the user settings CloudBaseUrl and UpdateFeedUrl at them: the user.config that Mono
#      keeps for this Comet3.exe appears on the program's first start, so when it is missing the
#      program is started once, stopped as soon as the file is written, and the file is edited;
#   4. starts Comet3 and, once it has exited (also after a restart for a new language), stops
#      the three stand-ins.
# Without a DISPLAY it runs itself under xvfb-run. Usage: sh stubs/start-local.sh [family]
# INSTRUMENT_PORT, CLOUD_PORT and FEED_PORT pick other ports where those are taken.
set -e
cd "$(dirname "$0")/.."
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1600x1000x24" sh "$0" "$@"
fi

dotnet build Comet3.slnx
root=$(pwd)
exe="$root/Comet3/bin/Debug/net48/Comet3.exe"
stubs="$root/stubs"
instrument_port=${INSTRUMENT_PORT:-7500}
cloud_port=${CLOUD_PORT:-8750}
feed_port=${FEED_PORT:-8760}

mono "$stubs/Instrument/bin/Debug/net48/Instrument.exe" "${1:-bam1020}" $instrument_port </dev/null &
instrument=$!
mono "$stubs/CloudServer/bin/Debug/net48/CloudServer.exe" $cloud_port local-cloud-key </dev/null &
cloud=$!
mono "$stubs/UpdateFeed/bin/Debug/net48/UpdateFeed.exe" $feed_port 99.0.0 </dev/null &
feed=$!
trap 'kill $instrument $cloud $feed 2>/dev/null' EXIT

# Mono files the user settings under the SHA-1 of the program's file:// address.
hash=$(printf '%s' "file://$exe" | sha1sum | cut -d' ' -f1)
config="${XDG_DATA_HOME:-$HOME/.local/share}/Comet3/Comet3.exe_Url_$hash/user.config"
if [ ! -f "$config" ]; then
    MONO_IOMAP=all mono "$exe" &
    first=$!
    i=0
    while [ ! -f "$config" ] && [ $i -lt 120 ]; do sleep 0.5; i=$((i + 1)); done
    sleep 1
    kill $first 2>/dev/null || true
    wait $first 2>/dev/null || true
fi
perl -0pi -e 's|(<setting name="CloudBaseUrl"[^>]*>\s*<value>).*?(</value>)|${1}http://127.0.0.1:'$cloud_port'${2}|s;
              s|(<setting name="UpdateFeedUrl"[^>]*>\s*<value>).*?(</value>)|${1}http://127.0.0.1:'$feed_port'/${2}|s' "$config"
echo "CloudBaseUrl and UpdateFeedUrl in $config point at 127.0.0.1"

MONO_IOMAP=all mono "$exe" || true
# A language change restarts the program as a new process.
while pgrep -f "mono $exe" >/dev/null; do sleep 2; done
