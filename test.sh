#!/bin/bash
# Checks of the page over HTTP, against the sample rows of src/db/tb_paper.sql.
cd "$(dirname "$0")"
./start.sh > /tmp/new_rl.log 2>&1 &
trap "kill $!" EXIT
page() { curl -s "http://127.0.0.1:8080/rl/new_rl.aspx$1" | grep -E '^in_cont\[|^var id' | sort | tr '\n' ' '; }
for i in $(seq 60); do page | grep -q in_cont && break; sleep 1; done
pass=0 fail=0
check() {
	got=$(page "$1")
	if [ "$got" = "$2" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: $got"; fi
}
daily='in_cont["2006-05-08"]=2 in_cont["2006-05-09"]=3 in_cont["2006-05-10"]=4 '
check '?id=3' "${daily}var id = \"3\"; "
check '?PaperType=daily' "${daily}var id = \"1\"; "
check '' 'in_cont["2006-05-07"]=1 var id = "1"; '
check '?id=9' 'var id = "9"; '
[ $(ss -Htn state established sport = :1433 | wc -l) -lt 3 ] || { fail=$((fail + 1)); echo "FAIL connections left open"; }
echo "$pass passed, $fail failed"
[ $fail = 0 ]
