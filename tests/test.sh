#!/usr/bin/env bash
# Starts bin/Program.exe on this display, drives its window with xdotool and reads it with ImageMagick.
cd "$(dirname "$0")/.."
passed=0
failed=0
check()
{
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
out=$(mktemp)
shot=$(mktemp --suffix=.png)
mono bin/Program.exe > "$out" &
pid=$!
trap 'kill $pid; rm -f "$out" "$shot"' EXIT
wid=$(timeout 20 xdotool search --sync --name '^Program$')

# A screenshot of the window, $1 pixels wide, then each key left to right: 2 light, 1 another colour,
# 0 none at its centre; then 1 where the key holds dark pixels, its label
keys()
{
    sleep 0.5
    import -window "$wid" "$shot"
    for i in 0 1 2 3 4 5 6 7 8; do
        convert "$shot" -crop $((38 * $1 / 800))x$((290 * $1 / 800))+$(((30 + 88 * i) * $1 / 800))+$((150 * $1 / 800)) +repage \
            -format '%[fx:p{w/2,h/2}.intensity > 0.8 ? 2 : p{w/2,h/2}.intensity > 0.2]%[fx:minima.intensity < 0.2] ' info:
    done
}
# The keys as keys() sees them with key $1 lit alone
lit()
{
    for i in 0 1 2 3 4 5 6 7 8; do [ "$i" = "$1" ] && printf '11 ' || printf '21 '; done
}

check "scene: nine light keys, each with a dark label" [ "$(keys 800)" = "$(lit none)" ]
check "start: an 800x600 window" [ "$(xdotool getwindowgeometry "$wid" | grep -o '[0-9]*x[0-9]*')" = 800x600 ]
check "start: cleared to black where nothing is drawn" \
    [ "$(convert "$shot" -crop 800x140+0+0 -format '%[fx:maxima]' info:)" = 0 ]
xdotool mousemove --window "$wid" 313 300
check "scene: the mouse lights the key under it" [ "$(keys 800)" = "$(lit 3)" ]
xdotool mousedown 1 mousemove --window "$wid" 577 300
check "scene: dragging lights the key under the mouse" [ "$(keys 800)" = "$(lit 6)" ]
xdotool mouseup 1 windowsize "$wid" 400 300
check "scene: the keys fill the resized window" [ "$(keys 400)" = "$(lit none)" ]
xdotool mousemove --window "$wid" 332 150
check "scene: in the resized window the mouse lights the key under it" [ "$(keys 400)" = "$(lit 7)" ]
xdotool windowfocus "$wid" type aslzj
sleep 2
check "keys: a, s, l, z, j sound 500, 1000, 4500, none, 3500 Hz" \
    [ "$(cat "$out")" = "$(printf 'Beep %s Hz 200 ms\n' 500 1000 4500 3500)" ]

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
