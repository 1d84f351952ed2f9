#!/usr/bin/env bash
# Builds everything and runs all tests: starts what they need (PostgreSQL and the SQL Server stand-in, CUPS with
# its PDF queue) when it is not running, then runs the xunit tests under Mono in a virtual display.
set -eo pipefail
cd "$(dirname "$0")"
bash stubs/start-services.sh
dotnet build -c Release -v q -nologo 001_BriverixEasylabelSoftwareProtect/example/Example.csproj
dotnet build -c Release -v q -nologo tests/Tests.csproj
runner=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# the tests' own registry (HKCU under HOME, HKLM under MONO_REGISTRY_PATH); cups-pdf writes to the real home
export PDF_DIR="$(getent passwd "$(id -un)" | cut -d: -f6)/PDF"
export HOME=$(mktemp -d) MONO_REGISTRY_PATH=$(mktemp -d) MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Release/net48/Tests.exe -parallel none -noshadow "$@" | tee "$HOME/xunit.log"
# a test that leaves a window behind can make a later sign-in end the process with status 0: no summary is a failure
grep -q "TEST EXECUTION SUMMARY" "$HOME/xunit.log"
