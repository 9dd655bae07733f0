using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;
using U = MP3Fader.Tests.Umgebung;
using Deck = MP3Fader.FrmMain.CurrentPlayer;

namespace MP3Fader.Tests
{
	// Playlistdateien, Decklisten, Player, Überblenden, Demo und Lizenz.
	// Data/stille_30s_8k_tag.mp3: 30 s Stille (sox), lame 3.100 -b 8 -m m --resample 8 --id3v1-only
	//   --tt "Lange Stille" --ta Niemand --tl Leer --ty 2001 --tg Ambient
	// Die Wiedergabe ist der DirectX-Ersatz: statt zu warten wird seine Position nahe ans Ende gesetzt.
	public class PlayerTests
	{
		#region Abläufe

		[Fact]
		public void Playlistdateien()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				string liste = Path.Combine(u.Ordner, "liste.mpp");

				// FrmPlaylist: Datei wählen, Titel hineinziehen, Liste schreiben
				U.Rufe(m, "toolBar1_ButtonClick", U.Feld(m, "toolBar1"), new ToolBarButtonClickEventArgs((ToolBarButton)U.Feld(m, "TbbPlaylistNeu")));
				FrmPlaylist fp = Offen<FrmPlaylist>();
				Datei(u, fp, "saveFileDialog1", liste);
				U.Klick(fp, "BtnDurchsuchen_Click");
				U.Rufe(fp, "LvList_DragDrop", U.Feld(fp, "LvList"), Daten(m, "c.mp3", "a.mp3"));
				u.Meldung(DialogResult.OK);
				U.Klick(fp, "BtnCreateList_Click");
				Assert.Equal(new[] { Pfad(u, "c.mp3"), Pfad(u, "a.mp3") }, File.ReadAllLines(liste));
				Assert.Equal(24, ((Button)U.Feld(fp, "BtnDurchsuchen")).Height);

