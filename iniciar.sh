#!/bin/bash
# Starts the program: installs what it needs, starts the database (db/servidor.sh), the look-up
# services' stand-in (stubs/servicos) and, when no display is set, Xvfb on :99 with the openbox
# window manager, builds it and runs it under Mono from the folder execucao/.
set -e
RAIZ="$(cd "$(dirname "$0")" && pwd)"
bash "$RAIZ/instalar.sh"
bash "$RAIZ/db/servidor.sh" erp
# The CEP/CNPJ look-up services' stand-in on the port the App.config settings name.
bash "$RAIZ/stubs/servicos/iniciar.sh" 8094
# The file viewer and print command stand-ins (stubs/visualizador, stubs/impressora) come first on PATH.
export PATH="$RAIZ/stubs/visualizador:$RAIZ/stubs/impressora:$PATH"
if [ -z "$DISPLAY" ]; then
  pgrep -x Xvfb >/dev/null || (Xvfb :99 -screen 0 1280x800x24 >/dev/null 2>&1 &)
  export DISPLAY=:99
  sleep 1
  pgrep -x openbox >/dev/null || (openbox >/dev/null 2>&1 &)
fi
dotnet build "$RAIZ/src/Erp.csproj" -nologo -v q
mkdir -p "$RAIZ/execucao"
# The company logo the order reports read from their fixed path (C:\Torvelia\Relatorios\Logo.png,
# one file name in the working folder): a blank one until the company puts its own there.
[ -f "$RAIZ/execucao/C:\\Torvelia\\Relatorios\\Logo.png" ] || cp "$RAIZ/db/Logo.png" "$RAIZ/execucao/C:\\Torvelia\\Relatorios\\Logo.png"
cd "$RAIZ/execucao"
export LANG=pt_BR.UTF-8
exec mono "$RAIZ/src/bin/Debug/net48/Erp.exe"
