#!/usr/bin/env bash
# Builds everything and runs all tests under Mono in a virtual screen, with the service stand-in
# (on port 8733, and in FTP mode on 8734) and an FTP server on port 21 running for the tests.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/BulkUploader.Tests
dotnet build stubs/BulkUploadService

run=$(mktemp -d)
mkdir -p "$run/ftp"
service=stubs/BulkUploadService/bin/Debug/net10.0/BulkUploadService.dll
dotnet "$service" --urls http://localhost:8733 --Root "$run/service" > "$run/service.log" 2>&1 &
pids=$!
dotnet "$service" --urls http://localhost:8734 --Root "$run/ftpservice" --TransferMode FTP --BusinessComponents:0:Folder /DocAttach/PurchaseOrder > "$run/ftpservice.log" 2>&1 &
pids="$pids $!"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -w -u bulkftp -P bulkftp -d "$run/ftp" > "$run/ftp.log" 2>&1 &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; rm -rf "$run"' EXIT
for port in 8733 8734 21; do
  for _ in $(seq 60); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.5; done
done

cd tests/BulkUploader.Tests/bin/Debug/net48
# The program ends itself, with exit code 0, when another Mono process runs: the results file
# tells a finished run from that.
BULKUPLOADER_RUN="$run" xvfb-run -a mono xunit.console.exe BulkUploader.Tests.dll -xml "$run/results.xml" "$@"
test -s "$run/results.xml" || { echo "The tests ended early: is another Mono process running?"; exit 1; }
