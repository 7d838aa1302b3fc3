#!/usr/bin/env bash
# Stand-in for the update server of Help > Check for Updates: Python's http.server serves FOLDER (by default
# www/ beside this script, whose updates/version.txt holds NEW_RELEASE=<build>) over HTTP on 127.0.0.1:PORT.
# Point the version_URL setting in bin/Debug/net48/BRIRETO.exe.config at http://127.0.0.1:PORT/updates/version.txt
# usage: serve.sh PORT [FOLDER]
exec python3 -m http.server "$1" --bind 127.0.0.1 --directory "${2:-$(dirname "$0")/www}"
