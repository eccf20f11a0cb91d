-- Test catalogue: seforim in two categories (Common -> /common, kadmonim -> /rishonim).
INSERT INTO sefer (seferid, sefername, searchtitle, authfullname, searchauth, pubplace, pubdate, engtitle, engauth, engplace, engyear, fname, subfolder, sfsize, numpages, wordcount, categories, description1, libdesc, uliid, oclcid, goodfile) VALUES
 (101, 'ספר התניא', 'ספר התניא sefer hatanya', 'שניאור זלמן', 'שניאור זלמן shneur zalman', 'שקלאוו', 'תקנ"ז', 'Sefer HaTanya', 'Shneur Zalman', 'Shklov', '1796', '101.pdf', 'Common', 1, '3', 100, 'chassidus', 'Basic work of chassidus', 'first edition', '5001', '9001', '1'),
 (102, 'חובות הלבבות', 'חובות הלבבות chovos halevavos', 'בחיי אבן פקודה', 'בחיי אבן פקודה bachya ibn pakuda', 'ונציה', 'שי"ח', 'Chovos HaLevavos', 'Bachya ibn Pakuda', 'Venice', '1548', '102.pdf', 'kadmonim', 1, '2', 80, 'musar', 'Duties of the heart', '', '', '', '1'),
 (103, 'מסילת ישרים', 'מסילת ישרים mesilas yesharim', 'משה חיים לוצאטו', 'משה חיים לוצאטו moshe chaim luzzatto', 'אמשטרדם', 'תק"ם', 'Mesilas Yesharim', 'Moshe Chaim Luzzatto', 'Amsterdam', '1740', '103.pdf', 'Common', 1, '2', 60, 'musar', 'Path of the just', '', '', '', '1'),
 (104, 'סידור תפלה', 'סידור תפלה siddur tefillah', 'שניאור זלמן', 'שניאור זלמן shneur zalman', 'קאפוסט', 'תקע"ו', 'Siddur Tefillah', 'Shneur Zalman', 'Kopust', '1816', '104.pdf', 'kadmonim', 1, '1', 40, 'tefillah', 'Prayer book', '', '', '', '1');
-- the table of contents of 101
INSERT INTO sefercontent (sfrid, pgnum, hnum, pkey) VALUES (101, 1, 'הקדמה', 1), (101, 3, 'פרק ב', 2);
-- Rambam: four halachos over two seforim and two hilchos, commentaries, Raavad, bios, a shiur
INSERT INTO allhilchos (hnum, hname) VALUES ('1', 'יסודי התורה'), ('2', 'קריאת שמע');
INSERT INTO hebnums (ois, osval) VALUES ('א', '1'), ('ב', '2'), ('ג', '3');
INSERT INTO rambam (rid, sefer, hilchos, perek, halocha, rcopy) VALUES
 (1, 'המדע', 'יסודי התורה', 'א', 'א', 'Yesod hayesodos vaamud hachochmos: emunah first halacha.'),
 (2, 'המדע', 'יסודי התורה', 'א', 'ב', 'The second halacha of the first perek.'),
 (3, 'אהבה', 'קריאת שמע', 'א', 'א', 'Krias shema twice every day.'),
 (4, 'המדע', 'יסודי התורה', 'ב', 'ג', 'The third halacha of the second perek.');
INSERT INTO meforshim (mfid, mtitle, mcopy, mhalocha) VALUES
 (1, 'כסף משנה', 'Kesef mishneh on the first halacha.', 'א'),
 (2, 'השגות הראבד', 'Raavad argues on the first halacha.<br />', 'א'),
 (3, 'מגיד משנה', 'Maggid mishneh on both halachos.', 'א ב');
INSERT INTO prelinked (rrow, mrow) VALUES (1, 1), (1, 2), (1, 3), (2, 3);
INSERT INTO bios (bid, meftitle, biotxt) VALUES (1, 'כסף משנה', 'Bio of the Kesef Mishneh'), (2, 'השגות הראבד', 'Bio of the Raavad');
INSERT INTO engshiurim (halachoname, startperek, starthalocha, endperek, endhalocha, mp3link) VALUES
 ('יסודי התורה', 1, 1, 1, 2, 'http://audio.aldero.org/shiurim/yesodei1.mp3'),
 ('יסודי התורה', 1, 3, 3, 1, 'http://audio.aldero.org/shiurim/yesodei2.mp3');
-- Shas: two mesechtos with their books, Hebrew numerals, daf yomi (dated by setup.sh), a referring
-- sefer and the text of one amud
INSERT INTO seforimshas (msnum, hbmesechta, startpage, seferid, maxdaf, fname, subfolder) VALUES
 (1, 'ברכות', 2, 201, '4b', '201.pdf', 'Shas'), (2, 'שבת', 1, 202, '3', '202.pdf', 'Shas');
INSERT INTO dtnums (engnum, hebdate) VALUES (5002, 'ב'), (5003, 'ג'), (5004, 'ד');
INSERT INTO referring (rmnum, rdaf, rhbid, rstartpage, rendpage) VALUES (1, '3', 101, 2, 3);
INSERT INTO gpt (msechta, msechtanum, abspage, spart, daf, amud, secamud, gptcopy) VALUES
 ('ברכות', 1, 4, 'משנה', 'ג', 'א', '1', 'Mishna text of daf 3a'),
 ('ברכות', 1, 4, 'גמרא', 'ג', 'א', '1', 'Gemara text of daf 3a');
INSERT INTO partorder (part, sorder) VALUES ('משנה', 1), ('גמרא', 2);
INSERT INTO hebnum (heb, sec) VALUES ('ג', '3');
