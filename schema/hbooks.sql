-- hbooks.db: the catalogue, the Shas and the Rambam tables, one per name that the code queries,
-- with the columns it reads. Columns that the code casts with (int) are declared int.
CREATE TABLE IF NOT EXISTS sefer (seferid int PRIMARY KEY, sefername text, searchtitle text,
  authfullname text, searchauth text, pubplace text, pubdate text, engtitle text, engauth text,
  engplace text, engyear text, fname text COLLATE NOCASE, subfolder text COLLATE NOCASE, sfsize int, numpages text, wordcount int,
  categories text, description1 text, libdesc text, externalUrl text, source text, uliid text,
  oclcid text, srcid text, srccode text, goodfile text);
CREATE TABLE IF NOT EXISTS sefercontent (sfrid int, pgnum int, hnum text, pkey int);
CREATE TABLE IF NOT EXISTS dtnums (engnum int, hebdate text);
CREATE TABLE IF NOT EXISTS seforimshas (msnum int, hbmesechta text, startpage int, seferid int,
  maxdaf text, fname text, subfolder text);
CREATE TABLE IF NOT EXISTS dafyomi (mnum int, daf text, seculardate datetime, hbdtdesc text, hebdaf text);
CREATE TABLE IF NOT EXISTS referring (rmnum int, rdaf text, rhbid int, rstartpage int, rendpage int);
CREATE TABLE IF NOT EXISTS gpt (msechta text, msechtanum int, abspage int, spart text, daf text,
  amud text, secamud text, gptcopy text);
CREATE TABLE IF NOT EXISTS partorder (part text, sorder int);
CREATE TABLE IF NOT EXISTS hebnum (heb text, sec text);
CREATE TABLE IF NOT EXISTS allhilchos (hnum text, hname text);
CREATE TABLE IF NOT EXISTS hebnums (ois text, osval text);
CREATE TABLE IF NOT EXISTS rambam (rid int PRIMARY KEY, sefer text, hilchos text, perek text,
  halocha text, rcopy text);
CREATE TABLE IF NOT EXISTS meforshim (mfid int PRIMARY KEY, mtitle text, mcopy text, mhalocha text);
CREATE TABLE IF NOT EXISTS prelinked (rrow int, mrow int);
CREATE TABLE IF NOT EXISTS bios (bid int PRIMARY KEY, meftitle text, biotxt text);
CREATE TABLE IF NOT EXISTS engshiurim (halachoname text, startperek int, starthalocha int,
  endperek int, endhalocha int, mp3link text);
