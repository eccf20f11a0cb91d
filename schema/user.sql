-- user.db: the user store (users, bookmarks, pamphlets, search history).
CREATE TABLE IF NOT EXISTS hbuser (username text PRIMARY KEY, pwd text, ucreationdt text,
  lastupdt text, uguid text);
CREATE TABLE IF NOT EXISTS bookmark (bguid text, bcreationdt datetime, seferid int, page int, [desc] text);
CREATE TABLE IF NOT EXISTS pamphlet (pguid text, pcreationdt datetime, seferid int, page int, [desc] text);
CREATE TABLE IF NOT EXISTS searchhist (ocr text, fuzzy text, hlishna text, title text, auth text,
  colls text, time text);
