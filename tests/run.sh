#!/usr/bin/env bash
# Runs each job of the Best Five page through the host that `make start` serves.
cd "$(dirname "$0")/.."
site=http://127.0.0.1:8080
page="$site/src/BestFive.aspx?ScripDescription=RELIANCE%20INDUSTRIES%20AMP;%20CO&SD=1%3D1%7C7%3D2885%7C31%3DRELIANCE"
jar=$(mktemp)
out=$(mktemp)
setsid make start > host.log 2>&1 &
host=$!
trap 'kill -- -$host; rm -f $jar $out' EXIT
for i in $(seq 60); do curl -sf -o /dev/null $site/src/css/BestFive.css && break; sleep 1; done
passed=0
failed=0
get() { curl -s -b $jar -c $jar "$@" > $out; }
# check JOB TEXT...: each TEXT stands in the answer; one behind ! does not
check()
{
    local ok=1 text
    for text in "${@:2}"; do
        if [ "${text:0:1}" = "!" ]; then grep -qF -- "${text:1}" $out && ok=0; else grep -qF -- "$text" $out || ok=0; fi
    done
    if [ $ok = 1 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}

get "$site/stubs/SignIn.aspx?LoginAllowed=MCXSX_FO,NSE_CM,MCX_FO&ExchangesAllowed=MCXSX_FO,NSE_CM,BSE_FO,NSE_FO,MCX_FO&FIM=FUTCUR,OPTCUR"
get "$page"
check "1 open" 'RELIANCE</span> <span id="Best5UC_lblScripDesc">RELIANCE INDUSTRIES &amp; CO<' 'id="hdnToken" type="hidden" value="2885"' \
    'id="hdnMktId" type="hidden" value="1"' "'NSE_CM,NSE_FO,MCX_FO,MCXSX_FO:FUTCUR|OPTCUR';" "['MCXSX_FO','NSE_CM','MCX_FO'];" '!<table'

form=(--data-urlencode 'Best5UC$btnRefresh=Refresh')
for name in __VIEWSTATE __EVENTVALIDATION hdnToken hdnMktId hdnSymbol hdnScripDesc hdnScripDetails; do
    form+=(--data-urlencode "$name=$(grep -o "name=\"$name\" id=[^>]*value=\"[^\"]*" $out | sed 's/.*value="//; s/&amp;/\&/g')")
done
get "${form[@]}" "$page"
grep '<td>' $out | sed 's/<\/td><td>/ /g; s/<[^>]*>//g; s/\s*$/;/' | tr -d '\t\n' >> $out
check "2 refresh" '2 150 2450.50 2451.00 75 1;1 200 2450.00 2451.25 50 2;1 10 2449.75 2451.50 60 1;1 40 2449.50 2452.00 15 1;1 25 2449.00 2452.50 80 1;' \
    '!2448.00' 'INDUSTRIES &amp; CO<'

get -A 'Mozilla/5.0 (iPhone) Mobile/15E148' "$page"
check "3 phone" '<td>2449.00</td>' 'href="OrderEntry.aspx?MktId=1&amp;Token=2885&amp;Side=B"' 'Side=S"' '<li class="current">Best Five</li>'

get -A 'Mobile' "$page&LOGINALLOWEDERROR=%22NSE_FO%22%20%26%20BSE_CM%20not%20allowed"
check "4 phone, login not allowed" 'class="error">&quot;NSE_FO&quot; &amp; BSE_CM not allowed<' '!OrderEntry.aspx'

get "$page&IS_COMBINED_DEPTH=1"
check "5 combined depth" "strIsCombinedDepth = '1';" '!Best5UC_pnlLookup' 'Best5UC_lblSymbol'

get "$page&Module=OE"
check "6 order entry" "strExAllowed = 'NSE_CM,MCX_FO,MCXSX_FO';"

lines=$(cat App_Data/ErrorLog.txt 2>/dev/null | wc -l)
curl -s -w 'HTTP %{http_code}' "$page" > $out
tail -n +$((lines + 1)) App_Data/ErrorLog.txt | grep -q ' BestFive.aspx Page_Load ' && echo logged >> $out
check "7 nobody signed in" frmBestFive 'HTTP 200' logged

echo "$passed passed, $failed failed"
exit $((failed > 0))
