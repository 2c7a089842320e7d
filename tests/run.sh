#!/bin/bash
# 测试: 用空数据库从项目副本启动网站(run.sh), 用 sqlite3 放入影片, 用 curl 请求页面, 检查页面和数据
root=$(cd "$(dirname "$0")/.." && pwd)
dir=$(mktemp -d)
cp -r "$root/src" "$root/stubs" "$root/run.sh" "$root/nginx.conf" "$dir/"
rm -f "$dir/src/App_Data/alravio.db"
setsid "$dir/run.sh" > "$dir/run.log" 2>&1 &
pid=$!
trap 'kill -- -$pid; rm -rf "$dir"' EXIT
url=http://127.0.0.1:8080
for i in $(seq 60); do curl -sf "$url/search.aspx" > /dev/null && break; sleep 1; done
pass=0; fail=0
check() { name=$1; shift; if "$@"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $name"; fi; }
has() { grep -qF -- "$2" <<< "$1"; }
hasnt() { ! has "$@"; }
q() { sqlite3 "$dir/src/App_Data/alravio.db" "$1"; }
get() { curl -s -G "$url/$1" "${@:2}"; }
q "insert into alravio_movie (u1,u3) values ('大话西游','<div style=\"WORD-WRAP: break-word\">http://a.com/1.rmvb</div><div style=\"WORD-WRAP: break-word\">http://a.com/1.rmvb</div><p style=\"WORD-WRAP: break-word\">http://a.com/2.rmvb</p>');
with recursive n(i) as (select 1 union all select i + 1 from n where i < 25) insert into alravio_movie (u1,u3) select '电影' || i, '' from n;"

d=$(get "down.aspx?id=1")
t=$(printf AAhttp://a.com/2.rmvbZZ | base64)
check "down: title, thunder link and play link" eval 'has "$d" 大话西游高清免费下载 && has "$d" "thunderHref=thunder://$t " && has "$d" ">http://a.com/2.rmvb</a>&nbsp;<a href=play.aspx?id=1&page=1>"'
check "down: repeated link listed once" [ "$(grep -o 'thunder://' <<< "$d" | wc -l)" = 2 ]
check "down: hit counted, files and initials stored" [ "$(q 'select hits, u4, u5 from alravio_movie where id=1')" = "1|http://a.com/1.rmvb{alravio:file}http://a.com/2.rmvb|DHXY" ]

p=$(get "play.aspx?id=1&page=1")
l="<a href='play.aspx?id=1&page=1'>[1]</a>&nbsp;<a href=down.aspx?id=1>下载</a>"
check "play: title, file 1 in the player, links" eval 'has "$p" 大话西游高清免费在线播放 && has "$p" "<embed src=\"http://a.com/2.rmvb\"" && has "$p" "$l"'
check "play: hit counted" [ "$(q 'select hits from alravio_movie where id=1')" = 2 ]
e='<embed src="http://a.com/1.rmvb"'
check "play: bad or past-the-end page means 0" eval 'has "$(get "play.aspx?id=1&page=x")" "$e" && has "$(get "play.aspx?id=1&page=2")" "$e"'
c="-o /dev/null -w %{http_code}"
check "down and play: unknown id not found" [ "$(get down.aspx?id=99 $c) $(get play.aspx?id=99 $c)" = "404 404" ]

s=$(get search.aspx --data-urlencode key=大话)
check "search: name holds the key" has "$s" "<a href=down.aspx?id=1>大话西游</a>"
check "search: new key inserted" [ "$(q "select u2, u4 from alravio_key where u1='大话'")" = "不启用|0" ]
get search.aspx --data-urlencode key=大话 > /dev/null
check "search: known key counted" [ "$(q "select u4 from alravio_key where u1='大话'")" = 1 ]
s=$(get search.aspx --data-urlencode "key=a'b")
k=$(q "select count(*) from alravio_key where u1='a''b'")
check "search: key with a quote" eval 'has "$s" "<form method" && [ $k = 1 ]'
get search.aspx > /dev/null
s=$(get search.aspx --data-urlencode key=西游 -d type=m)
check "search m: by name" has "$s" "<a href=down.aspx?id=1>大话西游</a>"
check "search m and empty key: nothing recorded" [ "$(q 'select count(*) from alravio_key')" = 2 ]
check "search z: by initials" has "$(get search.aspx -d key=DH -d type=z)" "<a href=down.aspx?id=1>大话西游</a>"
check "search z: initials start with the key" hasnt "$(get search.aspx -d key=XY -d type=z)" "大话西游"
s=$(get search.aspx --data-urlencode key=电影 -d type=m -d page=2)
check "search: page 2, newest first" eval 'has "$s" ">电影1</a>" && has "$s" ">电影5</a>" && hasnt "$s" ">电影6</a>"'
check "search: page links keep key and type" has "$s" "&type=m&page=2'>2</a>"
s=$(get search.aspx --data-urlencode key=电影 -d type=m -d page=x)
check "search: bad page means 1" eval 'has "$s" ">电影25</a>" && hasnt "$s" ">电影5</a>"'
[ $fail = 0 ] || cat "$dir/run.log"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
