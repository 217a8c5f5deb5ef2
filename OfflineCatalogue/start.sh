#!/usr/bin/env bash
# Builds the catalogue, makes its database in its data directory from the schema, the program's
# texts and the sample catalogue (stubs/SampleCatalogue, with its files), and starts it.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build OfflineCatalogue >/dev/null
out=OfflineCatalogue/bin/Debug/net48
rm -rf "$out/Data"
cp -r stubs/SampleCatalogue "$out/Data"
cat OfflineCatalogue/Data/Schema.sql OfflineCatalogue/Data/Resources.sql stubs/SampleCatalogue/Sample.sql | sqlite3 "$out/Data/Catalogue.db"
exec mono "$out/OfflineCatalogue.exe"
