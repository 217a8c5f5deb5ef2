#!/usr/bin/env bash
# Builds the catalogue, makes its database in its data directory from the schema, the program's
# texts and the sample catalogue (stubs/SampleCatalogue, with its files), and starts it.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build 006_OfflineCatalogue >/dev/null
out=006_OfflineCatalogue/bin/Debug/net48
rm -rf "$out/Data"
cp -r stubs/SampleCatalogue "$out/Data"
cat 006_OfflineCatalogue/Data/Schema.sql 006_OfflineCatalogue/Data/Resources.sql stubs/SampleCatalogue/Sample.sql | sqlite3 "$out/Data/Catalogue.db"
exec mono "$out/OfflineCatalogue.exe"
