INSERT INTO sefer (seferid, sefername, searchtitle, authfullname, searchauth, pubplace, pubdate, engtitle, engauth, engplace, engyear, fname, subfolder, sfsize, numpages, wordcount, goodfile) VALUES
 (101, 'ספר התניא', 'ספר התניא tanya', 'שניאור זלמן', 'שניאור זלמן shneur zalman', 'שקלאוו', 'תקנ"ז', 'Sefer HaTanya', 'Shneur Zalman', 'Shklov', '1796', '101.pdf', 'kehos', 1, '3', 100, '1');
