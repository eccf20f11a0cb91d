#!/usr/bin/env bash
# Fills a data folder (made by scripts/mkdata.sh) with the test data: catalogue rows, PDFs,
# thumbnails and full-text index documents.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=$1
sqlite3 "$DATA/hbooks.db" < "$HERE/hbooks.sql"
