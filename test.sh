#!/usr/bin/env bash
# Builds the solution and runs every test under Xvfb and Mono (see README.md), with the serial
# shim preloaded so SerialPort can open the modem stand-in's pseudo-terminal.
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DeviceManager.sln || exit 1
LD_PRELOAD="$PWD/stubs/native/bin/libserialshim.so" exec xvfb-run -a dotnet test DeviceManager.sln --no-build "$@"
