#!/usr/bin/env bash
# Starts or stops the ASP.NET host: fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on
# 127.0.0.1:80, serving both pages and the service stand-in. Build first (dotnet build).
# Usage: ./serve.sh start | ./serve.sh stop
set -e
top=$(cd "$(dirname "$0")" && pwd)
run=$top/host/run
case "$1" in
  start)
    mkdir -p "$run"
    nohup fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 \
      --applications="/001_WebForm1:$top/001_WebForm1,/002_Borland:$top/002_Borland,/SolutionOfEquationCircle:$top/stubs/SolutionOfEquationCircle" \
      > "$run/fastcgi.log" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    nginx -p "$run" -c "$top/host/nginx.conf"
    for i in $(seq 60); do
      curl -fs -o /dev/null http://localhost/SolutionOfEquationCircle/WebService1.asmx?wsdl && break
      sleep 1
    done
    echo "Quadratic and circle page: http://localhost/001_WebForm1/WebForm1.aspx"
    echo "Shopping basket page:      http://localhost/002_Borland/WebForm1.aspx"
    echo "Service stand-in:          http://localhost/SolutionOfEquationCircle/WebService1.asmx"
    echo "Stop with: ./serve.sh stop"
    ;;
  stop)
    [ -f "$run/nginx.pid" ] && nginx -p "$run" -c "$top/host/nginx.conf" -s stop || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
    rm -f "$run/fastcgi.pid"
    ;;
  *)
    echo "usage: $0 start|stop" >&2
    exit 2
    ;;
esac
