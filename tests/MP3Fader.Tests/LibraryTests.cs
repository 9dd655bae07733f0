using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Apex.Mpeg;
using Xunit;
using LED = LEDButton.LEDButton;

namespace MP3Fader.Tests
{
	// without it the name would find MP3Fader's own copy of the class first
	using MpegAudioFile = Apex.Mpeg.MpegAudioFile;

	// The two libraries MP3Fader builds on.
	// Data/ holds 2 s of sox audio encoded by Debian's lame 3.100:
	//   ton_128k_44k_js_tag.mp3      440 Hz tone, -b 128 -m j, ID3v1 (--id3v1-only --tt Testtitel --ta Testinterpret
	//                                --tl Testalbum --ty 2004 --tc Kommentar --tn 7 --tg Rock)
	//   stille_64k_22k_mono.mp3      silence, -b 64 -m m --resample 22.05, no tag
	//   stille_64k_22k_mono_tag.mp3  the same with ID3v1 (--tt Stille --ta Niemand --tl Leer --ty 1999 --tn 12 --tg Ambient)
	public class LibraryTests
	{
		static string Data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
		}

		// ID3v1 fields are fixed width and NUL padded
		static string Feld(string s)
		{
			return s.TrimEnd('\0');
		}

		#region Apex.Mpeg

		[Theory]
		[InlineData("ton_128k_44k_js_tag.mp3", MpegVersion.One, 128, 44100, "Joint Stereo")]
		[InlineData("stille_64k_22k_mono.mp3", MpegVersion.Two, 64, 22050, "Mono")]
		public void Mpeg_ReadsHeader(string file, MpegVersion version, int bitrate, int samplerate, string kanalModus)
		{
			MpegAudioHeaderInfo h = new MpegAudioFile(Data(file)).HeaderInfo;
			Assert.Equal(version, h.Version);
			Assert.Equal(MpegLayer.III, h.Layer);
			Assert.Equal(bitrate, h.Bitrate);
			Assert.Equal(samplerate, h.Samplerate);
			Assert.Equal(kanalModus, h.ChannelModeString);
		}

		// 20 frames of four header bytes and zeros, behind vorlauf zero bytes (a leading tag);
		// both readers must find the header at the frame length after it
		[Theory]
		// Layer I, MPEG 1, 128 kbit/s, 44100 Hz: (12 * 128000 / 44100) * 4 = 136 bytes
		[InlineData(new byte[] { 0xFF, 0xFF, 0x40, 0x00 }, 136, 0, MpegVersion.One, MpegLayer.I, 128, 44100)]
		// Layer III, MPEG 2, 64 kbit/s, 22050 Hz: 72 * 64000 / 22050 = 208 bytes
		[InlineData(new byte[] { 0xFF, 0xF3, 0x80, 0xC0 }, 208, 0, MpegVersion.Two, MpegLayer.III, 64, 22050)]
		// Layer III, MPEG 1, 128 kbit/s, 44100 Hz: 417 bytes, the first frame after byte 8192
		[InlineData(new byte[] { 0xFF, 0xFB, 0x90, 0x00 }, 417, 10000, MpegVersion.One, MpegLayer.III, 128, 44100)]
		public void Mpeg_FindsTheNextHeaderAtTheFrameLength(byte[] kopf, int laenge, int vorlauf, MpegVersion version, MpegLayer layer, int bitrate, int samplerate)
		{
			string datei = Path.GetTempFileName();
			try
			{
				using (FileStream fs = new FileStream(datei, FileMode.Create))
				{
					fs.Write(new byte[vorlauf], 0, vorlauf);
					for (int i = 0; i < 20; i++)
					{
						fs.Write(kopf, 0, 4);
						fs.Write(new byte[laenge - 4], 0, laenge - 4);
					}
				}
				foreach (MpegAudioHeaderInfo h in new MpegAudioHeaderInfo[] { new MpegAudioFile(datei).HeaderInfo, new global::MP3Fader.MpegAudioFile(datei).HeaderInfo })
				{
					Assert.Equal(version, h.Version);
					Assert.Equal(layer, h.Layer);
					Assert.Equal(bitrate, h.Bitrate);
					Assert.Equal(samplerate, h.Samplerate);
					Assert.Equal(laenge, h.FrameLength);
				}
			}
			finally
			{
				File.Delete(datei);
			}
		}

		[Theory]
		[InlineData("ton_128k_44k_js_tag.mp3", "Testtitel", "Testinterpret", "Testalbum", "2004", "Kommentar", "Rock", 7)]
		[InlineData("stille_64k_22k_mono_tag.mp3", "Stille", "Niemand", "Leer", "1999", "", "Ambient", 12)]
		public void Mpeg_ReadsID3v1Tag(string file, string titel, string interpret, string album, string jahr, string kommentar, string genre, int track)
		{
			ID3Tag tag = new MpegAudioFile(Data(file)).ID3Tag;
			Assert.Equal(titel, Feld(tag.Title));
			Assert.Equal(interpret, Feld(tag.Author));
			Assert.Equal(album, Feld(tag.Album));
			Assert.Equal(jahr, Feld(tag.Year));
			Assert.Equal(kommentar, Feld(tag.Notice));
			Assert.Equal(genre, tag.Genre);
			Assert.Equal(track, tag.Track);
		}

