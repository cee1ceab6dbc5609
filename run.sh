#!/usr/bin/env bash
# ./run.sh       installs what is missing, builds and serves the admin site on http://127.0.0.1:8080/admincp/Default.aspx
# ./run.sh test  the same, then runs the tests against the running site and stops it again
set -eu
cd "$(dirname "$0")"
root=$(pwd)

if ! command -v mcs >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light mariadb-server
fi

started_db=
if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start
    started_db=1
fi
mysql -e "CREATE DATABASE IF NOT EXISTS admincp;
    CREATE USER IF NOT EXISTS 'admincp'@'localhost' IDENTIFIED BY 'admincp';
    GRANT ALL ON admincp.* TO 'admincp'@'localhost';"
if [ -z "$(mysql -N admincp -e 'SHOW TABLES')" ]; then
    mysql admincp < src/App_Data/schema.sql
fi

dotnet build src/Site.csproj -nologo -v q

stop() {
    nginx -p "$root" -c conf/nginx.conf -s stop 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.exe /applications=/:$root/src" || true
    while pgrep -f "fastcgi-mono-server4.exe /applications=/:$root/src" >/dev/null || [ -e /tmp/admincp-nginx.pid ]; do sleep 0.2; done
}
stop
nginx -p "$root" -c conf/nginx.conf
export SITE_URL=http://127.0.0.1:8080
for i in $(seq 120); do
    # fastcgi-mono-server4 exits when port 9000 is still held by the last run's connections: start it again
    if ! pgrep -f "fastcgi-mono-server4.exe /applications=/:$root/src" >/dev/null; then
        nohup fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 >/tmp/admincp-mono.log 2>&1 &
    fi
    curl -sf -o /dev/null "$SITE_URL/admincp/Default.aspx" && break
    sleep 1
done

if [ "${1:-}" = test ]; then
    status=0
    dotnet test tests -nologo || status=$?
    stop
    [ -z "$started_db" ] || service mariadb stop
    exit $status
fi
echo "The admin site is at $SITE_URL/admincp/Default.aspx"
