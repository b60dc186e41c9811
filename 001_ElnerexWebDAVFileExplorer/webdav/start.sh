#!/bin/bash
# Starts the WebDAV server in the foreground on 127.0.0.1.
# usage: start.sh [PORT] [ROOT]   (defaults: a free port; /tmp/webdav)
# Serves ROOT/htdocs: /dav/ (WebDAV), /secure/ (WebDAV, Digest user "webdav", password "secret"),
# and anything else as plain files (not WebDAV).
set -e
conf="$(cd "$(dirname "$0")" && pwd)"
port="${1:-$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}"
root="${2:-/tmp/webdav}"
mkdir -p "$root/run" "$root/htdocs/dav" "$root/htdocs/secure" "$root/htdocs/plain"
chown -R www-data:www-data "$root/htdocs" "$root/run"
echo "WebDAV on http://127.0.0.1:$port/dav/ and http://127.0.0.1:$port/secure/ (served from $root/htdocs)"
export WEBDAV_PORT="$port" WEBDAV_ROOT="$root" WEBDAV_CONF="$conf"
exec /usr/sbin/apache2 -f "$conf/apache2.conf" -DFOREGROUND
