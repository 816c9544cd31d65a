#!/bin/bash
# Stand-in for the organization's gateway server: starts/stops the HTTPS stub in stubs/Gateway.
# usage: stubs/gateway.sh start [PORT]   |   stubs/gateway.sh stop
set -e
dir="$(cd "$(dirname "$0")/Gateway" && pwd)"
cert="$dir/cert/gateway.crt" key="$dir/cert/gateway.key" pidfile="$dir/gateway.pid"
trusted=/usr/local/share/ca-certificates/meldano-gateway.crt

stop() {
  if [ -f "$pidfile" ]; then
    pid=$(cat "$pidfile")
    if kill "$pid" 2>/dev/null; then
      for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
      echo "gateway stopped (pid $pid)"
    fi
    rm -f "$pidfile"
  fi
}

case "$1" in
start)
  port="${2:-8443}"
  stop
  if [ ! -f "$cert" ]; then
    mkdir -p "$dir/cert"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
      -addext "subjectAltName=DNS:localhost,IP:127.0.0.1,IP:::1" \
      -keyout "$key" -out "$cert" 2>/dev/null
  fi
  if ! cmp -s "$cert" "$trusted"; then
    cp "$cert" "$trusted"
    update-ca-certificates >/dev/null
    # Mono's store: its update hook skips a certificate replaced under the same name.
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
  fi
  dotnet build "$dir/Gateway.csproj" -c Release -nologo -v q >/dev/null
  nohup dotnet "$dir/bin/Release/net10.0/Gateway.dll" --port "$port" --data "$dir/data" \
    --cert "$cert" --key "$key" >"$dir/gateway.log" 2>&1 &
  echo $! >"$pidfile"
  for _ in $(seq 60); do
    if curl -sf --cacert "$cert" -o /dev/null "https://localhost:$port/example.test_PluginSettings.xml"; then
      echo "gateway running on https://localhost:$port (pid $(cat "$pidfile"), log $dir/gateway.log)"; exit 0
    fi
    kill -0 "$(cat "$pidfile")" 2>/dev/null || break
    sleep 0.5
  done
  echo "gateway did not answer; see $dir/gateway.log" >&2; cat "$dir/gateway.log" >&2; stop; exit 1 ;;
stop) stop ;;
*) echo "usage: $0 start [PORT] | stop" >&2; exit 2 ;;
esac
