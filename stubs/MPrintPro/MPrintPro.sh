#!/bin/sh
# Stand-in for M-Print PRO, the external labelling program that the export starts (not to be had
# here): appends its argument line and the contents of the labelling file it is given (the first
# argument) to a log, and exits 0. The log is $MPRINTPRO_LOG, else MPrintPro.log beside this script.
log="${MPRINTPRO_LOG:-$(dirname "$0")/MPrintPro.log}"
echo "MPrintPro $*" >> "$log"
if [ -f "$1" ]; then
  cat "$1" >> "$log"
fi
exit 0
