#!/usr/bin/env bash
# Builds the solution, copies every built part's assemblies into site/bin, then serves site/ on
# http://127.0.0.1:$PORT (default 8080) through nginx and fastcgi-mono-server4 (on 127.0.0.1:$PORT+1)
# in the foreground. Ctrl-C stops both.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site="$root/site"
port=${PORT:-8080}
fcgi_port=$((port + 1))

dotnet build "$root/QuanoMex.sln"
mkdir -p "$site/bin" "$site/App_Data"
# one cp per file: a part's output also holds the parts it references
for dll in "$root"/QuanoMex.*/bin/Debug/net48/QuanoMex.*.dll; do
  cp "$dll" "$site/bin/"
done

run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location ~ ^/(bin|App_Data)/ { return 404; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fcgi_port;
    }
  }
}
CONF

pids=()
trap 'kill "${pids[@]}" 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 130' INT TERM
fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:$fcgi_port &
pids+=($!)
nginx -c "$run/nginx.conf" &
pids+=($!)
echo "serving $site on http://127.0.0.1:$port/"
wait -n
