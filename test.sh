#!/usr/bin/env bash
# Installs what is missing (mono-complete, xvfb), builds every part and runs the tests on Mono
# under Xvfb. Exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
	sudo=""
	[ "$(id -u)" = 0 ] || sudo=sudo
	$sudo apt-get update -qq
	DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq mono-complete xvfb xauth
fi
dotnet build -nologo -v q tests/Tests.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -parallel none
