# The stand-ins' settings and their start, shared by ./start and the test command.
# stubs_start DIR starts each one in the background (their PIDs go to PIDS) with its files in DIR.
STUBS=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)

wait_port() {
  for _ in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done
  echo "nothing listens on port $1" >&2; return 1
}

stubs_start() {
  # ODBC: the default-data-source library in place of libodbc.so.2, and the DEFAULT data source.
  mkdir -p "$STUBS/odbc/bin"
  [ "$STUBS/odbc/bin/libdefaultdsn.so" -nt "$STUBS/odbc/defaultdsn.c" ] ||
    gcc -shared -fPIC -o "$STUBS/odbc/bin/libdefaultdsn.so" "$STUBS/odbc/defaultdsn.c" -Wl,--no-as-needed -lodbc -lodbcinst -ldl
  sed "s|</configuration>|<dllmap dll=\"libodbc.so.2\" target=\"$STUBS/odbc/bin/libdefaultdsn.so\"/></configuration>|" /etc/mono/config > "$1/mono.config"
  export MONO_CONFIG="$1/mono.config" ODBCINI="$STUBS/odbc/odbc.ini"
  mono "$STUBS/SqlServer/bin/Debug/net48/SqlServerStub.exe" 1433 "$STUBS/../src/App_Data/mskfdb.sql" > "$1/sqlserver.log" 2>&1 & PIDS+=($!)
  wait_port 1433
  export SMS_GATEWAY_RECORD="$1/sms.txt"
  : > "$SMS_GATEWAY_RECORD"
  mono "$STUBS/SmsGateway/bin/Debug/net48/SmsGatewayStub.exe" 3128 "$SMS_GATEWAY_RECORD" > "$1/smsgateway.log" 2>&1 & PIDS+=($!)
  export http_proxy=http://127.0.0.1:3128 no_proxy=127.0.0.1,localhost
  wait_port 3128
  # Mail: clsMail's SMTP host points at this machine, with a certificate for it that Mono trusts
  # (a new subject each time one is made, so that cert-sync takes it in place of the last).
  grep -q "smtp.mailhost.example" /etc/hosts || echo "127.0.0.1 smtp.mailhost.example" >> /etc/hosts
  mkdir -p "$STUBS/mail/bin"
  [ -f "$STUBS/mail/bin/cert.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$STUBS/mail/bin/key.pem" \
    -out "$STUBS/mail/bin/cert.pem" -subj "/O=Mail stand-in $(date +%s)/CN=smtp.mailhost.example" \
    -addext subjectAltName=DNS:smtp.mailhost.example 2> /dev/null
  cert-sync --user "$STUBS/mail/bin/cert.pem" > /dev/null
  export MAILBOX="$1/mail"
  mkdir -p "$MAILBOX"/{tmp,new,cur}
  /usr/bin/python3 "$STUBS/mail/smtp.py" 587 "$MAILBOX" "$STUBS/mail/bin" > "$1/smtp.log" 2>&1 & PIDS+=($!)
  wait_port 587
}

# app_start DIR: the ASP.NET application in src/ under mono-fastcgi-server4 behind nginx on
# 127.0.0.1:8080, as it is deployed.
app_start() {
  cat > "$1/nginx.conf" <<CONF
daemon off;
pid $1/nginx.pid;
error_log $1/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $1; fastcgi_temp_path $1; proxy_temp_path $1; uwsgi_temp_path $1; scgi_temp_path $1;
  server {
    listen 127.0.0.1:8080;
    root $(dirname "$STUBS")/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi.conf;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$(dirname "$STUBS")/src" /socket=tcp:127.0.0.1:9000 > "$1/fastcgi.log" 2>&1 & PIDS+=($!)
  nginx -c "$1/nginx.conf" & PIDS+=($!)
  wait_port 9000
  wait_port 8080
}
