#!/usr/bin/env bash
# Stands in for the digital-content upload server (WebDAV): Debian's apache2 (mod_dav, mod_dav_fs) on 127.0.0.1,
# serving <root>/files as http://127.0.0.1:<port>/dav/ to the users of stubs/services/data/users.txt (Basic auth).
#   bash stubs/webdav/run.sh start [port=8082] [root=/tmp/connex-webdav]     (runs in the background)
#   bash stubs/webdav/run.sh stop [root=/tmp/connex-webdav]
# apache runs as its own daemon (own session): in the foreground its shutdown signals the caller's process group.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
action=${1:-start}
if [ "$action" = stop ]; then
	root=${2:-/tmp/connex-webdav}
	[ -f "$root/run/httpd.pid" ] || exit 0
	apache2 -f "$root/run/httpd.conf" -k stop
	for i in $(seq 50); do [ -f "$root/run/httpd.pid" ] || exit 0; sleep 0.1; done
	exit 0
fi
port=${2:-8082}
root=${3:-/tmp/connex-webdav}
mkdir -p "$root/files" "$root/run"
rm -f "$root/run/users"
grep -v '^#' "$here/../services/data/users.txt" | while read -r autho password; do
	[ -n "$autho" ] && htpasswd -bB $( [ -f "$root/run/users" ] || echo -c ) "$root/run/users" "$autho" "$password" 2>/dev/null
done
sed -e "s|@ROOT@|$root|g" -e "s|@PORT@|$port|g" "$here/httpd.conf.in" > "$root/run/httpd.conf"
if [ "$(id -u)" = 0 ]; then chown -R www-data:www-data "$root/files" "$root/run"; fi
apache2 -f "$root/run/httpd.conf" -k start
echo "webdav listening on http://127.0.0.1:$port/dav/ (files in $root/files)"
