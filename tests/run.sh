#!/usr/bin/env bash
# Tests both jobs through the built launcher with mono; run it under xvfb-run for the dialog.
set -u
name="Hapisama Prelude"
passed=0 failed=0
check() {
  if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL %s:\n%s\nwanted:\n%s\n' "$1" "$2" "$3"; fi
}

# Start the game: the stand-in prints its working directory and each argument it got.
dir=$(mktemp -d)
cp "bin/Debug/net48/$name.exe" "$dir/"
mkdir "$dir/runtime"
cp stubs/game.sh "$dir/runtime/$name.exe"
out=$(mono "$dir/$name.exe" 'a b' '' 'say "hi"' 'a\"b' 'c d\'; echo "exit $?")
check "start the game" "$out" "$(printf '%s\n' "$dir/runtime" '[a b]' '[]' '[say "hi"]' '[a\"b]' '[c d\]' 'exit 0')"

# Game missing: the box shows with its caption; OK closes it and the launcher exits 1.
dir=$(mktemp -d)
cp "bin/Debug/net48/$name.exe" "$dir/"
mono "$dir/$name.exe" &
pid=$!
win=$(timeout 60 xdotool search --sync --onlyvisible --name "^$name\$" | head -n 1)
[ -n "$win" ] && xdotool windowfocus --sync "$win" key Return || kill "$pid"
wait "$pid"
check "game missing" "exit $?" "exit 1"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
