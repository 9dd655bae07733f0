/*
 * Exercises the settings dialogs, the music-folder correction and saving and loading the database
 * backup by driving FrmMain through its private click handlers. Each test first builds a music
 * folder with two tagged files and runs a first start. It then registers handlers for the dialogs
 * it expects before triggering the menu item that opens them. Finally it checks the stored
 * settings, the database rows and the tree nodes. Values read inside the handlers go into arrays
 * or locals that are asserted only after the click has returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using U = MP3Fader.Tests.Umgebung;

namespace MP3Fader.Tests
{
	// Einstellungen (FrmEinstellungen, FrmErkennungsoptionen, Musikordner korrigieren);
	// Datenbank speichern und laden.
	public class EinstellungenTests
	{
		[Fact]
		public void Einstellungen()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				// The array lets the dialog handler hand back the loaded checkbox states to the
				// test method.
				bool[] geladen = new bool[2];
				u.Formular<FrmEinstellungen>(f => {
					geladen[0] = Box(f, "CbShowWillkommen").Checked;
					geladen[1] = Box(f, "CbLoadMOrd").Checked;
					Box(f, "CbShowWillkommen").Checked = true;
					Knopf(f, "BtnOK").PerformClick();
				});
				U.Klick(main, "MiEinstellungen_Click");
				// After a fresh first start both options load unchecked; only ShowWillkommen is
				// changed, so LoadMOrd must stay stored as "n".
				Assert.Equal(new[] { false, false }, geladen);
				Assert.Equal("y", u.Einstellung("ShowWillkommen"));
				Assert.Equal("n", u.Einstellung("LoadMOrd"));

				u.Formular<FrmErkennungsoptionen>(f => {
					((TextBox)U.Feld(f, "TbTrennzeichen")).Text = "_";
					((RadioButton)U.Feld(f, "RbTI")).Checked = true;
					Knopf(f, "BtnOK").PerformClick();
				});
				U.Klick(main, "MiErkennungsoptionen_Click");
				Assert.Equal("_", u.Einstellung("Trennzeichen"));
				Assert.Equal("TI", u.Einstellung("ErkReihenfolge"));

				// ein Titel auch in einem eigenen Ordner; dann wird der Musikordner verschoben
				u.Db.ExecuteNonQuery("INSERT INTO OwnTitel SELECT Name, Pfad, 'Party', einfuegeDatum, Titel, Interpret, Albumtitel, Jahr, Samplerate, Bitrate, KanalModus, Dauer, Kommentar, FSize FROM Titel WHERE Name='a.mp3'");
				string neu = Path.Combine(u.Ordner, "Verschoben");
				// Moving the whole folder makes every stored path stale before the correction
				// dialog runs.
				Directory.Move(u.Musik, neu);
				int hoehe = 0;
				// der Ordnerdialog öffnet sich aus dem Formular heraus: erst nach dieser Antwort klicken
				u.Formular<FrmCorrectMusikordner>(f => f.BeginInvoke(new MethodInvoker(delegate {
					// The height is read inside the delayed delegate, so a nonzero value also
					// shows that the delegate actually ran.
					hoehe = Knopf(f, "BtnDurchsuchen").Height;
					U.Klick(f, "BtnDurchsuchen_Click");
					Knopf(f, "BtnOK").PerformClick();
				})));
				// The folder choice is prepared before the click, because the browse button asks
				// for it while the correction dialog is open.
				u.OrdnerWahl(neu);
				U.Klick(main, "BtnCorrectMusikord_Click");

				u.KeineFehler();
				Assert.Equal(24, hoehe);
				Assert.Equal(neu, u.Einstellung("Musikordner"));
				Assert.Equal(neu, main.musikordner);
				Assert.Equal(neu, ((TextBox)U.Feld(main, "TbMusikordner")).Text);
				// The OwnTitel path now points into the new folder, e.g. Verschoben/a.mp3.
				Assert.Equal(Path.Combine(neu, "a.mp3"), u.Abfrage("SELECT Pfad FROM OwnTitel")[0][0]);

				// nach dem nächsten Start sind alle Titel noch da
				main.Dispose();
				// The first part of the test stored "y" for ShowWillkommen; resetting it to "n" in
				// the settings file keeps that dialog from coming up on restart.
				new XmlManager.XmlSettings("Einstellungen.xml").writeElementValue("ShowWillkommen", "n");
				u.Formular<FrmDemoHinweis>(f => f.DialogResult = DialogResult.OK);
				main = u.Starte();
				// Selecting the first genre fills LvFiles, whose two items show that the titles
				// survived the restart.
				main.TvFolders.SelectedNode = main.TvFolders.Nodes[0];
				u.KeineFehler();
				Assert.Equal(2, main.LvFiles.Items.Count);
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
			}
		}

		[Fact]
		public void DatenbankSpeichernUndLaden()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				// ein Titel im CD-Archiv, wie nach dem Einlesen einer CD
				u.Db.ExecuteNonQuery("INSERT INTO CDTitel VALUES('cd1.mp3', '/cdrom/cd1.mp3', 'Jazz', '', 'CD-Lied', 'Jemand', '', '', 44100, 128, 'Joint Stereo', '00:02', 'Sampler', '33', '')");
				string sicherung = Path.Combine(u.Ordner, "sicherung.mdb");
				// The target path is chosen before the menu click that asks for it.
				u.DateiWahl(sicherung);
				U.Klick(main, "MiSaveDB_Click");
				Assert.True(File.Exists(sicherung));

				// das gewählte (letzte) Genre und das CD-Archiv verschwinden aus der Datenbank beim Programm:
				// das erste Genre wird gewählt; dann wird die Sicherung geladen
				TreeNode letztes = main.TvFolders.Nodes[0].LastNode;
				main.TvFolders.SelectedNode = letztes;
				// The genre name is cut from the node text at " (", e.g. "Rock (1)" gives "Rock",
				// and all titles of that genre are deleted.
				u.Db.ExecuteNonQuery("DELETE FROM Titel WHERE Genre = '" + letztes.Text.Substring(0, letztes.Text.IndexOf(" (")) + "'");
				u.Db.ExecuteNonQuery("DELETE FROM CDTitel");
				// Reloading without reading files rebuilds the tree from the changed database
				// alone.
				main.loadWithoutFileAccess();
				Assert.DoesNotContain(letztes.Text, Texte(main.TvFolders.Nodes[0]));
				// The selected genre has vanished, so the selection falls back to the first genre
				// node.
				Assert.Same(main.TvFolders.Nodes[0].Nodes[0], main.TvFolders.SelectedNode);
				Assert.Equal("CD-Archiv (0)", main.TvFolders.Nodes[1].Text);
				u.DateiWahl(sicherung);
				U.Klick(main, "MiloadDB_Click");

				u.KeineFehler();
				// Loading the backup brings back both titles and the CD title saved earlier.
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Equal("Musik (Musikordner) (2)", main.TvFolders.Nodes[0].Text);
				Assert.Contains("Rock (1)", Texte(main.TvFolders.Nodes[0]));
				Assert.Contains("Ambient (1)", Texte(main.TvFolders.Nodes[0]));
				Assert.Equal("CD-Archiv (1)", main.TvFolders.Nodes[1].Text);
				Assert.Contains("Jazz (1)", Texte(main.TvFolders.Nodes[1]));
			}
		}

		#region Regeln

		// Mit "Musikordner bei jedem Start neu einlesen" liest der nächste Start die Dateien neu ein.
		[Fact]
		public void LoadMOrd_NaechsterStartLiestDenMusikordnerNeu()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				u.Formular<FrmEinstellungen>(f => {
					Box(f, "CbLoadMOrd").Checked = true;
					Knopf(f, "BtnOK").PerformClick();
				});
				U.Klick(main, "MiEinstellungen_Click");
				main.Dispose();
				// The new file is added only after the program has closed, so the third row can
				// come only from re-reading at startup.
				u.Mp3("stille_64k_22k_mono.mp3", "Neu/c.mp3");

				u.Formular<FrmDemoHinweis>(f => f.DialogResult = DialogResult.OK);
				main = u.Starte();
				u.KeineFehler();
				Assert.Equal(3, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Equal("Musik (Musikordner) (3)", main.TvFolders.Nodes[0].Text);
			}
		}

		// Ein leeres Trennzeichen wird nicht gespeichert; die Reihenfolge Interpret - Titel schon.
		[Fact]
		public void Erkennungsoptionen_LeeresTrennzeichenBleibtUngespeichert()
		{
			// The setting pairs passed in preset the order to TI and the separator to "_", so the
			// dialog should open with RbTI checked.
			using (U u = new U("ErkReihenfolge", "TI", "Trennzeichen", "_")) {
				FrmMain main = Starte(u);
				bool[] geladen = new bool[1];
				u.Formular<FrmErkennungsoptionen>(f => {
					geladen[0] = ((RadioButton)U.Feld(f, "RbTI")).Checked;
					((TextBox)U.Feld(f, "TbTrennzeichen")).Text = "";
					((RadioButton)U.Feld(f, "RbIT")).Checked = true;
					Knopf(f, "BtnOK").PerformClick();
				});
				U.Klick(main, "MiErkennungsoptionen_Click");

				u.KeineFehler();
				Assert.True(geladen[0]);
				// The empty separator is dropped, so "_" remains, while the new order IT is
				// stored.
				Assert.Equal("_", u.Einstellung("Trennzeichen"));
				Assert.Equal("IT", u.Einstellung("ErkReihenfolge"));
			}
		}

		// Speichern über eine vorhandene Sicherung fragt nach und überschreibt sie.
		[Fact]
		public void DatenbankSpeichern_UeberschreibtVorhandeneSicherung()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				string sicherung = Path.Combine(u.Ordner, "sicherung.mdb");
				File.WriteAllText(sicherung, "alt");
				List<string> texte = new List<string>();
				// die Rückfrage zum Überschreiben kommt aus dem Dateidialog heraus
				u.Dann(f => {
					f.BeginInvoke(new MethodInvoker(delegate {
						// The dialog is reached through the form's private owner field, and the
						// save button is simulated through FileDialog's own handler.
						object dialog = U.Feld(f, "owner");
						((Control)U.Feld(dialog, "fileNameComboBox", typeof(FileDialog))).Text = sicherung;
						U.RufeIn(typeof(FileDialog), dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
					}));
					return true;
				});
				u.Meldung(DialogResult.OK, texte);
				U.Klick(main, "MiSaveDB_Click");

				u.KeineFehler();
				// Exactly one message is expected, namely the overwrite prompt, which is answered
				// with OK.
				Assert.Single(texte);
				// The byte-for-byte match with DBMP3.mdb shows that the file with the text "alt"
				// was replaced.
				Assert.Equal(File.ReadAllBytes(Path.Combine(U.ProgrammOrdner, "DBMP3.mdb")), File.ReadAllBytes(sicherung));
			}
		}

		#endregion

		/// <summary>Erster Start: Musikordner mit zwei Titeln (Rock, Ambient) wählen und einlesen.</summary>
		static FrmMain Starte(U u)
		{
			u.Mp3("ton_128k_44k_js_tag.mp3", "a.mp3");
			u.Mp3("stille_64k_22k_mono_tag.mp3", "b.mp3");
			return u.StarteErstmals();
		}

		static CheckBox Box(Form f, string name)
		{
			return (CheckBox)U.Feld(f, name);
		}

		static Button Knopf(Form f, string name)
		{
			return (Button)U.Feld(f, name);
		}

		static List<string> Texte(TreeNode knoten)
		{
			List<string> texte = new List<string>();
			// Only the direct child nodes are collected, not deeper levels.
			foreach (TreeNode k in knoten.Nodes)
				texte.Add(k.Text);
			return texte;
		}
	}
}
