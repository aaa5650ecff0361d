#!/usr/bin/env bash
# Builds the control and serves this example on 127.0.0.1:${1:-8080} until stopped.
set -e
cd "$(dirname "$0")/.."
dotnet build Infragistics.WebUI.UltraWebTab.csproj -c Release
mkdir -p example/bin
cp bin/Release/net48/Infragistics.WebUI.UltraWebTab.v2.1.dll bin/Release/net48/Infragistics.WebUI.Shared.dll example/bin/
exec example/serve.sh example "${1:-8080}"
