#!/usr/bin/env bash
# Builds and tests: starts the database stand-in afresh, then runs `dotnet test` under Xvfb (the
# WinForms test needs an X display). The tests take Xvfb's socket, or 127.0.0.1 where the socket
# does not answer (xdpyinfo); what Xvfb printed is shown when the tests fail.
set -u
cd "$(dirname "$0")"
stubs/database.sh start || exit 1
log=$(mktemp)
MONO_IOMAP=all xvfb-run -l -n $((100 + $$ % 800)) -a -e "$log" -s "-ac -listen tcp -screen 0 1280x1024x24" sh -c '
  xdpyinfo >/dev/null 2>&1 || DISPLAY=127.0.0.1$DISPLAY
  xdpyinfo >/dev/null || echo "X display $DISPLAY does not answer"
  dotnet test'
status=$?
[ $status -eq 0 ] || cat "$log"
rm -f "$log"
exit $status
