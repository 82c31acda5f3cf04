#!/bin/bash
# Serves the site at http://127.0.0.1:8080/ with the SQL Server stand-in until stopped.
cd "$(dirname "$0")"
conf=$(mktemp)
trap 'kill $(jobs -p); wait; rm $conf' EXIT
trap exit INT TERM
cat > $conf <<CONF
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $PWD/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
python3 stubs/sqlserver.py &
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 &
nginx -c $conf -e stderr -g "daemon off; pid $conf.pid;" &
wait -n
