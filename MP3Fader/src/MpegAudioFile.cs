using System;
using System.IO;
using System.Text;
using Apex.Mpeg;

namespace MP3Fader
{
	/// <summary>
	/// Helper class for processing MPEG Audio Files
	/// </summary>
	public class MpegAudioFile
	{
		private string fileName;
		private TimeSpan playTime;
		private ID3Tag id3Tag = Apex.Mpeg.ID3Tag.Empty;
		private MpegAudioHeaderInfo headerInfo = MpegAudioHeaderInfo.Empty;
		private byte [] id3Info = new byte [30];
		private byte [] header;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public MpegAudioFile() : this(null)
		{
		}

		/// <summary>
		/// Constructor, sets the filename.
		/// </summary>
		/// <param name="fileName"></param>
		public MpegAudioFile(string fileName)
		{
			FileName = fileName;
		}

		/// <summary>
		/// File to process
		/// </summary>
		public string FileName
		{
			get 
			{
				return fileName;
			}
			set 
			{
				fileName = value;
				// Clearing the cached values forces the next property read to parse the new file.
				headerInfo = MpegAudioHeaderInfo.Empty;
				id3Tag = Apex.Mpeg.ID3Tag.Empty;
				playTime = TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Get the ID3 Tag Information from the Mpeg File.
		/// No file persistance is currently supported, so this info is read only.
		/// </summary>
		public ID3Tag ID3Tag
		{
			get 
			{
				// Empty doubles as "not yet read", so a file without a tag is opened again on
				// every access.
				if (id3Tag.Equals(Apex.Mpeg.ID3Tag.Empty))
					id3Tag = GetID3Tag(FileName);
				return id3Tag;
			}
		}

		/// <summary>
		/// Get the Header information for MPEG file
		/// </summary>
		public MpegAudioHeaderInfo HeaderInfo
		{
			get 
			{
				if (headerInfo.Equals(MpegAudioHeaderInfo.Empty))
					headerInfo = GetHeaderInfo(FileName);
				return headerInfo;
			}
		}

		/// <summary>
		/// Gets the estimated playback time for the file.  Calculated based on the
		/// average file without VBR info.
		/// </summary>
		public TimeSpan PlayTime
		{
			get
			{
				if (playTime == TimeSpan.Zero)
					playTime = GetPlayTime();
				return playTime;
			}
		}

		/// <summary>
		/// Calculates the file's play without VBR headers.
		/// </summary>
		/// <returns></returns>
		private TimeSpan GetPlayTime()
		{
			// When Bitrate is in kbit/s, bits divided by it gives milliseconds: a 4,000,000 byte
			// file at 128 gives 32,000,000 / 128 = 250,000 ms.
			MpegAudioHeaderInfo header = this.HeaderInfo;

			FileInfo fileInfo = new FileInfo(FileName);
			long fileSize = fileInfo.Length;
			// An ID3v1 tag is the last 128 bytes of the file and holds no audio, so it is left out
			// of the size.
			if (!this.ID3Tag.Equals(Apex.Mpeg.ID3Tag.Empty))
				fileSize -= 128;
	
			TimeSpan timeSpan = TimeSpan.Zero;

			// A bitrate of zero or -1 (no valid header) gives TimeSpan.Zero, so PlayTime
			// recomputes it on every access.
			if (header.Bitrate > 0)
			{
				long milis = (fileSize * 8) / header.Bitrate;
				long ticks = milis * TimeSpan.TicksPerMillisecond;
				timeSpan = new TimeSpan(ticks);
			}
			return timeSpan;
		}


		/// <summary>
		/// Get the ID3Tag Information from the supplied file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private ID3Tag GetID3Tag(string filename)
		{	
			ID3Tag id3Tag = Apex.Mpeg.ID3Tag.Empty; 
			Stream fileData;

			fileData = File.OpenRead( filename );
			try
			{
				// go to the last 128 bytes where ID3 tag info would be
				fileData.Seek( -128, SeekOrigin.End );

				// see if this is an ID3 v1 tag
				fileData.Read( id3Info, 0, 3 );
				string tagId = Encoding.ASCII.GetString( id3Info, 0, 3 );

				if (tagId == "TAG")
				{
					// Title
					fileData.Read( id3Info, 0, 30 );
					id3Tag.Title = Encoding.ASCII.GetString( id3Info, 0, 30 );

					// Author 30
					fileData.Read( id3Info, 0, 30 );
					id3Tag.Author = Encoding.ASCII.GetString( id3Info, 0, 30 );

					// Album 30
					fileData.Read( id3Info, 0, 30 );
					id3Tag.Album = Encoding.ASCII.GetString( id3Info, 0, 30 );

					// Year 4
					fileData.Read( id3Info, 0, 4 );
					id3Tag.Year = Encoding.ASCII.GetString( id3Info, 0, 4 );

					// Notice 30
					fileData.Read( id3Info, 0, 30 );
					id3Tag.Notice = Encoding.ASCII.GetString( id3Info, 0, 30 );
					// An ID3v1.1 tag keeps the track number in the last comment byte, after a zero byte.
					int track = id3Tag.Notice[29]; // try to parse the track number
					if (id3Tag.Notice[28] == 0 && track != 0) 
					{
						id3Tag.Track = track;
						id3Tag.Notice = id3Tag.Notice.Substring(0, id3Tag.Notice.Length - 1);
					}

					// Genre: 1
					int genreIndex = fileData.ReadByte();
					// ReadByte returns -1 at end of stream, and only indexes 0 to 79 are looked up.
					if (genreIndex >= 0 && genreIndex < 80) id3Tag.Genre = LookupTable.Genres[genreIndex];
				}
			}
			finally
			{
				fileData.Close();
			}
			return id3Tag;
		}


		/// <summary>
		/// Get the MPEG audio header information from the file.
		/// Strategy:
		/// Looking for frames: Frame Sync (11 bits) always 111111111111
		/// There is a standard offset from end of the frame to the next frame's header
		/// If there IS a next frame, check for 111111111111 at that offset.
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private MpegAudioHeaderInfo GetHeaderInfo(string filename)
		{
			// ReadHeader sets this field to null when no header is found, so a fresh buffer is
			// needed for each scan.
			header = new byte[4];
			Stream fileData = File.OpenRead( filename );

			bool headerFound = false, sync = false;
			MpegAudioHeaderInfo hi = MpegAudioHeaderInfo.Empty;

			// Repeats until a candidate header is confirmed by the next frame's sync, or no
			// candidate is left before the end of the file (a leading tag can be long).
			do 
			{
				byte [] headerBuffer = ReadHeader(fileData, fileData.Length);
				if (headerBuffer != null)
					hi = ParseHeaderInfo(headerBuffer);
				headerFound = (headerBuffer != null);
				sync = CheckSync(fileData, hi.FrameLength);
				if (!sync) hi = MpegAudioHeaderInfo.Empty;
			}
			while (!sync && headerFound != false);

			fileData.Close();
			return hi;
		}

		/// <summary>
		/// Try to read the header from the file at the current file pointer.
		/// The file position will be advanced more than the regular length of the 
		/// header if it is found.  Returns a null if the header is not found and
		/// the maxSearchTo position is reached.
		/// </summary>
		/// <param name="mpegStream"></param>
		/// <param name="maxSearchTo"></param>
		/// <returns></returns>
		private byte [] ReadHeader(Stream mpegStream, long maxSearchTo)
		{
			bool headerFound = false;
			try 
			{
				// maxSearchTo is an absolute stream position, not a count of bytes from the
				// current position.
				while (!headerFound && mpegStream.Position < maxSearchTo)
				{
					int newByte = mpegStream.ReadByte();
					if (newByte == -1) break; // EOF
					header[0] = (byte)newByte;
					if (header[0] == 255)
					{
						int bytesRead = mpegStream.Read(header, 1, 3);
						// 0xFF followed by a byte of at least 0xE0 means the first 11 bits are all
						// set (frame sync).
						headerFound = ((header[1] >= 0xE0) && (bytesRead == 3));
						if (!headerFound)
							mpegStream.Seek(-bytesRead, SeekOrigin.Current);
					}
				}
				
			} 
			catch (Exception e) 
			{
				Console.WriteLine(e.ToString());
				headerFound = false;
			}
			if (!headerFound) header = null;       
			// Returns the shared field itself, so a later ReadHeader or CheckSync overwrites its
			// contents.
			return header;
		}

		/// <summary>
		/// Move the the next frame, check for the next frame's header (the last FF in the sync).
		/// If headers are present, you know we're looking at an MPEG frame and you can stop looking.
		///
		/// If this fails, we have likely found a fake frame.  Seek back the distance we moved 
		/// to get to this position for the next search attempt.
		/// </summary>
		/// <param name="mpegStream"></param>
		/// <param name="frameLength"></param>
		/// <returns></returns>
		private bool CheckSync(Stream mpegStream, int frameLength)
		{
			bool sync = false;
			try 
			{
				// A frame length of zero or below (no bitrate or sample rate) fails the check
				// without moving the stream.
				if (frameLength > 0) 
				{
					// The four header bytes are already consumed, so the next frame starts
					// frameLength - 4 bytes ahead.
					mpegStream.Seek( (frameLength - 4), SeekOrigin.Current );
					byte [] twoBytes = this.header;
					// Reuses the header buffer, which overwrites its first two bytes after they
					// have been parsed.
					mpegStream.Read(twoBytes, 0, 2);
					sync = (twoBytes[0] == 0xFF && twoBytes[1] >= 0xE0);
                
					// Reset the stream position if there was no sync data found
					if (!sync) 
						mpegStream.Seek( -(frameLength - 4 + 2), SeekOrigin.Current );
				}
			} 
			catch (Exception e) 
			{
				Console.WriteLine(e.ToString());
				sync = false;
			}
			return sync;
		}


		/// <summary>
		/// Interpret the header information.
		/// This is working for MPEG II Audio files.
		/// Newer formats will need to have the version and layer checks expanded.
		/// </summary>
		/// <param name="header"></param>
		/// <returns></returns>
		private MpegAudioHeaderInfo ParseHeaderInfo(byte [] header)
		{
			MpegVersion version = (MpegVersion) ((header[1] >> 3) & 0x03);
			MpegLayer layer = (MpegLayer) ((header[1] >> 1) & 0x03);

			// the versionTable index
			int vi;
			// the layerTable index
			int li;

			switch(version)
			{
				case MpegVersion.One:
					vi = 0;
					switch(layer)
					{
						case MpegLayer.I:
							li = 0;
							break;
						case MpegLayer.II:
							li = 1;
							break;
						case MpegLayer.III:
							li = 2;
							break;
						default:
							li = -1;
							break;
					}
					break;
				case MpegVersion.Two:
					vi = 1;
					switch(layer)
					{
						case MpegLayer.I:
							li = 3;
							break;
						case MpegLayer.II:
						case MpegLayer.III:
							li = 4;
							break;
						default:
							li = -1;
							break;
					}
					break;
				case MpegVersion.TwoPointFive:
					vi = 2;
					switch(layer)
					{
						case MpegLayer.I:
							li = 3;
							break;
						case MpegLayer.II:
						case MpegLayer.III:
							li = 4;
							break;
						default:
							li = -1;
							break;
					}
					break;
				default:
					vi = -1;
					li = -1;
					break;
			}

			// The index for the bitrates
			// The bitrate lookup requires knowledge of the version and layer
			int bi;
			// The bitrate for the file (the only thing we need to estimate the playtime)
			int bitrate = -1;
			if(li >= 0)
			{
				// The upper four bits of byte 2 give the bitrate index; the bounds check keeps it
				// inside the table.
				bi = (header[2] & 0xF0) >> 4;
				if (li < LookupTable.Bitrates.GetLength(0) && bi < LookupTable.Bitrates.GetLength(1))
					bitrate = LookupTable.Bitrates[li,bi];
			}

			// The index for the samplerates
			// The samplerate requires knowledge of the version
			int si;
			// The sample rate (probably not much best for play time comp... )
			int sampleRate = -1;
			if(vi >= 0)
			{
				si = (header[2] & 0x0C) >> 2;
				if (vi < LookupTable.Samplerates.GetLength(0) && si < LookupTable.Samplerates.GetLength(1))
					sampleRate = LookupTable.Samplerates[vi,si];
			}
     
			// Aquire the channel mode
			// Uninteresting, but part of the header
			ChannelMode channelMode = (ChannelMode) ((header[3] >> 6));

			// Aquire the mode extension
			// Only applicable with joint stereo channel mode
			ModeExtension modeExtension = ModeExtension.NotApplicable;
			if(channelMode == ChannelMode.JointStereo)
				modeExtension = (ModeExtension)((header[3] >> 4) & 0x03);

			// Aquire the padding bit
			// If should maybe also check for crc errors while we're at it...
			int padding = 0;
			if((header[2] & 0x02) >> 1 == 1)
				switch(layer)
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

			// The framelength is needed to compare headers at an offset to check for the end
			// of this file...
			int frameLength = -1;
			// With bitrate -1 the result is negative, which CheckSync treats as no frame.
			if (sampleRate > 0)
			switch(layer)
			{
				case MpegLayer.I:
					//framelength = ((12 * bitrate / samplerate) + padding) * 4
					frameLength = 12000 * bitrate / sampleRate * 4 + padding;
					break;
				case MpegLayer.II:
				case MpegLayer.III:
					//framelength = 144 * bitrate / samplerate + padding (Layer III of MPEG 2 and 2.5: 72)
					frameLength = (layer == MpegLayer.III && version != MpegVersion.One ? 72000 : 144000) * bitrate / sampleRate + padding;
					break;
			}			

			// Some flags...
			bool protection = (header[1] & 1) == 0;
			bool privateBit = (header[2] & 1) == 1;
			bool copyright = (((header[3] >> 3) & 1) == 1);
			bool original = (((header[3] >> 2) & 1) == 1);
			Emphasis emphasis = (Emphasis)(header[3] & 0x03);

			// Build and return the header info
			return new MpegAudioHeaderInfo()
				{
					Version = version, Layer = layer, Bitrate = bitrate, 
					Samplerate = sampleRate, ChannelMode = channelMode, ModeExtension = modeExtension, 
					FrameLength = frameLength, Padding = padding, Private = privateBit, 
					Protection = protection, Copyright = copyright, Original = original, 
					Emphasis = emphasis
				};
		}
	}
}
