#!/usr/bin/env bash
# Installs what is missing, builds the suite, starts MariaDB and the UID stand-in (services.sh)
# and runs all tests under Mono; stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel libmono-system-windows-forms4.0-cil)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v xdg-open >/dev/null || need+=(xdg-utils)
command -v netsurf-gtk >/dev/null || need+=(netsurf-gtk)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
dotnet build QUARELOR.slnx -nologo -v q
bash services.sh
trap "bash $PWD/services.sh stop" EXIT
export MONO_IOMAP=all
cd tests/bin/Debug
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe Tests.dll
