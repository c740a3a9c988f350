#!/usr/bin/env bash
# Builds the launcher and the client stand-in, makes the portal's zips, registers the launcher when it is not,
# serves the stand-in portal on 127.0.0.1:8080 and runs soldaRen.exe with the link given as first argument.
set -euo pipefail
cd "$(dirname "$0")/.."
. scripts/setup.sh
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a bash "$0" "$@"; fi
root=$PWD
launcher=$root/src/soldaRen/bin/Release/net48
dotnet build src/soldaRen/soldaRen.csproj -c Release
dotnet build stubs/SmartPortal/SmartPortal.csproj -c Release
rm -f stubs/portal/*.zip
(cd stubs/SmartPortal/bin/Release/net48 && python3 -m zipfile -c "$root/stubs/portal/client.zip" SmartPortal.exe)
(cd "$launcher" && python3 -m zipfile -c "$root/stubs/portal/launcher.zip" soldaRen.exe UpdaterUtils.dll Newtonsoft.Json.dll ICSharpCode.SharpZipLib.dll)
# Stand-in for the Windows installer's registration of the launcher, in Mono's registry.
key=$HOME/.mono/registry/CurrentUser/software/classes/soldaren
if [ ! -e "$key/values.xml" ]; then
    mkdir -p "$key"
    echo '<values><value name="CurrentUpdaterVersion" type="string">1.0.0.0</value></values>' > "$key/values.xml"
fi
python3 -m http.server 8080 --bind 127.0.0.1 --directory stubs/portal >/dev/null 2>&1 &
trap "kill $!" EXIT
sleep 1
PATH=$root/stubs:$PATH mono "$launcher/soldaRen.exe" "${1:-}"
# The launcher ends once it has started the client (or itself again, after an update): wait for them.
while pgrep -f "$launcher/" >/dev/null; do sleep 1; done
