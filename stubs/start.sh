#!/bin/bash
# Start script for CS02 on this machine (stand-in for the device's start-up): builds CS02.exe
# and the native stand-ins into run/, lays the device's folders and ROM files, opens the three
# serial ports as socat ptys whose far ends log what the program sends, then runs CS02.exe
# under mono on the current $DISPLAY.
#   COM3 sensor board -> run/com3.log, COM2 WiFi module -> run/com2.log, COM1 debug -> run/com1.log
# CS02_BATTERY_PERCENT and CS02_AC_ADAPTER set the battery the device reports (stubs/device.c).
# stubs/fonts.conf stands in for the device's font (IPAGothic for 「ＭＳ ゴシック」).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/run"

dotnet build "$root/src/CS02.csproj" -c Release -o "$run" -nologo -v quiet
gcc -shared -fPIC -o "$run/libdevice.so" "$root/stubs/device.c" -ldl
ln -sf libdevice.so "$run/libCoredll.so"
ln -sf libdevice.so "$run/libI2c_Control.so"

# 1x1 grey bitmap standing in for the device's ROM images
bmp() { printf 'BM\x3a\0\0\0\0\0\0\0\x36\0\0\0\x28\0\0\0\x01\0\0\0\x01\0\0\0\x01\0\x18\0\0\0\0\0\x04\0\0\0\x13\x0b\0\0\x13\x0b\0\0\0\0\0\0\0\0\0\0\x80\x80\x80\0' > "$1"; }

# SD card and device ROM folders (MONO_IOMAP maps \Storage_Card to /Storage_Card)
mkdir -p /Storage_Card /Windows
[ -f /Windows/InvLogo.bmp ] || bmp /Windows/InvLogo.bmp
# GDI+ opens "\Windows\x.bmp" as a literal file name in the working directory
cd "$run"
bmp '\Windows\logo.bmp'
for i in 0 1 2 3 4 5 6; do bmp "\\Windows\\icon_battery_0$i.bmp"; done

# serial ports: the far ends stay open and append what the program sends
pids=()
for port in 1 2 3; do
    rm -f "COM$port"
    socat -u "pty,link=COM$port,raw,echo=0,wait-slave" "OPEN:com$port.log,creat,append" &
    pids+=($!)
done
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
for port in 1 2 3; do
    while [ ! -e "COM$port" ]; do sleep 0.1; done
done

FONTCONFIG_FILE="$root/stubs/fonts.conf" MONO_IOMAP=all LD_PRELOAD="$run/libdevice.so" LD_LIBRARY_PATH="$run" mono CS02.exe
