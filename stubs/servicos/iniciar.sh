#!/bin/bash
# Starts the look-up services' stand-in (servidor.py) in the background on a loopback port
# (first argument, default 8094) unless something already answers there.
PORTA="${1:-8094}"
AQUI="$(cd "$(dirname "$0")" && pwd)"
responde() { python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:$PORTA/', timeout=2)" >/dev/null 2>&1; }
if ! responde; then
  (python3 "$AQUI/servidor.py" "$PORTA" >/dev/null 2>&1 &)
  for i in $(seq 20); do responde && break; sleep 0.3; done
fi
