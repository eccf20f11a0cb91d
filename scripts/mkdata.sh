#!/usr/bin/env bash
# Creates a data folder: hbooks.db and user.db from schema/, the pdfs, work and single folders,
# and, from a sample folder (optional), its hbooks.sql rows and its files (pdfs/, *_idx/, ...).
# Usage: scripts/mkdata.sh DATA_FOLDER [SAMPLE_FOLDER]
set -euo pipefail
cd "$(dirname "$0")/.."
DATA=$1
SAMPLE=${2:-}
mkdir -p "$DATA/pdfs" "$DATA/work" "$DATA/single"
rm -f "$DATA/hbooks.db" "$DATA/user.db"
sqlite3 "$DATA/hbooks.db" < schema/hbooks.sql
sqlite3 "$DATA/user.db" < schema/user.sql
if [ -n "$SAMPLE" ] && [ -x "$SAMPLE/setup.sh" ]; then
    "$SAMPLE/setup.sh" "$DATA"
fi