				// linkes Deck lädt sie (Knopf) und spielt, rechtes (Menü)
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenL_Click");
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 2)));
				Assert.Equal(Pfad(u, "c.mp3"), m.currPathL);
				Assert.Equal(StateFlags.Running, m.audioFileL.State);
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "MiLoadListR_Click");
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 2)));
				Assert.Equal(new[] { Pfad(u, "c.mp3"), Pfad(u, "a.mp3") }, m.playListR);

				// speichern und leeren
				string kopie = Path.Combine(u.Ordner, "kopie.mpp");
				Datei(u, m, "saveFileDialog1", kopie);
				U.Klick(m, "PbListeSpeichernL_Click");
				Assert.Equal(File.ReadAllLines(liste), File.ReadAllLines(kopie));
				U.Klick(m, "PbListeLeerenL_Click");
				Assert.Null(m.playListL);
				Assert.Empty(m.LvPlaylistL.Items);
				// das Deck ohne Titel spielt nicht weiter, an der Stelle des Titelendes kommt kein Fehler
				Assert.Equal(StateFlags.Stopped, m.audioFileL.State);
				m.audioFileL.CurrentPosition = m.audioFileL.Duration - 0.2;
				U.Pumpe(1000);
				u.KeineFehler();
			}
		}


		[Fact]
		public void Decklisten()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				// auf das leere Deck gezogen: füllt es und spielt den ersten
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 2)));
				Assert.Equal(Pfad(u, "a.mp3"), m.currPathL);
				Assert.Equal(StateFlags.Running, m.audioFileL.State);
				// auf das volle Deck: hängt an, der laufende Titel bleibt
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 3)));
				Assert.Equal(new[] { Pfad(u, "a.mp3"), Pfad(u, "b.mp3"), Pfad(u, "c.mp3") }, m.playListL);
				Assert.Equal(0, m.currTitleIndexL);

				// c nach oben, dann wieder nach unten
				Waehle(m.LvPlaylistL, 2);
				U.Klick(m, "PbTitelHochL_Click");
				Assert.Equal(new[] { Pfad(u, "a.mp3"), Pfad(u, "c.mp3"), Pfad(u, "b.mp3") }, m.playListL);
				U.Klick(m, "PbTitelRunterL_Click");
				Assert.Equal(new[] { Pfad(u, "a.mp3"), Pfad(u, "b.mp3"), Pfad(u, "c.mp3") }, m.playListL);

				// Titelinfo
				Waehle(m.LvPlaylistL, 1);
				U.Klick(m, "MiTitelInfoL_Click");
				FrmQuickInfo info = Offen<FrmQuickInfo>();
				Assert.Equal("Niemand", ((Label)U.Feld(info, "LblInterpret")).Text);
				Assert.Equal("Lange Stille", ((Label)U.Feld(info, "LblTitel")).Text);
				Assert.Equal("00:00:30", ((Label)U.Feld(info, "LblDauer")).Text);
				info.Close();

				// Doppelklick spielt c
				Waehle(m.LvPlaylistL, 2);
				U.Rufe(m, "LvPlaylistL_DoubleClick", m.LvPlaylistL, EventArgs.Empty);
				Assert.Equal(2, m.currTitleIndexL);
				Assert.Equal(Pfad(u, "c.mp3"), m.currPathL);
				Assert.Equal(StateFlags.Running, m.audioFileL.State);

				// löschen: a mit der Entf-Taste, b über das Menü; c spielt weiter
				Waehle(m.LvPlaylistL, 0);
				U.Rufe(m, "LvPlaylistL_KeyDown", m.LvPlaylistL, new KeyEventArgs(Keys.Delete));
				Waehle(m.LvPlaylistL, 0);
				U.Klick(m, "MiEntfernenL_Click");
				Assert.Equal(new[] { Pfad(u, "c.mp3") }, m.playListL);
				Assert.Single(m.LvPlaylistL.Items);
				Assert.Equal(0, m.currTitleIndexL);

				// ein Titel des CD-Archivs auf das leere rechte Deck: füllt es und spielt
				string cd = CdTitel(u, m);
				U.Rufe(m, "LvPlaylistR_DragDrop", m.LvPlaylistR, Daten(m, "d.mp3"));
				Assert.True(U.Warte(() => m.LvPlaylistR.Items.Count == 1 && m.LvPlaylistR.Items[0].Text == "Jemand - CD-Lied"));
				Assert.Equal(StateFlags.Running, m.audioFileR.State);
				// CD heraus, in der Liste ist ein anderer Titel markiert: der Hinweis nennt die CD des Decktitels
				File.Move(cd, cd + ".weg");
				m.TvFolders.SelectedNode = m.TvFolders.Nodes[0].Nodes[1];
				Waehle(m.LvFiles, 0);
				string hinweis = null;
				u.Dann(f => {
					hinweis = f is FrmCDHinweis ? ((Label)U.Feld(f, "LblHinweis")).Text : U.MeldungText(f);
					f.DialogResult = DialogResult.Cancel;
					return true;
				});
				U.Rufe(m, "play", Deck.PlayerRight);
				Assert.Contains("auf der CD \"MeineCD\"", hinweis);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Player()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3", "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 3)));
				Audio l = m.audioFileL;

				// Lautstärke und Balance gehen an das Gerät
				Leiste(m, "SbVolumeL").Value = -1000;
				Assert.Equal(-1000, l.Volume);
				Leiste(m, "SbBalanceL").Value = 3000;
				U.Rufe(m, "SbBalanceL_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbPosition, 3000));
				Assert.Equal(3000, l.Balance);

				// Pause blendet aus und hält an, noch einmal: weiter in alter Lautstärke
				U.Klick(m, "PbPauseL_Click");
				Assert.True(U.Warte(() => l.State == StateFlags.Paused));
				U.Klick(m, "PbPauseL_Click");
				Assert.True(U.Warte(() => l.State == StateFlags.Running));
				Assert.Equal(-1000, l.Volume);

				// Stop blendet aus, setzt zurück; Play spielt wieder
				U.Klick(m, "PbStopL_Click");
				Assert.True(U.Warte(() => l.State == StateFlags.Stopped));
				Assert.Equal(-1000, l.Volume);
				U.Klick(m, "PbPlayL_Click");
				Assert.Equal(StateFlags.Running, l.State);

				// vor und zurück, jeweils nach dem Ausblenden
				U.Klick(m, "PbVorL_Click");
				Assert.True(U.Warte(() => m.currTitleIndexL == 1));
				Assert.Equal(Pfad(u, "b.mp3"), m.currPathL);
				Assert.Equal(StateFlags.Running, l.State);
				U.Klick(m, "PbZurueckL_Click");
				Assert.True(U.Warte(() => m.currTitleIndexL == 0));
				Assert.Equal(StateFlags.Running, l.State);

				// Positionsleiste: springt, leise währenddessen, danach alte Lautstärke
				Leiste(m, "SbPosL").Value = 20;
				U.Rufe(m, "SbPosL_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbPosition, 20));
				Assert.InRange(l.CurrentPosition, 20, 21);
				Assert.Equal(-5000, l.Volume);
				Assert.True(U.Warte(() => l.Volume == -1000));

				// Restzeitanzeige hin und zurück
				U.Klick(m, "LblTitleTimeL_Click");
				Assert.Equal("-00:10", Zeit(m, "LblTitleTimeL"));
				U.Klick(m, "LblTitleTimeL_Click");
				Assert.Equal("00:20", Zeit(m, "LblTitleTimeL"));

				// Laufschrift: der Titel rotiert
				string titel = m.currTitleL;
				Assert.True(U.Warte(() => ((TextBox)U.Feld(m, "LblCurrTitelL")).Text != titel && (titel + titel).Contains(((TextBox)U.Feld(m, "LblCurrTitelL")).Text)));

				// Zufall: jeder Titel einmal, dann nichts mehr
				U.Klick(m, "PbShuffleL_Click");
				var gespielt = new System.Collections.Generic.List<int>();
				for (int i = 0; i < 3; i++) {
					U.Rufe(m, "vor", Deck.PlayerLeft);
					gespielt.Add(m.currTitleIndexL);
				}
				gespielt.Sort();
				Assert.Equal(new[] { 0, 1, 2 }, gespielt);

				// beide Decks
				U.Rufe(m, "LvPlaylistR_DragDrop", m.LvPlaylistR, Daten(m, "b.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 1)));
				U.Klick(m, "PbPauseBoth_Click");
				Assert.Equal(StateFlags.Paused, l.State);
				Assert.Equal(StateFlags.Paused, m.audioFileR.State);
				U.Klick(m, "PbPlayBoth_Click");
				Assert.Equal(StateFlags.Running, l.State);
				Assert.Equal(StateFlags.Running, m.audioFileR.State);
				U.Klick(m, "PbStopBoth_Click");
				Assert.Equal(StateFlags.Stopped, l.State);
				Assert.Equal(StateFlags.Stopped, m.audioFileR.State);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Ueberblenden()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				// LEDs und Boxen speichern ihre Einstellung
				U.Klick(m, "LedBAutoFade_Click");
				Assert.Equal("y", u.Einstellung("AutoFade"));
				U.Klick(m, "LedBFadeOut_Click");
				Assert.Equal("n", u.Einstellung("FadeOut"));
				U.Klick(m, "LedBFadeOut_Click");
				Assert.Equal("y", u.Einstellung("FadeOut"));
				Box(m, "CbZahlDazu", "1000");
				Assert.Equal("1000", u.Einstellung("zahlDazu"));
				Box(m, "CbSecToEnd", "10");
				Assert.Equal("10", u.Einstellung("secToEnd"));

				// links a, b laut; rechts c leise und angehalten
				U.Rufe(m, "LvPlaylistR_DragDrop", m.LvPlaylistR, Daten(m, "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 1)));
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 2)));
				Leiste(m, "SbVolumeR").Value = -6000;
				U.Rufe(m, "stop", Deck.PlayerRight);
				Leiste(m, "SbVolumeL").Value = -200;

				// Knopf: rechts kommt hoch, links geht zum nächsten Titel und hält an
				U.Klick(m, "PbFadeRight_Click");
				Assert.Equal(StateFlags.Running, m.audioFileR.State);
				Assert.True(U.Warte(() => m.audioFileL.State == StateFlags.Stopped, 10000));
				Assert.Equal(-200, Leiste(m, "SbVolumeR").Value);
				Assert.Equal(-200, m.audioFileR.Volume);
				Assert.Equal(1, m.currTitleIndexL);

				// AutoFade: erst secToEnd (10) Sekunden vor dem Ende blendet rechts zu links
				m.audioFileR.CurrentPosition = 15;
				U.Pumpe(1500);
				Assert.Equal(StateFlags.Stopped, m.audioFileL.State);
				m.audioFileR.CurrentPosition = 21;
				Assert.True(U.Warte(() => m.audioFileR.State == StateFlags.Stopped, 10000));
				Assert.Equal(StateFlags.Running, m.audioFileL.State);
				Assert.Equal(-200, m.audioFileL.Volume);

				// FadeOut ohne AutoFade: die letzten Sekunden werden leiser, dann kommt der nächste Titel
				U.Klick(m, "LedBAutoFade_Click");
				Assert.Equal("n", u.Einstellung("AutoFade"));
				m.audioFileL.CurrentPosition = m.audioFileL.Duration - 3;
				Assert.True(U.Warte(() => m.audioFileL.Volume <= -700));
				Assert.Equal(1, m.currTitleIndexL);
				u.KeineFehler();
			}
		}

		[Fact]
		public void DemoUndLizenz()
		{
			using (U u = new U("AutoFade", "n")) {
				bool hinweis = false;
				FrmMain m = Starte(u, () => hinweis = true);
				Assert.True(hinweis);
				Assert.EndsWith(" - Demoversion", m.Text);

				// Demoton alle 20 Sekunden über winmm, der Titeltakt läuft weiter
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 1)));
				Timer takt = (Timer)U.Feld(m, "TmrTitleL");
				U.SetzeFeld(m, "tmpSec", 0);
				string ohne = Mitschnitt(2, () => {
					for (int i = 0; i < 20; i++)
						U.Rufe(m, "TmrTitleL_Tick", takt, EventArgs.Empty);
				});
				Assert.DoesNotContain("sndPlaySound", ohne);
				long laenge = typeof(FrmMain).Assembly.GetManifestResourceStream("MP3Fader.demowav.wav").Length;
				string mit = Mitschnitt(2, () => U.Rufe(m, "TmrTitleL_Tick", takt, EventArgs.Empty));
				Assert.Contains("sndPlaySound: " + laenge + " Bytes", mit);
				Assert.True(takt.Enabled);

				// falscher Key: abgelehnt, Demo bleibt, kein Registry-Schlüssel
				var texte = new System.Collections.Generic.List<string>();
				u.Formular<FrmKey>(f => {
					((TextBox)U.Feld(f, "TbUsername")).Text = "Erika Muster";
					((TextBox)U.Feld(f, "TbEmail")).Text = "erika@beispiel.example";
					((TextBox)U.Feld(f, "TbKey")).Text = "1234s2ge5678";
					// erst nach dieser Antwort, damit der Zeitgeber die Meldung beantworten kann
					f.BeginInvoke(new Action(() => {
						U.Klick(f, "BtnOK_Click");
						f.DialogResult = DialogResult.Cancel;
					}));
				});
				u.Meldung(DialogResult.OK, texte);
				U.Klick(m, "MiActivate_Click");
				Assert.Contains("Key ist falsch", texte[0]);
				Assert.EndsWith(" - Demoversion", m.Text);
				Assert.Null(m.name);
				Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\MP3Fader"));

				// Key holen: der Browser (Ersatz aus stubs/bin) bekommt die Adresse
				string pfad = Environment.GetEnvironmentVariable("PATH");
				Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(U.Ausgabe, "../../../../../stubs/bin")) + ":" + pfad);
				string browser;
				try {
					browser = Mitschnitt(1, () => {
						U.Klick(m, "MiGetKey_Click");
						U.Warte(() => Gelesen().Contains("iexplore:"));
					});
				} finally {
					Environment.SetEnvironmentVariable("PATH", pfad);
				}
				Assert.Contains("iexplore: http://www.fader-keys.example/manager/downloadFader.php", browser);

				// Infobox ohne und mit registriertem Namen
				Assert.Equal("Demoversion", Info(u, m));
				m.name = "Erika Muster";
				Assert.Equal("registriert für Erika Muster", Info(u, m));
				u.KeineFehler();
			}
		}

		#endregion

		#region Regeln

		[Fact]
		public void Regeln_TitelWechsel()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3", "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 3)));

				// zurück auf dem ersten Titel tut nichts (auch die Position bleibt)
				m.audioFileL.CurrentPosition = 10;
				U.Rufe(m, "zurueck", Deck.PlayerLeft);
				Assert.Equal(0, m.currTitleIndexL);
				Assert.True(m.audioFileL.CurrentPosition >= 10);

				// ein endender Titel spielt den nächsten
				m.audioFileL.CurrentPosition = m.audioFileL.Duration - 0.2;
				Assert.True(U.Warte(() => m.currTitleIndexL == 1));
				Assert.Equal(StateFlags.Running, m.audioFileL.State);
				Assert.True(m.audioFileL.CurrentPosition < 5);

				// den laufenden Titel nach oben schieben: er bleibt der laufende
				Waehle(m.LvPlaylistL, 1);
				U.Klick(m, "PbTitelHochL_Click");
				Assert.Equal(0, m.currTitleIndexL);
				Assert.Equal(Pfad(u, "b.mp3"), m.playListL[m.currTitleIndexL]);

				// der laufende Titel lässt sich nicht löschen; ein Eintrag darüber schon, der Titel bleibt
				Waehle(m.LvPlaylistL, 0);
				U.Rufe(m, "LvPlaylistL_KeyDown", m.LvPlaylistL, new KeyEventArgs(Keys.Delete));
				Assert.Equal(3, m.playListL.Length);
				Waehle(m.LvPlaylistL, 2);
				U.Klick(m, "PbTitelHochL_Click");		// b, c, a
				Waehle(m.LvPlaylistL, 1);
				U.Klick(m, "PbTitelHochL_Click");		// c, b, a: b läuft an Stelle 1
				Assert.Equal(1, m.currTitleIndexL);
				Waehle(m.LvPlaylistL, 0);
				U.Rufe(m, "LvPlaylistL_KeyDown", m.LvPlaylistL, new KeyEventArgs(Keys.Delete));
				Assert.Equal(0, m.currTitleIndexL);
				Assert.Equal(Pfad(u, "b.mp3"), m.playListL[m.currTitleIndexL]);

				// vor auf dem letzten Titel springt nicht an den Anfang
				U.Rufe(m, "vor", Deck.PlayerLeft);
				Assert.Equal(1, m.currTitleIndexL);
				U.Rufe(m, "vor", Deck.PlayerLeft);
				Assert.Equal(1, m.currTitleIndexL);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Regeln_ZufallOhneWiederholung()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3", "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 3)));
				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3", "b.mp3", "c.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 6)));
				U.Klick(m, "PbShuffleL_Click");
				int[] gespielt = new int[6];
				for (int i = 0; i < 6; i++) {
					U.Rufe(m, "vor", Deck.PlayerLeft);
					gespielt[i] = m.currTitleIndexL;
				}
				Array.Sort(gespielt);
				Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, gespielt);
				// alle gespielt: nichts mehr; aus- und wieder einschalten fängt neu an
				m.audioFileL.CurrentPosition = 7;
				U.Rufe(m, "vor", Deck.PlayerLeft);
				Assert.True(m.audioFileL.CurrentPosition >= 7);
				U.Klick(m, "PbShuffleL_Click");
				U.Klick(m, "PbShuffleL_Click");
				U.Rufe(m, "vor", Deck.PlayerLeft);
				Assert.True(m.audioFileL.CurrentPosition < 5);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Regeln_Ueberblenden()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				// keine Zahl: Schrittweite 250 und Vorlauf 20 s, beide gespeichert
				Box(m, "CbZahlDazu", "schnell");
				Assert.Equal("250", u.Einstellung("zahlDazu"));
				Box(m, "CbSecToEnd", "bald");
				Assert.Equal("20", u.Einstellung("secToEnd"));

				U.Rufe(m, "LvPlaylistL_DragDrop", m.LvPlaylistL, Daten(m, "a.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 1)));
				U.Rufe(m, "LvPlaylistR_DragDrop", m.LvPlaylistR, Daten(m, "b.mp3"));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 1)));
				Leiste(m, "SbVolumeR").Value = -6000;
				Leiste(m, "SbVolumeL").Value = -6000;
				Leiste(m, "SbVolumeR").Value = -130;		// lauteres Deck: das Ziel

				// nach links: der letzte Schritt landet genau auf -130, nicht darüber
				U.Klick(m, "PbFadeLeft_Click");
				Assert.True(U.Warte(() => m.audioFileR.State == StateFlags.Stopped, 15000));
				Assert.Equal(-130, Leiste(m, "SbVolumeL").Value);
				// ein zweiter Knopfdruck während einer Blende startet keine zweite
				Assert.False(((Timer)U.Feld(m, "TmrFadeTo")).Enabled);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Regeln_PlaylistdateiMitCRLF()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				string liste = Path.Combine(u.Ordner, "windows.mpp");
				File.WriteAllText(liste, Pfad(u, "b.mp3") + "\r\n" + Pfad(u, "a.mp3") + "\r\n");
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenR_Click");
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 2)));
				Assert.Equal(new[] { Pfad(u, "b.mp3"), Pfad(u, "a.mp3") }, m.playListR);
				Assert.Equal(StateFlags.Running, m.audioFileR.State);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Regeln_PlaylistdateienMitCDTitelnUndLuecken()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				string cd = CdTitel(u, m);
				string liste = Path.Combine(u.Ordner, "liste.mpp");

				// FrmPlaylist: ein CD-Titel vor einem des Musikordners, jeder an seiner Stelle
				U.Rufe(m, "toolBar1_ButtonClick", U.Feld(m, "toolBar1"), new ToolBarButtonClickEventArgs((ToolBarButton)U.Feld(m, "TbbPlaylistNeu")));
				FrmPlaylist fp = Offen<FrmPlaylist>();
				Datei(u, fp, "saveFileDialog1", liste);
				U.Klick(fp, "BtnDurchsuchen_Click");
				U.Rufe(fp, "LvList_DragDrop", U.Feld(fp, "LvList"), Daten(m, "d.mp3"));
				m.TvFolders.SelectedNode = m.TvFolders.Nodes[0].Nodes[1];
				U.Rufe(fp, "LvList_DragDrop", U.Feld(fp, "LvList"), Daten(m, "a.mp3"));
				u.Meldung(DialogResult.OK);
				U.Klick(fp, "BtnCreateList_Click");
				Assert.Equal(new[] { cd, Pfad(u, "a.mp3") }, File.ReadAllLines(liste));

				// das Deck lädt sie und speichert sie ebenso
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenL_Click");
				Assert.True(U.Warte(() => m.LvPlaylistL.Items.Count == 2));
				string kopie = Path.Combine(u.Ordner, "kopie.mpp");
				Datei(u, m, "saveFileDialog1", kopie);
				U.Klick(m, "PbListeSpeichernL_Click");
				Assert.Equal(File.ReadAllLines(liste), File.ReadAllLines(kopie));

				// ein Eintrag ohne Zeilenumbruch am Ende; eine leere Datei lädt nichts
				File.WriteAllText(liste, Pfad(u, "b.mp3"));
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenR_Click");
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 1)));
				Assert.Equal(new[] { Pfad(u, "b.mp3") }, m.playListR);
				File.WriteAllText(liste, "");
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenR_Click");
				Assert.Equal(new[] { Pfad(u, "b.mp3") }, m.playListR);

				// eine Datei, die nicht mehr da ist (und in keiner Tabelle steht): Eintrag ohne Titel und Zeit
				File.WriteAllText(liste, Pfad(u, "c.mp3") + "\n" + Path.Combine(u.Musik, "weg.mp3") + "\n");
				Datei(u, m, "openFileDialog2", liste);
				U.Klick(m, "PbListeOeffnenR_Click");
				Assert.True(U.Warte(() => m.LvPlaylistR.Items.Count == 2 && m.LvPlaylistR.Items[1].Text == "--- - ---"));
				Assert.Equal("", m.LvPlaylistR.Items[1].SubItems[1].Text);
				u.KeineFehler();
			}
		}

		[Fact]
		public void Regeln_ZweiDecksFuellenZugleich()
		{
			using (U u = new U("AutoFade", "n")) {
				FrmMain m = Starte(u);
				// links füllt eine lange Liste noch, während rechts eine kurze kommt
				string[] abc = { Pfad(u, "a.mp3"), Pfad(u, "b.mp3"), Pfad(u, "c.mp3") };
				string[] lang = new string[1500];
				for (int i = 0; i < lang.Length; i++)
					lang[i] = abc[i % 3];
				m.fillPlayList(lang, Deck.PlayerLeft);
				m.fillPlayList(new[] { lang[2] }, Deck.PlayerRight);
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistR, 1)));
				Assert.True(U.Warte(() => Gefuellt(m.LvPlaylistL, 1500), 20000));
				u.KeineFehler();
			}
		}

		#endregion

		#region Hilfen

		/// <summary>Programm mit a.mp3, b.mp3, c.mp3 (je 30 s, Genre Ambient) im eingelesenen Musikordner.</summary>
		static FrmMain Starte(U u, Action hinweis = null)
		{
			foreach (string name in new[] { "a.mp3", "b.mp3", "c.mp3" })
				u.Mp3("stille_30s_8k_tag.mp3", name);
			FrmMain m = u.StarteMitMusikordner(u.Musik, hinweis);
			foreach (TreeNode genre in m.TvFolders.Nodes[0].Nodes)
				if (genre.Text == "Ambient (3)")
					m.TvFolders.SelectedNode = genre;
			Assert.Equal(3, m.LvFiles.Items.Count);
			return m;
		}

		/// <summary>d.mp3 (Jemand - CD-Lied) außerhalb des Musikordners im CD-Archiv (CD "MeineCD"); sein Genre dort ist gewählt.</summary>
		static string CdTitel(U u, FrmMain m)
		{
			string pfad = Path.Combine(u.Ordner, "d.mp3");
			File.Copy(Path.Combine(U.Ausgabe, "Data", "stille_30s_8k_tag.mp3"), pfad);
			u.Db.ExecuteNonQuery("INSERT INTO CDTitel VALUES('d.mp3', @pfad, 'Ambient', '', 'CD-Lied', 'Jemand', '', '', 8000, 8, 'Mono', '00:00:30', 'MeineCD', '30', '')", "@pfad", pfad);
			m.loadWithoutFileAccess();
			m.TvFolders.SelectedNode = m.TvFolders.Nodes[1].Nodes[1];
			Assert.Equal("d.mp3", m.LvFiles.Items[0].Text);
			return pfad;
		}

		static string Pfad(U u, string name)
		{
			return (string)u.Abfrage("SELECT Pfad FROM Titel WHERE Name='" + name + "'")[0][0];
		}

		/// <summary>Wählt die Titel in LvFiles aus und gibt sie als gezogene Daten zurück.</summary>
		static DragEventArgs Daten(FrmMain m, params string[] namen)
		{
			m.LvFiles.SelectedItems.Clear();
			ListViewItem[] items = new ListViewItem[namen.Length];
			for (int i = 0; i < namen.Length; i++) {
				items[i] = m.LvFiles.FindItemWithText(namen[i]);
				items[i].Selected = true;
			}
			return new DragEventArgs(new DataObject(items), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
		}

		/// <summary>
		/// Bereitet die nächste Antwort im Dateidialog vor: er beginnt im Testordner (sonst in dem,
		/// den Mono sich vom letzten Lauf gemerkt hat, oder im fehlenden ~/Desktop mit einer
		/// Meldung), und ein schon einmal beantworteter Dialog (dasselbe Formular) gilt wieder als
		/// unbeantwortet.
		/// </summary>
		static void Datei(U u, object besitzer, string dialog, string pfad)
		{
			FileDialog d = (FileDialog)U.Feld(besitzer, dialog);
			d.InitialDirectory = u.Ordner;
			((Form)U.Feld(d, "form", typeof(FileDialog))).Tag = null;
			u.DateiWahl(pfad);
		}

		static void Waehle(ListView liste, int index)
		{
			liste.SelectedItems.Clear();
			liste.Items[index].Selected = true;
			liste.Items[index].Focused = true;
		}

		/// <summary>Der Füllthread hat die n Einträge mit Interpret - Titel aus der Datenbank gezeigt.</summary>
		static bool Gefuellt(ListView liste, int n)
		{
			if (liste.Items.Count != n)
				return false;
			foreach (ListViewItem item in liste.Items)
				if (item.Text != "Niemand - Lange Stille")
					return false;
			return true;
		}

		static HScrollBar Leiste(FrmMain m, string name)
		{
			return (HScrollBar)U.Feld(m, name);
		}

		static string Zeit(FrmMain m, string name)
		{
			return ((Label)U.Feld(m, name)).Text;
		}

		static void Box(FrmMain m, string name, string wert)
		{
			ComboBox box = (ComboBox)U.Feld(m, name);
			box.Text = wert;
			U.Rufe(m, name + "_SelectedIndexChanged", box, EventArgs.Empty);
		}

		static string Info(U u, FrmMain m)
		{
			string text = null;
			u.Formular<FrmInfo>(f => {
				text = ((Label)U.Feld(f, "LblRegistriert")).Text;
				f.DialogResult = DialogResult.OK;
			});
			U.Klick(m, "menuItem4_Click");
			return text;
		}

		[DllImport("libc")]
		static extern int dup(int fd);
		[DllImport("libc")]
		static extern int dup2(int fd, int fd2);
		[DllImport("libc")]
		static extern int close(int fd);

		static string mitschnittDatei;

		/// <summary>Was auf den Dateideskriptor fd (1 stdout, 2 stderr) geschrieben wird, auch von nativem Code und Kindprozessen.</summary>
		static string Mitschnitt(int fd, Action tun)
		{
			mitschnittDatei = Path.GetTempFileName();
			using (FileStream datei = new FileStream(mitschnittDatei, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
				int alt = dup(fd);
				dup2((int)datei.SafeFileHandle.DangerousGetHandle(), fd);
				try {
					tun();
				} finally {
					dup2(alt, fd);
					close(alt);
				}
			}
			string text = Gelesen();
			File.Delete(mitschnittDatei);
			return text;
		}

		static string Gelesen()
		{
			using (FileStream f = new FileStream(mitschnittDatei, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				return new StreamReader(f).ReadToEnd();
		}

		static T Offen<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T)
					return (T)f;
			throw new InvalidOperationException(typeof(T).Name + " ist nicht offen");
		}

		#endregion
	}
}
