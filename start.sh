#!/usr/bin/env bash
# Builds and starts the program with the service stand-in on port 8733. "start.sh ftp" runs the
# stand-in in the FTP transfer mode, with an FTP server on port 21 serving /tmp/bulkuploader/ftp.
set -eu
cd "$(dirname "$0")"
dotnet build src
dotnet build stubs/BulkUploadService

mode=HTTP
pids=""
trap '[ -z "$pids" ] || kill $pids' EXIT
if [ "${1:-}" = ftp ]; then
  mode=FTP
  mkdir -p /tmp/bulkuploader/ftp
  /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -w -u bulkftp -P bulkftp -d /tmp/bulkuploader/ftp &
  pids=$!
fi
dotnet stubs/BulkUploadService/bin/Debug/net10.0/BulkUploadService.dll --TransferMode "$mode" &
pids="$pids $!"
for _ in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/8733) 2>/dev/null && break; sleep 0.5; done

cd src/bin/Debug/net48
mono BulkUploader.exe
