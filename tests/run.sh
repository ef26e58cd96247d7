#!/bin/bash
# Runs the program as a user does on a small Top tree made here, and checks what it prints and copies.
cd "$(dirname "$0")/.."
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
pass=0
fail=0
check() { if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
run() { (cd "$tmp" && dotnet run --project "$OLDPWD/src/CorpusExtructor" -- Top out); }

mkdir -p "$tmp/Top/Arts/Music/Top_40" "$tmp/Top/Empty/Deep"
echo arts > "$tmp/Top/Arts/corpus.txt"
echo music > "$tmp/Top/Arts/Music/corpus.txt"
echo top40 > "$tmp/Top/Arts/Music/Top_40/corpus.txt"
echo deep > "$tmp/Top/Empty/Deep/corpus.txt"

printed=$(run)
check "first run succeeds" [ $? = 0 ]
check "printed paths" [ "$(sort <<< "$printed" | tr '\n' ' ')" = "Arts Arts/Music Arts/Music/Top_40 Empty " ]
for d in Arts Arts/Music Arts/Music/Top_40; do
    check "$d/corpus.txt copied" cmp -s "$tmp/Top/$d/corpus.txt" "$tmp/out/$d/corpus.txt"
done
check "no target folder without corpus.txt" [ ! -e "$tmp/out/Empty" ]

echo changed > "$tmp/Top/Arts/corpus.txt"
rm "$tmp/Top/Arts/Music/corpus.txt"
run > /dev/null
check "second run succeeds" [ $? = 0 ]
check "second run overwrites corpus.txt" cmp -s "$tmp/Top/Arts/corpus.txt" "$tmp/out/Arts/corpus.txt"
check "old copies removed when corpus.txt is gone" [ ! -e "$tmp/out/Arts/Music" ]

echo "$pass passed, $fail failed"
[ $fail = 0 ]
