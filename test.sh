#!/bin/bash
# Builds everything and runs the tests against the stand-ins (see README).
source "$(dirname "$0")/stand-ins.sh" || exit 1
trap stop_stand_ins EXIT
export XDG_DATA_HOME="$W/data"   # a fresh set of saved user settings for each run
$MONO "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/LFEncoder.Tests/bin/Debug/net48/LFEncoder.Tests.dll -noshadow -noappdomain
