#!/usr/bin/env bash
# Installs what is missing, starts PostgreSQL, creates and loads the database when it is new
# (CAP_FRESH_DB=1 loads it afresh), builds, and serves the site on http://127.0.0.1:8080/ until stopped.
# CAP_PORT and CAP_DB set another port and database (web.config names the database).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${CAP_PORT:-8080}
db=${CAP_DB:-cap}
run="$root/.run"
mkdir -p "$run"

# Packages
missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || missing+=(nginx-light)
command -v pg_ctlcluster >/dev/null && ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || missing+=(postgresql)
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
if [ ! -f "$root/.npm/node_modules/jquery/dist/jquery.min.js" ]; then
    npm install --silent --no-save --no-package-lock --prefix "$root/.npm" jquery
fi
cp "$root/.npm/node_modules/jquery/dist/jquery.min.js" "$root/src/Scripts/jquery.min.js"
cp "$root/.npm/node_modules/jquery/dist/jquery.min.js" "$root/src/Calendar/date-picker/jquery.min.js"

# Database
read -r pgver pgname pgstatus < <(pg_lsclusters --no-header | awk '{print $1, $2, $4}' | head -n 1)
started_pg=0
if [ "$pgstatus" != online ]; then
    pg_ctlcluster "$pgver" "$pgname" start
    started_pg=1
fi
pgsql() { runuser -u postgres -- psql -qtA "$@"; }
if [ -z "$(pgsql -c "select 1 from pg_roles where rolname = 'cap'")" ]; then
    pgsql -c "create role cap login password 'cap'"
fi
if [ "${CAP_FRESH_DB:-0}" = 1 ]; then
    pgsql -c "drop database if exists $db with (force)"
fi
if [ -z "$(pgsql -c "select 1 from pg_database where datname = '$db'")" ]; then
    pgsql -c "create database $db owner cap"
    for f in schema seed; do
        PGPASSWORD=cap psql -q -h 127.0.0.1 -U cap -d "$db" -v ON_ERROR_STOP=1 -f "$root/db/$f.sql"
    done
fi

# Build
dotnet build "$root/src/CAP.csproj" -nologo -v q

# Serve: Mono's fastcgi server behind nginx
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        index Login.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$((port + 1000));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
pids=()
stop() {
    trap - EXIT INT TERM
    [ ${#pids[@]} -gt 0 ] && kill "${pids[@]}" 2>/dev/null || true
    wait 2>/dev/null || true
    [ "$started_pg" = 1 ] && pg_ctlcluster "$pgver" "$pgname" stop || true
}
trap stop EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:$((port + 1000)) /printlog=False > "$run/mono.log" 2>&1 &
pids+=($!)
/usr/sbin/nginx -c "$run/nginx.conf" -p "$run" &
pids+=($!)
echo "Serving http://127.0.0.1:$port/ (sign in at /Login.aspx); Ctrl+C stops."
wait -n "${pids[@]}"
