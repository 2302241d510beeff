#!/bin/sh
# Runs from / with MONO_IOMAP=all: the form finds Settings.xml beside the exe only from there, and its paths use backslashes.
exe="$(cd "$(dirname "$0")" && pwd)/LDD2LDraw/bin/Debug/net48/LDD2LDraw.exe"
if [ $# -gt 0 ]; then set -- "$(realpath "$1")"; fi
cd / && MONO_IOMAP=all exec mono "$exe" "$@"
