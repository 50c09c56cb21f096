#!/bin/bash
# Builds FaxControl and starts it under Mono, with the stand-ins up (see README).
set -e
. "$(dirname "$0")/stubs/env.sh"
cd "$ROOT"
dotnet build src -nologo -v q
mkdir -p run/log run/fax
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll run/queue.db src/MessageEngineDeliveryQueue.sql &
trap "kill $!" EXIT
until (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null; do sleep 0.2; done
cd src/bin/Debug/net48
# Where the exe's config holds no settings yet, this machine's are written, as an installer would.
grep -q 'key="LogPath"' FaxControl.exe.config || sed -i "s#<configuration>#&<appSettings>\
<add key=\"RISConnectionString\" value=\"Server=127.0.0.1;Database=InStar NET;User ID=CONNECTAPP;Password=\&lt;password\&gt;\" />\
<add key=\"LogPath\" value=\"$ROOT/run/log/fax.log\" /><add key=\"FaxPath\" value=\"$ROOT/run/fax/\" />\
<add key=\"StoredProcedure\" value=\"pr_InputReportData\" />\
<add key=\"TXFileConverterPath\" value=\"$ROOT/stubs/TXFileConverter/TXFileConverter\" />\
<add key=\"FaxServerName\" value=\"localhost\" /><add key=\"FaxDeviceName\" value=\"Fax\" />\
<add key=\"ConvertPath\" value=\"/usr/bin/convert\" /><add key=\"DebugLog\" value=\"false\" />\
<add key=\"LogDays\" value=\"30\" /></appSettings>#" FaxControl.exe.config
desktop mono FaxControl.exe
