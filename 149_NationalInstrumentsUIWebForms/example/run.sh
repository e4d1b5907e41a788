#!/bin/sh
# Starts the example site on Mono's ASP.NET host: builds part 149 (with its references), copies its assemblies into
# bin/ and serves this folder on http://127.0.0.1:${1:-8080}/ through Debian's mono-fastcgi-server4 behind nginx
# (Debian 12's xsp4 does not load on its Mono). Default.aspx shows a LED; the image handler is ImageStateHandler.axd,
# registered in web.config. Needs the packages mono-fastcgi-server4 and nginx-light; Ctrl+C stops both servers.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fcgi=$((port + 1000))
run=$(mktemp -d)
dotnet build "$here/../149_NationalInstrumentsUIWebForms.csproj" -v q
mkdir -p "$here/bin"
cp "$here"/../bin/Debug/*.dll "$here/bin/"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
daemon off;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fcgi; proxy_temp_path $run/proxy; uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    location / {
      root $here;
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$here" /socket=tcp:127.0.0.1:$fcgi &
trap 'kill $! 2>/dev/null; rm -rf "$run"' EXIT INT TERM
nginx -c "$run/nginx.conf"
