#!/usr/bin/env bash
# Starts the program: the database (scripts/db.sh), the printer (scripts/printer.sh), setting.ini beside the program, then rental.exe under Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash scripts/db.sh
bash scripts/printer.sh
dotnet build src/rental.csproj -v q -nologo
exe=src/bin/Debug/net48/rental.exe
ini="$(dirname "$exe")/setting.ini"
# No db key: the single-file database memdbfee.vdb3, which is the MariaDB database memdbfee.
[ -f "$ini" ] || printf '; rental settings\n' > "$ini"
# The fonts the forms name, as fonts of this machine (fonts.conf beside the program).
export FONTCONFIG_FILE="$PWD/$(dirname "$exe")/fonts.conf"
MONO_IOMAP=all exec mono "$exe" "$@"
