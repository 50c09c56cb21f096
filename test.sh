#!/bin/bash
# Builds FaxControl and runs its tests under Mono, with the stand-ins up (see README).
set -e
. "$(dirname "$0")/stubs/env.sh"
cd "$ROOT"
desktop dotnet test tests
