// Ersatz für Microsoft.DirectX.AudioVideoPlayback.Audio: ein Wiedergabegerät ohne Ton.
// Die Position läuft mit der Uhr, solange es spielt; die Dauer kommt aus der Datei (NLayer).
using System;
using System.Diagnostics;
using NLayer;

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
			using(MpegFile mpeg = new MpegFile(fileName))
			{
				duration = mpeg.Duration.TotalSeconds;
			}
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
