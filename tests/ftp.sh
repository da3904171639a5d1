#!/bin/bash
# Starts vsftpd on 127.0.0.1:2121 for the FTP test, with a local user erpftp (password erpftp)
# whose home folder .dados/ftp is writable.
set -e
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
DIR="$RAIZ/.dados/ftp"
mkdir -p "$DIR/home" /var/run/vsftpd/empty
id erpftp >/dev/null 2>&1 || useradd -d "$DIR/home" -s /bin/bash erpftp
echo "erpftp:erpftp" | chpasswd
chown erpftp "$DIR/home"
cat > "$DIR/vsftpd.conf" <<CONF
listen=YES
listen_address=127.0.0.1
listen_port=2121
anonymous_enable=NO
local_enable=YES
write_enable=YES
pasv_enable=YES
pasv_min_port=30000
pasv_max_port=30100
check_shell=NO
seccomp_sandbox=NO
secure_chroot_dir=/var/run/vsftpd/empty
pam_service_name=vsftpd
CONF
pgrep -x vsftpd >/dev/null || (/usr/sbin/vsftpd "$DIR/vsftpd.conf" >/dev/null 2>&1 &)
sleep 1
