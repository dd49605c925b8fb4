#!/usr/bin/env bash
# Starts the SQL Explorer with what it needs: PostgreSQL and the SQL server stand-in
# (stubs/sqlserver, on 127.0.0.1:6597) when it is not already listening, and a servers file
# (%APPDATA%\TorraTra\Tools\ACEServers.xml, under Mono ~/.config) whose server is 127.0.0.1.
# Run as root from anywhere; arguments go to the program (-adv, -reset, a script to load).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/stubs/sqlserver/postgres.sh"
if ! (exec 3<>/dev/tcp/127.0.0.1/6597) 2>/dev/null; then
  mono "$root/stubs/sqlserver/bin/Debug/VeltalinSqlServer.exe" Port=6597 >/tmp/VeltalinSqlServer.log 2>&1 &
  for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/6597) 2>/dev/null && break; sleep 1; done
fi
dir="${XDG_CONFIG_HOME:-$HOME/.config}/TorraTra/Tools"
if [ ! -f "$dir/ACEServers.xml" ]; then
  mkdir -p "$dir"
  cat > "$dir/ACEServers.xml" <<'XML'
<?xml version="1.0"?>
<veltalinACEServers xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <Server>
    <Version>1</Version>
    <FriendlyName>Local Server</FriendlyName>
    <UsePort>false</UsePort>
    <IsPreferred>true</IsPreferred>
    <ServerName>TORRATRAS</ServerName>
    <IsamPortNumber>5597</IsamPortNumber>
    <SqlPortNumber>6597</SqlPortNumber>
    <HostOrIP>127.0.0.1</HostOrIP>
    <UserName>admin</UserName>
    <UserPassword>Sz4bDzUPVQZE+DhHXCkXnA==</UserPassword>
    <Database>veltalinSQL</Database>
    <Timeout>0</Timeout>
    <SslMode>0</SslMode>
    <SslCert />
    <SslIsamMode>0</SslIsamMode>
  </Server>
</veltalinACEServers>
XML
fi
cd "$root/016_veltalinSqlExplorer/bin/Debug"
MONO_IOMAP=all exec mono veltalinSqlExplorer.exe "$@"
