// Ersatz für Microsoft.DirectX.AudioVideoPlayback.Audio: ein Wiedergabegerät ohne Ton.
// Die Position läuft mit der Uhr, solange es spielt; die Dauer kommt aus den MPEG-Frames der Datei.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	public class Audio
	{
		/// <summary>
		/// Einmal ausgelöst, wenn die Position das Ende erreicht, auf dem Thread, der das Objekt
		/// erzeugt hat.
		/// </summary>
		public event EventHandler Ending;

		private System.Windows.Forms.Timer endTimer;
		private Stopwatch clock = new Stopwatch();
		private double startPosition;	// Position beim letzten Start/Setzen der Uhr
		private double duration;
		private bool ended;
		private StateFlags state = StateFlags.Stopped;
		private int volume;
		private int balance;

		public Audio(string fileName, bool autoRun)
		{
			endTimer = new System.Windows.Forms.Timer();
			endTimer.Interval = 50;
			endTimer.Tick += new EventHandler(endTimer_Tick);
			Open(fileName, autoRun);
		}

		/// <summary>
		/// Lädt eine Datei: Position 0, angehalten; mit autoRun spielt sie gleich.
		/// </summary>
		public void Open(string fileName, bool autoRun)
		{
			Stop();
			duration = Dauer(File.ReadAllBytes(fileName));
			if(autoRun)
				Play();
		}

		public void Play()
		{
			if(state == StateFlags.Running)
				return;
			state = StateFlags.Running;
			clock.Reset();
			clock.Start();
			endTimer.Start();
		}

		public void Pause()
		{
			startPosition = CurrentPosition;
			clock.Reset();
			state = StateFlags.Paused;
			endTimer.Stop();
		}

		/// <summary>
		/// Hält an und setzt die Position auf 0.
		/// </summary>
		public void Stop()
		{
			endTimer.Stop();
			clock.Reset();
			startPosition = 0;
			ended = false;
			state = StateFlags.Stopped;
		}

		/// <summary>Sekunden ab Anfang, höchstens Duration.</summary>
		public double CurrentPosition
		{
			get
			{
				return Math.Min(startPosition + clock.Elapsed.TotalSeconds, duration);
			}
			set
			{
				startPosition = Math.Max(0, Math.Min(value, duration));
				if(state == StateFlags.Running)
				{
					clock.Reset();
					clock.Start();
				}
				if(startPosition < duration)
					ended = false;
			}
		}

		/// <summary>Dauer der Datei in Sekunden.</summary>
		public double Duration
		{
			get { return duration; }
		}

		/// <summary>Lautstärke in 1/100 dB, -10000 (still) bis 0.</summary>
		public int Volume
		{
			get { return volume; }
			set { volume = Math.Max(-10000, Math.Min(0, value)); }
		}

		/// <summary>-10000 (nur links) bis 10000 (nur rechts).</summary>
		public int Balance
		{
			get { return balance; }
			set { balance = Math.Max(-10000, Math.Min(10000, value)); }
		}

		public StateFlags State
		{
			get { return state; }
		}

		public bool Paused
		{
			get { return state == StateFlags.Paused; }
		}

		// kbit/s nach Bitraten-Index: MPEG-1 Layer I, II, III; MPEG-2/2.5 Layer I, Layer II/III
		private static readonly int[][] bitraten = {
			new int[] { 0, 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448 },
			new int[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 },
			new int[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 },
			new int[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256 },
			new int[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } };

		/// <summary>
		/// Sekunden aller MPEG-Audio-Frames: Frame für Frame die Samples durch die Abtastrate
		/// (ein ID3v2-Tag am Anfang wird übersprungen, Bytes ohne Frame-Kopf werden überlesen).
		/// </summary>
		private static double Dauer(byte[] d)
		{
			int pos = 0;
			if(d.Length > 10 && d[0] == 'I' && d[1] == 'D' && d[2] == '3')
				pos = 10 + (d[6] << 21 | d[7] << 14 | d[8] << 7 | d[9]);
			double sekunden = 0;
			while(pos + 4 <= d.Length)
			{
				int version = (d[pos + 1] >> 3) & 3;	// 3 MPEG-1, 2 MPEG-2, 0 MPEG-2.5
				int layer = 4 - ((d[pos + 1] >> 1) & 3);	// 1, 2, 3 (4: ungültig)
				int bi = d[pos + 2] >> 4, si = (d[pos + 2] >> 2) & 3, pad = (d[pos + 2] >> 1) & 1;
				if(d[pos] != 0xFF || (d[pos + 1] & 0xE0) != 0xE0 || version == 1 || layer == 4 || bi == 0 || bi == 15 || si == 3)
				{
					pos++;
					continue;
				}
				int rate = new int[] { 44100, 48000, 32000 }[si] >> (version == 3 ? 0 : version == 2 ? 1 : 2);
				int kbit = bitraten[version == 3 ? layer - 1 : layer == 1 ? 3 : 4][bi];
				int samples = layer == 1 ? 384 : layer == 3 && version != 3 ? 576 : 1152;
				pos += layer == 1 ? (12000 * kbit / rate + pad) * 4 : samples / 8 * 1000 * kbit / rate + pad;
				sekunden += (double)samples / rate;
			}
			return sekunden;
		}

		// Wie bei DirectShow bleibt das Gerät am Ende im Zustand Running; nur Ending meldet es.
		private void endTimer_Tick(object sender, EventArgs e)
		{
			if(state == StateFlags.Running && !ended && CurrentPosition >= duration)
			{
				ended = true;
				if(Ending != null)
					Ending(this, EventArgs.Empty);
			}
		}
	}
}
