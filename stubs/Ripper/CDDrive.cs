// Stand-in for the C# CD ripping library "Ripper" (reads audio tracks of a CD in a drive).
// Here the inserted CD is the folder named by the environment variable MP3FADER_CD; its
// *.wav files, sorted by name, are the audio tracks (CD format: 44.1 kHz, 16 bit, stereo).
// With MP3FADER_CD unset (or the folder missing) the drive is empty.
using System;
using System.IO;
using yeti.MMedia;

namespace Ripper
{
	/// <summary>
	/// Meldet den Fortschritt beim Lesen eines Titels.
	/// </summary>
	public delegate void ReadProgressHandler(long bytesRead, long bytesTotal);

	/// <summary>
	/// Ein CD-Laufwerk.
	/// </summary>
	public class CDDrive
	{
		/// <summary>Der Ersatz hat ein Laufwerk.</summary>
		public static char[] GetDriveLetters()
		{
			return new char[] { 'D' };
		}

		private char drive;

		public CDDrive(char drive)
		{
			this.drive = drive;
		}

		private static string cdFolder()
		{
			return Environment.GetEnvironmentVariable("MP3FADER_CD");
		}

		/// <summary>Liegt eine CD im Laufwerk?</summary>
		public bool IsReady
		{
			get { return cdFolder() != null && Directory.Exists(cdFolder()); }
		}

		private string[] tracks()
		{
			string[] files = Directory.GetFiles(cdFolder(), "*.wav");
			Array.Sort(files, StringComparer.Ordinal);
			return files;
		}

		public int TrackCount
		{
			get { return tracks().Length; }
		}

		/// <summary>
		/// Liest die PCM-Daten eines Titels (1 = erster Titel).
		/// </summary>
		public byte[] ReadTrack(int track, ReadProgressHandler progress)
		{
			if(!IsReady)
				throw new IOException("Keine CD im Laufwerk " + drive + ":");
			WaveReader reader = new WaveReader(tracks()[track - 1]);
			byte[] pcm = new byte[reader.Length];
			int read = 0;
			while(read < pcm.Length)
			{
				// sekundenweise, wie ein Laufwerk liest
				int n = reader.Read(pcm, read, Math.Min(reader.Format.AvgBytesPerSec, pcm.Length - read));
				if(n == 0)
					break;
				read += n;
				if(progress != null)
					progress(read, pcm.Length);
			}
			reader.Close();
			return pcm;
		}
	}
}
