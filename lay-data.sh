#!/bin/sh
# Copies shipped data into the data folder of the build output: lay-data.sh DATAFOLDER SUBFOLDER FILE...
# The code joins its data paths with a backslash (Eplan\M-Print_PRO_eCAD). Under Mono on Linux some
# calls take that as one folder name and others (XML loaded by path) as two folders, so the files
# live in Eplan/M-Print_PRO_eCAD and a link named Eplan\M-Print_PRO_eCAD points there.
# A file already there is kept when it is newer, so what the programs wrote survives a rebuild.
mkdir -p "$1/Eplan/M-Print_PRO_eCAD/2026.0/$2"
[ -e "$1/Eplan\\M-Print_PRO_eCAD" ] || ln -s Eplan/M-Print_PRO_eCAD "$1/Eplan\\M-Print_PRO_eCAD"
target="$1/Eplan/M-Print_PRO_eCAD/2026.0/$2"
shift 2
for f in "$@"; do
  cp -u "$f" "$target/"
done
