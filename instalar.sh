#!/bin/bash
# Installs what the build, the tests and the program need, where it is missing: Mono, Xvfb,
# MariaDB, an FTP server for the FTP test, Python 3 for the look-up services' stand-in,
# imagemagick for screenshots and the openbox window manager (forms load on Activated, which
# needs one).
set -e
PACOTES=""
command -v mono >/dev/null || PACOTES="$PACOTES mono-complete"
command -v Xvfb >/dev/null || PACOTES="$PACOTES xvfb"
command -v mariadbd >/dev/null || PACOTES="$PACOTES mariadb-server"
command -v vsftpd >/dev/null && [ -x /usr/sbin/vsftpd ] || PACOTES="$PACOTES vsftpd"
command -v import >/dev/null || PACOTES="$PACOTES imagemagick"
command -v openbox >/dev/null || PACOTES="$PACOTES openbox"
command -v python3 >/dev/null || PACOTES="$PACOTES python3"
if [ -n "$PACOTES" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACOTES >/dev/null
fi
