-- Test catalogue: seforim in two categories (Common -> /common, kadmonim -> /rishonim).
INSERT INTO sefer (seferid, sefername, searchtitle, authfullname, searchauth, pubplace, pubdate, engtitle, engauth, engplace, engyear, fname, subfolder, sfsize, numpages, wordcount, categories, description1, libdesc, uliid, oclcid, goodfile) VALUES
 (101, 'ספר התניא', 'ספר התניא sefer hatanya', 'שניאור זלמן', 'שניאור זלמן shneur zalman', 'שקלאוו', 'תקנ"ז', 'Sefer HaTanya', 'Shneur Zalman', 'Shklov', '1796', '101.pdf', 'Common', 1, '3', 100, 'chassidus', 'Basic work of chassidus', 'first edition', '5001', '9001', '1'),
 (102, 'חובות הלבבות', 'חובות הלבבות chovos halevavos', 'בחיי אבן פקודה', 'בחיי אבן פקודה bachya ibn pakuda', 'ונציה', 'שי"ח', 'Chovos HaLevavos', 'Bachya ibn Pakuda', 'Venice', '1548', '102.pdf', 'kadmonim', 1, '2', 80, 'musar', 'Duties of the heart', '', '', '', '1'),
 (103, 'מסילת ישרים', 'מסילת ישרים mesilas yesharim', 'משה חיים לוצאטו', 'משה חיים לוצאטו moshe chaim luzzatto', 'אמשטרדם', 'תק"ם', 'Mesilas Yesharim', 'Moshe Chaim Luzzatto', 'Amsterdam', '1740', '103.pdf', 'Common', 1, '2', 60, 'musar', 'Path of the just', '', '', '', '1'),
 (104, 'סידור תפלה', 'סידור תפלה siddur tefillah', 'שניאור זלמן', 'שניאור זלמן shneur zalman', 'קאפוסט', 'תקע"ו', 'Siddur Tefillah', 'Shneur Zalman', 'Kopust', '1816', '104.pdf', 'kadmonim', 1, '1', 40, 'tefillah', 'Prayer book', '', '', '', '1');
-- the table of contents of 101
INSERT INTO sefercontent (sfrid, pgnum, hnum, pkey) VALUES (101, 1, 'הקדמה', 1), (101, 3, 'פרק ב', 2);
