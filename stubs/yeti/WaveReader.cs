// Stand-in for the WAV part (namespace yeti.MMedia) of the C# MP3/WAV library "yeti"
// that the converter forms use: reads the format and the PCM data of a WAV file.
using System;
using System.IO;
using System.Text;

namespace yeti.MMedia
{
	/// <summary>
	/// Liest eine WAV-Datei (RIFF/WAVE, PCM): Format aus dem "fmt "-Block, Daten aus dem "data"-Block.
	/// </summary>
	public class WaveReader
	{
		private BinaryReader reader;
		private WaveFormat format;
		private long length;
		private long remaining;

		public WaveReader(string path)
		{
			reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
			if(chunkId() != "RIFF")
				throw new FormatException("Keine WAV-Datei: " + path);
			reader.ReadInt32();
			if(chunkId() != "WAVE")
				throw new FormatException("Keine WAV-Datei: " + path);
			// Blöcke bis zum Datenblock überspringen; das Format steht davor
			while(true)
			{
				string id = chunkId();
				long size = reader.ReadUInt32();
				if(id == "fmt ")
				{
					reader.ReadInt16();	// Formatkennung
					int channels = reader.ReadInt16();
					int rate = reader.ReadInt32();
					reader.ReadInt32();	// Bytes je Sekunde
					reader.ReadInt16();	// Blockausrichtung
					int bits = reader.ReadInt16();
					format = new WaveFormat(rate, bits, channels);
					size -= 16;
				}
				else if(id == "data")
				{
					length = size;
					remaining = size;
					break;
				}
				// Blöcke sind auf gerade Länge aufgefüllt
				reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
			}
		}

		private string chunkId()
		{
			return Encoding.ASCII.GetString(reader.ReadBytes(4));
		}

		public WaveFormat Format
		{
			get { return format; }
		}

		/// <summary>Länge der PCM-Daten in Bytes.</summary>
		public long Length
		{
			get { return length; }
		}

		/// <summary>Liest höchstens count Bytes PCM; 0 am Ende der Daten.</summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			int n = reader.Read(buffer, offset, (int)Math.Min(count, remaining));
			remaining -= n;
			return n;
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
