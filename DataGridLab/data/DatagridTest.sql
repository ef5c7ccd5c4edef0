-- The lab's demo database (DatagridTest.mdb): frmTest loads person into its grid, with negeri
-- (the states) behind the Negeri combo. The build makes the SQLite file from this script.
CREATE TABLE negeri (
    ID_Negeri INTEGER PRIMARY KEY,
    Nama_Negeri TEXT
);
CREATE TABLE person (
    ID_Person INTEGER PRIMARY KEY AUTOINCREMENT,
    Nama_Person TEXT,
    NoIC TEXT,
    NoPlat TEXT,
    Negeri INTEGER,
    TarikhDaftar DATETIME,
    WebSite TEXT
);
INSERT INTO negeri VALUES (1, 'Johor');
INSERT INTO negeri VALUES (2, 'Kedah');
INSERT INTO negeri VALUES (3, 'Melaka');
INSERT INTO negeri VALUES (4, 'Pulau Pinang');
INSERT INTO negeri VALUES (5, 'Selangor');
INSERT INTO person VALUES (1, 'Ahmad Zaki', '780312-01-5523', 'JHB 4821', 1, '2005-01-15 00:00:00', 'http://www.example.com/ahmad');
INSERT INTO person VALUES (2, 'Siti Aminah', '820907-14-6610', 'WKL 1207', 5, '2005-03-02 00:00:00', 'http://www.example.com/siti');
INSERT INTO person VALUES (3, 'Lim Chee Keong', '750125-07-3345', 'PEN 889', 4, '2005-06-20 00:00:00', 'http://www.example.org/lim');
INSERT INTO person VALUES (4, 'Ravi Kumar', '800614-02-9071', 'KDH 3350', NULL, NULL, NULL);
