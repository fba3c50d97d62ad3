#!/bin/bash
# Builds the Suprint printer SDK stand-in (sup300api.c) as libSUP300API.so into the given directory,
# where Mono finds it for [DllImport("SUP300API.dll")] beside the program.
# Usage: stubs/printer/build.sh OUTPUT_DIR
set -e
mkdir -p "$1"
gcc -shared -fPIC -O2 -Wall -o "$1/libSUP300API.so" "$(dirname "$0")/sup300api.c"
