#!/usr/bin/env bash
# Stands in for the digital-content upload server (WebDAV): runs Debian's apache2 (mod_dav, mod_dav_fs) in the
# foreground on 127.0.0.1, serving <root>/files as http://127.0.0.1:<port>/dav/ to the users of
# stubs/services/data/users.txt (Basic authentication).   bash stubs/webdav/run.sh [port=8082] [root=new temp folder]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8082}
root=${2:-$(mktemp -d /tmp/webdav.XXXXXX)}
mkdir -p "$root/files" "$root/run"
rm -f "$root/run/users"
grep -v '^#' "$here/../services/data/users.txt" | while read -r autho password; do
	[ -n "$autho" ] && htpasswd -bB $( [ -f "$root/run/users" ] || echo -c ) "$root/run/users" "$autho" "$password" 2>/dev/null
done
sed -e "s|@ROOT@|$root|g" -e "s|@PORT@|$port|g" "$here/httpd.conf.in" > "$root/run/httpd.conf"
if [ "$(id -u)" = 0 ]; then chown -R www-data:www-data "$root/files" "$root/run"; fi
echo "webdav listening on http://127.0.0.1:$port/dav/ (files in $root/files)"
exec apache2 -f "$root/run/httpd.conf" -DFOREGROUND
