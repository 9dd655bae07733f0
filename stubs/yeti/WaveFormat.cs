// Stand-in for the WAV part (namespace yeti.MMedia) of the C# MP3/WAV library "yeti"
// that the converter forms use: the PCM format of a WAV file.
namespace yeti.MMedia
{
	/// <summary>
	/// PCM-Format: Abtastrate, Bits je Abtastwert, Kanäle.
	/// </summary>
	public class WaveFormat
	{
		public readonly int SamplesPerSec;
		public readonly int BitsPerSample;
		public readonly int Channels;

		public WaveFormat(int samplesPerSec, int bitsPerSample, int channels)
		{
			SamplesPerSec = samplesPerSec;
			BitsPerSample = bitsPerSample;
			Channels = channels;
		}

		/// <summary>Bytes je Abtastzeitpunkt über alle Kanäle.</summary>
		public int BlockAlign
		{
			get { return Channels * BitsPerSample / 8; }
		}

		public int AvgBytesPerSec
		{
			get { return SamplesPerSec * BlockAlign; }
		}
	}
}
