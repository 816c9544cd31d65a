#!/bin/bash
# Builds everything and runs all the tests under Xvfb, beside the gateway stand-in; stops both after.
set -e
cd "$(dirname "$0")"
export XDG_CONFIG_HOME="$(mktemp -d)" XDG_DATA_HOME="$(mktemp -d)"
export MELDANO_GATEWAY=localhost:8443 MELDANO_GATEWAY_DATA="$PWD/stubs/Gateway/data"
stubs/gateway.sh start 8443
Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
XVFB=$!
trap 'kill $XVFB; stubs/gateway.sh stop; rm -f stubs/Gateway/data/requests.txt' EXIT
export DISPLAY=:97
dotnet test tests/MeldaNo.Tests "$@"
