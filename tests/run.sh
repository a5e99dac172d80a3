#!/bin/bash
# 构建整个解决方案并在 Xvfb 下运行全部测试; 最后一行输出 "tests: N passed, N failed"
cd "$(dirname "$0")/.."
export MSBUILDDISABLENODEREUSE=1 DOTNET_CLI_USE_MSBUILD_SERVER=0 MONO_IOMAP=all
dotnet build NYEM2.sln -nodeReuse:false -p:UseSharedCompilation=false -v:q -clp:ErrorsOnly || exit 1
log=$(mktemp) dpy=$(mktemp) xlog=$(mktemp)
# Xvfb 自己挑选空闲的显示号并在就绪时写出 (xvfb-run -a 在锁文件看不见的显示号被占用时会用一个没有服务器的显示号继续运行)
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$dpy" 2>"$xlog" &
xpid=$!
for i in $(seq 300); do [ -s "$dpy" ] || ! kill -0 $xpid 2>/dev/null && break; sleep 0.1; done
[ -s "$dpy" ] || { echo "Xvfb failed to start:"; cat "$xlog"; exit 1; }
DISPLAY=:$(head -1 "$dpy") timeout 2400 dotnet test NYEM2.sln --no-build 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
kill $xpid; [ "$rc" -eq 0 ] || tail -5 "$xlog"
passed=$(sed -nE 's/.*Passed: *([0-9]+).*/\1/p' "$log" | paste -sd+ | bc)
failed=$(sed -nE 's/.*Failed: *([0-9]+), Passed.*/\1/p' "$log" | paste -sd+ | bc)
echo "tests: ${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${passed:-0}" -gt 0 ]
