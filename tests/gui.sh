#!/usr/bin/env bash
# Drives the built program as a user would: mono on bin/avc2avi_gui.exe in its own Xvfb display,
# xdotool to click and type, window titles to see what opened. Run `dotnet build` first.
cd "$(dirname "$0")/.."
# Typed paths reach Mono without the shift key, so this one has no capitals.
tmp=/tmp/avc2avi-test-$$; mkdir "$tmp"; mkfifo "$tmp/display"
# Xvfb picks a free display and writes its number once it is ready.
Xvfb -displayfd 3 -screen 0 1024x768x24 -nolisten tcp 3>"$tmp/display" 2>/dev/null & xvfb=$!
read -r -t 15 n <"$tmp/display"; export DISPLAY=:$n
mono bin/avc2avi_gui.exe & app=$!
trap 'kill $app $xvfb 2>/dev/null; rm -rf "$tmp"' EXIT
passed=0 failed=0
check() { if "${@:2}"; then passed=$((passed+1)); echo "ok: $1"; else failed=$((failed+1)); echo "FAIL: $1"; fi; }
win() { timeout "${2:-15}" xdotool search --sync --onlyvisible --name "^$1\$" 2>/dev/null | head -1; }
gone() { for _ in $(seq 50); do [ -z "$(xdotool search --onlyvisible --name "^$1\$" 2>/dev/null)" ] && return; sleep 0.2; done; return 1; }
# Clicks at a point given in the form's designer coordinates (360x59), scaled to the drawn window.
click() { eval "$(xdotool getwindowgeometry --shell "$main")"
  xdotool mousemove $((X + $1 * WIDTH / 360)) $((Y + $2 * HEIGHT / 59)) click 1; }
mux() { click 332 36; }
browse() { click 288 36; }
# Sends keys or text to the window of that title, once it is there. A key that closes the window
# makes xdotool fail on the key's release, so only the window's presence counts.
key() { local w; w=$(win "$1"); [ -n "$w" ] && { xdotool "$2" --window "$w" "${@:3}" 2>/dev/null; true; }; }
# Answers a box: waits for it, presses Return in it, waits until it has closed.
answer() { key "$1" key Return && gone "$1"; }

main=$(win 'AVC2AVI GUI')
check "start: the main window opens" test -n "$main"

mux; check "Mux with an empty box is refused" answer Error

browse; check "... opens the file dialog" test -n "$(win 'Open AVC raw file')"
key 'Open AVC raw file' key Escape; gone 'Open AVC raw file'
mux; check "cancelled dialog leaves the box empty" answer Error

click 100 34; key 'AVC2AVI GUI' type "$tmp/missing.264"
mux; check "Mux on a missing file shows the converter's error" answer Message

ffmpeg -v error -f lavfi -i testsrc=size=64x48:rate=5 -frames:v 7 -c:v libx264 -f h264 "$tmp/clip.264"
browse; key 'Open AVC raw file' type "$tmp/clip.264"; key 'Open AVC raw file' key Return
gone 'Open AVC raw file'; mux
frames() { ffprobe -v error -count_frames -select_streams v -show_entries stream=codec_name,nb_read_frames -of csv=p=0 "$tmp/clip.264.avi" 2>/dev/null; }
for _ in $(seq 75); do [ "$(frames)" = h264,7 ] && ! pgrep -f 'avc2avi\.exe' >/dev/null && break; sleep 0.2; done
check "Browse and Mux make clip.264.avi with the clip's 7 frames" test "$(frames)" = h264,7
check "a good mux shows no Message box" test -z "$(win Message 3)"

# A copy of the program with no converter beside it, then with one that writes more to standard
# output than a pipe holds before it writes to standard error.
kill $app; gone 'AVC2AVI GUI'; mkdir "$tmp/alone"; cp bin/avc2avi_gui.exe "$tmp/alone/"
mono "$tmp/alone/avc2avi_gui.exe" & app=$!
main=$(win 'AVC2AVI GUI')
click 100 34; key 'AVC2AVI GUI' type "$tmp/clip.264"
mux; check "Mux with no converter beside the program shows an error" answer Error
printf '#!/bin/sh\nyes progress | head -c 200000\necho converted >&2\n' >"$tmp/alone/avc2avi.exe"
chmod +x "$tmp/alone/avc2avi.exe"
mux; check "a converter's long output does not stall Mux" answer Message

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
