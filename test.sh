#!/bin/bash
# Starts the service and checks what GetDogInfo answers for the dongle text it is given.
cd "$(dirname "$0")"
export SGV80_DOG=$(mktemp)
setsid ./start.sh & pid=$!
trap 'kill -- -$pid; rm -f $SGV80_DOG' EXIT
pass=0 fail=0
check() {
    printf %s "$1" > $SGV80_DOG
    got=$(curl -s --retry 60 --retry-delay 2 --retry-connrefused -d '' http://127.0.0.1:8080/ReadDogService.asmx/GetDogInfo | sed -n 's|.*<string[^>]*>\(.*\)</string>.*|\1|p')
    if [ "$got" = "$2" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: '$1' gave '$got'"; fi
}
check 'B1;C1==S1;D1' 'BARCODE=B1;CUSTOMER=C1;SERVERID=S1;DOGID=D1;'
check ';C2;D2' 'CUSTOMER=C2;DOGID=D2;'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
