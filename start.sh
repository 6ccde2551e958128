#!/usr/bin/env bash
# Starts one program of the suite with what it needs: bash start.sh CollabMgr|ProbTrk|Fixer|Stat|DialogExample [args]
# Builds when needed, starts the services (services.sh) and runs the program under Mono on the
# display in DISPLAY, with its output folder (which holds the config) as working directory.
set -euo pipefail
cd "$(dirname "$0")"
prog=$1; shift
dir=$(ls -d QUARELOR.$prog examples/$prog 2>/dev/null | head -1 || true)
command -v mono >/dev/null && command -v xdg-open >/dev/null && command -v netsurf-gtk >/dev/null || { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libmono-system-windows-forms4.0-cil xdg-utils netsurf-gtk >/dev/null; }
[ -f $dir/bin/Debug/QUARELOR.$prog.exe ] || dotnet build QUARELOR.slnx -nologo -v q
bash services.sh
cd $dir/bin/Debug
MONO_IOMAP=all exec mono QUARELOR.$prog.exe "$@"
