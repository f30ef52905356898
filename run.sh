#!/bin/bash
# Builds print_revolution and runs it under Mono with what it needs on this machine.
#   bash run.sh test    builds and runs the tests
#   bash run.sh start   builds and starts the program on the screen in DISPLAY (Xvfb :99 if none)
set -e
cd "$(dirname "$0")"
case "$1" in
test) dotnet build tests ;;
start) dotnet build src ;;
*) echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac

# Mono's registry (keys in lower case) stands for Windows': the product ID that ReportSender reads.
key="/etc/mono/registry/LocalMachine/software/microsoft/windows nt/currentversion"
if [ ! -f "$key/values.xml" ]; then
    mkdir -p "$key"
    echo '<values><value name="ProductId" type="string">00000-00000-00000-AAAAA</value></values>' > "$key/values.xml"
fi

# CUPS, with the cups-pdf printer PDF as the default printer; pages land in ~/PDF.
pgrep -x cupsd > /dev/null || cupsd
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF

# The licence and report servers' stand-in, reached through http_proxy; Mono trusts its
# certificate for reports.example. Each checkout makes its own, with a subject of its own, so that
# another checkout's certificate in Mono's store is not taken for it.
cert=stubs/report_server.pem
if [ ! -f "$cert" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=reports.example/OU=$(date +%s%N)" \
        -addext subjectAltName=DNS:reports.example -keyout "$cert" -out "$cert" 2> /dev/null
fi
cert-sync --quiet --user "$cert"
export REPORT_FILE="$PWD/reports.txt" http_proxy=http://127.0.0.1:3128 no_proxy=localhost,127.0.0.1
if ! (echo > /dev/tcp/127.0.0.1/3128) 2> /dev/null; then
    python3 stubs/servers.py 3128 "$REPORT_FILE" "$cert" > /dev/null 2>&1 &
fi

if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    pgrep -x Xvfb > /dev/null || Xvfb :99 -screen 0 1024x768x24 > /dev/null 2>&1 &
    for i in $(seq 20); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.5; done
fi

if [ "$1" = test ]; then
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/print_revolution.Tests.dll
else
    cd src/bin/Debug/net48 && exec mono print_revolution.exe
fi
