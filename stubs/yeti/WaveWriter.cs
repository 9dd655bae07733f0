// Stand-in for the WAV part (namespace yeti.MMedia) of the C# MP3/WAV library "yeti"
// that the converter forms use: writes PCM data as a WAV file.
using System.IO;
using System.Text;

namespace yeti.MMedia
{
	/// <summary>
	/// Schreibt eine WAV-Datei (RIFF/WAVE, PCM). Die Längen im Kopf trägt Close ein.
	/// </summary>
	public class WaveWriter
	{
		private BinaryWriter writer;
		private int dataLength = 0;

		public WaveWriter(string path, WaveFormat format)
		{
			writer = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write));
			writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			writer.Write(0);
			writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
			writer.Write(16);
			writer.Write((short)1);	// PCM
			writer.Write((short)format.Channels);
			writer.Write(format.SamplesPerSec);
			writer.Write(format.AvgBytesPerSec);
			writer.Write((short)format.BlockAlign);
			writer.Write((short)format.BitsPerSample);
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(0);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			writer.Write(buffer, offset, count);
			dataLength += count;
		}

		public void Close()
		{
			if((dataLength & 1) == 1)
				writer.Write((byte)0);
			writer.Seek(4, SeekOrigin.Begin);
			writer.Write(36 + dataLength + (dataLength & 1));
			writer.Seek(40, SeekOrigin.Begin);
			writer.Write(dataLength);
			writer.Close();
		}
	}
}
