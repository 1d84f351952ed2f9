#!/usr/bin/env bash
# Packs the installer bootstrapper: a copy of its exe, then at a 512-byte boundary the marker block and the two
# entry blocks that ExtractFilesFromExe reads, then the MSI and the engine setup at the offsets the entries name.
#   bash pack.sh UninstallAppFromRegistry.exe PRODUCT.msi ENGINE-SETUP.exe OUT.exe
set -e
exe=$1 msi=$2 engine=$3 out=$4
le64() { for i in 0 1 2 3 4 5 6 7; do printf "\\x$(printf %02x $(( ($1 >> (8 * i)) & 255 )))"; done; }
# an entry: the name's length in characters, the name in UTF-16 from byte 1, the offset at 256, the length at 264
entry() {
  local name block
  name=$(basename "$1")
  block=$(mktemp)
  { printf "\\x$(printf %02x ${#name})"; printf %s "$name" | iconv -f UTF-8 -t UTF-16LE; } > "$block"
  truncate -s 256 "$block"
  { le64 "$2"; le64 "$(stat -c %s "$1")"; } >> "$block"
  truncate -s 512 "$block"
  cat "$block" >> "$out"
  rm -f "$block"
}
cp "$exe" "$out"
size=$(stat -c %s "$out")
truncate -s $(( (size + 511) / 512 * 512 )) "$out"
start=$(( $(stat -c %s "$out") + 3 * 512 ))
# the marker, then byte 31: the number of entries
{ printf '!![<*EASYLABEL-FILE-MARKER*>]!!\x02'; head -c 480 /dev/zero; } >> "$out"
entry "$msi" "$start"
entry "$engine" $(( start + $(stat -c %s "$msi") ))
cat "$msi" "$engine" >> "$out"
