#!/usr/bin/env bash
# Starts what the console and the tests need, each only when it is not running: PostgreSQL with the SQL Server
# stand-in (stubs/SqlServer), and CUPS with its PDF queue "PDF" as the default printer.
set -e
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/SqlServer/start.sh" "$@"
if ! LC_ALL=C lpstat -r 2> /dev/null | grep -q "is running"; then
  cupsd
  for i in $(seq 50); do LC_ALL=C lpstat -r 2> /dev/null | grep -q "is running" && break; sleep 0.2; done
fi
lpstat -v PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
lpoptions -d PDF > /dev/null
