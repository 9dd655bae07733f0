/*
 * These tests drive the converter forms (CD to WAV, WAV to MP3, CD to MP3) and the updater launch
 * of the main form end to end. Each test writes its input WAVs with Wav, points MP3FADER_CD at
 * them through CD, and starts the program with Starte. It then opens a form through toolBar5 with
 * Oeffne, fills its controls and invokes the click handler directly. Results are checked by
 * comparing PCM bytes or by reading MPEG headers with Apex.Mpeg. The update tests find started
 * Updata.exe processes by reading /proc before and after the click, so they need a Linux /proc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Apex.Mpeg;
using Xunit;
using U = MP3Fader.Tests.Umgebung;

namespace MP3Fader.Tests
{
	// Umwandeln CD→WAV, WAV→MP3, CD→MP3 (toolBar5); Update (toolBar4, Menü).
	// Die CD ist der Ordner in MP3FADER_CD mit WAV-Dateien als Titeln; die WAVs entstehen hier im Test.
	public class KonverterTests
	{
		/// <summary>Dauer eines MP3-Rahmens bei 44,1 kHz (1152 Abtastwerte).</summary>
		const double RahmenMs = 1152 * 1000.0 / 44100;

		/// <summary>Der Ersatz-Updater muss neben dem Programm liegen (unter dotnet test ist das der Testhost-Ordner).</summary>
		static KonverterTests()
		{
			// Copies only missing files, so an updater already beside the program is kept; the
			// static constructor runs before the first test of the class.
			foreach (string datei in new[] { "Updata.exe", "Updata.exe.config" })
				if (!File.Exists(Path.Combine(U.ProgrammOrdner, datei)))
					File.Copy(Path.Combine(U.Ausgabe, datei), Path.Combine(U.ProgrammOrdner, datei));
		}

		[Fact]
		public void CDinWAV()
		{
			using (U u = new U()) {
				// Three titles of 2 s each at 220, 440 and 660 Hz, so their PCM differs and a
				// mixed-up track order fails the byte comparisons below.
				string cd = CD(u, 3);
				FrmMain main = Starte(u);
				FrmCDinWAV f = Oeffne<FrmCDinWAV>(main, "TbbCDinWAV");
				CheckedListBox titel = (CheckedListBox)U.Feld(f, "ClbTitel");
				object[] eintraege = new object[titel.Items.Count];
				titel.Items.CopyTo(eintraege, 0);
				Assert.Equal(new object[] { "Titel 01", "Titel 02", "Titel 03" }, eintraege);
				// Unchecking index 1 leaves titles 01 and 03 to be ripped.
				titel.SetItemChecked(1, false);
				string ziel = Path.Combine(u.Ordner, "Ziel");
				Directory.CreateDirectory(ziel);
				((TextBox)U.Feld(f, "TbZielordner")).Text = ziel;
				U.Klick(f, "BtnRippen_Click");

				u.KeineFehler();
				// Namen sorts ordinally, so the expected order does not depend on the file system.
				Assert.Equal(new[] { "Titel 01.wav", "Titel 03.wav" }, Namen(ziel));
				// Pcm drops the 44-byte header, so only the audio data is compared here; the
				// header is checked in Rippen_SchreibtWavKopfImCDFormat.
				Assert.Equal(Pcm(Path.Combine(cd, "1.wav")), Pcm(Path.Combine(ziel, "Titel 01.wav")));
				Assert.Equal(Pcm(Path.Combine(cd, "3.wav")), Pcm(Path.Combine(ziel, "Titel 03.wav")));
				Assert.Equal("2 Titel gespeichert in " + ziel, ((Label)U.Feld(f, "LblStatus")).Text);
			}
		}

		[Fact]
		public void WAVinMP3()
		{
			using (U u = new U()) {
				string wav = Wav(Path.Combine(u.Ordner, "lied.wav"), 44100, 2, 2.0);
				string mp3 = Path.Combine(u.Ordner, "lied.mp3");
				FrmMain main = Starte(u);
				FrmWAVinMP3 f = Oeffne<FrmWAVinMP3>(main, "TbbWAVinMP3");
				((TextBox)U.Feld(f, "TbWav")).Text = wav;
				((TextBox)U.Feld(f, "TbMp3")).Text = mp3;
				((ComboBox)U.Feld(f, "CbBitrate")).SelectedItem = "192";
				U.Klick(f, "BtnUmwandeln_Click");

				u.KeineFehler();
				Assert.Equal("Fertig: " + mp3, ((Label)U.Feld(f, "LblStatus")).Text);
				Assert.Equal(100, ((ProgressBar)U.Feld(f, "PbFortschritt")).Value);
				MpegAudioFile m = new MpegAudioFile(mp3);
				Assert.Equal(MpegLayer.III, m.HeaderInfo.Layer);
				Assert.Equal(192, m.HeaderInfo.Bitrate);
				Assert.Equal(44100, m.HeaderInfo.Samplerate);
				// One frame is 1152 / 44100 s ≈ 26.12 ms, so the accepted play time is about
				// 1947.8 to 2052.2 ms.
				Assert.InRange(m.PlayTime.TotalMilliseconds, 2000 - 2 * RahmenMs, 2000 + 2 * RahmenMs);
			}
		}

		[Fact]
		public void CDinMP3()
		{
			using (U u = new U()) {
				CD(u, 2);
				FrmMain main = Starte(u);
				FrmCDinMP3 f = Oeffne<FrmCDinMP3>(main, "TbbCDinMP3");
				// With no choice made, the form starts at 128 kbit/s.
				Assert.Equal("128", ((ComboBox)U.Feld(f, "CbBitrate")).Text);
				((CheckedListBox)U.Feld(f, "ClbTitel", typeof(FrmCDinWAV))).SetItemChecked(0, false);
				string ziel = Path.Combine(u.Ordner, "Ziel");
				Directory.CreateDirectory(ziel);
				((TextBox)U.Feld(f, "TbZielordner", typeof(FrmCDinWAV))).Text = ziel;
				U.Rufe(f, "BtnRippen_Click", null, EventArgs.Empty);

				u.KeineFehler();
				Assert.Equal(new[] { "Titel 02.mp3" }, Namen(ziel));
				MpegAudioFile m = new MpegAudioFile(Path.Combine(ziel, "Titel 02.mp3"));
				Assert.Equal(128, m.HeaderInfo.Bitrate);
				Assert.Equal(44100, m.HeaderInfo.Samplerate);
				Assert.Equal(ChannelMode.JointStereo, m.HeaderInfo.ChannelMode);
				Assert.InRange(m.PlayTime.TotalMilliseconds, 2000 - 2 * RahmenMs, 2000 + 2 * RahmenMs);
			}
		}

		[Fact]
		public void Update()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				ToolBar toolBar4 = (ToolBar)U.Feld(main, "toolBar4");
				// The toolbar button and the menu item are both run through the same check.
				foreach (Action klick in new Action[] {
					() => U.Rufe(main, "toolBar4_ButtonClick", toolBar4, new ToolBarButtonClickEventArgs(toolBar4.Buttons[0])),
					() => U.Klick(main, "MiUpdate_Click") }) {
					// PIDs are taken before the click, so an updater that is already running is
					// not counted as new.
					HashSet<int> vorher = new HashSet<int>(Updater());
					klick();
					u.KeineFehler();
					int neu = -1;
					// neu is assigned inside the predicate, so the PID found on the successful
					// poll is kept.
					Assert.True(U.Warte(() => (neu = Neu(vorher)) > 0), "Updata.exe wurde nicht gestartet");
					// The process is killed so the second entry point and later tests start
					// without it.
					Process.GetProcessById(neu).Kill();
				}
			}
		}

		#region Regeln

		// Ohne CD sagen beide CD-Formulare das, statt zu scheitern; nach dem Einlegen liest "CD einlesen" sie.
		[Fact]
		public void OhneCD_MeldenDieFormulare_EinlesenNachEinlegen()
		{
			using (U u = new U()) {
				FrmMain main = Starte(u);
				foreach (string knopf in new[] { "TbbCDinWAV", "TbbCDinMP3" }) {
					FrmCDinWAV f = Oeffne<FrmCDinWAV>(main, knopf);
					Assert.Equal("Keine CD im Laufwerk D: eingelegt.", ((Label)U.Feld(f, "LblStatus", typeof(FrmCDinWAV))).Text);
					Assert.False(((Button)U.Feld(f, "BtnRippen", typeof(FrmCDinWAV))).Enabled);
					Assert.Equal(0, ((CheckedListBox)U.Feld(f, "ClbTitel", typeof(FrmCDinWAV))).Items.Count);
					// Closing matters: Oeffne returns the last visible form of the type, and the
					// CD-to-MP3 form also counts as a FrmCDinWAV.
					f.Close();
				}
				// The CD is created only now, so the form opened next reads it when it opens.
				CD(u, 2);
				FrmCDinWAV g = Oeffne<FrmCDinWAV>(main, "TbbCDinWAV");
				u.KeineFehler();
				Assert.Equal(2, ((CheckedListBox)U.Feld(g, "ClbTitel")).Items.Count);
				Assert.True(((Button)U.Feld(g, "BtnRippen")).Enabled);
			}
		}

		// Der WAV-Kopf eines gerippten Titels: RIFF/WAVE, PCM im CD-Format, Längen der Daten.
		[Fact]
		public void Rippen_SchreibtWavKopfImCDFormat()
		{
			using (U u = new U()) {
				CD(u, 1);
				FrmMain main = Starte(u);
				FrmCDinWAV f = Oeffne<FrmCDinWAV>(main, "TbbCDinWAV");
				((TextBox)U.Feld(f, "TbZielordner")).Text = u.Ordner;
				U.Klick(f, "BtnRippen_Click");
				u.KeineFehler();

				byte[] d = File.ReadAllBytes(Path.Combine(u.Ordner, "Titel 01.wav"));
				// 2 s × 44100 frames × 4 bytes (2 channels × 16 bit) = 352800 data bytes.
				int laenge = 44100 * 4 * 2;
				Assert.Equal(44 + laenge, d.Length);
				Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(d, 0, 4));
				// The RIFF size is the file length minus 8: 36 + 352800.
				Assert.Equal(36 + laenge, BitConverter.ToInt32(d, 4));
				Assert.Equal("WAVEfmt ", System.Text.Encoding.ASCII.GetString(d, 8, 8));
				Assert.Equal(16, BitConverter.ToInt32(d, 16));
				Assert.Equal(1, BitConverter.ToInt16(d, 20));		// PCM
				Assert.Equal(2, BitConverter.ToInt16(d, 22));		// Stereo
				Assert.Equal(44100, BitConverter.ToInt32(d, 24));
				// Byte rate 44100 × 4 = 176400; the block align below is 4.
				Assert.Equal(44100 * 4, BitConverter.ToInt32(d, 28));
				Assert.Equal(4, BitConverter.ToInt16(d, 32));
				Assert.Equal(16, BitConverter.ToInt16(d, 34));
				Assert.Equal("data", System.Text.Encoding.ASCII.GetString(d, 36, 4));
				Assert.Equal(laenge, BitConverter.ToInt32(d, 40));
			}
		}

		// Jede Bitrate, die das Formular anbietet, steht danach im Kopf der MP3.
		[Fact]
		public void JedeAngeboteneBitrateStehtImMp3Kopf()
		{
			using (U u = new U()) {
				string wav = Wav(Path.Combine(u.Ordner, "kurz.wav"), 44100, 2, 0.5);
				FrmWAVinMP3 f = Oeffne<FrmWAVinMP3>(Starte(u), "TbbWAVinMP3");
				ComboBox bitrate = (ComboBox)U.Feld(f, "CbBitrate");
				// Nine bitrates are offered, and each one is converted below.
				Assert.Equal(9, bitrate.Items.Count);
				foreach (object b in bitrate.Items) {
					// The file name comes from the bitrate text, so each conversion writes its own
					// file.
					string mp3 = Path.Combine(u.Ordner, b + ".mp3");
					((TextBox)U.Feld(f, "TbWav")).Text = wav;
					((TextBox)U.Feld(f, "TbMp3")).Text = mp3;
					bitrate.SelectedItem = b;
					U.Klick(f, "BtnUmwandeln_Click");
					// The items are strings, so they are parsed before being compared with the
					// header bitrate.
					Assert.Equal(int.Parse((string)b), new MpegAudioFile(mp3).HeaderInfo.Bitrate);
				}
				u.KeineFehler();
			}
		}

		// WAV→MP3 nimmt das Format der WAV-Datei (hier 22,05 kHz Mono), nicht das der CD.
		[Fact]
		public void WAVinMP3_NimmtDasFormatDerWav()
		{
			using (U u = new U()) {
				// At 22050 Hz mono the MP3 must use MPEG version 2, as asserted below.
				string wav = Wav(Path.Combine(u.Ordner, "mono.wav"), 22050, 1, 0.5);
				FrmWAVinMP3 f = Oeffne<FrmWAVinMP3>(Starte(u), "TbbWAVinMP3");
				((TextBox)U.Feld(f, "TbWav")).Text = wav;
				((TextBox)U.Feld(f, "TbMp3")).Text = Path.Combine(u.Ordner, "mono.mp3");
				((ComboBox)U.Feld(f, "CbBitrate")).SelectedItem = "64";
				U.Klick(f, "BtnUmwandeln_Click");

				u.KeineFehler();
				MpegAudioFile m = new MpegAudioFile(Path.Combine(u.Ordner, "mono.mp3"));
				Assert.Equal(MpegVersion.Two, m.HeaderInfo.Version);
				Assert.Equal(22050, m.HeaderInfo.Samplerate);
				Assert.Equal(ChannelMode.Mono, m.HeaderInfo.ChannelMode);
			}
		}

		// Fehlende Angaben und eine Datei, die keine WAV ist, meldet das Formular; es schreibt nichts.
		[Fact]
		public void FehlendeAngabenUndKeineWavWerdenGemeldet()
		{
			using (U u = new U()) {
				// A CD is present, so the rip click fails only for lack of a target folder.
				CD(u, 1);
				FrmMain main = Starte(u);
				List<string> texte = new List<string>();
				FrmWAVinMP3 f = Oeffne<FrmWAVinMP3>(main, "TbbWAVinMP3");
				// Meldung is called before each of the three clicks; texte must then hold exactly
				// three texts in click order.
				u.Meldung(DialogResult.OK, texte);
				// First click with both path boxes still empty.
				U.Klick(f, "BtnUmwandeln_Click");
				string keineWav = Path.Combine(u.Ordner, "text.wav");
				// The file has a .wav name but text content.
				File.WriteAllText(keineWav, "kein Klang");
				((TextBox)U.Feld(f, "TbWav")).Text = keineWav;
				((TextBox)U.Feld(f, "TbMp3")).Text = Path.Combine(u.Ordner, "text.mp3");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(f, "BtnUmwandeln_Click");
				FrmCDinWAV g = Oeffne<FrmCDinWAV>(main, "TbbCDinWAV");
				u.Meldung(DialogResult.OK, texte);
				U.Klick(g, "BtnRippen_Click");

				u.KeineFehler();
				Assert.Equal(3, texte.Count);
				Assert.Equal("Bitte eine WAV-Datei und die MP3-Datei wählen.", texte[0]);
				Assert.StartsWith("Folgender Fehler beim Umwandeln ist aufgetreten:", texte[1]);
				// The status stays empty after the failed conversion.
				Assert.Equal("", ((Label)U.Feld(f, "LblStatus")).Text);
				Assert.False(File.Exists(Path.Combine(u.Ordner, "text.mp3")));
				Assert.Equal("Bitte einen Zielordner wählen.", texte[2]);
			}
		}

		// MiUpdate startet nichts und meldet nichts, wenn Updata.exe nicht neben dem Programm liegt.
		[Fact]
		public void MiUpdate_OhneUpdataTutNichts()
		{
			string updata = Path.Combine(U.ProgrammOrdner, "Updata.exe");
			using (U u = new U()) {
				FrmMain main = Starte(u);
				HashSet<int> vorher = new HashSet<int>(Updater());
				// The file is moved rather than deleted, so the finally block can restore it for
				// other tests.
				File.Move(updata, updata + ".weg");
				try {
					U.Klick(main, "MiUpdate_Click");
					// Gives the click a short interval of UI processing before the process check.
					U.Pumpe(300);
				} finally {
					File.Move(updata + ".weg", updata);
				}
				u.KeineFehler();
				// Neu returns -1 when no new updater PID appears.
				Assert.Equal(-1, Neu(vorher));
			}
		}

		#endregion

		#region Hilfen

		/// <summary>Erster Start: Musikordner mit einem Titel wählen und einlesen.</summary>
		static FrmMain Starte(U u)
		{
			u.Mp3("ton_128k_44k_js_tag.mp3", "a.mp3");
			return u.StarteErstmals();
		}

		/// <summary>Drückt den Knopf von toolBar5 und gibt das geöffnete Formular zurück.</summary>
		static T Oeffne<T>(FrmMain main, string knopf) where T : Form
		{
			ToolBar toolBar5 = (ToolBar)U.Feld(main, "toolBar5");
			// The button is taken from the main form's field named knopf, and the toolbar handler
			// is invoked with it directly.
			U.Rufe(main, "toolBar5_ButtonClick", toolBar5, new ToolBarButtonClickEventArgs((ToolBarButton)U.Feld(main, knopf)));
			U.Pumpe();
			T offen = null;
			// If several visible forms match, the last one in OpenForms wins.
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible)
					offen = (T)f;
			Assert.NotNull(offen);
			return offen;
		}

		/// <summary>Legt die CD an: n Titel 1.wav…, je 2 s im CD-Format.</summary>
		static string CD(U u, int n)
		{
			// The folder is reused if it already exists, and existing titles are overwritten.
			string cd = Path.Combine(u.Ordner, "MEINE_CD");
			Directory.CreateDirectory(cd);
			for (int i = 1; i <= n; i++)
				Wav(Path.Combine(cd, i + ".wav"), 44100, 2, 2.0, 220 * i);
			// The variable is process-wide, so it stays set for later tests in the same process.
			Environment.SetEnvironmentVariable("MP3FADER_CD", cd);
			return cd;
		}

		/// <summary>Schreibt eine WAV-Datei (16 Bit PCM) mit einem Sinuston.</summary>
		static string Wav(string pfad, int rate, int kanaele, double sekunden, double hz = 440)
		{
			// Sample frames, truncated: 0.5 s at 22050 Hz gives 11025.
			int werte = (int)(rate * sekunden);
			// Data bytes: 11025 frames × 1 channel × 2 bytes = 22050.
			int laenge = werte * kanaele * 2;
			using (BinaryWriter w = new BinaryWriter(File.Create(pfad))) {
				w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
				w.Write(36 + laenge);
				w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16);
				// Format tag 1 marks uncompressed PCM.
				w.Write((short)1);
				w.Write((short)kanaele);
				w.Write(rate);
				// Byte rate is rate × channels × 2; for 44100 Hz stereo that is 176400.
				w.Write(rate * kanaele * 2);
				w.Write((short)(kanaele * 2));
				w.Write((short)16);
				w.Write(System.Text.Encoding.ASCII.GetBytes("data"));
				w.Write(laenge);
				// The same sample goes to each channel, with amplitude 8000 within the 16-bit
				// range.
				for (int i = 0; i < werte; i++)
					for (int k = 0; k < kanaele; k++)
						w.Write((short)(8000 * Math.Sin(2 * Math.PI * hz * i / rate)));
			}
			return pfad;
		}

		/// <summary>Die PCM-Daten einer WAV-Datei (hinter dem 44-Byte-Kopf).</summary>
		static byte[] Pcm(string pfad)
		{
			byte[] d = File.ReadAllBytes(pfad);
			// Assumes the 44-byte header that Wav writes; a file shorter than 44 bytes gives a
			// negative length and throws.
			byte[] pcm = new byte[d.Length - 44];
			Array.Copy(d, 44, pcm, 0, pcm.Length);
			return pcm;
		}

		static string[] Namen(string ordner)
		{
			// File names only, without the folder, so they can be compared with literal names.
			string[] namen = Directory.GetFiles(ordner);
			for (int i = 0; i < namen.Length; i++)
				namen[i] = Path.GetFileName(namen[i]);
			Array.Sort(namen, StringComparer.Ordinal);
			return namen;
		}

		/// <summary>Laufende Prozesse, deren Befehlszeile das Updata.exe neben dem Programm nennt.</summary>
		static List<int> Updater()
		{
			List<int> ids = new List<int>();
			// Only numeric /proc entries are process IDs; the others are skipped.
			foreach (string p in Directory.GetDirectories("/proc")) {
				int id;
				if (!int.TryParse(Path.GetFileName(p), out id))
					continue;
				// A process that ends between listing and reading throws here, and it is skipped.
				try {
					string befehl = File.ReadAllText(Path.Combine(p, "cmdline"));
					// Both the program folder and Updata.exe must appear, so updaters started from
					// other folders are ignored.
					if (befehl.Contains(U.ProgrammOrdner) && befehl.Contains("Updata.exe"))
						ids.Add(id);
				} catch (IOException) {
				} catch (UnauthorizedAccessException) {
				}
			}
			return ids;
		}

		static int Neu(HashSet<int> vorher)
		{
			// Returns the first PID in /proc order that was not in the snapshot.
			foreach (int id in Updater())
				if (!vorher.Contains(id))
					return id;
			return -1;
		}

		#endregion
	}
}
