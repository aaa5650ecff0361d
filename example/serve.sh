#!/usr/bin/env bash
# Serves the ASP.NET web app in folder $1 on 127.0.0.1:$2 with Debian's mono-fastcgi-server4
# behind nginx-light (mono-xsp4 fails at start here). The control's client script is served
# from the repo's ig_common/, the path the control names by default. Runs until stopped.
set -e
app=$(cd "$1" && pwd)
port=$2
repo=$(cd "$(dirname "$0")/.." && pwd)
run=$(mktemp -d)
fcgi=$((port + 1000))
cat > "$run/nginx.conf" <<EOF
user root;
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 64; }
http {
	include /etc/nginx/mime.types;
	access_log off;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	server {
		listen 127.0.0.1:$port;
		location /ig_common/ { root $repo; }
		location / {
			root $app;
			index Default.aspx;
			fastcgi_index Default.aspx;
			fastcgi_pass 127.0.0.1:$fcgi;
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
		}
	}
}
EOF
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$app" --socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
nginx -c "$run/nginx.conf"
