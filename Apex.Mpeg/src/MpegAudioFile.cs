using System;
using System.IO;
using System.Text;

namespace Apex.Mpeg
{
	/// <summary>
	/// This component provides usefull informations about MPEG audio files.
	/// It allow to read out header informations, ID3Tag, playTime, etc.
	/// </summary>
	public class MpegAudioFile
	{
		#region Constructors and destructor

		/// <summary>
		/// Default constructor. Creates an empty MpegAudioFile object.
		/// </summary>
		public MpegAudioFile() : this(null)
		{
		}

		/// <summary>
		/// Construct new MpegAudioFile for the MPEG audio file specified.
		/// </summary>
		/// <param name="fileName"></param>
		public MpegAudioFile(string fileName)
		{
			FileName = fileName;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the file name of the mpeg audio stream to get informations about.
		/// Assign a new file to analayse. All previously valued 
		/// properties of this object will be reset.
		/// </summary>
		/// <example>
		/// C#:<br/>
		/// MpegAudioFile.FileName = "c:\\Data\\Test.mp3";<br/>
		/// <br/>
		/// Visual Basic.NET:<br/>
		/// MpegAudioFile.FileName = "c:\Data\Test.mp3"<br/>
		/// </example>
		public string FileName
		{
			get
			{
				return fileName; 
			} 
			set
			{
				// Setting a new file resets every cached value, so the lazy getters read the new
				// file on next access.
				fileName = value;
				headerInfo = MpegAudioHeaderInfo.Empty;
				id3Tag = ID3Tag.Empty;
				playTime = TimeSpan.Zero;
			}
		}
	
		/// <summary>
		/// Gets the <see cref="ID3Tag">ID3 Tag</see> (extened tag informations) from the 
		/// assigned MPEG audio stream. 
		/// This value will be automatically retrieved from the MPEG audio stream on first-usage.
		/// </summary>
		public ID3Tag ID3Tag
		{
			get
			{
				// The cache test compares against Empty by value, so a file without a tag is read
				// again on every access.
				if (id3Tag.Equals(ID3Tag.Empty))
				{
					id3Tag = GetID3Tag(FileName);
				}
				return id3Tag;
			}
		}

		/// <summary>
		/// Gets the <see cref="MpegAudioHeaderInfo"/> (technical informations) of the 
		/// assigned MPEG stream. 
		/// This value will be automatically retrieved from the MPEG audio stream 
		/// on first-usage.
		/// </summary>
		public MpegAudioHeaderInfo HeaderInfo
		{
			get
			{
				// A file with no syncable header keeps Empty and is scanned again on every access.
				if (headerInfo.Equals(MpegAudioHeaderInfo.Empty))
				{
					headerInfo = GetHeaderInfo(FileName);
				}
				return headerInfo;
			}
		}


		/// <summary>
		/// Gets the playing time of the current mpeg audio stream.
		/// This value will be calculated on first-usage.
		/// </summary>
		public TimeSpan PlayTime
		{
			get
			{
				// Zero doubles as "not yet computed", so a zero bitrate or an unreadable header
				// recomputes on each call.
				if (playTime == TimeSpan.Zero)
				{
					playTime = GetPlayTime();
				}
				return playTime;
			}
		}
	
		#endregion

		#region Privates properties

		/// <summary>
		/// Calculates the current play time based on the stream and header information.
		/// </summary>
		/// <returns>Current playing time</returns>
		private TimeSpan GetPlayTime()
		{
			MpegAudioHeaderInfo h = this.HeaderInfo;
			long leng = new FileInfo(FileName).Length;
			// ID3Tag available?
			if (!this.ID3Tag.Equals(ID3Tag.Empty))
			{
				// the tag alwyas uses 128 byte
				leng -= 128;
			}
			TimeSpan ts = TimeSpan.Zero;
			if (h.Bitrate > 0)
			{
				// Bitrate is in kbit/s, so bytes * 8 / kbit/s gives milliseconds; e.g. 4,000,000
				// bytes at 128 gives 250,000 ms, about 4:10. This assumes a constant bitrate.
				long totalMilliseconds = leng * 8 / h.Bitrate;
				long ticks = totalMilliseconds * TimeSpan.TicksPerMillisecond;
				ts = new TimeSpan(ticks);
			}
			return ts;
		}
		
		/// <summary>
		/// Reads out the available ID3Tag from the passed mpeg audio file if necessary.
		/// </summary>
		/// <param name="filename">Path to stream to get the ID3Tag from</param>
		/// <returns>Valid ID3Tag if available, otherwise ID3Tag.Empty. </returns>
		private ID3Tag GetID3Tag(string filename)
		{
			ID3Tag info = ID3Tag.Empty;
			// The file is opened only for reading, and one 30 byte buffer is reused for every
			// field.
			Stream strm = File.OpenRead(filename);
			try
			{
				// seek to ID3Tag startposition, a standard ID3Tag is 128 bytes long and is
				// placed at the end of the file.
				strm.Seek(-128, SeekOrigin.End);
				// now reading 3  bytes of the possible tag
				strm.Read(id3Info, 0, 3);
				// if we got a TAG, we have a valid ID3V1Tag
				string tag = ASCIIEncoding.ASCII.GetString(id3Info, 0, 3);
				if (tag == "TAG")
				{
					// got a ID3 Tag 
					// read title, default: 30 chars
					strm.Read(id3Info, 0, 30);
					// Fields are taken as fixed-width ASCII, so unused positions stay in the string as
					// NUL or padding characters.
					info.Title = ASCIIEncoding.ASCII.GetString(id3Info, 0, 30);
					// read author, default: 30 chars
					strm.Read(id3Info, 0, 30);
					info.Author = ASCIIEncoding.ASCII.GetString(id3Info, 0, 30);
					// read album, default: 30 chars
					strm.Read(id3Info, 0, 30);
					info.Album = ASCIIEncoding.ASCII.GetString(id3Info, 0, 30);
					// read year, default: 4 chars
					strm.Read(id3Info, 0, 4);
					info.Year = ASCIIEncoding.ASCII.GetString(id3Info, 0, 4);
					// read notice, default: 28 chars and optional track number
					strm.Read(id3Info, 0, 30);
					info.Notice = ASCIIEncoding.ASCII.GetString(id3Info, 0, 30);
					// there is an byte devider between notice and tracknumber
					// so we have a valid tracknumber if notice[29] is not 0 or empty
					int lastByte = info.Notice[29];
					if (info.Notice[28] == 0 && lastByte != 0)
					{
						info.Track = lastByte;
						// reset tracknumber to notice (cut the ending byte part)
						info.Notice = info.Notice.Substring(0, info.Notice.Length - 1);
					}
					// read genre as byte value;
					int genre = strm.ReadByte();
					// The genre table has 80 entries; 255 and other higher bytes leave Genre null. A
					// -1 from end of file would also pass this test.
					if (genre < 80)
					{
						// resolve genre from array
						info.Genre = LookupTable.Genres[genre];
					}
				}
			}
			finally
			{
				strm.Close();
			}
			return info;
		}

		#region  Mpeg header decoding

		/// <summary>
		/// Decodes the mpeg audio header information from the passed mpeg audio stream.
		/// </summary>
		/// <param name="filename">The complete path including filename of the mpeg audio steam.</param>
		/// <returns>Valid <see cref="MpegAudioHeaderInfo"/> if readding was successfull.</returns>
		private MpegAudioHeaderInfo GetHeaderInfo(string filename)
		{
			// The shared buffer is recreated here because ReadHeader sets it to null when no sync
			// is found.
			header = new byte[4];
			Stream strm = File.OpenRead(filename);
			bool headerFound = false;
			bool sync = false;
			MpegAudioHeaderInfo headerinfo = MpegAudioHeaderInfo.Empty;
			do
			{
				// and seek to the first header (smarter search then 1 byte/step)
				// up to the end of the stream: a leading tag (cover art) can be longer than any
				// fixed limit
				byte[] headerBytes = ReadHeader(strm, strm.Length);
				if (headerBytes != null)
				{
					headerinfo = ParseHeaderInfo(headerBytes);
				}
				// The loop ends as soon as the scan finds nothing, even if a later candidate would
				// have synced.
				headerFound = (headerBytes != null);
				// and check, if the framelength to the second header is correct
				// by first syncing to next header
				sync = CheckSync(strm, headerinfo.FrameLength);
				// could we sync to the next header, otherwise header is invalid,
				// start search at next byte
				if (!sync)
				{
					headerinfo = MpegAudioHeaderInfo.Empty;
				}
			} 
			// repeat search until sync was successfull or the search failed itself
			while (!sync && headerFound != false);
			strm.Close();
			return headerinfo;
		}

		/// <summary>
		/// Scan for a valid MPEG frame header sync bytes from the
		/// current stream position up to the given maximum position.
		/// </summary>
		/// <example>
		/// Frame Sync Bits:
		/// 1111 1111 111 - All '1' indicates valid sync bits.
		///
		/// Version Id:
		/// 00 - 2.5
		/// 01 - Reserved
		/// 10 - 2
		/// 11 - 1
		///
		/// Layer index:
		/// 00 - Reserved
		/// 01 - Layer III
		/// 10 - Layer II
		/// 11 - Layer I
		///
		/// CRC Protection bit:
		/// 0 - Protection
		/// 1 - Not protection (if this bit is zero then 16 bit CRC follows header)
		///
		/// Bitrate index:
		/// 1111 - Bad frame
		///
		/// Sampling rate index:
		/// 11 - Reserved
		///
		/// Padding bit:
		/// 0 - Frame is not padded
		/// 1 - Frame is padded with 1 extra slot (additional 0 byte)
		/// 
		/// Private bit	0 or 1
		/// Channel mode:
		/// 11 - Single channel (Mono)
		/// 
		///	Bit 2	Copyright:
		///		0 - has no copyright
		/// 1 - has a copyright
		/// Bit 1	Original 0 or 1
		/// 
		/// Emphasis:
		/// used to designate that the file should be equalized during decode.
		/// </example>
		/// <param name="mpegStream">Stream to scan</param>
		/// <param name="maxSearchTo">Maximum search width in bytes.</param>
		private byte[] ReadHeader(Stream mpegStream, long maxSearchTo)
		{
			bool found = false;
			try
			{
				// The limit is an absolute stream position, not a count of bytes read in this
				// call.
				while (!found && mpegStream.Position < maxSearchTo)
				{
					// check next byte
					int b = mpegStream.ReadByte();
					// if eof reached -> exit
					if (b == -1)
					{
						break;
					}
					header[0] = (byte)b;
					// is sync byte found, we are near:
					if (header[0] == 255)
					{
						// so, see if have '11' after sync
						// back 1 byte if not (1 byte search granularity)
						int length = mpegStream.Read(header, 1, 3);
						// 224 is 0xE0, the top three sync bits of the second byte. Together with
						// the 0xFF byte this gives the eleven sync bits.
						found = header[1] >= 224 && length == 3;
						if (found == false)
						{
							// Stepping back the bytes read after 0xFF lets a 0xFF among them start
							// the next candidate.
							mpegStream.Seek(-length, SeekOrigin.Current);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				found = false;
			}
			// exit if we are knowing, there is no result
			if (found == false)
			{
				// Null clears the shared buffer, which is why GetHeaderInfo allocates it again on
				// each pass.
				header = null;
			}
			return header;
		}

		/// <summary>
		/// Checks whether the next frame header follows after the passed frame length.
		/// </summary>
		/// <param name="mpegStream">Stream of mpeg audio. Position is anywhere.</param>
		/// <param name="frameLength">Length of a frame unit.</param>
		/// <returns>True if the next frame header could be synced, otherwise false.</returns>
		private bool CheckSync(Stream mpegStream, int frameLength)
		{
			bool sync = false;
			try
			{
				if (frameLength > 0)
				{
					// seek to end of current frame
					mpegStream.Seek(frameLength - 4, SeekOrigin.Current);
					//and try to sync at next frame start position
					byte[] h = header;
					// This overwrites the first two bytes of the shared header buffer. Parsing is
					// already done by then, so no decoded values are lost.
					mpegStream.Read(h, 0, 2);
					sync = h[0] == 255 && h[1] >= 224;
					if (!sync)
					{
						// restore in-point
						mpegStream.Seek(-frameLength + 4 - 2, SeekOrigin.Current);
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				sync = false;
			}
			return sync;
		}

		/// <summary>
		/// Parses captured raw header byte stream to MpegaudioHeaderInfo.
		/// </summary>
		/// <param name="header">RAW header bytes.</param>
		/// <returns>Valid MpegaudioHeaderInfo object.</returns>
		private MpegAudioHeaderInfo ParseHeaderInfo(byte[] header)
		{
			// Parse next 21 bits
			MpegVersion mpegVersion =  (MpegVersion)((header[1] >> 3) & 0x3);
			// Both fields are raw two-bit values; the enum numbers match the bit patterns, e.g. 11
			// gives version One and Layer I.
			MpegLayer lay = (MpegLayer)((header[1] >> 1) & 0x03);

			// Unindex the version and layer
			int versionIndex;
			int bitRateIndex;
			// versionIndex picks the sample rate row, and bitRateIndex picks the
			// bitrate row by version and layer. Versions 2 and 2.5 share bitrate rows.
			switch (mpegVersion)
			{
				case MpegVersion.One:
					versionIndex = 0;
					switch (lay)
					{
						case MpegLayer.I:
							bitRateIndex = 0;
							break;
						case MpegLayer.II:
							bitRateIndex = 1;
							break;
						case MpegLayer.III:
							bitRateIndex = 2;
							break;
						default:
							// reserved layer
							bitRateIndex = -1;
							break;
					}
					break;
				case MpegVersion.Two:
					versionIndex = 1;
					switch (lay)
					{
						case MpegLayer.I:
							bitRateIndex = 3;
							break;
						case MpegLayer.II:
						case MpegLayer.III:
							bitRateIndex = 4;
							break;
						default:
							// reserved layer
							bitRateIndex = -1;
							break;
					}
					break;
				case MpegVersion.TwoPointFive:
					versionIndex = 2;
					switch (lay)
					{
						case MpegLayer.I:
							bitRateIndex = 3;
							break;
						case MpegLayer.II:
						case MpegLayer.III:
							bitRateIndex = 4;
							break;
						default:
							// reserved layer
							bitRateIndex = -1;
							break;
					}
					break;
				default:
					// reserved version
					bitRateIndex = -1;
					versionIndex = -1;
					break;
			}

			int bitRate = -1;
			if (bitRateIndex >= 0)
			{
				// Next 4 bits are bitrate, if valid
				int birIndex = header[2] >> 4;
				// Bitrate index 15 gives -1 and index 0 gives 0, so both reach the frame length
				// formula unchanged.
				bitRate = LookupTable.Bitrates[bitRateIndex, birIndex];
			}
			// extract sample rate index;
			int sampleRate = -1;
			if (versionIndex >= 0)
			{
				int srIndex = (header[2] >> 2) & 3;
				// Sample rate index 3 gives -1, so the frame length division below gets a negative
				// divisor instead of zero.
				sampleRate = LookupTable.Samplerates[versionIndex, srIndex];
			}
			// extract channel mode info
			ChannelMode channelMode = (ChannelMode)(header[3] >> 6);
			// get channel mode extension and fill only if channelMode = ChannelMode.JointStereo
			ModeExtension joint = ModeExtension.NotApplicable;
			if (channelMode == ChannelMode.JointStereo)
			{
				joint = (ModeExtension)((header[3] >> 4) & 3);
			}

			// padding
			int padding = 0;
			if (((header[2] >> 1) & 1) == 1)
			{
				switch (lay)
				{
					case MpegLayer.I:
						padding = 4;
						break;
					case MpegLayer.II:
					case MpegLayer.III:
						padding = 1;
						break;
					default:
						padding = 0;
						break;
				}
			}

			// convert to framelength
			int frameLength = -1;
			switch (lay)
			{
				case MpegLayer.I:
					// A Layer I slot is 4 bytes; padding already counts in bytes.
					frameLength = (12000 * bitRate / sampleRate * 4 + padding);
					break;
				case MpegLayer.II:
				case MpegLayer.III:
					// For example, Layer III at 128 kbit/s and 44100 Hz gives 144000 * 128 / 44100
					// = 417 bytes, or 418 with padding. Layer III of MPEG 2 and 2.5 has half the
					// samples per frame, so half the constant.
					frameLength = ((lay == MpegLayer.III && mpegVersion != MpegVersion.One ? 72000 : 144000) * bitRate / sampleRate + padding);
					break;
			}

			// The bit is inverted: 0 means a 16-bit CRC follows the header.
			bool protection = (header[1] & 1) == 0;
			bool privat = (header[2] & 1) == 1;
			bool copyright = (((header[3] >> 3) & 1) == 1);
			bool original = (((header[3] >> 2) & 1) == 1);
			Emphasis emphasis = (Emphasis)(header[3]  & 3);

			// construct header info object
			MpegAudioHeaderInfo info = new MpegAudioHeaderInfo();
			info.Version = mpegVersion;
			info.Layer = lay;
			info.Bitrate = bitRate;
			info.Samplerate = sampleRate;
			info.ChannelMode = channelMode;
			info.ModeExtension = joint;
			info.FrameLength = frameLength;
			info.Padding = padding;
			info.Private = privat;
			info.Protection = protection;
			info.Copyright = copyright;
			info.Original = original;
			info.Emphasis = emphasis;
			return info;
		}
	
		#endregion

		#endregion
	
		#region Private members

		private string fileName;
		private ID3Tag id3Tag = ID3Tag.Empty;
		private MpegAudioHeaderInfo headerInfo = MpegAudioHeaderInfo.Empty;
		private byte[] id3Info = new byte[30];
		private TimeSpan playTime;
		private byte[] header;

		#endregion
	}
}
