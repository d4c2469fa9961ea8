#!/bin/bash
# Builds the site and starts MariaDB, fastcgi-mono-server4 and nginx on this machine.
#   bash site.sh start   serves http://127.0.0.1:8080/ until stopped (its database stays in /tmp/elearning-start)
#   bash site.sh test    does the same with a fresh database, runs the tests, then stops
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=/tmp/elearning-$1
DB="mariadb -S $RUN/db.sock -u root"
dotnet build src -nologo -v q
[ "$1" = test ] && rm -rf "$RUN/db"
mkdir -p "$RUN/tmp"
if [ ! -d "$RUN/db" ]; then mariadb-install-db --user=root --datadir="$RUN/db" > "$RUN/db.log"; NEW=1; fi
mariadbd --user=root --datadir="$RUN/db" --socket="$RUN/db.sock" --port=3307 --bind-address=127.0.0.1 \
  --old-mode=NO_NULL_COLLATION_IDS --pid-file="$RUN/db.pid" >> "$RUN/db.log" 2>&1 &
PIDS=$!
trap 'kill $PIDS 2>/dev/null; wait' EXIT
for i in $(seq 60); do $DB -e 'SELECT 1' > /dev/null 2>&1 && break; sleep 1; done
if [ -n "$NEW" ]; then
  $DB -e "CREATE DATABASE elearning; CREATE USER elearning@localhost IDENTIFIED BY 'elearning'; GRANT ALL ON elearning.* TO elearning@localhost;"
  $DB elearning < src/App_Data/schema.sql
fi
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp; uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/src;
    location = / { return 302 /Home; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$RUN/mono.log" 2>&1 &
PIDS="$PIDS $!"
nginx -c "$RUN/nginx.conf" &
PIDS="$PIDS $!"
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/Home/Login && break; sleep 1; done
if [ "$1" = test ]; then dotnet test tests; else echo "Serving http://127.0.0.1:8080/ until stopped"; wait; fi
