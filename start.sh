#!/bin/bash
# Runs the site at http://localhost:8080/ : fastcgi-mono-server4 compiles and runs src/content,
# nginx passes every request to it. Stop it with Ctrl-C or by killing this script.
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:src/content /socket=tcp:127.0.0.1:9000 & mono=$!
nginx -p "$PWD/" -c nginx.conf & web=$!
trap 'kill $mono $web' INT TERM
wait
