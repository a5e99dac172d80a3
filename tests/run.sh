#!/bin/bash
# 构建整个解决方案并在 Xvfb 下运行全部测试; 最后一行输出 "tests: N passed, N failed"
cd "$(dirname "$0")/.."
export MSBUILDDISABLENODEREUSE=1 DOTNET_CLI_USE_MSBUILD_SERVER=0 MONO_IOMAP=all
dotnet build NYEM2.sln -nodeReuse:false -p:UseSharedCompilation=false -v:q -clp:ErrorsOnly || exit 1
log=$(mktemp)
timeout 2400 xvfb-run -a dotnet test NYEM2.sln --no-build 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
passed=$(sed -nE 's/.*Passed: *([0-9]+).*/\1/p' "$log" | paste -sd+ | bc)
failed=$(sed -nE 's/.*Failed: *([0-9]+), Passed.*/\1/p' "$log" | paste -sd+ | bc)
echo "tests: ${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${passed:-0}" -gt 0 ]
