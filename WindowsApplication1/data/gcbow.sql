-- Schema of data/gcbow.db (SQLite), the observations the observer program reads.
-- frmBeobachter applies it when data/gcbow.db is missing.
CREATE TABLE IF NOT EXISTS tBeobachtungen (
    ID INTEGER PRIMARY KEY,
    Spielnummer TEXT,
    BeobachterArt TEXT,
    GesamtPunktzahl REAL,
    Heimverein TEXT,
    Gastverein TEXT,
    NamedesBeobachters TEXT,
    OhneWertung TEXT NOT NULL DEFAULT 'False'
);
CREATE TABLE IF NOT EXISTS tSpieleBenotung (
    InfoID INTEGER REFERENCES tBeobachtungen (ID),
    Was TEXT,
    Punkte INTEGER,
    Maengel TEXT,
    Fehler TEXT
);
CREATE TABLE IF NOT EXISTS tSpieleBeobachtungen (
    Liga TEXT,
    Spielvon TEXT,
    SchiriNr INTEGER,
    Schiri TEXT,
    NeutralerBeobachterNr INTEGER,
    IDHeim INTEGER,
    IDGast INTEGER,
    IDZeit INTEGER,
    IDNeutral INTEGER
);
