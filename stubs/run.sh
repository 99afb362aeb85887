#!/bin/sh
# Starts the stand-ins in stubs/ (DeviceStandIn.cs: GSM terminal, device, relay server; ptymodem.c: serial
# modem lines on a pty) and then ZalviRa against them, with its code unchanged: in a private mount namespace
# the chosen pty is bound over /dev/ttyS0 and a hosts file with modem-relay.example -> 127.0.0.1 over /etc/hosts.
# Usage: stubs/run.sh [gsm|rs485] [adjuster]   what /dev/ttyS0 is: the GSM terminal (CSD and server modes; default)
#        or the device on RS-485; the other line stays reachable as run/gsm or run/rs485. Further arguments go to
#        the program ("adjuster" opens the service window).
set -e
cd "$(dirname "$0")/.."
line=${1:-gsm}
[ $# -eq 0 ] || shift
case $line in gsm|rs485) ;; *) echo "usage: $0 [gsm|rs485]" >&2; exit 2 ;; esac
mkdir -p stubs/bin run
gcc -shared -fPIC -o stubs/bin/libptymodem.so stubs/ptymodem.c -ldl
mcs -nologo -out:stubs/bin/DeviceStandIn.exe stubs/DeviceStandIn.cs
dotnet build ZalviRa.csproj -nologo -v q
exe=$(find "$PWD/bin" -name ZalviRa.exe | head -n 1)
[ -n "$exe" ] || { echo "no ZalviRa.exe under bin/" >&2; exit 1; }
rm -f run/gsm run/rs485
mono stubs/bin/DeviceStandIn.exe --gsm run/gsm --rs485 run/rs485 --relay-port 5201 --dtr-log run/dtr.log 2> run/standin.log &
standin=$!
trap 'kill $standin' EXIT
while [ ! -e run/gsm ] || [ ! -e run/rs485 ]; do kill -0 $standin; sleep 0.2; done
x=; [ -n "$DISPLAY" ] || x="xvfb-run -a"
unshare -m --propagation private sh -c 'mount --bind "$1" /dev/ttyS0 && mount --bind stubs/hosts /etc/hosts && shift && exec "$@"' sh \
    "$(readlink -f run/$line)" $x env MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/bin/libptymodem.so" PTYMODEM_LOG="$PWD/run/dtr.log" mono "$exe" "$@"
