using System;
using System.Text;

namespace Apex.Mpeg
{
	/// <summary>
	/// Specifies the emphasises of a mpeg audio stream.
	/// </summary>
	public enum Emphasis : int
	{
		/// <summary>No Emphasis</summary>
		None = 0,
		/// <summary>50/15 ms</summary>
		FiftyFifteenMs = 1,
		/// <summary>Reserved</summary>
		Reserved = 2,
		/// <summary>CCIT J.17</summary>
		CcitJ17 = 3
	}

	/// <summary>
	/// Enumerates the available mpeg layers and unknown (not supported) layers.
	/// </summary>
	public enum MpegLayer : int
	{
		/// <summary>Layer I</summary>
		I = 3,
		/// <summary>Layer II</summary>
		II = 2,
		/// <summary>Layer III</summary>
		III = 1,
		/// <summary>Unknown layer / not supported</summary>
		Unknown = 0
	}

	/// <summary>
	/// Enumerates the available mpeg audio versions and 
	/// unknown (not supported) mpeg versions.
	/// </summary>
	public enum MpegVersion : int
	{
		/// <summary>Mpeg version 1</summary>
		One = 3,
		/// <summary>Mpeg version 2</summary>
		Two = 2,
		/// <summary>Mpeg version 2.5</summary>
		TwoPointFive = 0,
		/// <summary>Unknown mpeg version / not supported</summary>
		Unknown = 1
	}

	/// <summary>
	/// Specifies available channel modes of a mpeg audio stream
	/// </summary>
	public enum ChannelMode : int
	{
		/// <summary>Stereo</summary>
		Stereo = 0,
		/// <summary>Joint Stereo</summary>
		JointStereo = 1,
		/// <summary>Dual Channel</summary>
		DualChannel = 2,
		/// <summary>Mono</summary>
		Mono = 3,
		/// <summary>Unknown/Not supported</summary>
		Unknown = 4
	}

	/// <summary>
	/// Specifies available mode extensions in combination with joint stereo mode.
	/// </summary>
	public enum ModeExtension : int
	{
		/// <summary>Layer 1-2: Bands 4 To 31</summary>
		Bands4To31 = 0,
		/// <summary>Layer 1-2: Bands 8 To 31</summary>
		Bands8To31 = 1,
		/// <summary>Layer 1-2: Bands 12 To 31</summary>
		Bands12To31 = 2,
		/// <summary>Layer 1-2: Bands 16 To 31</summary>
		Bands16To31 = 3,
		/// <summary>Layer 3: None</summary>
		None = 0,
		/// <summary>Layer 3: Intensity Stereo</summary>
		IntensityStereo = 1,
		/// <summary>Layer 3: MS Stereo</summary>
		MsStereo = 2,
		/// <summary>Layer 3: Both</summary>
		Both = 3,
		/// <summary>No mode extension available</summary>
		NotApplicable = -1

	}

	/// <summary>
	/// Represents all available information about a frame header of a mpeg audio stream <br/>
	/// (e.g. version, layer, bitrate, samplerate, channel mode, mode extension, crc, copyright, emphasis, etc.)
	/// </summary>
	public struct MpegAudioHeaderInfo
	{
		/// <summary>
		/// Gets a empty MpegaudioHeaderInfo instace where all values are set to invalid / not available
		/// </summary>
		public static MpegAudioHeaderInfo Empty 
		{
			get 
			{
				// The shared default starts with Version 0; the first call fills it in. Unknown is
				// 1, so later calls skip this block.
				if (empty.Version == 0)
				{
					empty.Version = MpegVersion.Unknown;
					empty.Layer = MpegLayer.Unknown;
					empty.Bitrate = -1;
					empty.Samplerate = -1;
					empty.ChannelMode = ChannelMode.Unknown;
					empty.FrameLength = -1;
					empty.Padding = -1;
				}
				return empty;
			}
		}

		/// <summary>
		/// Gets a string representation of the version of this mpeg audio frame.
		/// </summary>
		/// <example>
		/// Valid return values are:<br/>
		/// MPEG Version 1, MPEG Version 2, MPEG Version 2.5, Unknown
		/// </example>
		public string VersionString
		{
			get
			{
				// The enum values index straight into the lookup arrays, so their order must
				// follow the bit values, e.g. Versions[3] is version 1.
				return LookupTable.Versions[(int)Version];
			}
		}
	
