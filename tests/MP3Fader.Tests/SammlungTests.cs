/*
 * End-to-end tests for the collection features of the main window: dragging titles onto genres and
 * onto the user's own folders, searching with the result menu, finding and deleting duplicates,
 * copying into the music folder, and statistics. Each test builds a fresh environment in a using
 * block and starts the main window over a music folder. It then drives event handlers and dialogs
 * by their names and checks the database rows, the ID3v1 tags, the files on disk and the tree node
 * texts. Each dialog answer is registered with Formular or Meldung before the click that opens the
 * dialog. The helpers keep no state of their own; each test works on its own environment object
 * and main window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using U = MP3Fader.Tests.Umgebung;

namespace MP3Fader.Tests
{
	// Titel auf ein Genre ziehen, Suche mit Ergebnismenü, Duplikate, in den Musikordner
	// kopieren, Statistik, eigene Ordner; danach die Regeln und Fehlerpfade, auf denen sie ruhen.
	public class SammlungTests
	{
		// Musikordner mit Rock/a.mp3 (Testtitel, Testinterpret) und Ambient b.mp3 (Stille, Niemand),
		// eingelesen beim Start (LoadMOrd = y).
		static FrmMain Starte(U u)
		{
			// The tagged sample files the title under Rock, and that genre is what gives the tree
			// its "Rock (1)" node. Later tests count on a.mp3 being the only title there.
			u.Mp3("ton_128k_44k_js_tag.mp3", "Rock/a.mp3");
			u.Mp3("stille_64k_22k_mono_tag.mp3", "b.mp3");
			// Reading the folder at start puts exactly these two rows into Titel. Row counts later
			// in the file, such as 2 or 5, are these two plus whatever each test adds.
			return u.StarteMitMusikordner(u.Musik);
		}

		/// <summary>
		/// Matches the exact node text, count suffix included, so callers must name the current
		/// count, for example "Rock (1)". Only direct children are searched.
		/// </summary>
		static TreeNode Knoten(TreeNode eltern, string text)
		{
			foreach (TreeNode k in eltern.Nodes)
				if (k.Text == text)
					return k;
			// A failed lookup names the missing text and its parent, so a wrong count in a test is
			// easy to spot.
			throw new ArgumentException(text + " fehlt unter " + eltern.Text);
		}

		// Ziehen wie LvFiles_ItemDrag: ListViewItem[] der markierten Zeilen, über dem Zielknoten losgelassen.
		static void Ziehe(FrmMain main, TreeView baum, TreeNode ziel, string prefix, params ListViewItem[] items)
		{
			// DragEventArgs carries screen coordinates. The target node's client-relative bounds
			// are shifted 2 pixels inward, so the point lies inside the node, and then converted
			// to screen coordinates.
			Point p = baum.PointToScreen(new Point(ziel.Bounds.X + 2, ziel.Bounds.Y + 2));
			// The data object wraps the ListViewItem array in the same form the list's drag source
			// produces. The key state is 0, and both the allowed effect and the current effect are
			// Copy.
			DragEventArgs e = new DragEventArgs(new DataObject(items), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy);
			// DragOver runs before DragDrop with the same arguments, as in a real drag, so any
			// target choice it makes is already in place when the drop is handled.
			U.Rufe(main, prefix + "_DragOver", baum, e);
			U.Rufe(main, prefix + "_DragDrop", baum, e);
		}

		/// <summary>
		/// Reads the ID3v1 block straight from the file on disk, independent of the database, so a
		/// test can check that a genre change also reached the tag.
		/// </summary>
		static byte TagGenre(string pfad)
		{
			mp3info.ID3v1 tag = new mp3info.ID3v1(pfad);
			tag.Read();
			return tag.GenreID;
		}

		/// <summary>
		/// Dragging a.mp3 from Rock onto Ambient must change the genre in the row, the genre byte
		/// in the tag and both node counts.
		/// </summary>
		[Fact]
		public void TitelAufGenreZiehen()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				// Selecting Rock first makes LvFiles list only a.mp3, so Items[0] is the title
				// that gets dragged.
				main.TvFolders.SelectedNode = Knoten(main.TvFolders.Nodes[0], "Rock (1)");
				Ziehe(main, main.TvFolders, Knoten(main.TvFolders.Nodes[0], "Ambient (1)"), "TvFolders", main.LvFiles.Items[0]);

				u.KeineFehler();
				Assert.Equal("Ambient", u.Abfrage("SELECT Genre FROM Titel WHERE Name='a.mp3'")[0][0]);
				// The path still ends in Rock/a.mp3: the drop changes the genre but does not move
				// the file. 26 is the genre byte that the tag holds for Ambient after the drop.
				Assert.Equal(26, TagGenre(Path.Combine(u.Musik, "Rock", "a.mp3")));
				// Ambient is the second child of the root. Before the drop it held only b.mp3; it
				// now counts 2.
				Assert.Equal("Ambient (2)", main.TvFolders.Nodes[0].Nodes[1].Text);
			}
		}

		/// <summary>
		/// Returns the first form of type T that is open and not disposed, or null. Callers rely on
		/// null to check that a form did not open.
		/// </summary>
		static T Offen<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && !f.IsDisposed)
					return (T)f;
			return null;
		}

		// Suchwort eingeben, Enter, Feld wählen, suchen: das offene Ergebnisfenster.
		static FrmSuchErgebnis Suche(FrmMain main, string wort, string feld)
		{
			((TextBox)U.Feld(main, "TbSuche")).Text = wort;
			// Enter in the search box opens the criteria form, and the form is still open when the
			// handler returns. For that reason it is looked up afterwards instead of being
			// answered in advance.
			U.Rufe(main, "TbSuche_KeyDown", null, new KeyEventArgs(Keys.Enter));
			// The radio button name is built as "Rb" plus the field, for example "Interpret"
			// becomes RbInterpret. A field without a matching button makes the cast fail.
			FrmSuchKriterium kriterium = Offen<FrmSuchKriterium>();
			((RadioButton)U.Feld(kriterium, "Rb" + feld)).Checked = true;
			U.Klick(kriterium, "BtnSuchen_Click");
			// This returns null if the search opened no result window.
			return Offen<FrmSuchErgebnis>();
		}

		static ListView Ergebnisse(FrmSuchErgebnis f)
		{
			return (ListView)U.Feld(f, "LvSuchErgebnis");
		}

		// markiert die Zeilen mit diesen Namen (die erste wird die fokussierte)
		static void Markiere(ListView lv, params string[] namen)
		{
			// The first pass sets the selection of every row, including clearing earlier ones. The
			// second pass gives focus to the first name only. The result menu uses the focused row
			// as the one it acts on, as the duplicate test below also relies on.
			foreach (ListViewItem it in lv.Items)
				it.Selected = Array.IndexOf(namen, it.Text) >= 0;
			foreach (ListViewItem it in lv.Items)
				if (it.Text == namen[0])
					it.Focused = true;
		}

		/// <summary>
		/// Runs through every entry of the search result menu on one result set: play, add to
		/// playlist, info, copy to the burn folder, and artist/title from the file name.
		/// </summary>
		[Fact]
		public void Suche_ErgebnisseUndMenue()
		{
			using (U u = new U()) {
				// The copy has the same tag as a.mp3, so an artist search for "Test" finds both.
				// The " - " in its name gives the artist/title recognition something to split.
				string band = u.Mp3("ton_128k_44k_js_tag.mp3", "Band - Lied.mp3");
				FrmMain main = Starte(u);
				FrmSuchErgebnis erg = Suche(main, "Test", "Interpret");
				ListView lv = Ergebnisse(erg);
				// Texte sorts ordinally, so "Band - Lied.mp3" ('B' = 0x42) comes before "a.mp3"
				// ('a' = 0x61).
				Assert.Equal(new[] { "Band - Lied.mp3", "a.mp3" }, Texte(lv));

				// abspielen: der Titel läuft im linken Deck
				Markiere(lv, "a.mp3");
				U.Klick(erg, "MiAbspielen_Click");
				// currPathL and audioFileL belong to the left deck. The playing state shows the
				// file was actually opened, not just selected.
				Assert.Equal(Path.Combine(u.Musik, "Rock", "a.mp3"), main.currPathL);
				Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running, main.audioFileL.State);
				// zur Playlist: a.mp3 steht schon drin, nur der zweite Titel kommt dazu
				Markiere(lv, "a.mp3", "Band - Lied.mp3");
				U.Klick(erg, "MiZuListeDazu_Click");
				// Playing a.mp3 already put it into the left playlist, so adding both rows appends
				// only the band title. The list holds 2 paths, not 3.
				Assert.Equal(new[] { Path.Combine(u.Musik, "Rock", "a.mp3"), band }, main.playListL);
				// The playlist view is filled after the list, so the test polls until it shows
				// both rows.
				Assert.True(U.Warte(() => main.LvPlaylistL.Items.Count == 2));

				// Info öffnet FrmID3 mit dem Titel; OK schreibt Tag und Zeile dieses Titels, auch wenn
				// im Hauptfenster kein oder ein anderer Titel den Fokus hat
				string info = null;
				Markiere(lv, "a.mp3");
				// The dialog's callback defers the OK click with BeginInvoke so it runs once the
				// modal dialog is showing. Setting DialogResult afterwards closes the dialog.
				u.Formular<FrmID3>(f => {
					info = ((TextBox)U.Feld(f, "TbName")).Text;
					f.TbAlbumtitel.Text = "Gefunden";
					f.BeginInvoke((Action)delegate {
						U.Klick(f, "BtnOk_Click");
						f.DialogResult = DialogResult.OK;
					});
				});
				// The Yes answer is registered before the click because saving the tag raises a
				// question while the dialog is open.
				u.Meldung(DialogResult.Yes);
				U.Klick(erg, "MiID3Info_Click");
				u.KeineFehler();
				Assert.Equal("a.mp3", info);
				// The album title reached the row of the searched title, even though the main
				// window's list has another title, or none, in focus.
				Assert.Equal("Gefunden", u.Abfrage("SELECT Albumtitel FROM Titel WHERE Name='a.mp3'")[0][0]);

				// in den Brennordner
				main.brennordner = Path.Combine(u.Ordner, "Brennen");
				Directory.CreateDirectory(main.brennordner);
				U.Klick(erg, "MiInBrennordner_Click");
				Assert.True(File.Exists(Path.Combine(main.brennordner, "a.mp3")));

				// Interpret/Titel aus dem Dateinamen
				Markiere(lv, "Band - Lied.mp3");
				// The file name is split at the dash: "Band - Lied.mp3" gives artist "Band" and
				// title "Lied". Both the row and the tag are written.
				U.Klick(erg, "MiInterTitAusName_Click");
				u.KeineFehler();
				Assert.Equal(new object[] { "Band", "Lied" }, u.Abfrage("SELECT Interpret, Titel FROM Titel WHERE Name='Band - Lied.mp3'")[0].ItemArray);
				mp3info.ID3v1 tag = new mp3info.ID3v1(band);
				tag.Read();
				// ID3v1 fields have a fixed length, so the values read back are trimmed before
				// comparing.
				Assert.Equal("Band", tag.Artist.Trim());
				Assert.Equal("Lied", tag.Title.Trim());
			}
		}

		/// <summary>
		/// Sorted ordinally so the assertions do not depend on how the view sorts its rows.
		/// Duplicate texts are kept, which the duplicate test counts on.
		/// </summary>
		static string[] Texte(ListView lv)
		{
			string[] texte = new string[lv.Items.Count];
			for (int i = 0; i < texte.Length; i++)
				texte[i] = lv.Items[i].Text;
			Array.Sort(texte, StringComparer.Ordinal);
			return texte;
		}

		/// <summary>
		/// Builds the click arguments for one button of a named toolbar by index. In this file
		/// index 2 opens the copy form, 3 the statistics and 4 the duplicate search.
		/// </summary>
		static ToolBarButtonClickEventArgs Knopf(FrmMain main, string leiste, int index)
		{
			return new ToolBarButtonClickEventArgs(((ToolBar)U.Feld(main, leiste)).Buttons[index]);
		}

		/// <summary>
		/// Four files named a.mp3 exist (Rock, Pop, Jazz, Soul), so the database starts with four
		/// a.mp3 rows plus b.mp3.
		/// </summary>
		[Fact]
		public void Duplikate_FindenLoeschenAlleLoeschen()
		{
			using (U u = new U()) {
				string pop = u.Mp3("ton_128k_44k_js_tag.mp3", "Pop/a.mp3");
				string jazz = u.Mp3("ton_128k_44k_js_tag.mp3", "Jazz/a.mp3");
				string soul = u.Mp3("ton_128k_44k_js_tag.mp3", "Soul/a.mp3");
				FrmMain main = Starte(u);
				string[] gefunden = null;
				bool rot = false, zweiteRot = false;
				int nachEinzeln = 0;
				Exception fehler = null;
				// The work runs inside the modal dialog, deferred with BeginInvoke. The results
				// are kept in locals and asserted only after the dialog has returned, outside the
				// callback.
				u.Formular<FrmSucheGleiche>(f => f.BeginInvoke((Action)delegate {
					U.Klick(f, "BtnSuchen_Click");
					ListView lv = (ListView)U.Feld(f, "LvSuchErgebnis");
					gefunden = Texte(lv);
					// die erste gelistete Kopie löschen, dann alle übrigen
					lv.Items[0].Selected = true;
					// AlPfade is read at the same index as the row, on the assumption that the
					// list runs parallel to the rows. Row 0's path is kept so the check can see
					// whether the file is gone.
					string erste = (string)((System.Collections.ArrayList)U.Feld(f, "AlPfade"))[0];
					U.Klick(f, "MiLoeschen_Click");
					// A deleted row stays in the list and is marked red.
					rot = lv.Items[0].BackColor == Color.Red;
					// Worked case: the file is gone (0) and three of the four a.mp3 rows remain
					// (3), giving 3.
					nachEinzeln = (File.Exists(erste) ? 1 : 0) + u.Abfrage("SELECT * FROM Titel WHERE Name='a.mp3'").Count;
					// die gelöschte (rote) und die nächste Kopie markiert, Menü auf der nächsten
					lv.Items[1].Selected = true;
					lv.Items[1].Focused = true;
					fehler = Record.Exception(() => U.Klick(f, "MiLoeschen_Click"));
					zweiteRot = lv.Items[1].BackColor == Color.Red && !File.Exists((string)((System.Collections.ArrayList)U.Feld(f, "AlPfade"))[1]);
					// The Yes answer is registered for the confirmation that "delete all" asks
					// before the button is clicked.
					u.Meldung(DialogResult.Yes);
					U.Klick(f, "BtnDelAll_Click");
				}));
				// Button 4 opens the duplicate search, and the callback above then runs inside it.
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 4));

				u.KeineFehler();
				Assert.Equal(new[] { "a.mp3", "a.mp3", "a.mp3" }, gefunden);
				Assert.True(rot);
				// die gelöschte Kopie ist weg, drei Zeilen bleiben bis "alle löschen"
				Assert.Equal(3, nachEinzeln);
				Assert.Null(fehler);
				Assert.True(zweiteRot);
				// eine Kopie bleibt, in der Datenbank und auf der Platte
				Assert.Equal(1, u.Abfrage("SELECT * FROM Titel WHERE Name='a.mp3'").Count);
				string bleibt = (string)u.Abfrage("SELECT Pfad FROM Titel WHERE Name='a.mp3'")[0][0];
				// Exactly one of the four files survives. Which one is not fixed, so the next line
				// checks it against the path stored in its row.
				Assert.Equal(1, new[] { Path.Combine(u.Musik, "Rock", "a.mp3"), pop, jazz, soul }.Count(File.Exists));
				Assert.True(File.Exists(bleibt));
				// The one remaining a.mp3 row plus b.mp3 gives 2.
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
			}
		}

		[Fact]
		public void InMusikordnerKopieren_OrdnerMitKopieUndTitelNurInDatenbank()
		{
			using (U u = new U()) {
				// "Stick" stands for an external source folder. c.mp3 in it is copied into the
				// music folder, while d.mp3 is added to the database only.
				string stick = Path.Combine(u.Ordner, "Stick");
				Directory.CreateDirectory(stick);
				File.Copy(Path.Combine(U.Ausgabe, "Data", "ton_128k_44k_js_tag.mp3"), Path.Combine(stick, "c.mp3"));
				string d = Path.Combine(u.Ordner, "d.mp3");
				File.Copy(Path.Combine(U.Ausgabe, "Data", "stille_64k_22k_mono_tag.mp3"), d);
				FrmMain main = Starte(u);

				// ganzer Ordner, in den Musikordner kopiert
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 2));
				// Button 2 opens the copy form without blocking, so the test fetches it
				// afterwards.
				FrmCopyCD f = Offen<FrmCopyCD>();
				((RadioButton)U.Feld(f, "RbCopyOrdner")).Checked = true;
				// The folder answer is registered before BtnCD_Click because that click shows the
				// folder dialog. The same pattern chooses the target with BtnMusikordner_Click.
				u.OrdnerWahl(stick);
				U.Klick(f, "BtnCD_Click");
				u.OrdnerWahl(u.Musik);
				U.Klick(f, "BtnMusikordner_Click");
				U.Klick(f, "BtnKopieren_Click");
				// A successful copy disposes the form.
				Assert.True(f.IsDisposed);
				Assert.True(File.Exists(Path.Combine(u.Musik, "c.mp3")));
				// The new row takes the artist from the copy's tag.
				Assert.Equal(1, u.Abfrage("SELECT * FROM Titel WHERE Name='c.mp3' AND Interpret='Testinterpret'").Count);

				// ein einzelner Titel, in den Musikordner kopiert; ohne Stick zeigen beide Zeilen auf die Kopien
				string e = Path.Combine(u.Ordner, "e.mp3");
				File.Copy(Path.Combine(U.Ausgabe, "Data", "ton_128k_44k_js_tag.mp3"), e);
				U.Klick(KopierFenster(u, main, e, u.Musik), "BtnKopieren_Click");
				// With the sources deleted, the row paths can pass only if they point at the
				// copies inside the music folder.
				Directory.Delete(stick, true);
				File.Delete(e);
				foreach (string name in new[] { "c.mp3", "e.mp3" }) {
					string pfad = (string)u.Abfrage("SELECT Pfad FROM Titel WHERE Name='" + name + "'")[0][0];
					Assert.StartsWith(u.Musik, pfad);
					Assert.True(File.Exists(pfad));
				}

				// ein einzelner Titel, nur in die Datenbank
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 2));
				f = Offen<FrmCopyCD>();
				((RadioButton)U.Feld(f, "RbCopyDB")).Checked = true;
				((RadioButton)U.Feld(f, "RbTitel")).Checked = true;
				// Monos Dateidialog begänne sonst im zuletzt benutzten Ordner (~/.mono/mwf_config), den es nicht mehr geben muss
				((OpenFileDialog)U.Feld(f, "openFileDialog1")).InitialDirectory = u.Ordner;
				// The file answer is registered before the click that shows the open-file dialog.
				u.DateiWahl(d);
				// BtnQuelle ruft BtnCD_Click
				U.Klick(f, "BtnCD_Click");
				U.Klick(f, "BtnKopieren_Click");

				u.KeineFehler();
				// Database-only mode copies nothing. The row keeps the original path of d and
				// takes genre and title from its tag.
				Assert.False(File.Exists(Path.Combine(u.Musik, "d.mp3")));
				Assert.Equal(new object[] { d, "Ambient", "Stille" }, u.Abfrage("SELECT Pfad, Genre, Titel FROM Titel WHERE Name='d.mp3'")[0].ItemArray);
				// a, b, c, e and d give 5 rows.
				Assert.Equal(5, u.Abfrage("SELECT * FROM Titel").Count);
			}
		}

		// "In Musikordner kopieren" mit Kopieren; datei: einzelner Titel (sonst ganzer Ordner, Quelle noch nicht gewählt), ziel: Zielordner oder null.
		static FrmCopyCD KopierFenster(U u, FrmMain main, string datei, string ziel)
		{
			// Always starts in "copy" mode. If datei is given, the single-title mode is chosen and
			// the file is picked; if ziel is given, it becomes the target. The form is returned
			// still open, so the caller decides when to press Kopieren.
			U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 2));
			FrmCopyCD f = Offen<FrmCopyCD>();
			((RadioButton)U.Feld(f, "RbCopyOrdner")).Checked = true;
			if (datei != null) {
				((RadioButton)U.Feld(f, "RbTitel2")).Checked = true;
				((OpenFileDialog)U.Feld(f, "openFileDialog1")).InitialDirectory = u.Ordner;
				u.DateiWahl(datei);
				U.Klick(f, "BtnCD_Click");
			}
			if (ziel != null) {
				u.OrdnerWahl(ziel);
				U.Klick(f, "BtnMusikordner_Click");
			}
			return f;
		}

		[Fact]
		public void InMusikordnerKopieren_OhneWahl_Unterordner_Schreibschutz_SelbeDatei_Fehlschlag()
		{
			// Covers the hints and failures of copying: no choice made, same file names in
			// subfolders, read-only source, a file copied onto itself, and a vanished target or
			// source.
			using (U u = new U()) {
				string stick = Path.Combine(u.Ordner, "Stick");
				// Both subfolders hold a file named 01.mp3, so copying the whole folder must not
				// let one copy overwrite the other.
				foreach (string cd in new[] { "CD1", "CD2" }) {
					Directory.CreateDirectory(Path.Combine(stick, cd));
					File.Copy(Path.Combine(U.Ausgabe, "Data", "ton_128k_44k_js_tag.mp3"), Path.Combine(stick, cd, "01.mp3"));
				}
				// schreibgeschützt wie von einer CD
				string r = Path.Combine(u.Ordner, "r.mp3");
				File.Copy(Path.Combine(U.Ausgabe, "Data", "stille_64k_22k_mono_tag.mp3"), r);
				// The read-only attribute stands in for a file coming from a CD.
				File.SetAttributes(r, FileAttributes.ReadOnly);
				FrmMain main = Starte(u);
				string b = Path.Combine(u.Musik, "b.mp3");
				// The size of b is recorded so the test can show that copying b onto itself leaves
				// it intact.
				long laenge = new FileInfo(b).Length;
				List<string> meldungen = new List<string>();

				// ohne Quelle, dann ohne Zielordner: nur ein Hinweis
				FrmCopyCD f = KopierFenster(u, main, null, null);
				// The first press has no source and the second has a source but no target. Each
				// press should give one message and no copy.
				u.Meldung(DialogResult.OK, meldungen);
				U.Klick(f, "BtnKopieren_Click");
				u.OrdnerWahl(stick);
				U.Klick(f, "BtnCD_Click");
				u.Meldung(DialogResult.OK, meldungen);
				U.Klick(f, "BtnKopieren_Click");
				// Two messages, and the form stays open for another attempt.
				Assert.Equal(2, meldungen.Count);
				Assert.False(f.IsDisposed);

				// zwei Unterordner mit gleichem Dateinamen: zwei Kopien
				u.OrdnerWahl(u.Musik);
				U.Klick(f, "BtnMusikordner_Click");
				U.Klick(f, "BtnKopieren_Click");
				List<string> pfade = new List<string>();
				foreach (System.Data.DataRow z in u.Abfrage("SELECT Pfad FROM Titel WHERE Name='01.mp3'"))
					pfade.Add(Path.GetFullPath((string)z[0]));
				Assert.Equal(2, pfade.Distinct().Count());
				Assert.True(pfade.All(File.Exists));

				// die Kopie eines schreibgeschützten Titels wird beschreibbar; ein Titel aus dem Zielordner selbst bleibt ganz
				U.Klick(KopierFenster(u, main, r, u.Musik), "BtnKopieren_Click");
				// The ReadOnly bit is masked out of the attributes; 0 means the copy in the music
				// folder is writable.
				Assert.Equal((FileAttributes)0, File.GetAttributes(Path.Combine(u.Musik, "r.mp3")) & FileAttributes.ReadOnly);
				// b already lies in the target folder. An unchanged length shows that copying a
				// file onto itself did not empty or truncate it.
				U.Klick(KopierFenster(u, main, b, u.Musik), "BtnKopieren_Click");
				Assert.Equal(laenge, new FileInfo(b).Length);

				// der Zielordner ist vor dem Kopieren verschwunden: gemeldet, keine Zeile (einzelner Titel, ganzer Ordner)
				foreach (string datei in new[] { Path.Combine(stick, "CD1", "01.mp3"), null }) {
					string ziel = Directory.CreateDirectory(Path.Combine(u.Ordner, "Ziel")).FullName;
					f = KopierFenster(u, main, datei, ziel);
					if (datei == null) {
						u.OrdnerWahl(Path.Combine(stick, "CD1"));
						U.Klick(f, "BtnCD_Click");
					}
					// The target folder is deleted after it was chosen but before copying, so the
					// copy has to report the missing folder rather than create a row.
					Directory.Delete(ziel);
					u.Meldung(DialogResult.OK, meldungen);
					U.Klick(f, "BtnKopieren_Click");
				}
				// die Quelle ist vor dem Kopieren verschwunden (CD herausgenommen): ebenso
				string weg = Path.Combine(u.Ordner, "weg.mp3");
				// weg is a copy of r and is deleted before Kopieren, in the way a CD would be
				// taken out.
				File.Copy(r, weg);
				f = KopierFenster(u, main, weg, u.Musik);
				File.Delete(weg);
				u.Meldung(DialogResult.OK, meldungen);
				U.Klick(f, "BtnKopieren_Click");
				Assert.True(f.IsDisposed);
				// 2 hints, 2 missing targets and 1 missing source give 5 messages.
				Assert.Equal(5, meldungen.Count);
				// None of the failed copies left a row, and the copy from the earlier whole-folder
				// step with a missing target left none pointing at Stick.
				Assert.Equal(0, u.Abfrage("SELECT * FROM Titel WHERE Pfad LIKE '%Ziel%' OR Pfad LIKE '%Stick%' OR Name='weg.mp3'").Count);
				u.KeineFehler();
			}
		}

		// Ein Titel im CD-Archiv, eingetragen wie nach dem Einlesen einer CD.
		static void CDTitel(U u, string name, string pfad, string interpret, string cdName)
		{
			// Fills a full CDTitel row with fixed genre Rock, title CD-Lied, 44100 Hz and 128
			// kbit/s. Name, path, artist and CD name are placed inside quoted SQL literals, so
			// they must not contain apostrophes.
			u.Db.ExecuteNonQuery("INSERT INTO CDTitel VALUES('" + name + "', '" + pfad + "', 'Rock', '', 'CD-Lied', '" + interpret
				+ "', '', '', 44100, 128, 'Joint Stereo', '00:02', '" + cdName + "', '33', '')");
			// The CDGenres row gives the archive its genre. Every test in this file calls this
			// once, so the genre is inserted once.
			u.Db.ExecuteNonQuery("INSERT INTO CDGenres VALUES('Rock')");
		}

		/// <summary>
		/// ohne.mp3 comes from an untagged sample, and the CD archive holds one title.
		/// </summary>
		[Fact]
		public void Statistik()
		{
			using (U u = new U()) {
				u.Mp3("stille_64k_22k_mono.mp3", "ohne.mp3");
				CDTitel(u, "cd1.mp3", "/cdrom/cd1.mp3", "Jemand", "Sampler");
				FrmMain main = Starte(u);
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 3));
				FrmStatistik f = Offen<FrmStatistik>();

				u.KeineFehler();
				ListView lv = (ListView)U.Feld(f, "LvStatistik");
				string[] zeilen = lv.Items.Cast<ListViewItem>().Select(it => it.Text + "=" + it.SubItems[1].Text).ToArray();
				Array.Sort(zeilen, StringComparer.Ordinal);
				// ein Titel ohne Tag steht unter "None" (Genre-Nummer 255)
				Assert.Equal(new[] { "Ambient=1", "None=1", "Ohne Genre=0", "Rock=1" }, zeilen);
				// a, b and ohne give a total of 3. The archive title is counted separately in
				// LblCDGesamt.
				Assert.Equal("3", ((Label)U.Feld(f, "LblGesamt")).Text);
				Assert.Equal("1", ((Label)U.Feld(f, "LblCDGesamt")).Text);
			}
		}

		/// <summary>
		/// Returns the texts in tree order, unsorted, so the assertions also check the order in
		/// which folders were created.
		/// </summary>
		static string[] KnotenTexte(TreeNode knoten)
		{
			return knoten.Nodes.Cast<TreeNode>().Select(k => k.Text).ToArray();
		}

		/// <summary>
		/// All names are created in one open dialog, and the dialog is closed with OK once at the
		/// end.
		/// </summary>
		static void LegeOrdnerAn(FrmMain main, params string[] namen)
		{
			U.Klick(main, "MiCreateFolder_Click_1");
			FrmOwnFolder f = Offen<FrmOwnFolder>();
			foreach (string name in namen) {
				((TextBox)U.Feld(f, "TbFolderName")).Text = name;
				U.Klick(f, "BtnCreateFolder_Click");
			}
			U.Klick(f, "BtnOK_Click");
		}

		// Titel aus LvFiles in FrmOwnFolders Liste ziehen
		static void ZieheInListe(FrmOwnFolder f, params ListViewItem[] items)
		{
			// The list takes the drop as a whole, so the point is left at 0,0. DragOver is called
			// before DragDrop, as in a real drag.
			DragEventArgs e = new DragEventArgs(new DataObject(items), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
			U.Rufe(f, "LvList_DragOver", null, e);
			U.Rufe(f, "LvList_DragDrop", null, e);
		}

		[Fact]
		public void EigeneOrdner()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				// The root is fetched once and reused after every change, so the tests depend on
				// refreshes keeping this same root node.
				TreeNode wurzel = main.TvOwnFolders.Nodes[0];

				// Ansicht wechseln, zwei Ordner anlegen
				U.Klick(main, "PbBtnEigene_Click");
				Assert.True(main.TvOwnFolders.Visible && !main.TvFolders.Visible);
				LegeOrdnerAn(main, "Party", "Chill");
				Assert.Equal(new[] { "Party (0)", "Chill (0)" }, KnotenTexte(wurzel));

				// Titel hinzufügen: Party ist im Dialog vorgewählt, die Titel kommen aus der Genre-Ansicht
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Party (0)");
				// With Party selected, the add-titles dialog opens with Party preselected.
				U.Klick(main, "MiAddTitles_Click_1");
				FrmOwnFolder f = Offen<FrmOwnFolder>();
				// Switching to the genre view and selecting its root makes LvFiles list both
				// titles, a.mp3 and b.mp3, which are then dragged into the dialog's list.
				U.Klick(main, "PbBtnGenre_Click");
				main.TvFolders.SelectedNode = main.TvFolders.Nodes[0];
				ZieheInListe(f, main.LvFiles.Items.Cast<ListViewItem>().ToArray());
				// einen Titel wieder entfernen (Rechtsklick auf die erste Zeile); in Chill bleibt er
				ListView liste = (ListView)U.Feld(f, "LvList");
				Assert.Equal(2, liste.Items.Count);
				string entfernt = liste.Items[0].Text;
				u.Db.ExecuteNonQuery("INSERT INTO OwnTitel SELECT Name, Pfad, 'Chill', einfuegeDatum, Titel, Interpret, Albumtitel, Jahr, Samplerate, Bitrate, KanalModus, Dauer, Kommentar, FSize FROM Titel WHERE Name='" + entfernt + "'");
				Rectangle r = liste.Items[0].Bounds;
				// A left mouse down inside the first row's bounds marks that row for the context
				// menu's delete.
				U.Rufe(f, "LvList_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0));
				U.Klick(f, "MiDelete_Click");
				Assert.Equal(1, liste.Items.Count);
				U.Klick(f, "BtnOK_Click");
				U.Klick(main, "PbBtnEigene_Click");
				// The view is switched again so the tree is read with its new counts: Party kept 1
				// title, and Chill holds the inserted one.
				Assert.Equal(new[] { "Party (1)", "Chill (1)" }, KnotenTexte(wurzel));

				// durchsehen: der Titel des Ordners steht in LvFiles
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Party (1)");
				Assert.Equal(1, main.LvFiles.Items.Count);
				// The title still in Party is the one that was not removed.
				Assert.NotEqual(entfernt, main.LvFiles.Items[0].Text);

				// auf einen anderen Ordner ziehen
				Ziehe(main, main.TvOwnFolders, Knoten(wurzel, "Chill (1)"), "TvOwnFolders", main.LvFiles.Items[0]);
				Assert.Equal(new[] { "Party (0)", "Chill (2)" }, KnotenTexte(wurzel));

				// umbenennen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Chill (2)");
				u.Formular<FrmRenameFolder>(d => {
					((TextBox)U.Feld(d, "TbNeuerName")).Text = "Ruhe";
					U.Klick(d, "BtnOK_Click");
				});
				// Renaming keeps the folder's two titles under the new name.
				U.Klick(main, "MiOrdnerUmbenennen_Click");
				Assert.Equal(new[] { "Party (0)", "Ruhe (2)" }, KnotenTexte(wurzel));

				// löschen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Ruhe (2)");
				u.Meldung(DialogResult.Yes);
				// Deleting Ruhe removes its OwnTitel rows. Party is already empty, so OwnTitel
				// ends with no rows while Titel keeps its 2.
				U.Klick(main, "MiDeleteFolder_Click_1");

				u.KeineFehler();
				Assert.Equal(new[] { "Party (0)" }, KnotenTexte(wurzel));
				Assert.Equal(0, u.Abfrage("SELECT * FROM OwnTitel").Count);
				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
			}
		}

		// --- Regeln und Fehlerpfade der Suche ---

		[Fact]
		public void Suche_LeeresSuchwort_EnterZeigtHinweis_KnopfTutNichts()
		{
			// An empty search word gives a hint on Enter, the search button gives nothing, and
			// keys other than Enter do not search.
			using (U u = new U()) {
				FrmMain main = Starte(u);
				List<string> texte = new List<string>();
				u.Meldung(DialogResult.OK, texte);
				U.Rufe(main, "TbSuche_KeyDown", null, new KeyEventArgs(Keys.Enter));
				U.Klick(main, "BtnSuche_Click");
				// nur Enter sucht
				((TextBox)U.Feld(main, "TbSuche")).Text = "Test";
				U.Rufe(main, "TbSuche_KeyDown", null, new KeyEventArgs(Keys.T));

				u.KeineFehler();
				Assert.StartsWith("Es wurde kein Suchbegriff eingegeben", Assert.Single(texte));
				// Neither the hint nor the T key opened the criteria form.
				Assert.Null(Offen<FrmSuchKriterium>());
			}
		}

		/// <summary>
		/// A search matches the whole value, its start or its end, but not a piece from the middle.
		/// For example, "stinter" lies inside "Testinterpret" and finds nothing. The CD archive is
		/// searched too.
		/// </summary>
		[Theory]
		[InlineData("Interpret", "Testinterpret", "a.mp3")]  // ganzer Wert
		[InlineData("Interpret", "Test", "a.mp3")]           // Anfang
		[InlineData("Titel", "titel", "a.mp3")]              // Ende
		[InlineData("Interpret", "stinter", "")]             // ein Teil in der Mitte nicht
		[InlineData("Interpret", "Jemand", "cd1.mp3")]       // das CD-Archiv wird mit durchsucht
		[InlineData("Genre", "Rock", "a.mp3 cd1.mp3")]
		[InlineData("Interpret", "Guns 'n\" Roses", "q.mp3")] // Apostroph und Anführungszeichen
		public void Suche_FindetGanzenWertAnfangUndEnde(string feld, string wort, string namen)
		{
			using (U u = new U()) {
				CDTitel(u, "cd1.mp3", "/cdrom/cd1.mp3", "Jemand", "Sampler");
				u.Mp3("stille_64k_22k_mono_tag.mp3", "q.mp3");
				FrmMain main = Starte(u);
				// The artist is changed after the start so that it contains both an apostrophe
				// (doubled inside the SQL literal) and a double quote.
				u.Db.ExecuteNonQuery("UPDATE Titel SET Interpret='Guns ''n\" Roses' WHERE Name='q.mp3'");
				FrmSuchErgebnis f = Suche(main, wort, feld);

				u.KeineFehler();
				// namen is compared as the sorted names joined by spaces, so an empty string means
				// no result rows.
				Assert.Equal(namen, string.Join(" ", Texte(Ergebnisse(f))));
				// The "nothing found" label is visible only when the result is empty.
				Assert.Equal(namen == "", ((Label)U.Feld(f, "LblNichtsGefunden")).Visible);
			}
		}

		[Fact]
		public void Suche_Menue_CDTitelUndFehlerfaelle()
		{
			using (U u = new U()) {
				CDTitel(u, "cd1.mp3", "/cdrom/cd1.mp3", "Jemand", "Sampler");
				FrmMain main = Starte(u);
				// nichts gefunden: Info und Erkennung ohne Eintrag tun nichts
				FrmSuchErgebnis f = Suche(main, "nichts", "Name");
				U.Klick(f, "MiID3Info_Click");
				U.Klick(f, "MiInterTitAusName_Click");
				u.KeineFehler();
				f.Close();
				// ".mp3" matches the end of each name, so a, b and the archive title cd1 are all
				// listed.
				f = Suche(main, ".mp3", "Name");
				ListView lv = Ergebnisse(f);
				Assert.Equal(new[] { "a.mp3", "b.mp3", "cd1.mp3" }, Texte(lv));
				List<string> texte = new List<string>();

				// CD-Titel: Info nur zum Ansehen, keine Erkennung
				Markiere(lv, "cd1.mp3");
				// For an archive title, Info opens the view-only CD dialog. The dialog adds a
				// marker to texte so its place in the order can be checked.
				u.Formular<FrmCDID3>(d => { texte.Add("FrmCDID3"); d.DialogResult = DialogResult.Cancel; });
				U.Klick(f, "MiID3Info_Click");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "MiInterTitAusName_Click");
				// nicht eingelegte CD: der Hinweis nennt sie
				main.brennordner = u.Ordner;
				u.Formular<FrmCDHinweis>(d => { texte.Add(((Label)U.Feld(d, "LblHinweis")).Text); d.DialogResult = DialogResult.Cancel; });
				U.Klick(f, "MiInBrennordner_Click");
				// ohne Brennordner
				main.brennordner = "";
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "MiInBrennordner_Click");
				// Dateiname ohne Trennzeichen
				Markiere(lv, "a.mp3");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "MiInterTitAusName_Click");
				// mehrere Titel
				Markiere(lv, "a.mp3", "b.mp3");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "MiID3Info_Click");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "MiInterTitAusName_Click");

				u.KeineFehler();
				// The seven entries come in the order of the clicks above.
				Assert.Equal(7, texte.Count);
				Assert.Equal("FrmCDID3", texte[0]);
				Assert.StartsWith("Dateiinformationen können von Titeln\naus dem CD-Archiv", texte[1]);
				Assert.StartsWith("Der Titel \"cd1.mp3\" liegt auf der CD \"Sampler\"", texte[2]);
				Assert.Equal("Es wurde kein Brennordner festgelegt!", texte[3]);
				Assert.StartsWith("Das Trennzeichen \"-\" ist in einem der markierten Dateinamen nicht vorhanden", texte[4]);
				Assert.StartsWith("In den Suchergebnissen kann immer nur ein", texte[5]);
				Assert.StartsWith("Die Interpret-/Titelerkennung ist in den Suchergebnissen", texte[6]);
				// None of the refused actions changed a.mp3's artist.
				Assert.Equal("Testinterpret", u.Abfrage("SELECT Interpret FROM Titel WHERE Name='a.mp3'")[0][0]);
			}
		}

		[Fact]
		public void Suche_CDTitelAbspielen_FragtNachDerCD()
		{
			using (U u = new U()) {
				// The CD path lies under the test folder and does not exist yet, as for a CD that
				// is not inserted.
				string cd = Path.Combine(u.Ordner, "CD", "cd1.mp3");
				CDTitel(u, "cd1.mp3", cd, "Jemand", "Sampler");
				FrmMain main = Starte(u);
				FrmSuchErgebnis f = Suche(main, "cd1", "Name");
				Markiere(Ergebnisse(f), "cd1.mp3");
				List<string> texte = new List<string>();
				// CD nicht eingelegt: Abbrechen spielt nichts und lässt die Liste leer
				u.Formular<FrmCDHinweis>(d => { texte.Add(((Label)U.Feld(d, "LblHinweis")).Text); d.DialogResult = DialogResult.Cancel; });
				U.Klick(f, "MiAbspielen_Click");
				u.Formular<FrmCDHinweis>(d => d.DialogResult = DialogResult.Cancel);
				U.Klick(f, "MiZuListeDazu_Click");
				// Both cancels leave the left deck without an audio file and without a playlist.
				Assert.Null(main.audioFileL);
				Assert.Null(main.playListL);
				// CD eingelegt, dann OK: der Titel läuft
				u.Formular<FrmCDHinweis>(d => {
					// The file is created while the hint is showing, as if the CD were inserted,
					// and then OK is clicked.
					Directory.CreateDirectory(Path.GetDirectoryName(cd));
					File.Copy(Path.Combine(U.Ausgabe, "Data", "ton_128k_44k_js_tag.mp3"), cd);
					U.Klick(d, "BtnOK_Click");
				});
				U.Klick(f, "MiAbspielen_Click");

				u.KeineFehler();
				Assert.StartsWith("Der Titel \"cd1.mp3\" liegt auf der CD \"Sampler\"", Assert.Single(texte));
				// The left playlist holds only the CD path.
				Assert.Equal(new[] { cd }, main.playListL);
				Assert.Equal(Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running, main.audioFileL.State);
				Assert.True(U.Warte(() => main.LvPlaylistL.Items.Count == 1));
			}
		}

		// --- Regeln beim Ziehen auf ein Genre ---

		[Fact]
		public void GenreZiehen_OhneGenreSpeichertLeer_WurzelUndCDArchivNehmenNichts()
		{
			// Covers drops that change nothing (root, CD archive) and the drop onto "Ohne Genre".
			using (U u = new U()) {
				CDTitel(u, "cd1.mp3", "/cdrom/cd1.mp3", "Jemand", "Sampler");
				FrmMain main = Starte(u);
				string a = Path.Combine(u.Musik, "Rock", "a.mp3");
				// The root lists every title, so a.mp3 is found by its name.
				main.TvFolders.SelectedNode = main.TvFolders.Nodes[0];
				ListViewItem item = main.LvFiles.Items.Cast<ListViewItem>().First(it => it.Text == "a.mp3");
				// über dem CD-Archiv (mit Anzahl im Text) bleibt die Wurzel gewählt, auf ihr wird nichts abgelegt
				Ziehe(main, main.TvFolders, main.TvFolders.Nodes[1], "TvFolders", item);
				Assert.Equal("Rock", u.Abfrage("SELECT Genre FROM Titel WHERE Name='a.mp3'")[0][0]);
				Assert.Same(main.TvFolders.Nodes[0], main.TvFolders.SelectedNode);
				// The tag still holds 17, the byte it had as a Rock title.
				Assert.Equal(17, TagGenre(a));

				// "Ohne Genre": leeres Genre in der Zeile, im Tag die Nummer von "Other"
				Ziehe(main, main.TvFolders, Knoten(main.TvFolders.Nodes[0], "Ohne Genre (0)"), "TvFolders", item);
				Assert.Equal("", u.Abfrage("SELECT Genre FROM Titel WHERE Name='a.mp3'")[0][0]);
				Assert.Equal(12, TagGenre(a));
				// The node count now includes a.mp3.
				Assert.Contains("Ohne Genre (1)", KnotenTexte(main.TvFolders.Nodes[0]));
				// die Statistik zählt es unter "Ohne Genre"
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 3));
				ListView lv = (ListView)U.Feld(Offen<FrmStatistik>(), "LvStatistik");
				u.KeineFehler();
				Assert.Equal("1", lv.Items.Cast<ListViewItem>().First(it => it.Text == "Ohne Genre").SubItems[1].Text);
			}
		}

		// --- Duplikate ---

		// Öffnet die Duplikatsuche (toolBar2 Knopf 4) und sucht; bedienen läuft im offenen Dialog,
		// danach wird er abgebrochen. BeginInvoke: Monos Zeitgeber feuert nicht, solange eine
		// Antwort läuft, weitere Dialoge in ihr würden sonst nie beantwortet.
		static void Duplikatsuche(U u, FrmMain main, Action<FrmSucheGleiche> bedienen)
		{
			// Dialog results are set inside the deferred callback. After bedienen returns, Cancel
			// closes the dialog, unless an action in bedienen has already closed it.
			u.Formular<FrmSucheGleiche>(f => f.BeginInvoke((Action)delegate {
				U.Klick(f, "BtnSuchen_Click");
				bedienen(f);
				f.DialogResult = DialogResult.Cancel;
			}));
			U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 4));
		}

		[Fact]
		public void Duplikate_NeinBehaeltAlle_OhneDuplikatUndOhneTitel()
		{
			using (U u = new U()) {
				// The Pop copy makes a.mp3 appear twice, giving one result row.
				string pop = u.Mp3("ton_128k_44k_js_tag.mp3", "Pop/a.mp3");
				FrmMain main = Starte(u);
				List<string> texte = new List<string>();
				int gefunden = 0;
				bool nichts = false, alleLoeschen = true, offen = false;
				// "alle löschen" mit Nein beantwortet: das Fenster bleibt offen
				Duplikatsuche(u, main, f => {
					gefunden = ((ListView)U.Feld(f, "LvSuchErgebnis")).Items.Count;
					// No answers the "Sind Sie sicher" question. PerformClick goes through the
					// button itself.
					u.Meldung(DialogResult.No, texte);
					((Button)U.Feld(f, "BtnDelAll")).PerformClick();
					// DialogResult still being None after the click means the dialog did not
					// close.
					offen = f.DialogResult == DialogResult.None;
				});
				// a, the Pop copy and b are all kept, and the file is still on disk.
				Assert.Equal(3, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.True(File.Exists(pop));
				// kein Duplikat mehr
				u.Db.ExecuteNonQuery("DELETE FROM Titel WHERE Name='a.mp3' AND Pfad LIKE '%Pop%'");
				Duplikatsuche(u, main, f => {
					nichts = ((Label)U.Feld(f, "LblNichtsGefunden")).Visible;
					alleLoeschen = ((Button)U.Feld(f, "BtnDelAll")).Enabled;
				});
				// gar keine Titel
				u.Db.ExecuteNonQuery("DELETE FROM Titel");
				// With no titles at all, the search shows a message instead of a result. The
				// message answer is registered next, before the dialog opens.
				u.Formular<FrmSucheGleiche>(f => f.BeginInvoke((Action)delegate {
					U.Klick(f, "BtnSuchen_Click");
					f.DialogResult = DialogResult.Cancel;
				}));
				u.Meldung(DialogResult.OK, texte);
				U.Rufe(main, "toolBar2_ButtonClick", null, Knopf(main, "toolBar2", 4));
				u.KeineFehler();
				Assert.Equal(1, gefunden);
				Assert.True(offen);
				Assert.True(nichts);
				Assert.False(alleLoeschen);
				// One message from the No answer and one from the empty database.
				Assert.Equal(2, texte.Count);
				Assert.StartsWith("Sind Sie sicher", texte[0]);
				Assert.StartsWith("Es wurde kein Titel gefunden!", texte[1]);
			}
		}

		// --- Regeln der eigenen Ordner ---

		[Fact]
		public void EigeneOrdner_NamenMitAnfuehrungszeichenUndApostroph()
		{
			using (U u = new U()) {
				// A title whose name contains an apostrophe, to check quoting when titles are
				// stored.
				u.Mp3("stille_64k_22k_mono_tag.mp3", "Don't.mp3");
				FrmMain main = Starte(u);
				TreeNode wurzel = main.TvOwnFolders.Nodes[0];
				U.Klick(main, "PbBtnEigene_Click");
				// Folder names with an apostrophe and double quotes. Both must round-trip through
				// the database and appear in the node texts.
				LegeOrdnerAn(main, "Rock'n \"Roll\"", "Leer");

				// Titel mit Apostroph hinzufügen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Rock'n \"Roll\" (0)");
				U.Klick(main, "MiAddTitles_Click_1");
				FrmOwnFolder f = Offen<FrmOwnFolder>();
				U.Klick(main, "PbBtnGenre_Click");
				main.TvFolders.SelectedNode = main.TvFolders.Nodes[0];
				// b.mp3 is left out, so the folder gets a.mp3 and Don't.mp3 and counts 2.
				ZieheInListe(f, main.LvFiles.Items.Cast<ListViewItem>().Where(it => it.Text != "b.mp3").ToArray());
				U.Klick(f, "BtnOK_Click");
				U.Klick(main, "PbBtnEigene_Click");
				Assert.Equal(new[] { "Rock'n \"Roll\" (2)", "Leer (0)" }, KnotenTexte(wurzel));

				// durchsehen, einen Titel wieder herausnehmen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Rock'n \"Roll\" (2)");
				// Sorted ordinally, 'D' comes before 'a'.
				Assert.Equal(new[] { "Don't.mp3", "a.mp3" }, Texte(main.LvFiles));
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Rock'n \"Roll\" (2)");
				U.Klick(main, "MiAddTitles_Click_1");
				f = Offen<FrmOwnFolder>();
				ListView liste = (ListView)U.Feld(f, "LvList");
				// The row is found by name rather than index, because the order of the dialog's
				// list is not fixed here.
				Rectangle r = liste.Items.Cast<ListViewItem>().First(it => it.Text == "Don't.mp3").Bounds;
				U.Rufe(f, "LvList_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0));
				U.Klick(f, "MiDelete_Click");
				U.Klick(f, "BtnOK_Click");
				Assert.Equal(new[] { "Rock'n \"Roll\" (1)", "Leer (0)" }, KnotenTexte(wurzel));

				// umbenennen und auf den anderen Ordner ziehen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Leer (0)");
				u.Formular<FrmRenameFolder>(d => {
					((TextBox)U.Feld(d, "TbNeuerName")).Text = "O'Neil \"Best\"";
					U.Klick(d, "BtnOK_Click");
				});
				U.Klick(main, "MiOrdnerUmbenennen_Click");
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Rock'n \"Roll\" (1)");
				// The folder now holds only a.mp3, so Items[0] is moved into the renamed folder.
				Ziehe(main, main.TvOwnFolders, Knoten(wurzel, "O'Neil \"Best\" (0)"), "TvOwnFolders", main.LvFiles.Items[0]);
				Assert.Equal(new[] { "Rock'n \"Roll\" (0)", "O'Neil \"Best\" (1)" }, KnotenTexte(wurzel));

				// löschen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "O'Neil \"Best\" (1)");
				u.Meldung(DialogResult.Yes);
				U.Klick(main, "MiDeleteFolder_Click_1");

				u.KeineFehler();
				Assert.Equal(new[] { "Rock'n \"Roll\" (0)" }, KnotenTexte(wurzel));
				// Deleting the renamed folder removed its one title, and the other folder is
				// empty, so no OwnTitel row is left.
				Assert.Equal(0, u.Abfrage("SELECT * FROM OwnTitel").Count);
			}
		}

		[Fact]
		public void EigeneOrdner_OhneNameOhneOrdnerwahlUndNeinAendernNichts()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				TreeNode wurzel = main.TvOwnFolders.Nodes[0];
				U.Klick(main, "PbBtnEigene_Click");
				// leerer Name legt nichts an; ohne gewählten Ordner wird nichts abgelegt
				U.Klick(main, "MiCreateFolder_Click_1");
				FrmOwnFolder f = Offen<FrmOwnFolder>();
				// Pressing create with an empty name creates no folder.
				U.Klick(f, "BtnCreateFolder_Click");
				((TextBox)U.Feld(f, "TbFolderName")).Text = "Party";
				U.Klick(f, "BtnCreateFolder_Click");
				U.Klick(main, "PbBtnGenre_Click");
				main.TvFolders.SelectedNode = main.TvFolders.Nodes[0];
				// This dialog was opened to create folders, and no folder is chosen in it, so the
				// drop is refused and the list stays empty.
				ZieheInListe(f, main.LvFiles.Items[0]);
				Assert.Equal(0, ((ListView)U.Feld(f, "LvList")).Items.Count);
				U.Klick(f, "BtnOK_Click");
				U.Klick(main, "PbBtnEigene_Click");
				// Only Party was created, with no titles.
				Assert.Equal(new[] { "Party (0)" }, KnotenTexte(wurzel));

				// Umbenennen mit leerem Namen bleibt offen, Abbrechen lässt den Namen
				main.TvOwnFolders.SelectedNode = Knoten(wurzel, "Party (0)");
				bool offen = false;
				u.Formular<FrmRenameFolder>(d => {
					((TextBox)U.Feld(d, "TbNeuerName")).Text = "";
					U.Klick(d, "BtnOK_Click");
					// OK with an empty name leaves DialogResult at None, so the dialog stays open.
					// Cancel is then set to close it.
					offen = d.DialogResult == DialogResult.None;
					d.DialogResult = DialogResult.Cancel;
				});
				U.Klick(main, "MiOrdnerUmbenennen_Click");
				// Löschen mit Nein
				u.Meldung(DialogResult.No);
				U.Klick(main, "MiDeleteFolder_Click_1");

				u.KeineFehler();
				Assert.True(offen);
				Assert.Equal(new[] { "Party (0)" }, KnotenTexte(wurzel));
				// The single OwnGenres row shows that Party survived both the cancelled rename and
				// the declined delete.
				Assert.Equal(1, u.Abfrage("SELECT * FROM OwnGenres").Count);
			}
		}
	}
}
