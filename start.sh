#!/bin/sh
set -e
cd "$(dirname "$0")"
app=src/U8ReadDogService
dotnet build -nologo -v q $app/U8ReadDogService.csproj
gcc -shared -fPIC -o stubs/libSGV80.so stubs/SGV80.c
LD_LIBRARY_PATH=$PWD/stubs fastcgi-mono-server4 --applications=/:$PWD/$app --socket=tcp:127.0.0.1:9000 &
exec nginx -p "$PWD" -c nginx.conf