		[Fact]
		public void Mpeg_FileWithoutTagGivesEmptyTag()
		{
			Assert.Equal(ID3Tag.Empty, new MpegAudioFile(Data("stille_64k_22k_mono.mp3")).ID3Tag);
		}

		[Fact]
		public void Mpeg_GenreByte255LeavesGenreNull()
		{
			string kopie = Path.GetTempFileName();
			try
			{
				File.Copy(Data("ton_128k_44k_js_tag.mp3"), kopie, true);
				using (FileStream fs = new FileStream(kopie, FileMode.Open))
				{
					fs.Seek(-1, SeekOrigin.End);
					fs.WriteByte(255);
				}
				ID3Tag tag = new MpegAudioFile(kopie).ID3Tag;
				Assert.Null(tag.Genre);
				Assert.Equal("Testtitel", Feld(tag.Title));
			}
			finally
			{
				File.Delete(kopie);
			}
		}

		// lame writes 2 s of audio plus its Info frame and encoder padding:
		// 79 frames of 1152 samples (MPEG 1) and 80 frames of 576 samples (MPEG 2)
		[Theory]
		[InlineData("ton_128k_44k_js_tag.mp3", 79, 1152, 44100)]
		[InlineData("stille_64k_22k_mono.mp3", 80, 576, 22050)]
		[InlineData("stille_64k_22k_mono_tag.mp3", 80, 576, 22050)]
		public void Mpeg_PlayTimeWithinAFrame(string file, int frames, int samplesProFrame, int samplerate)
		{
			double frameMs = 1000.0 * samplesProFrame / samplerate;
			double ms = new MpegAudioFile(Data(file)).PlayTime.TotalMilliseconds;
			Assert.InRange(ms, frames * frameMs - frameMs, frames * frameMs + frameMs);
		}

		[Fact]
		public void Mpeg_PlayTimeLeavesOutTheTag()
		{
			// same audio, the second file is 128 bytes longer (16 ms at 64 kbit/s)
			TimeSpan ohne = new MpegAudioFile(Data("stille_64k_22k_mono.mp3")).PlayTime;
			TimeSpan mit = new MpegAudioFile(Data("stille_64k_22k_mono_tag.mp3")).PlayTime;
			Assert.Equal(ohne, mit);
		}

		#endregion

		#region LEDButton

		static PictureBox Bild(LED led, string name)
		{
			return (PictureBox)typeof(LED).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(led);
		}

		// the one of the three stacked pictures that shows
		static string Sichtbar(LED led)
		{
			string sichtbar = "";
			foreach (string name in new string[] { "PbOff", "PbOn", "PbDisabled" })
			{
				if (Bild(led, name).Visible)
					sichtbar += name;
			}
			return sichtbar;
		}

		static void Klick(PictureBox pb)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pb, new object[] { EventArgs.Empty });
		}

		static void MitForm(Action<LED> test)
		{
			using (Form f = new Form())
			{
				LED led = new LED();
				f.Controls.Add(led);
				f.Show();
				test(led);
				f.Close();
			}
		}

		[Fact]
		public void LED_PressedShowsOnPicture()
		{
			MitForm(delegate(LED led)
			{
				Assert.Equal("PbOff", Sichtbar(led));
				led.Pressed = true;
				Assert.Equal("PbOn", Sichtbar(led));
				led.Pressed = false;
				Assert.Equal("PbOff", Sichtbar(led));
			});
		}

		[Fact]
		public void LED_KeepsPressedAcrossDisableAndEnable()
		{
			MitForm(delegate(LED led)
			{
				led.Pressed = true;
				led.disable();
				Assert.Equal("PbDisabled", Sichtbar(led));
				Assert.False(led.Enabled);
				led.Pressed = false;
				led.enable();
				Assert.True(led.Enabled);
				Assert.True(led.Pressed);
				Assert.Equal("PbOn", Sichtbar(led));
				// the host may set Enabled itself, as FrmMain.loadPanelSettings does
				led.Enabled = false;
				Assert.Equal("PbDisabled", Sichtbar(led));
				led.Pressed = false;
				led.Enabled = true;
				Assert.True(led.Pressed);
				Assert.Equal("PbOn", Sichtbar(led));
				// Mono disables the form behind a modal dialog and enables it again afterwards
				led.Parent.Enabled = false;
				led.Parent.Enabled = true;
				Assert.True(led.Enabled);
				Assert.Equal("PbOn", Sichtbar(led));
			});
		}

		[Fact]
		public void LED_PassesClickOnOnlyWhileEnabled()
		{
			MitForm(delegate(LED led)
			{
				int klicks = 0;
				led.Click += delegate { klicks++; };
				Klick(Bild(led, "PbOff"));
				Assert.Equal(1, klicks);
				led.disable();
				Klick(Bild(led, "PbOff"));
				Klick(Bild(led, "PbOn"));
				Klick(Bild(led, "PbDisabled"));
				Assert.Equal(1, klicks);
				led.enable();
				led.Pressed = true;
				Klick(Bild(led, "PbOn"));
				Assert.Equal(2, klicks);
			});
		}

		#endregion
	}
}
