#!/usr/bin/env bash
# Builds the solution and runs every test under Xvfb and Mono (see README.md).
cd "$(dirname "$0")"
export MONO_IOMAP=all
exec xvfb-run -a dotnet test DeviceManager.sln "$@"
