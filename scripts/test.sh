#!/usr/bin/env bash
# Builds, starts the server (nginx + mono-fastcgi-server4 on 127.0.0.1), runs every test under Mono, stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/build.sh
export LS_PORT="${LS_PORT:-$(sed -n 's/^LS_PORT=//p' server.env)}"
bash scripts/start-server.sh
trap 'bash scripts/stop-server.sh' EXIT
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
status=0
mono "$runner" build/Tests/Tests.dll build/ClientTests/ClientTests.dll --noheader --work=build/TestResults || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
run = ET.parse('build/TestResults/TestResult.xml').getroot()
print(f"{run.get('passed')} passed, {run.get('failed')} failed, {run.get('skipped')} skipped")
PY
exit $status
