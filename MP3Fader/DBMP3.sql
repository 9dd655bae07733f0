-- Leere Datenbank für MP3Fader (SQLite, Datei DBMP3.mdb). Die Spalten stehen in der Reihenfolge,
-- in der der Code sie über den Index liest.
CREATE TABLE Titel (
	Name TEXT,
	Pfad TEXT,
	Genre TEXT,
	einfuegeDatum TEXT,
	Titel TEXT,
	Interpret TEXT,
	Albumtitel TEXT,
	Jahr TEXT,
	Samplerate INTEGER,
	Bitrate INTEGER,
	KanalModus TEXT,
	Dauer TEXT,
	Kommentar TEXT,
	FSize TEXT
);
CREATE TABLE OwnTitel (
	Name TEXT,
	Pfad TEXT,
	Genre TEXT,
	einfuegeDatum TEXT,
	Titel TEXT,
	Interpret TEXT,
	Albumtitel TEXT,
	Jahr TEXT,
	Samplerate INTEGER,
	Bitrate INTEGER,
	KanalModus TEXT,
	Dauer TEXT,
	Kommentar TEXT,
	FSize TEXT
);
CREATE TABLE CDTitel (
	Name TEXT,
	Pfad TEXT,
	Genre TEXT,
	einfuegeDatum TEXT,
	Titel TEXT,
	Interpret TEXT,
	Albumtitel TEXT,
	Jahr TEXT,
	Samplerate INTEGER,
	Bitrate INTEGER,
	KanalModus TEXT,
	Dauer TEXT,
	CDName TEXT,
	FSize TEXT,
	Kommentar TEXT
);
CREATE TABLE Genres (
	Name TEXT
);
CREATE TABLE CDGenres (
	Name TEXT
);
CREATE TABLE OwnGenres (
	Name TEXT
);
