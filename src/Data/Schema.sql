-- Schema der Datenbank; DBGeneralRepository.CreateDatabase legt damit eine neue Datei an.
CREATE TABLE Verein (VereinId INTEGER PRIMARY KEY, VereinName TEXT, PLZ INTEGER, Ort TEXT, Komentar TEXT);
CREATE TABLE WaffenTyp (WaffenTypId INTEGER PRIMARY KEY, WaffenTypName TEXT, WaffenTypNameKurz TEXT);
CREATE TABLE Schütze (SchützeId INTEGER PRIMARY KEY, Anrede TEXT, Lizenz TEXT, Vorname TEXT, Name TEXT, VereinId INTEGER, Strasse TEXT, StrassenNr TEXT, PLZ INTEGER, Ort TEXT, Telefon TEXT, EMail TEXT, Bankdaten TEXT, Komentar TEXT, Jahrgang INTEGER);
-- IstAktiv 1 markiert den aktiven Anlass.
CREATE TABLE Anlass (AnlassId INTEGER PRIMARY KEY, AnlassBezeichnung TEXT, IstAktiv INTEGER);
CREATE TABLE Stich (StichId INTEGER PRIMARY KEY, StichName TEXT, StichNameKurz TEXT, GruppenGrösse INTEGER, SortierArtEinzel INTEGER, SortierArtGruppe INTEGER);
CREATE TABLE AnlassStich (AnlassStichId INTEGER PRIMARY KEY, AnlassId INTEGER, StichId INTEGER);
-- SortNr beginnt bei 1; IstProbe 1 bei einer Probeserie.
CREATE TABLE Serie (SerieId INTEGER PRIMARY KEY, StichId INTEGER, SortNr INTEGER, SerieBezeichnung TEXT, AnzahlSchuss INTEGER, MaxSchussPunkt INTEGER, IstProbe INTEGER);
-- Die im Stich erlaubten Waffentypen.
CREATE TABLE StichWaffenTyp (StichId INTEGER, WaffenTypId INTEGER);
-- Alter = Jahr - Jahrgang, von AlterVon bis AlterBis.
CREATE TABLE Kategorie (KategorieId INTEGER PRIMARY KEY, KategorieName TEXT, KategorieNameKurz TEXT, AlterVon INTEGER, AlterBis INTEGER);
CREATE TABLE Auszeichnung (AuszeichnungId INTEGER PRIMARY KEY, StichId INTEGER, AuszeichnungName TEXT, AuszeichnungNameKurz TEXT);
-- Die Punkte, ab denen eine Kategorie mit einem Waffentyp die Auszeichnung erhält.
CREATE TABLE AuszeichnungLimite (AuszeichnungId INTEGER, KategorieId INTEGER, WaffenTypId INTEGER, Resultat INTEGER);
CREATE TABLE Gruppe (GruppeId INTEGER PRIMARY KEY, GruppeName TEXT, VereinId INTEGER, OhneRanglistenWertung INTEGER, AnlassId INTEGER, StichId INTEGER);
CREATE TABLE GruppeSchütze (GruppeSchützeId INTEGER PRIMARY KEY, GruppeId INTEGER, AnlassId INTEGER, StichId INTEGER, SchützeId INTEGER, IstGruppenChef INTEGER);
-- Total, AuszeichnungId und KategorieId stammen aus dem Kopf des ResultatText.
CREATE TABLE Resultat (AnlassId INTEGER, StichId INTEGER, SchützeId INTEGER, WaffenTypId INTEGER, ResultatText TEXT, Total INTEGER, AuszeichnungId INTEGER, KategorieId INTEGER);
-- Schlüssel 0 bedeutet "kein".
INSERT INTO Verein VALUES (0, 'kein Verein', 0, '', '');
INSERT INTO WaffenTyp VALUES (0, 'kein Waffentyp', '-');
