#!/bin/bash
# Builds and runs the tests: installs what they need, starts the database (db/servidor.sh), an
# FTP server on loopback for the FTP test, the look-up services' stand-in (stubs/servicos) and,
# when no display is set, Xvfb on :99 with the openbox window manager.
set -e
RAIZ="$(cd "$(dirname "$0")" && pwd)"
bash "$RAIZ/instalar.sh"
bash "$RAIZ/db/servidor.sh" erp
bash "$RAIZ/tests/ftp.sh"
# The look-up services' stand-in on the port the tests use (ClienteTestes sets ERP_SERVICOS to it).
bash "$RAIZ/stubs/servicos/iniciar.sh" 8095
# The file viewer and print command stand-ins (stubs/visualizador, stubs/impressora) come first on PATH.
export PATH="$RAIZ/stubs/visualizador:$RAIZ/stubs/impressora:$PATH"
if [ -z "$DISPLAY" ]; then
  pgrep -x Xvfb >/dev/null || (Xvfb :99 -screen 0 1280x800x24 >/dev/null 2>&1 &)
  export DISPLAY=:99
  sleep 1
  pgrep -x openbox >/dev/null || (openbox >/dev/null 2>&1 &)
fi
export LANG=pt_BR.UTF-8 DOTNET_CLI_UI_LANGUAGE=en
cd "$RAIZ/tests/Erp.Tests"
dotnet test -nologo 2>&1 | tee "$RAIZ/.dados/testes.log"
STATUS=${PIPESTATUS[0]}
LINHA=$(grep -E "Failed: +[0-9]+, Passed: +[0-9]+" "$RAIZ/.dados/testes.log" | tail -1)
echo "$(echo "$LINHA" | sed -E 's/.*Passed: +([0-9]+).*/\1/') passed, $(echo "$LINHA" | sed -E 's/.*Failed: +([0-9]+).*/\1/') failed"
exit $STATUS
