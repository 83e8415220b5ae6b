#!/bin/bash
# Starts the SQL Server stand-in and the site as the README says, loads tests/data.sql,
# fetches the pages with curl and checks what they show.
cd "$(dirname "$0")/.."
mysqladmin ping >/dev/null 2>&1 || own_db=1
stubs/sqlserver.sh && mysql InfoSendSystem < tests/data.sql || exit 1
./start.sh >/tmp/infosend-site.log 2>&1 & site=$!
trap 'kill $site; [ -z "$own_db" ] || kill $(cat /run/mysqld/mysqld.pid)' EXIT
for i in $(seq 60); do curl -sf -o /dev/null http://localhost:8080/T3.aspx && break; sleep 1; done
pass=0 fail=0
# t NAME URL PATTERN... : the page holds each PATTERN, and none given as !PATTERN
t() {
  local name=$1 body p; body=$(curl -s "http://localhost:8080/$2"); shift 2
  for p; do
    if [[ $p == !* ]]; then grep -qF -- "${p#!}" <<<"$body" && { echo "FAIL $name: has ${p#!}"; ((fail++)); return; }
    else grep -qF -- "$p" <<<"$body" || { echo "FAIL $name: lacks $p"; ((fail++)); return; }; fi
  done
  echo "ok $name"; ((pass++))
}
td='style="font-size:12px; line-height:20px;">'
t "document" "T3.aspx?i=100" ">ABC-001<" ">政府信息/机构/领导<" ">k1,k2,k3,k4,k5<" ">2025-03-04<" ">市政府领导信息<" \
  "<th>所属部门</th><td>市政府<" ">政府信息>机构>领导<" ">负责全面工作<" "${td}张三</td>" "${td}副市长</td>" "!坏行" "!王五" \
  "<td><a href='/up/a.pdf' target='_blank'>a.pdf</a><br/><a href='/up/b.doc' target='_blank'>通知原文</a></td>" "!c.doc"
t "notice of department 6, old times, no attachments" "T3.aspx?i=101" "<th>关键词</th><td></td>" ">2020-05-06<" "<td>无</td>"
t "no i" "T3.aspx" "<th>附件</th><td>无</td>"
t "list page 1" "_Default.aspx?gpiid=10&dept=6" "<h1>通知公告</h1>" "T3.aspx?i=1023\">通知 A&B 23<" "IDX-4<" "!IDX-3<" \
  "共 23 条 第 1/2 页" "dept=6&amp;p=2\">下一页" "!上一页" '<item id="1023" pubtime="2025-01-24">通知 A&amp;B 23</item>' '<item id="1004"' '!<item id="1003"'
t "list page 2" "_Default.aspx?gpiid=10&dept=6&p=2" "IDX-3<" "IDX-1<" "!IDX-4<" "dept=6&amp;p=1\">上一页" "!下一页" '<item id="1001"'
t "list default department" "_Default.aspx?gpiid=10" "IDX-23<" "!办公厅通知"
t "list p not a number" "_Default.aspx?gpiid=10&dept=6&p=x" "IDX-23<" "第 1/2 页"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
