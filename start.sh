#!/bin/bash
# Starts the SQL Server stand-in, fastcgi-mono-server4 and nginx on http://127.0.0.1:8080/; stopping it stops all three.
cd "$(dirname "$0")"
trap 'kill $(jobs -p)' EXIT
python3 stubs/sqlserver.py 1433 src/db/tb_paper.sql &
fastcgi-mono-server4 /applications=/:$PWD/src/ /socket=tcp:127.0.0.1:9000 &
nginx -c nginx.conf -p "$PWD/" &
wait
