using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using U = MP3Fader.Tests.Umgebung;

namespace MP3Fader.Tests
{
	// Erster Start (Willkommen, Musikordner wählen und einlesen), späterer Start aus der
	// Datenbank (Demo-Hinweis, Panel-Einstellungen), Beenden speichert Lautstärken und Fenstergröße.
	public class StartTests
	{
		[Fact]
		public void ErsterStart_DannNormalerStart_DannBeenden()
		{
			using (U u = new U("ShowWillkommen", "y")) {
				u.Mp3("ton_128k_44k_js_tag.mp3", "Rock/a.mp3");
				u.Mp3("stille_64k_22k_mono_tag.mp3", "b.mp3");
				FrmMain main = u.StarteErstmals();

				Assert.Equal(2, u.Abfrage("SELECT * FROM Titel").Count);
				Assert.Equal("Musik (Musikordner) (2)", main.TvFolders.Nodes[0].Text);
				Assert.Contains("Rock (1)", NodeTexte(main.TvFolders.Nodes[0]));
				Assert.Contains("Ambient (1)", NodeTexte(main.TvFolders.Nodes[0]));
				Assert.Equal("n", u.Einstellung("ShowWillkommen"));
				Assert.Equal(u.Musik, u.Einstellung("Musikordner"));
				// 21 Pixel hoch zeichnet Mono die Aufschrift nicht
				Assert.Equal(24, u.DurchsuchenHoehe);
				main.Dispose();

				// zweiter Start: Baum aus der Datenbank, Demo-Hinweis, LEDs und Boxen aus den Einstellungen
				new XmlManager.XmlSettings("Einstellungen.xml").writeElementValue("secToEnd", "15");
				new XmlManager.XmlSettings("Einstellungen.xml").writeElementValue("AutoFade", "n");
				u.Formular<FrmDemoHinweis>(f => f.DialogResult = DialogResult.OK);
				main = u.Starte();
				u.KeineFehler();
				Assert.Equal("Musik (Musikordner) (2)", main.TvFolders.Nodes[0].Text);
				Assert.Contains("Rock (1)", NodeTexte(main.TvFolders.Nodes[0]));
				Assert.EndsWith(" - Demoversion", main.Text);
				Assert.False((bool)U.Feld(main, "autoFade"));
				Assert.False(((LEDButton.LEDButton)U.Feld(main, "LedBAutoFade")).Pressed);
				Assert.True(((LEDButton.LEDButton)U.Feld(main, "LedBFadeOut")).Pressed);
				Assert.Equal("15", ((ComboBox)U.Feld(main, "CbSecToEnd")).Text);

				// Beenden: Nein lässt das Fenster offen, Ja speichert Lautstärken und Größe und schließt es
				((HScrollBar)U.Feld(main, "SbVolumeL")).Value = -1200;
				((HScrollBar)U.Feld(main, "SbVolumeR")).Value = -300;
				main.Size = new System.Drawing.Size(900, 700);
				u.Meldung(DialogResult.No);
				main.Close();
				Assert.True(main.Visible);
				u.Meldung(DialogResult.Yes);
				main.Close();
				U.Pumpe();
				u.KeineFehler();
				Assert.True(main.IsDisposed);
				Assert.Equal(new[] { "-1200", "-300" }, File.ReadAllLines(Path.Combine(U.ProgrammOrdner, "Sources", "Einstellungen.txt")));
				Assert.Equal("900;700", u.Einstellung("Fenstergroesse"));
			}
		}

		// Eine Ausnahme in einem Ereignishandler (Main meldet Application_ThreadException an) zeigt ihren Text.
		[Fact]
		public void FehlerImHandler_ZeigtMeldung()
		{
			using (U u = new U()) {
				List<string> meldungen = new List<string>();
				u.Meldung(DialogResult.OK, meldungen);
				U.RufeIn(typeof(FrmMain), null, "Application_ThreadException", null, new ThreadExceptionEventArgs(new IOException("Datei gesperrt")));
				u.KeineFehler();
				Assert.Equal(new[] { "Datei gesperrt" }, meldungen);
			}
		}

		static string[] NodeTexte(TreeNode knoten)
		{
			string[] texte = new string[knoten.Nodes.Count];
			for (int i = 0; i < texte.Length; i++)
				texte[i] = knoten.Nodes[i].Text;
			return texte;
		}
	}
}
