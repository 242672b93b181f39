#!/usr/bin/env bash
# Builds every project (NuGet restore included) into build/<Project>/.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Restaurant.slnx -nologo -v minimal
