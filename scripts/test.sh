#!/usr/bin/env bash
# Builds the solution and runs every test (WinForms tests need an X display: xvfb-run).
set -euo pipefail
cd "$(dirname "$0")/.."
source scripts/env.sh
dotnet build Enterprise.sln -nologo -v q
xvfb-run -a dotnet test Enterprise.sln --no-build -nologo
