// Stand-in for the MP3 part (namespace yeti.MMedia.Mp3) of the C# MP3/WAV library "yeti"
// that the converter forms use: encodes 16-bit PCM to MP3 through Debian's libmp3lame.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace yeti.MMedia.Mp3
{
	/// <summary>
	/// Kodiert 16-Bit-PCM (wie es im WAV steht) mit LAME zu einer MP3-Datei fester Bitrate.
	/// </summary>
	public class Mp3Writer
	{
		private const string Lame = "libmp3lame.so.0";

		[DllImport(Lame)] private static extern IntPtr lame_init();
		[DllImport(Lame)] private static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
		[DllImport(Lame)] private static extern int lame_set_num_channels(IntPtr gfp, int channels);
		[DllImport(Lame)] private static extern int lame_set_brate(IntPtr gfp, int kbps);
		[DllImport(Lame)] private static extern int lame_set_bWriteVbrTag(IntPtr gfp, int write);
		[DllImport(Lame)] private static extern int lame_init_params(IntPtr gfp);
		[DllImport(Lame)] private static extern int lame_encode_buffer_interleaved(IntPtr gfp, short[] pcm, int samplesPerChannel, byte[] mp3buf, int mp3bufSize);
		[DllImport(Lame)] private static extern int lame_encode_buffer(IntPtr gfp, short[] left, short[] right, int samplesPerChannel, byte[] mp3buf, int mp3bufSize);
		[DllImport(Lame)] private static extern int lame_encode_flush(IntPtr gfp, byte[] mp3buf, int mp3bufSize);
		[DllImport(Lame)] private static extern int lame_close(IntPtr gfp);

		private IntPtr gfp;
		private FileStream output;
		private int blockAlign;
		private byte[] mp3buf = new byte[7200];

		/// <param name="bitrate">Bitrate in kbit/s</param>
		public Mp3Writer(string path, WaveFormat format, int bitrate)
		{
			if(format.BitsPerSample != 16)
				throw new NotSupportedException("Nur 16-Bit-PCM kann in MP3 umgewandelt werden.");
			blockAlign = format.BlockAlign;
			gfp = lame_init();
			lame_set_in_samplerate(gfp, format.SamplesPerSec);
			lame_set_num_channels(gfp, format.Channels);
			lame_set_brate(gfp, bitrate);
			// kein LAME-Kopfrahmen: jeder Rahmen ist Klang, die Spielzeit aus Dateigröße und Bitrate stimmt
			lame_set_bWriteVbrTag(gfp, 0);
			if(lame_init_params(gfp) < 0)
			{
				lame_close(gfp);
				throw new ArgumentException("LAME nimmt dieses Format nicht an (" + format.SamplesPerSec + " Hz, " + format.Channels + " Kanäle, " + bitrate + " kbit/s).");
			}
			output = new FileStream(path, FileMode.Create, FileAccess.Write);
		}

		/// <summary>Kodiert count Bytes PCM (ganze Abtastzeitpunkte) und schreibt die MP3-Rahmen.</summary>
		public void Write(byte[] buffer, int offset, int count)
		{
			int samples = count / blockAlign;
			short[] pcm = new short[count / 2];
			Buffer.BlockCopy(buffer, offset, pcm, 0, pcm.Length * 2);
			// Größe laut lame.h: 1,25 * Abtastwerte + 7200
			if(mp3buf.Length < samples * 5 / 4 + 7200)
				mp3buf = new byte[samples * 5 / 4 + 7200];
			// verschachtelt heißt bei LAME immer zwei Kanäle; Mono geht einzeln hinein
			int n = blockAlign == 2 ? lame_encode_buffer(gfp, pcm, pcm, samples, mp3buf, mp3buf.Length)
				: lame_encode_buffer_interleaved(gfp, pcm, samples, mp3buf, mp3buf.Length);
			if(n < 0)
				throw new IOException("LAME-Fehler " + n);
			output.Write(mp3buf, 0, n);
		}

		/// <summary>Schreibt die letzten Rahmen und schließt die Datei.</summary>
		public void Close()
		{
			int n = lame_encode_flush(gfp, mp3buf, mp3buf.Length);
			if(n > 0)
				output.Write(mp3buf, 0, n);
			lame_close(gfp);
			output.Close();
		}
	}
}
