#!/usr/bin/env bash
# Installs what is missing (Debian packages, NuGet) and builds the solution (Release).
set -u
cd "$(dirname "$0")"
need=""
for p in mono-devel xvfb libgdiplus socat gcc; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $need || exit 1
fi
mkdir -p stubs/native/bin && gcc -shared -fPIC -O2 -o stubs/native/bin/libkernel32stub.so stubs/native/kernel32stub.c -ldl || exit 1
dotnet build CONEXLDS.slnx -c Release -nologo -v q || exit 1
