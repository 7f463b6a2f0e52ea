#!/usr/bin/env bash
# Serves the site on a freshly loaded database in the background, runs the tests against it,
# then stops what it started.
set -uo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export CAP_URL="http://127.0.0.1:${CAP_PORT:-8080}/"
mkdir -p "$root/.run"
CAP_FRESH_DB=1 "$root/scripts/start.sh" > "$root/.run/start.log" 2>&1 &
server=$!
for i in $(seq 1 600); do
    if ! kill -0 "$server" 2>/dev/null; then
        cat "$root/.run/start.log"
        echo "the site did not start"
        exit 1
    fi
    curl -sf -o /dev/null -m 60 "${CAP_URL}Login.aspx" && break
    sleep 1
done
dotnet test "$root/tests"
rc=$?
kill "$server"
wait "$server"
exit $rc
