#!/bin/sh
# Copies shipped data into the data folder of the build output: lay-data.sh DATAFOLDER SUBFOLDER FILE...
# The code joins its data paths with a backslash (Eplan\M-Print_PRO_eCAD). Under Mono on Linux some
# calls take that as one folder name and others (XML loaded by path) as two folders, so the files
# live in Eplan/M-Print_PRO_eCAD and a link named Eplan\M-Print_PRO_eCAD points there.
# A file already there is kept when it is newer, so what the programs wrote survives a rebuild.
if [ "$1" = --icon ]; then
  # lay-data.sh --icon ICON OUTDIR: the add-in's ribbon icon, named as the add-in names it.
  cp -u "$2" "$3/\\resources\\MPrint_icon.svg"
  exit 0
fi
mkdir -p "$1/Eplan/M-Print_PRO_eCAD/2026.0/$2"
# Builds of several parts may lay data at once: a link another one made first is fine.
[ -L "$1/Eplan\\M-Print_PRO_eCAD" ] || ln -sfn Eplan/M-Print_PRO_eCAD "$1/Eplan\\M-Print_PRO_eCAD" 2>/dev/null || true
target="$1/Eplan/M-Print_PRO_eCAD/2026.0/$2"
shift 2
for f in "$@"; do
  cp -u "$f" "$target/"
done
