#!/bin/bash
# Starts the gateway stand-in with its example data and the Outlook stand-in with the add-in and
# example accounts (under Xvfb when no display is set); stops the gateway when Outlook closes.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/OutlookHost -nologo -v q >/dev/null
stubs/gateway.sh start 8443
trap 'stubs/gateway.sh stop' EXIT
if [ -z "$DISPLAY" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  trap 'kill $!; stubs/gateway.sh stop' EXIT
  export DISPLAY=:99
fi
[ $# -gt 0 ] || set -- "Alice Example=alice@example.test" "Bob Other=bob@other.test"
mono stubs/OutlookHost/bin/Debug/net48/OutlookHost.exe "$@"
