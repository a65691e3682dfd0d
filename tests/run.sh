#!/bin/bash
# Builds every part, stubs/, the example host and the tests, then runs the tests under Mono (windows under Xvfb)
# from the output folder, with the registry kept in a fresh HOME.
set -e
cd "$(dirname "$0")/.."
dotnet build example/ExampleHost.csproj -nologo -v q
dotnet build tests/InstantaNews.Tests.csproj -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^[^/]*//')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd bin
export HOME="$(mktemp -d)" MONO_IOMAP=all
status=0
xvfb-run -a mono "$runner" InstantaNews.Tests.dll -parallel none -noappdomain -xml "$HOME/results.xml" || status=$?
python3 -c "import sys, xml.etree.ElementTree as t; a = t.parse(sys.argv[1]).getroot().find('assembly'); print(int(a.get('passed')), 'passed,', int(a.get('failed')) + int(a.get('errors')), 'failed')" "$HOME/results.xml"
exit $status
