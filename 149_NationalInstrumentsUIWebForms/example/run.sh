#!/bin/sh
# Starts the example site under xsp4: builds part 149 (with its references), copies its assemblies into bin/ and
# serves this folder on http://127.0.0.1:${1:-8080}/ (Default.aspx shows a LED; the image handler is
# ImageStateHandler.axd, registered in web.config).
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/../149_NationalInstrumentsUIWebForms.csproj" -v q
mkdir -p "$here/bin"
cp "$here"/../bin/Debug/*.dll "$here/bin/"
exec xsp4 --root "$here" --address 127.0.0.1 --port "${1:-8080}" --nonstop
