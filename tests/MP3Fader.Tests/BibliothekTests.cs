/*
 * Drives FrmMain through whole workflows on a scratch music folder and checks the results in the
 * Titel, Genres, CDTitel and CDGenres tables, in the tree and list, and in the ID3 tags on disk.
 * Each test copies its test files, starts the form, then invokes private handlers by name, such as
 * "MiDelete_Click" or "toolBar2_ButtonClick". Answers to message boxes, forms and folder dialogs
 * are set up before the click that raises them, in the order the dialogs come up. An inserted CD
 * is a folder named by the MP3FADER_CD variable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using U = MP3Fader.Tests.Umgebung;

namespace MP3Fader.Tests
{
	// Musikordner, Blättern, CD-Archiv, Brennordner, Tags, Interpret/Titel-Erkennung und
	// Löschen, danach die Regeln und Fehlerwege, auf denen sie ruhen.
	// Daten: ton_128k_44k_js_tag.mp3 (Testtitel/Testinterpret/Testalbum/2004/Kommentar, Rock),
	// stille_64k_22k_mono_tag.mp3 (Stille/Niemand/Leer/1999, Ambient), stille_64k_22k_mono.mp3 (ohne Tag).
	public class BibliothekTests
	{
		/// <summary>
		/// The file names give bitrate, sample rate and channel mode; the asserted Samplerate
		/// 44100, Bitrate 128 and "Joint Stereo" match this first one.
		/// </summary>
		const string Ton = "ton_128k_44k_js_tag.mp3";
		const string Stille = "stille_64k_22k_mono_tag.mp3";
		const string OhneTag = "stille_64k_22k_mono.mp3";

		#region Abläufe

		[Fact]
		public void Musikordner_WaehlenEinlesenAktualisieren()
		{
			using (U u = new U()) {
				string leer = Path.Combine(u.Ordner, "Leer");
				Directory.CreateDirectory(leer);
				// Starts on an empty folder, so nothing is read at startup; the three files appear
				// only afterwards, and the counts below come from the menu choice alone.
				FrmMain main = starte(u, leer);
				string a = u.Mp3(Ton, "Rock/a.mp3");
				u.Mp3(Stille, "b.mp3");
				u.Mp3(OhneTag, "c.mp3");

				// Menü: Musikordner wählen
				u.OrdnerWahl(u.Musik);
				U.Klick(main, "MiMusikordner_Click");
				u.KeineFehler();
				// There is one row per file, including the untagged c.mp3, which the tree shows
				// under "None".
				Assert.Equal(3, u.Abfrage("SELECT * FROM Titel").Count);
				DataRow z = zeile(u, "a.mp3");
				Assert.Equal(a, z["Pfad"]);
				// Dauer is formatted hh:mm:ss, so the two-second file shows as 00:00:02.
				Assert.Equal(new object[] { "Rock", "Testtitel", "Testinterpret", "Testalbum", "2004", "Kommentar", "Joint Stereo", "00:00:02" },
					new object[] { z["Genre"], z["Titel"], z["Interpret"], z["Albumtitel"], z["Jahr"], z["Kommentar"], z["KanalModus"], z["Dauer"] });
				Assert.Equal(44100, Convert.ToInt32(z["Samplerate"]));
				Assert.Equal(128, Convert.ToInt32(z["Bitrate"]));
				// The root text is the folder name, the marker (Musikordner) and the title count:
				// folder Musik with three files gives "Musik (Musikordner) (3)".
				Assert.Equal("Musik (Musikordner) (3)", main.TvFolders.Nodes[0].Text);
				// Genre nodes follow the order in which the folder listing returns the files, so
				// sortiert fixes the order before comparing; "Ohne Genre (0)" is listed even
				// though no file falls into it.
				Assert.Equal(new[] { "Ohne Genre (0)", "Rock (1)", "Ambient (1)", "None (1)" }, sortiert(texte(main.TvFolders.Nodes[0]), "Ohne Genre (0)", "Rock (1)", "Ambient (1)", "None (1)"));
				Assert.Equal(u.Musik, u.Einstellung("Musikordner"));
				// Choosing the folder by menu stores it and sets LoadMOrd to "n".
				Assert.Equal("n", u.Einstellung("LoadMOrd"));
				// The CD archive is filled now so that the folder change below can show it
				// survives.
				cdEinlesen(u, main, cdOrdner(u, "MeineCD", Ton, Stille));

				// Symbolleiste: anderer Ordner ersetzt den Inhalt, das CD-Archiv bleibt mit einer Anzahl
				string rock = Path.Combine(u.Musik, "Rock");
				u.OrdnerWahl(rock);
				// toolBar2 button 0 chooses a new music folder; pointing it at the Rock subfolder
				// leaves only a.mp3, so Titel is replaced, not merged.
				leiste(main, "toolBar2", 0);
				u.KeineFehler();
				Assert.Equal(1, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Equal("Rock (Musikordner) (1)", main.TvFolders.Nodes[0].Text);
				// The archive keeps its two titles and its genre nodes across the folder change.
				Assert.Equal("CD-Archiv (2)", main.TvFolders.Nodes[1].Text);
				Assert.Equal(new[] { "Ohne Genre (0)", "Rock (1)", "Ambient (1)" }, texte(main.TvFolders.Nodes[1]));

				// Aktualisieren liest neue Dateien ein
				u.Mp3(Stille, "Rock/d.mp3");
				// Button 1 re-reads the current folder: d.mp3, tagged Ambient, adds a second row
				// and an Ambient node, while the archive stays as it was.
				leiste(main, "toolBar2", 1);
				u.KeineFehler();
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Contains("Ambient (1)", texte(main.TvFolders.Nodes[0]));
				Assert.Equal("CD-Archiv (2)", main.TvFolders.Nodes[1].Text);
				Assert.Equal(new[] { "Ohne Genre (0)", "Rock (1)", "Ambient (1)" }, texte(main.TvFolders.Nodes[1]));
			}
		}

		[Fact]
		public void Blaettern_GenreMusikordnerCDArchivSortieren()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "Rock/a.mp3");
				u.Mp3(Ton, "Rock/e.mp3");
				u.Mp3(Stille, "z.mp3");
				// a.mp3 and e.mp3 are identical Rock titles in a subfolder and z.mp3 is Ambient at
				// the top level; the CD holds x.mp3 (Rock) and Teil2/y.mp3 (Ambient).
				FrmMain main = starte(u, u.Musik);
				string cd = cdOrdner(u, "MeineCD", Ton, Stille);
				cdEinlesen(u, main, cd);

				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				// The names are ordered before comparing because the list order of titles in one
				// genre is not asserted here.
				Assert.Equal(new[] { "a.mp3", "e.mp3" }, namen(main).OrderBy(n => n));
				ListViewItem item = main.LvFiles.Items[namen(main).ToList().IndexOf("a.mp3")];
				// The columns are name, size, duration, title, artist, album, year, sample rate,
				// bitrate and mode; 44100 Hz shows as "44 kHz" and the size in whole KB.
				Assert.Equal(new[] { "a.mp3", "32 KB", "00:00:02", "Testtitel", "Testinterpret", "Testalbum", "2004", "44 kHz", "128 kBit/s", "Joint Stereo" },
					subTexte(item));

				// The root node lists the titles of every genre, three here.
				zeige(main, main.TvFolders.Nodes[0]);
				Assert.Equal(3, main.LvFiles.Items.Count);
				// Column 0 sorts by file name ascending.
				U.Rufe(main, "LvFiles_ColumnClick", main.LvFiles, new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "a.mp3", "e.mp3", "z.mp3" }, namen(main));
				// Column 3 sorts by title: "Stille" comes before "Testtitel", so z.mp3 moves to
				// the top.
				U.Rufe(main, "LvFiles_ColumnClick", main.LvFiles, new ColumnClickEventArgs(3));
				Assert.Equal("z.mp3", main.LvFiles.Items[0].Text);

				zeige(main, main.TvFolders.Nodes[1]);
				Assert.Equal(2, main.LvFiles.Items.Count);
				// Archive rows carry extra columns; SubItems[10] holds the CD name.
				Assert.Equal("MeineCD", main.LvFiles.Items[0].SubItems[10].Text);
				zeige(main, knoten(main.TvFolders.Nodes[1], "Ambient"));
				// Only y.mp3 on the CD is tagged Ambient.
				Assert.Equal(new[] { "y.mp3" }, namen(main));
				u.KeineFehler();
			}
		}

		[Fact]
		public void CDArchiv_EinlesenUndLoeschen()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				FrmMain main = starte(u, u.Musik);
				// A CD name with a space and digits is stored unchanged as CDName, taken from the
				// folder name.
				string cd = cdOrdner(u, "Urlaub 2004", Ton, Stille);
				cdEinlesen(u, main, cd);
				u.KeineFehler();

				DataRowCollection zeilen = u.Abfrage("SELECT Name, Pfad, Genre, CDName, FSize FROM CDTitel ORDER BY Name");
				Assert.Equal(2, zeilen.Count);
				// Pfad keeps the full path including the subfolder Teil2, so titles below the CD
				// root are read as well.
				Assert.Equal(new object[] { "x.mp3", Path.Combine(cd, "x.mp3"), "Rock", "Urlaub 2004" }, new[] { zeilen[0][0], zeilen[0][1], zeilen[0][2], zeilen[0][3] });
				Assert.Equal(new object[] { "y.mp3", Path.Combine(cd, "Teil2", "y.mp3"), "Ambient", "Urlaub 2004" }, new[] { zeilen[1][0], zeilen[1][1], zeilen[1][2], zeilen[1][3] });
				// There are three genre rows, Ohne Genre plus one for each tagged genre, matching
				// the three nodes below.
				Assert.Equal(3, u.Abfrage("SELECT * FROM CDGenres").Count);
				Assert.Equal("CD-Archiv (2)", main.TvFolders.Nodes[1].Text);
				Assert.Equal(new[] { "Ohne Genre (0)", "Rock (1)", "Ambient (1)" }, texte(main.TvFolders.Nodes[1]));

				// Archiv löschen: Frage mit Ja, danach meldet das leere Archiv sich
				List<string> meldungen = new List<string>();
				// The two answers are used in order: Yes for the delete question, then OK for the
				// message about the now empty archive.
				u.Meldung(DialogResult.Yes, meldungen);
				u.Meldung(DialogResult.OK, meldungen);
				// toolBar3 button 2 deletes the archive.
				leiste(main, "toolBar3", 2);
				u.KeineFehler();
				Assert.Contains("CD-Archivs löschen", meldungen[0]);
				Assert.Equal("Es sind keine Titel für das CD-Archiv vorhanden!", meldungen[1]);
				Assert.Equal(0, u.Abfrage("SELECT * FROM CDTitel").Count);
				Assert.Equal(0, u.Abfrage("SELECT * FROM CDGenres").Count);
				Assert.Equal(0, main.TvFolders.Nodes[1].Nodes.Count);
				Assert.Equal("CD-Archiv (0)", main.TvFolders.Nodes[1].Text);
			}
		}

		[Fact]
		public void Brennordner_WaehlenKopierenCDHinweis()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				u.Mp3(Stille, "b.mp3");
				FrmMain main = starte(u, u.Musik);
				string cd = cdOrdner(u, "MeineCD", Ton);
				cdEinlesen(u, main, cd);
				string brenn = Path.Combine(u.Ordner, "Brennen");
				Directory.CreateDirectory(brenn);

				u.OrdnerWahl(brenn);
				// toolBar3 button 0 chooses the burn folder, which is kept in the public field
				// brennordner.
				leiste(main, "toolBar3", 0);
				Assert.Equal(brenn, main.brennordner);

				zeige(main, main.TvFolders.Nodes[0]);
				waehle(main, "a.mp3", "b.mp3");
				// Both selected files are copied under their own names.
				U.Klick(main, "MiInBrennordner_Click");
				Assert.True(File.Exists(Path.Combine(brenn, "a.mp3")));
				Assert.True(File.Exists(Path.Combine(brenn, "b.mp3")));

				// CD-Titel, die CD liegt nicht im Laufwerk: der Hinweis nennt sie, nach dem Einlegen kopiert OK
				string heraus = cd + "-heraus";
				// Renaming the CD folder makes the path set by cdEinlesen disappear, so the CD
				// counts as not inserted.
				Directory.Move(cd, heraus);
				zeige(main, main.TvFolders.Nodes[1]);
				waehle(main, "x.mp3");
				string hinweis = null;
				// Inside the hint form the CD is put back before OK, so the retry finds it and the
				// copy goes through.
				u.Formular<FrmCDHinweis>(f => {
					hinweis = ((Label)U.Feld(f, "LblHinweis")).Text;
					Directory.Move(heraus, cd);
					U.Klick(f, "BtnOK_Click");
				});
				U.Klick(main, "MiInBrennordner_Click");
				u.KeineFehler();
				Assert.Contains("\"x.mp3\" liegt auf der CD \"MeineCD\"", hinweis);
				Assert.True(File.Exists(Path.Combine(brenn, "x.mp3")));
			}
		}

		[Fact]
		public void Tags_EinTitelMehrereTitelUndCDTitel()
		{
			using (U u = new U()) {
				string a = u.Mp3(Ton, "a.mp3");
				string b = u.Mp3(Stille, "b.mp3");
				string c = u.Mp3(Ton, "c.mp3");
				FrmMain main = starte(u, u.Musik);
				cdEinlesen(u, main, cdOrdner(u, "MeineCD", Ton));

				zeige(main, main.TvFolders.Nodes[0]);
				// mehrere Titel: Menü Dateiinformationen, leere Felder behalten die Werte jedes Titels
				waehle(main, "b.mp3", "c.mp3");
				// With two titles selected the title box is disabled, and only album and year are
				// filled in.
				u.Formular<FrmID3>(f => {
					Assert.False(f.TbTitel.Enabled);
					f.TbAlbumtitel.Text = "Sammlung";
					f.TbJahr.Text = "2010";
					ok(f);
				});
				// Yes answers the confirmation that comes before the tags are written.
				u.Meldung(DialogResult.Yes);
				U.Klick(main, "MiID3Info_Click");
				u.KeineFehler();
				foreach (string name in new[] { "b.mp3", "c.mp3" }) {
					DataRow zm = zeile(u, name);
					Assert.Equal(new object[] { "Sammlung", "2010" }, new[] { zm["Albumtitel"], zm["Jahr"] });
				}
				// The tag is read back from disk with a separate library, so the check does not
				// rest on MP3Fader's own reader.
				Apex.Mpeg.ID3Tag tag = tagVon(b);
				Assert.Equal(new[] { "Sammlung", "2010" }, new[] { feld(tag.Album), feld(tag.Year) });
				Assert.Equal("Sammlung", feld(tagVon(c).Album));

				// ein Titel: Doppelklick
				zeige(main, main.TvFolders.Nodes[0]);
				waehle(main, "a.mp3");
				string gelesen = null;
				// The form opens with the tag's title, artist and genre name.
				u.Formular<FrmID3>(f => {
					gelesen = f.TbTitel.Text + "|" + f.TbInterpret.Text + "|" + f.CbGenre.Text;
					f.TbTitel.Text = "Neuer Titel";
					f.TbInterpret.Text = "Neuer Interpret";
					f.CbGenre.Text = "Jazz";
					ok(f);
				});
				u.Meldung(DialogResult.Yes);
				U.Klick(main, "LvFiles_DoubleClick");
				u.KeineFehler();
				Assert.Equal("Testtitel|Testinterpret|Rock", gelesen);
				DataRow z = zeile(u, "a.mp3");
				Assert.Equal(new object[] { "Neuer Titel", "Neuer Interpret", "Jazz" }, new[] { z["Titel"], z["Interpret"], z["Genre"] });
				tag = tagVon(a);
				Assert.Equal(new[] { "Neuer Titel", "Neuer Interpret", "Testalbum", "Jazz" }, new[] { feld(tag.Title), feld(tag.Author), feld(tag.Album), tag.Genre });
				// The new genre gets its own node with one title.
				Assert.Contains("Jazz (1)", texte(main.TvFolders.Nodes[0]));

				// CD-Titel: nur lesbare Ansicht aus CDTitel
				zeige(main, knoten(main.TvFolders.Nodes[1], "Rock"));
				waehle(main, "x.mp3");
				string cdAnsicht = null;
				// The CD view only shows values; its text boxes are read and the form is closed
				// with OK.
				u.Formular<FrmCDID3>(f => {
					cdAnsicht = string.Join("|", new[] { "TbTitel", "TbInterpret", "TbGenre", "TbCDName", "TbDauer" }.Select(n => ((TextBox)U.Feld(f, n)).Text));
					f.DialogResult = DialogResult.OK;
				});
				U.Klick(main, "LvFiles_DoubleClick");
				u.KeineFehler();
				Assert.Equal("Testtitel|Testinterpret|Rock|MeineCD|00:00:02", cdAnsicht);
			}
		}

		[Fact]
		public void InterpretTitelAusDateinameUndDateinameAusInterpretTitel()
		{
			using (U u = new U()) {
				// The names mix case and underscores on purpose: recognition turns underscores
				// into spaces and capitalises only the first letter, so "the_BEATLES" becomes "The
				// beatles".
				string eins = u.Mp3(Ton, "the_BEATLES - let_IT_be.mp3");
				string zwei = u.Mp3(Ton, "Yellow_submarine - the_beatles.mp3");
				string x = u.Mp3(Ton, "X - Zwei.mp3"), y = u.Mp3(Ton, "Y - Drei.mp3");
				FrmMain main = starte(u, u.Musik);
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));

				// Reihenfolge Interpret - Titel (Voreinstellung IT)
				waehle(main, "the_BEATLES - let_IT_be.mp3");
				U.Klick(main, "MiInterTitAusName_Click");
				u.KeineFehler();
				DataRow z = zeile(u, "the_BEATLES - let_IT_be.mp3");
				// With the default order IT, the part before " - " is the artist and the part
				// after it the title; both go into the row and the tag.
				Assert.Equal(new object[] { "The beatles", "Let it be" }, new[] { z["Interpret"], z["Titel"] });
				Assert.Equal(new[] { "The beatles", "Let it be" }, new[] { feld(tagVon(eins).Author), feld(tagVon(eins).Title) });

				// Interpret aus einem Zeichen: nur der Titel, in Zeile und Tag dieser Datei; im Menü und im FrmID3
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, "X - Zwei.mp3");
				// With a one-letter artist the title is still taken, while the artist stays
				// "Testinterpret".
				U.Klick(main, "MiInterTitAusName_Click");
				// The node is selected again before each choice so the list holds the current
				// rows.
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, "Y - Drei.mp3");
				// The recognition button is clicked through BeginInvoke, so it runs once FrmID3 is
				// showing.
				u.Formular<FrmID3>(f => f.BeginInvoke((Action)delegate { U.Klick(f, "PbIntTitErkennung_Click"); }));
				U.Klick(main, "LvFiles_DoubleClick");
				u.KeineFehler();
				Assert.Equal(new[] { "Zwei", "Testinterpret", "Drei", "Testinterpret" }, new[] { feld(tagVon(x).Title), feld(tagVon(x).Author), feld(tagVon(y).Title), feld(tagVon(y).Author) });
				Assert.Equal(new object[] { "Zwei", "Drei" }, new[] { zeile(u, "X - Zwei.mp3")["Titel"], zeile(u, "Y - Drei.mp3")["Titel"] });

				// Titel - Interpret, eingestellt im Optionen-Dialog
				u.Formular<FrmErkennungsoptionen>(f => {
					((RadioButton)U.Feld(f, "RbTI")).Checked = true;
					f.DialogResult = DialogResult.OK;
				});
				// Choosing RbTI stores the order "TI" in the settings.
				U.Klick(main, "MiErkennungsoptionen_Click");
				Assert.Equal("TI", u.Einstellung("ErkReihenfolge"));
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, "Yellow_submarine - the_beatles.mp3");
				U.Klick(main, "MiInterTitAusName_Click");
				u.KeineFehler();
				z = zeile(u, "Yellow_submarine - the_beatles.mp3");
				// With TI the first part is the title: "Yellow_submarine" becomes "Yellow
				// submarine" and "the_beatles" becomes the artist "The beatles".
				Assert.Equal(new object[] { "The beatles", "Yellow submarine" }, new[] { z["Interpret"], z["Titel"] });
				Assert.Equal(new[] { "The beatles", "Yellow submarine" }, new[] { feld(tagVon(zwei).Author), feld(tagVon(zwei).Title) });

				// Dateiname aus Interpret/Titel: Datei und Zeile heißen neu, der Titel bleibt in der Liste
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, "the_BEATLES - let_IT_be.mp3");
				// The new name is artist, " - ", title and ".mp3", taken from the row; the old
				// file is gone and Pfad points to the new one.
				U.Klick(main, "MiDateinameAusInterTitel_Click");
				u.KeineFehler();
				Assert.False(File.Exists(eins));
				Assert.True(File.Exists(Path.Combine(u.Musik, "The beatles - Let it be.mp3")));
				Assert.True(File.Exists((string)zeile(u, "The beatles - Let it be.mp3")["Pfad"]));
				Assert.Contains("The beatles - Let it be.mp3", namen(main));
			}
		}

		[Fact]
		public void TitelLoeschen()
		{
			using (U u = new U()) {
				string a = u.Mp3(Ton, "a.mp3");
				string e = u.Mp3(Ton, "e.mp3");
				u.Mp3(Ton, "f.mp3");
				// im Unterordner: Ambient folgt im Baum auf Rock
				u.Mp3(Stille, "Sub/b.mp3");
				FrmMain main = starte(u, u.Musik);
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				// Two of the three Rock titles are deleted from disk and from Titel, and f.mp3 and
				// Sub/b.mp3 remain.
				waehle(main, "a.mp3", "e.mp3");
				U.Klick(main, "MiDelete_Click");
				u.KeineFehler();
				Assert.False(File.Exists(a));
				Assert.False(File.Exists(e));
				Assert.Equal(0, u.Abfrage("SELECT * FROM Titel WHERE Name='a.mp3' OR Name='e.mp3'").Count);
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
				// die Liste zeigt danach wieder das Genre
				Assert.Equal(new[] { "f.mp3" }, namen(main));
				Assert.Contains("Rock (1)", texte(main.TvFolders.Nodes[0]));
			}
		}

		#endregion

		#region Regeln

		// Name, Titel und Genre mit " und ' gehen durch die eigenen Abfragen: einlesen, blättern,
		// Tags ändern, wieder einlesen, löschen.
		[Fact]
		public void Regel_AnfuehrungszeichenUndApostrophUeberstehenEinlesenBlaetternTags()
		{
			using (U u = new U()) {
				// The name holds both ' and ", and so does the genre, so every query built from
				// them has to escape both kinds of quote.
				const string name = "Don't say \"no\".mp3";
				const string titel = "Don't say \"no\"";
				const string genre = "Rock 'n' \"Roll\"";
				string pfad = u.Mp3(Ton, name);
				u.Mp3(Stille, "b.mp3");
				FrmMain main = starte(u, u.Musik);
				// Pfad comes back exactly as written, quotes included.
				Assert.Equal(pfad, zeile(u, name)["Pfad"]);

				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, name);
				u.Formular<FrmID3>(f => {
					f.TbTitel.Text = titel;
					f.CbGenre.Text = genre;
					ok(f);
				});
				u.Meldung(DialogResult.Yes);
				U.Klick(main, "LvFiles_DoubleClick");
				u.KeineFehler();
				DataRow z = zeile(u, name);
				Assert.Equal(new object[] { titel, genre }, new[] { z["Titel"], z["Genre"] });
				Assert.Equal(titel, feld(tagVon(pfad).Title));

				// The free genre name gets a node of its own before the tags are read again.
				zeige(main, knoten(main.TvFolders.Nodes[0], genre));
				Assert.Equal(genre + " (1)", main.TvFolders.SelectedNode.Text);
				Assert.Equal(new[] { name }, namen(main));
				Assert.Equal(titel, main.LvFiles.Items[0].SubItems[3].Text);

				// neu einlesen: der Titel kommt aus dem Tag, der freie Genrename wurde dort "Other"
				leiste(main, "toolBar2", 1);
				u.KeineFehler();
				z = zeile(u, name);
				Assert.Equal(new object[] { titel, "Other" }, new[] { z["Titel"], z["Genre"] });

				// und löschen (Abfragen nach Name und Pfad)
				zeige(main, knoten(main.TvFolders.Nodes[0], "Other"));
				waehle(main, name);
				U.Klick(main, "MiDelete_Click");
				u.KeineFehler();
				Assert.False(File.Exists(pfad));
				Assert.Equal(0, u.Abfrage("SELECT * FROM Titel WHERE Titel LIKE 'Don%'").Count);
			}
		}

		[Fact]
		public void Regel_AktualisierenLeertWasEsErsetzt()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				string b = u.Mp3(Stille, "b.mp3");
				FrmMain main = starte(u, u.Musik);
				Assert.Contains("Ambient (1)", texte(main.TvFolders.Nodes[0]));
				// Deleting b.mp3 removes the only Ambient title, so refresh has to drop its row,
				// its genre row and its node.
				File.Delete(b);
				leiste(main, "toolBar2", 1);
				u.KeineFehler();
				Assert.Equal(new[] { "a.mp3" }, u.Abfrage("SELECT Name FROM Titel").Cast<DataRow>().Select(r => (string)r[0]));
				// Genres is rebuilt from the titles now present, plus Ohne Genre.
				Assert.Equal(new[] { "Ohne Genre", "Rock" }, u.Abfrage("SELECT Name FROM Genres").Cast<DataRow>().Select(r => (string)r[0]));
				Assert.Equal(new[] { "Ohne Genre (0)", "Rock (1)" }, texte(main.TvFolders.Nodes[0]));
			}
		}

		// Ohne Trennzeichen (oder mit ihm an Stelle 0/1) bricht die Erkennung mit einer Meldung ab.
		[Theory]
		[InlineData("ohne Trenner.mp3")]
		[InlineData("x-y.mp3")]
		public void Regel_DateinameOhneTrennzeichen(string name)
		{
			using (U u = new U()) {
				string pfad = u.Mp3(Ton, name);
				FrmMain main = starte(u, u.Musik);
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				waehle(main, name);
				List<string> meldungen = new List<string>();
				u.Meldung(DialogResult.OK, meldungen);
				U.Klick(main, "MiInterTitAusName_Click");
				u.KeineFehler();
				Assert.StartsWith("Das Trennzeichen \"-\" ist in einem der markierten Dateinamen nicht vorhanden!", meldungen[0]);
				DataRow z = zeile(u, name);
				// Recognition stops before writing anything, so row and tag keep the original
				// artist and title.
				Assert.Equal(new object[] { "Testinterpret", "Testtitel" }, new[] { z["Interpret"], z["Titel"] });
				Assert.Equal("Testinterpret", feld(tagVon(pfad).Author));
			}
		}

		[Fact]
		public void Regel_TitelOhneDateiFliegtAusDerListe()
		{
			using (U u = new U()) {
				string a = u.Mp3(Ton, "a.mp3");
				u.Mp3(Ton, "e.mp3");
				FrmMain main = starte(u, u.Musik);
				// The file vanishes after the start, so the database still holds its row until the
				// genre is shown.
				File.Delete(a);
				zeige(main, knoten(main.TvFolders.Nodes[0], "Rock"));
				u.KeineFehler();
				Assert.DoesNotContain("a.mp3", namen(main));
				Assert.Contains("e.mp3", namen(main));
				// Showing the list removes the row of the missing file and lowers the Rock count
				// from 2 to 1.
				Assert.Equal(0, u.Abfrage("SELECT * FROM Titel WHERE Name='a.mp3'").Count);
				Assert.Contains("Rock (1)", texte(main.TvFolders.Nodes[0]));
			}
		}

		// Dieselbe CD zweimal: keine doppelten Titel; eine zweite CD lässt den Namen der ersten;
		// ohne CD im Laufwerk meldet getCDName den Fehler; Nein beim Löschen lässt das Archiv.
		[Fact]
		public void Regel_CDArchiv_KeineDoppeltenNamenBleibenLeeresLaufwerkNeinLoeschtNicht()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				FrmMain main = starte(u, u.Musik);
				string cd1 = cdOrdner(u, "CD1", Ton);
				cdEinlesen(u, main, cd1);
				// Reading the same CD twice leaves one row, not two.
				cdEinlesen(u, main, cd1);
				Assert.Equal(1, u.Abfrage("SELECT * FROM CDTitel").Count);

				cdEinlesen(u, main, cdOrdner(u, "CD2", Ton, Stille));
				u.KeineFehler();
				// CD2 adds two rows, and CD1's row keeps its name.
				Assert.Equal(new[] { "CD1", "CD2", "CD2" }, u.Abfrage("SELECT CDName FROM CDTitel ORDER BY CDName").Cast<DataRow>().Select(r => (string)r[0]));

				string cd3 = cdOrdner(u, "CD3", Ton);
				// Clearing the variable empties the drive, so the CD name cannot be read although
				// the folder is still chosen.
				Environment.SetEnvironmentVariable("MP3FADER_CD", null);
				List<string> meldungen = new List<string>();
				u.OrdnerWahl(cd3);
				u.Meldung(DialogResult.OK, meldungen);
				leiste(main, "toolBar3", 1);
				u.KeineFehler();
				Assert.StartsWith("CD-Name konnte nicht gelesen werden!", meldungen[0]);
				// Its title is still stored, with a null CDName.
				Assert.Equal(1, u.Abfrage("SELECT * FROM CDTitel WHERE CDName IS NULL").Count);
				Assert.Equal(2, u.Abfrage("SELECT * FROM CDTitel WHERE CDName='CD2'").Count);

				u.Meldung(DialogResult.No);
				leiste(main, "toolBar3", 2);
				u.KeineFehler();
				// No keeps all four rows: CD1, the two of CD2 and the unnamed one.
				Assert.Equal(4, u.Abfrage("SELECT * FROM CDTitel").Count);
				// There are three genre nodes: Ohne Genre, Rock and Ambient.
				Assert.Equal(3, main.TvFolders.Nodes[1].Nodes.Count);
			}
		}

		// Ohne Brennordner meldet es den fehlenden Ordner, bei einer Datei, die dort schon liegt,
		// deren Fehler; der CD-Hinweis fragt erneut, solange die CD fehlt.
		[Fact]
		public void Regel_Brennordner_OhneOrdnerSchonVorhandenCDFehltWeiter()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				FrmMain main = starte(u, u.Musik);
				string cd = cdOrdner(u, "MeineCD", Ton);
				cdEinlesen(u, main, cd);
				string brenn = Path.Combine(u.Ordner, "Brennen");
				Directory.CreateDirectory(brenn);

				zeige(main, main.TvFolders.Nodes[0]);
				waehle(main, "a.mp3");
				List<string> meldungen = new List<string>();
				u.Meldung(DialogResult.OK, meldungen);
				// Without a burn folder the click only shows a message and clears the selection.
				U.Klick(main, "MiInBrennordner_Click");
				Assert.Equal(0, main.LvFiles.SelectedItems.Count);

				// The field is set directly, skipping the folder dialog.
				main.brennordner = brenn;
				waehle(main, "a.mp3");
				U.Klick(main, "MiInBrennordner_Click");
				Assert.True(File.Exists(Path.Combine(brenn, "a.mp3")));
				waehle(main, "a.mp3");
				u.Meldung(DialogResult.OK, meldungen);
				// Copying a file that already exists at the target shows an error that names the
				// target path; it is the second collected message.
				U.Klick(main, "MiInBrennordner_Click");
				Assert.Equal("Es wurde kein Brennordner festgelegt!", meldungen[0]);
				Assert.Contains(Path.Combine(brenn, "a.mp3"), meldungen[1]);

				Directory.Move(cd, cd + "-heraus");
				zeige(main, main.TvFolders.Nodes[1]);
				waehle(main, "x.mp3");
				bool nochmal = false;
				u.Formular<FrmCDHinweis>(f => {
					U.Klick(f, "BtnOK_Click");
					// After OK with the CD still missing, the not-found label shows and the form
					// stays open; Cancel then closes it without copying.
					nochmal = ((Label)U.Feld(f, "LblNichtGefunden")).Visible && f.Visible;
					f.DialogResult = DialogResult.Cancel;
				});
				U.Klick(main, "MiInBrennordner_Click");
				u.KeineFehler();
				Assert.True(nochmal);
				Assert.False(File.Exists(Path.Combine(brenn, "x.mp3")));
			}
		}

		// Titel des CD-Archivs werden nicht geändert, umbenannt oder gelöscht; mehrere zeigt
		// FrmID3 nicht.
		[Fact]
		public void Regel_CDTitelBleibenUnveraendert()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				FrmMain main = starte(u, u.Musik);
				// Both CD titles are copies of Ton, so both land under Rock.
				string cd = cdOrdner(u, "MeineCD", Ton, Ton);
				cdEinlesen(u, main, cd);
				zeige(main, knoten(main.TvFolders.Nodes[1], "Rock"));

				List<string> meldungen = new List<string>();
				// Each handler gets its own OK answer, and all four act on the same two archive
				// titles.
				foreach (string handler in new[] { "MiID3Info_Click", "MiInterTitAusName_Click", "MiDateinameAusInterTitel_Click", "MiDelete_Click" }) {
					waehle(main, "x.mp3", "y.mp3");
					u.Meldung(DialogResult.OK, meldungen);
					U.Klick(main, handler);
				}
				u.KeineFehler();
				// For the ID3 info, the message about several titles comes first; recognition and
				// renaming both give the same archive message, and delete gives its own.
				Assert.StartsWith("Die Dateiinformationen können gleichzeitig von mehreren Titeln", meldungen[0]);
				Assert.StartsWith("Dateiinformationen können von Titeln\naus dem CD-Archiv leider nicht geändert werden!", meldungen[1]);
				Assert.Equal(meldungen[1], meldungen[2]);
				Assert.Equal("Dateien vom CD-Archiv können nicht gelöscht werden!", meldungen[3]);
				Assert.True(File.Exists(Path.Combine(cd, "x.mp3")));
				Assert.Equal(2, u.Abfrage("SELECT * FROM CDTitel").Count);
				// The archive row keeps the title from the tag.
				Assert.Equal("Testtitel", u.Abfrage("SELECT Titel FROM CDTitel WHERE Name='x.mp3'")[0][0]);
			}
		}

		// Mehrere Titel: ein leeres Feld behält den Wert jedes einzelnen Titels (Titel, Interpret,
		// Genre), in der Zeile und im Tag.
		[Fact]
		public void Regel_MehrereTitel_LeereFelderBehaltenWerteJedesTitels()
		{
			using (U u = new U()) {
				u.Mp3(Ton, "a.mp3");
				string b = u.Mp3(Stille, "b.mp3");
				FrmMain main = starte(u, u.Musik);
				zeige(main, main.TvFolders.Nodes[0]);
				waehle(main, "a.mp3", "b.mp3");
				u.Formular<FrmID3>(f => {
					f.TbAlbumtitel.Text = "Sammlung";
					ok(f);
				});
				u.Meldung(DialogResult.Yes);
				U.Klick(main, "MiID3Info_Click");
				u.KeineFehler();
				DataRow za = zeile(u, "a.mp3"), zb = zeile(u, "b.mp3");
				// Only the album changes: a keeps Testinterpret and Rock, b keeps Niemand and
				// Ambient, rather than sharing one value.
				Assert.Equal(new object[] { "Testinterpret", "Rock", "Sammlung" }, new[] { za["Interpret"], za["Genre"], za["Albumtitel"] });
				Assert.Equal(new object[] { "Niemand", "Ambient", "Sammlung" }, new[] { zb["Interpret"], zb["Genre"], zb["Albumtitel"] });
				Apex.Mpeg.ID3Tag tag = tagVon(b);
				// b's tag on disk also keeps its title, artist and genre.
				Assert.Equal(new[] { "Stille", "Niemand", "Ambient" }, new[] { feld(tag.Title), feld(tag.Author), tag.Genre });
			}
		}

		// Eine Zeile, die die Datenbank abweist, wird gemeldet; die Titel nach ihr im selben Ordner
		// (Musikordner und CD) kommen trotzdem hinein.
		[Fact]
		public void Regel_AbgewiesenerTitelHaeltDieUebrigenNichtAuf()
		{
			using (U u = new U()) {
				// beim Start ist der Musikordner noch leer
				FrmMain main = starte(u, u.Musik);
				u.Mp3(Ton, "a.mp3");
				u.Mp3(Stille, "b.mp3");
				u.Mp3(Ton, "c.mp3");
				string cd = cdOrdner(u, "MeineCD", Ton, Stille);
				File.Copy(Path.Combine(cd, "x.mp3"), Path.Combine(cd, "z.mp3"));
				// abgewiesen wird die Datei, die der Ordner zuerst liefert
				string erste = weiseAb(u, "Titel", u.Musik), ersteCD = weiseAb(u, "CDTitel", cd);
				u.OrdnerWahl(u.Musik);
				U.Klick(main, "MiMusikordner_Click");
				cdEinlesen(u, main, cd);
				// die Meldungen (je eine) beantwortet die Umgebung als unerwartete
				Assert.Equal(2, u.Unerwartet.Count);
				Assert.Contains(erste + "\n\n", u.Unerwartet[0]);
				Assert.Contains(ersteCD + "\n\n", u.Unerwartet[1]);
				// Two of the three music files and two of the three CD files are stored.
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Equal(2, u.Abfrage("SELECT * FROM CDTitel").Count);
			}
		}

		// Späterer Start ohne Musikordner, dann ohne Titel: der Baum zeichnet danach neu, CD
		// einlesen und Aktualisieren gehen ohne Fehler.
		[Fact]
		public void Regel_StartOhneMusikordnerUndOhneTitel()
		{
			// Settings for a later start: no welcome form, no reading at start, and a music folder
			// path that does not exist.
			using (U u = new U("ShowWillkommen", "n", "LoadMOrd", "n", "Musikordner", "/fehlt")) {
				List<string> meldungen = new List<string>();
				u.Meldung(DialogResult.OK, meldungen);
				u.Formular<FrmDemoHinweis>(f => f.DialogResult = DialogResult.OK);
				FrmMain main = u.Starte();
				// The cursor is back to Default after the failed start.
				Assert.Equal(Cursors.Default, Cursor.Current);
				u.OrdnerWahl(u.Musik);
				U.Klick(main, "MiMusikordner_Click");
				u.KeineFehler();
				Assert.StartsWith("Musikordner konnte nicht gefunden werden!", meldungen[0]);
				// After a folder is chosen the first genre node is visible, so the tree was built
				// again.
				Assert.True(main.TvFolders.Nodes[0].Nodes[0].IsVisible);
				main.Dispose();

				u.Formular<FrmDemoHinweis>(f => f.DialogResult = DialogResult.OK);
				// The second start uses the stored folder, which had no files when it was chosen,
				// so the root has no genre nodes.
				main = u.Starte();
				u.KeineFehler();
				Assert.Equal(0, main.TvFolders.Nodes[0].Nodes.Count);
				cdEinlesen(u, main, cdOrdner(u, "MeineCD", Ton));
				u.KeineFehler();
				Assert.Equal("CD-Archiv (1)", main.TvFolders.Nodes[1].Text);
				u.Mp3(Ton, "a.mp3");
				leiste(main, "toolBar2", 1);
				u.KeineFehler();
				Assert.Contains("Rock (1)", texte(main.TvFolders.Nodes[0]));
				// Refresh does not switch reading at start back on.
				Assert.Equal("n", u.Einstellung("LoadMOrd"));
			}
		}

		#endregion

		#region Hilfen

		/// <summary>Die Datenbank weist die erste Datei von ordner in tabelle ab (wie Jet einen ungültigen Wert); gibt ihren Namen.</summary>
		static string weiseAb(U u, string tabelle, string ordner)
		{
			// GetFiles returns files in no guaranteed order, so the rejected name is read here
			// rather than assumed.
			string name = new DirectoryInfo(ordner).GetFiles()[0].Name;
			// The trigger name includes the table, so one trigger per table can exist side by
			// side; RAISE(ABORT) fails only the insert of that name.
			u.Db.ExecuteNonQuery("CREATE TRIGGER abweisen" + tabelle + " BEFORE INSERT ON " + tabelle + " WHEN NEW.Name='" + name + "' BEGIN SELECT RAISE(ABORT, 'abgewiesen'); END");
			return name;
		}

		/// <summary>Späterer Start mit musikordner, der beim Start eingelesen wird (LoadMOrd y); Demo-Hinweis mit OK.</summary>
		static FrmMain starte(U u, string musikordner)
		{
			return u.StarteMitMusikordner(musikordner);
		}

		/// <summary>Eine "CD": Ordner name mit x.mp3 und Teil2/y.mp3 (so viele, wie Daten gegeben sind).</summary>
		static string cdOrdner(U u, string name, params string[] daten)
		{
			string cd = Path.Combine(u.Ordner, name);
			// Data file i goes to ziele[i]: the first to x.mp3 at the CD root, the second to
			// Teil2/y.mp3; more than two data files would run past the array.
			string[] ziele = { "x.mp3", Path.Combine("Teil2", "y.mp3") };
			for (int i = 0; i < daten.Length; i++) {
				string ziel = Path.Combine(cd, ziele[i]);
				Directory.CreateDirectory(Path.GetDirectoryName(ziel));
				File.Copy(Path.Combine(U.Ausgabe, "Data", daten[i]), ziel);
			}
			return cd;
		}

		/// <summary>Legt die CD ein und liest sie über die Symbolleiste ins CD-Archiv.</summary>
		static void cdEinlesen(U u, FrmMain main, string cd)
		{
			// The variable makes the CD drive see this folder as the inserted CD; the folder
			// choice is answered with the same path before toolBar3 button 1 reads it.
			Environment.SetEnvironmentVariable("MP3FADER_CD", cd);
			u.OrdnerWahl(cd);
			leiste(main, "toolBar3", 1);
		}

		static void leiste(FrmMain main, string name, int knopf)
		{
			ToolBar leiste = (ToolBar)U.Feld(main, name);
			// Calls the handler named "<toolbar>_ButtonClick" with the button at index knopf, as a
			// real click passes it.
			U.Rufe(main, name + "_ButtonClick", leiste, new ToolBarButtonClickEventArgs(leiste.Buttons[knopf]));
		}

		/// <summary>Wählt den Knoten im Baum (BeforeSelect füllt die Liste).</summary>
		static void zeige(FrmMain main, TreeNode knoten)
		{
			// Clearing first makes selecting the node that is already selected a real change, so
			// the list is filled again.
			main.TvFolders.SelectedNode = null;
			main.TvFolders.SelectedNode = knoten;
			U.Pumpe(20);
		}

		static TreeNode knoten(TreeNode wurzel, string genre)
		{
			// Matching on the genre plus " (" ignores the count and keeps "Rock" from matching a
			// node such as "Rock 'n' ...".
			foreach (TreeNode k in wurzel.Nodes)
				if (k.Text.StartsWith(genre + " ("))
					return k;
			throw new Exception("kein Knoten " + genre + " in " + string.Join(", ", texte(wurzel)));
		}

		/// <summary>Markiert die Einträge der Liste mit diesen Namen, der erste hat den Fokus.</summary>
		static void waehle(FrmMain main, params string[] namen)
		{
			// Every item with a matching name is selected; the final assert fails if a name is
			// missing or appears more than once.
			main.LvFiles.SelectedItems.Clear();
			foreach (string name in namen)
				foreach (ListViewItem item in main.LvFiles.Items)
					if (item.Text == name)
						item.Selected = true;
			foreach (ListViewItem item in main.LvFiles.Items)
				if (item.Text == namen[0])
					main.LvFiles.FocusedItem = item;
			Assert.Equal(namen.Length, main.LvFiles.SelectedItems.Count);
		}

		/// <summary>
		/// OK im FrmID3 wie ein Klick: Handler, dann schließt der Knopf das Fenster. Läuft nach der
		/// Antwort (BeginInvoke), denn während seines Ticks beantwortet der Zeitgeber keine
		/// weitere Meldung (die Frage "Übernehmen?").
		/// </summary>
		static void ok(Form f)
		{
			f.BeginInvoke((Action)delegate {
				U.Klick(f, "BtnOk_Click");
				f.DialogResult = DialogResult.OK;
			});
		}

		static DataRow zeile(U u, string name)
		{
			// Doubling ' lets names like "Don't say ..." be looked up, and exactly one row is
			// required.
			DataRowCollection z = u.Abfrage("SELECT * FROM Titel WHERE Name='" + name.Replace("'", "''") + "'");
			Assert.Equal(1, z.Count);
			return z[0];
		}

		static Apex.Mpeg.ID3Tag tagVon(string pfad)
		{
			return new Apex.Mpeg.MpegAudioFile(pfad).ID3Tag;
		}

		static string feld(string s)
		{
			// ID3v1 fields have a fixed width and are padded; trailing NUL and space characters
			// are cut, and null stays null.
			return s == null ? null : s.TrimEnd('\0', ' ');
		}

		static string[] texte(TreeNode knoten)
		{
			List<string> t = new List<string>();
			foreach (TreeNode k in knoten.Nodes)
				t.Add(k.Text);
			return t.ToArray();
		}

		/// <summary>Die Texte in der Reihenfolge von reihenfolge (die Reihenfolge der Genres hängt von der Ordnerliste ab).</summary>
		static string[] sortiert(string[] texte, params string[] reihenfolge)
		{
			List<string> t = new List<string>(texte);
			// Sorts by position in reihenfolge; a text that is not listed gets index -1 and moves
			// to the front.
			t.Sort((x, y) => Array.IndexOf(reihenfolge, x).CompareTo(Array.IndexOf(reihenfolge, y)));
			return t.ToArray();
		}

		static string[] namen(FrmMain main)
		{
			List<string> t = new List<string>();
			foreach (ListViewItem item in main.LvFiles.Items)
				t.Add(item.Text);
			return t.ToArray();
		}

		static string[] subTexte(ListViewItem item)
		{
			List<string> t = new List<string>();
			foreach (ListViewItem.ListViewSubItem s in item.SubItems)
				t.Add(s.Text);
			return t.ToArray();
		}

		#endregion
	}
}
