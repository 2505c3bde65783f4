#!/bin/sh
# Stand-in for the gesture recognition app, which needs a camera and is not rebuilt here. Like the
# app, it reads gesture_map.txt from its working directory; it reports the key it read for each
# gesture on its output and in runapp.log beside it, then ends.
line=0
for gesture in down left right up; do
  line=$((line + 1))
  echo "$gesture: $(sed -n "${line}p" gesture_map.txt 2>/dev/null)"
done | tee "$(dirname "$0")/runapp.log"
