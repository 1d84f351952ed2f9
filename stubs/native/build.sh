#!/usr/bin/env bash
# Builds the native stand-ins into the folder given (beside the console's exe), under the names it imports.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:?folder}
gcc -shared -fPIC -O2 -o "$out/config.dll" "$here/config.c"
for name in sqlreport tsilbprv LabelMan; do gcc -shared -fPIC -O2 -o "$out/$name.dll" "$here/labelengine.c"; done
gcc -shared -fPIC -O2 -o "$out/kernel32.dll" "$here/kernel32.c"
