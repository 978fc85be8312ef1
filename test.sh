#!/usr/bin/env bash
# Builds the four projects and runs the tests under Mono and Xvfb; writes the results to TestResults.xml.
set -eu
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x800x24" \
  mono "$runner" tests/bin/Debug/net48/PrivoVo.Tests.dll -noshadow -parallel none -xml TestResults.xml