		/// <summary>
		/// Gets a string representation of the layer of this mpeg audio frame.
		/// </summary>
		/// <example>
		/// Valid return values are:<br/>
		/// Layer I, Layer II, Layer III, Unknown
		/// </example>
		public string LayerString 
		{
			get
			{
				return LookupTable.Layers[(int)Layer];
			}
		}

		/// <summary>
		/// Gets a string representation of the channel mode of this mpeg audio frame.
		/// </summary>
		/// <example>
		/// Valid return values are:<br/>
		/// Dual Channel, Joint Stereo, Mono, Stereo, Unknown
		/// </example>
		public string ChannelModeString 
		{
			get
			{
				return LookupTable.ChannelModes[(int)ChannelMode];
			}
		}
	
		/// <summary>
		/// Gets a string representation of the mode extension of this mpeg audio frame.
		/// </summary>
		/// <example>
		/// Valid return values are: <br/>
		/// Bands 4 To 31, Bands 8 To 31, Bands 12 To 31, Bands 16 To 31, Intensy Stereo, 
		/// MS Stereo, Intensy/MS Stereo, None, N/A
		/// </example>
		public string ModeExtensionString 
		{
			get
			{
				if (ChannelMode == ChannelMode.JointStereo)
				{
					// Rows are indexed by the raw layer value: 1 is Layer III, 2 and 3 are Layers
					// II and I. Row 0 serves the unknown layer.
					return LookupTable.ModeExtensions[(int)Layer, (int)ModeExtension];
				}
				else
				{
					return "N/A";
				}
			}
		}

		/// <summary>
		/// Gets a string representation of the emphasis of this mpeg audio frame.
		/// </summary>
		/// <example>
		/// Valid return values are: <br/>
		/// CCIT J.17, 50/15 ms, None, Reserved.
		/// </example>
		public string EmphasisString
		{
			get
			{
				return LookupTable.Emphases[(int)Emphasis];
			}
		}


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the object. Used for debugging output of audio file information</returns>
		public override string ToString()
		{
			string res;
			// One static builder serves all instances, so the lock keeps concurrent calls from
			// mixing their output.
			lock(formatBuilder)
			{
				formatBuilder.Length = 0;
				formatBuilder.AppendFormat("Version: {0}\r\n", this.VersionString);
				formatBuilder.AppendFormat("Layer: {0}\r\n", this.LayerString);
				formatBuilder.AppendFormat("Bitrate: {0} kbit/s\r\n", this.Bitrate);
				formatBuilder.AppendFormat("Samplerate: {0} Hz\r\n", this.Samplerate);
				formatBuilder.AppendFormat("Channel Mode: {0}\r\n", this.ChannelModeString);
				formatBuilder.AppendFormat("Mode Extension: {0}\r\n", this.ModeExtensionString);
				formatBuilder.AppendFormat("CRC: {0}\r\n", this.Protection);
				formatBuilder.AppendFormat("Copyright: {0}\r\n", this.Copyright);
				formatBuilder.AppendFormat("Original: {0}\r\n", this.Original);
				formatBuilder.AppendFormat("Emphasis: {0}\r\n", this.EmphasisString);
				res = formatBuilder.ToString();
			}
			return res;
		}
	

		private static MpegAudioHeaderInfo empty = new MpegAudioHeaderInfo();
		private static System.Text.StringBuilder formatBuilder = new System.Text.StringBuilder();

		/// <summary>Version of the frame (Version 1, Version 2, Version 2.5)</summary>
		public MpegVersion Version;

		/// <summary>Mpeg audio layer (Layer 1, Layer 2, Layer 3)</summary>
		public MpegLayer Layer;

		/// <summary>Bitrate of the frame</summary>
		public int Bitrate;

		/// <summary>Samplerate of the frame</summary>
		public int Samplerate;
		
		/// <summary>Channel Mode of the frame</summary>
		public ChannelMode ChannelMode;
		
		/// <summary>Mode extension information of the frame (optional, only available on joint stereo)</summary>
		public ModeExtension ModeExtension;
		
		/// <summary>True, if protection is enabled, otherwise false (CRC)</summary>
		public bool Protection;

		/// <summary>True, if private bit is enabled, otherwise false</summary>
		public bool Private;

		/// <summary>True, if copyright bit is enabled, otherwise false</summary>
		public bool Copyright;

		/// <summary>True, if original bit is enabled, otherwise false</summary>
		public bool Original;

		/// <summary>Emphasis information of the frame</summary>
		public Emphasis Emphasis;
		
		/// <summary>Length of the frame</summary>
		public int FrameLength;
		
		/// <summary>Padding information of the frame</summary>
		public int Padding;
	}
}
