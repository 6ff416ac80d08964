#!/bin/bash
# Builds ObbeNo and runs its tests.
cd "$(dirname "$0")"
dotnet test tests
