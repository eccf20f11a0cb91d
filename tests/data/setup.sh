#!/usr/bin/env bash
# Fills a data folder (made by scripts/mkdata.sh) with the test data: catalogue rows, a small
# real PDF and blank thumbnails per book, and the full-text index documents.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=$1
sqlite3 "$DATA/hbooks.db" < "$HERE/hbooks.sql"
cp -r "$HERE"/idx/*_idx "$DATA/"
mkdir -p "$DATA/db_idx"
sqlite3 -separator $'\t' "$DATA/hbooks.db" "select seferid, subfolder, numpages, engtitle from sefer" |
while IFS=$'\t' read -r id sub pages title; do
    mkdir -p "$DATA/pdfs/$sub/thumbs" "$DATA/pdfs/$sub/thumbsmall"
    texts=()
    for p in $(seq 1 "$pages"); do texts+=("$title page $p"); done
    python3 "$HERE/mkpdf.py" "$DATA/pdfs/$sub/$id.pdf" "$title" "${texts[@]}"
    if [ "$id" != 104 ]; then  # 104 has no thumbnail
        cp "$HERE/blank.jpg" "$DATA/pdfs/$sub/thumbs/$id.jpg"
        cp "$HERE/blank.jpg" "$DATA/pdfs/$sub/thumbsmall/$id.jpg"
    fi
    # the catalogue index document of this sefer
    sqlite3 "$DATA/hbooks.db" "select 'filename: db' || char(92) || seferid || char(10) || 'goodfile: ' || goodfile || char(10) || 'fname: ' || fname || char(10) || 'subfolder: ' || subfolder || char(10) || 'sefername: ' || sefername || char(10) || 'engtitle: ' || engtitle || char(10) || 'authfullname: ' || authfullname || char(10) || 'engauth: ' || engauth || char(10) || 'pubplace: ' || pubplace || char(10) || 'pubdate: ' || pubdate || char(10) || 'engplace: ' || engplace || char(10) || 'engyear: ' || engyear || char(10) || 'seferid: ' || seferid || char(10) || char(10) || description1 from sefer where seferid=$id" > "$DATA/db_idx/$id.txt"
done
# a prepared single page (served when singlePagePDFs is 1)
mkdir -p "$DATA/single/Common/101"
python3 "$HERE/mkpdf.py" "$DATA/single/Common/101/101_1.pdf" "prepared" "Prepared single page 1"
# daf yomi: today's daf and yesterday's
sqlite3 "$DATA/hbooks.db" "INSERT INTO dafyomi (mnum, daf, seculardate, hbdtdesc, hebdaf) VALUES (1, '3', date('now', 'localtime'), 'today', 'ג'), (1, '2', date('now', 'localtime', '-1 day'), 'yesterday', 'ב')"
# the Shas volumes: one page per amud after the start page
mkdir -p "$DATA/pdfs/Shas"
for id in 201 202; do
    python3 "$HERE/mkpdf.py" "$DATA/pdfs/Shas/$id.pdf" "shas $id" "shas $id page 1" "shas $id page 2" "shas $id page 3" "shas $id page 4" "shas $id page 5" "shas $id page 6" "shas $id page 7" "shas $id page 8"
done
