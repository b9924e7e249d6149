#!/usr/bin/env bash
# Builds and starts Virtual Fader Master on Mono, under xvfb-run where there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q VFaderMaster/VFaderMaster.csproj
exe=VFaderMaster/bin/Debug/net48/VFaderMaster.exe
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$exe"
else
	exec xvfb-run -a mono "$exe"
fi
