#!/usr/bin/env bash
# Stops the processes site/start.sh started (the PIDs in $SITE_RUN_DIR/pids), and only those.
RUN="${SITE_RUN_DIR:-/tmp/garletor-site}"
[ -s "$RUN/pids" ] || { echo "not running"; exit 0; }
for pid in $(cat "$RUN/pids"); do kill "$pid" 2>/dev/null || true; done
for pid in $(cat "$RUN/pids"); do
  for i in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
done
rm -f "$RUN/pids"
echo "stopped"
