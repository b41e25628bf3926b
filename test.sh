#!/usr/bin/env bash
# Installs what is missing, builds the program, its stand-ins and tests, starts the services and
# runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build -nologo -v q -c Release tests/Tests.csproj
dotnet build -nologo -v q -c Release stubs/SqlServer/SqlServer.csproj
bash stubs/start.sh
export MAILER_STUBS=${MAILER_STUBS:-/tmp/mailer-stubs}
export http_proxy=http://127.0.0.1:8118 MONO_IOMAP=all
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/nunit.consolerunner/3.16.3/tools/nunit3-console.exe
export HOME=$(mktemp -d)
status=0
xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll --noheader --result=tests/bin/TestResult.xml || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as E
r = E.parse('tests/bin/TestResult.xml').getroot()
print('nunit: %s passed, %s failed' % (r.get('passed'), r.get('failed')))
PY
exit $status
