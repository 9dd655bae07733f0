using System;

namespace Apex.Mpeg
{
	/// <summary>
	/// Lookup table for mpeg version, layer, samplerate and channel mode information.
	/// </summary>
	public class LookupTable
	{
		#region Contructors and destructors

		/// <summary>
		/// Static contructor. Initializes lookup table values
		/// </summary>
		static LookupTable()
		{
			// mpeg version
			Versions = new string[] {"MPEG Version 2.5", "Unknown", "MPEG Version 2", "MPEG Version 1"};
			// mpeg layer
			Layers = new string[] {"Unknown", "Layer III", "Layer II", "Layer I"};
			// mpeg bitrates
			Bitrates = new int[,] 
			{
				{0,32,64,96,128,160,192,224,256,288,320,352,384,416,448,-1}, 
				{0,32,48,56,64,80,96,112,128,160,192,224,256,320,384,-1},
				{0,32,40,48,56,64,80,96,112,128,160,192,224,256,320,-1},
				{0,32,48,56,64,80,96,112,128,144,160,176,192,224,256,-1},
				{0,8,16,24,32,40,48,56,64,80,96,112,128,144,160,-1}
			};
			
			// mpeg samplerates
			Samplerates = new int[,] 
			{
				{ 44100, 48000, 32000, -1 },
				{ 22050, 24000, 16000, -1 },
				{ 11025, 12000,  8000, -1 }
			};

			// mpeg channel mode info
			ChannelModes = new string[] {"Stereo", "Joint Stereo", "Dual Channel", "Mono", "Unknown"};
			// mpeg channel mode extension info
			ModeExtensions = new string[,] 
			{
				{ "N/A", "N/A", "N/A", "N/A"}, 
				{ "None", "Intensy Stereo", "MS Stereo", "Intensy/MS Stereo"}, 
				{ "Bands 4 To 31", "Bands 8 To 31", "Bands 12 To 31", "Bands 16 To 31" }, 
				{ "Bands 4 To 31", "Bands 8 To 31", "Bands 12 To 31", "Bands 16 To 31" }
			};

			// mpeg emphasis info
			Emphases = new string[] {"None", "50/15 ms", "Reserved", "CCIT J.17"};

			// id3 genre info descriptions
			Genres = new string[] {
					"Blues", //0 Winamp 0
					"Classic Rock", //1 Winamp 1
					"Country", //2 Winamp 2
					"Dance", //3 Winamp 3
					"Disco", //4 Winamp 4
					"Funk", //5 Winamp 5
					"Grunge", //6 Winamp 6
					"Hip-Hop", //7 Winamp 7
					"Jazz", //8 Winamp 8
					"Metal", //9 Winamp 9
					"New Age", //10 Winamp 10
					"Oldies", //11 Winamp 11
					"Other", //12 Winamp 12
					"Pop", //13 Winamp 13
					"R&B", //14 Winamp 14
					"Rap", //15 Winamp 15
					"Reggae", //16 Winamp 16
					"Rock", //17 Winamp 17
					"Techno", //18 Winamp 18
					"Industrial", //19 Winamp 19
					"Alternative", //20 Winamp 20
					"Ska", //21 Winamp 21
					"Death Metal", //22 Winamp 22
					"Pranks", //23 Winamp 23
					"Soundtrack", //24 Winamp 24
					"Euro-Techno", //25 Winamp 25
					"Ambient", //26 Winamp 26
					"Trip-Hop", //27 Winamp 27
					"Vocal", //28 Winamp 28
					"Jazz+Funk", //29 Winamp 29
					"Fusion", //30 Winamp 30
					"Trance", //31 Winamp 31
					"Classical", //32 Winamp 32
					"Instrumental", //33 Winamp 33
					"Acid", //34 Winamp 34
					"House", //35 Winamp 35
					"Game", //36 Winamp 36
					"Sound Clip", //37 Winamp 37
					"Gospel", //38 Winamp 38
					"Noise", //39 Winamp 39
					"AlternRock", //40 Winamp 40
					"Bass", //41 Winamp 41
					"Soul", //42 Winamp 42
					"Punk", //43 Winamp 43
					"Space", //44 Winamp 44
					"Meditative", //45 Winamp 45
					"Instrumental Pop", //46 Winamp 46
					"Instrumental Rock", //47 Winamp 47
					"Ethnic", //48 Winamp 48
					"Gothic", //49 Winamp 49
					"Darkwave", //50 Winamp 50
					"Techno-Industrial", //51 Winamp 51
					"Electronic", //52 Winamp 52
					"Pop-Folk", //53 Winamp 53
					"EuroDance", //54 Winamp 54
					"Dream", //55 Winamp 55
					"Southern Rock", //56 Winamp 56
					"Comedy", //57 Winamp 57
					"Cult", //58 Winamp 58
					"Gangsta", //59 Winamp 59
					"Top 40", //60 Winamp 60
					"Christian Rap", //61 Winamp 61
					"Pop/Funk", //62 Winamp 62
					"Jungle", //63 Winamp 63
					"Native American", //64 Winamp 64
					"Cabaret", //65 Winamp 65
					"New Wave", //66 Winamp 66
					"Psychadelic", //67 Winamp 67
					"Rave", //68 Winamp 68
					"Showtunes", //69 Winamp 69
					"Trailer", //70 Winamp 70
					"Lo-Fi", //71 Winamp 71
					"Tribal", //72 Winamp 72
					"Acid Punk", //73 Winamp 73
					"Acid Jazz", //74 Winamp 74
					"Polka", //75 Winamp 75
					"Retro", //76 Winamp 76
					"Musical", //77 Winamp 77
					"Rock & Roll", //78 Winamp 78
					"Hard Rock", //79 Winamp 79
				};
		}

		#endregion

		#region Public static properties

		/// <summary>
		/// Table of available mpeg versions.
		/// </summary>
		public static string[] Versions;

		/// <summary>
		/// Table of available mpeg layers.
		/// </summary>
		public static string[] Layers;
		
		/// <summary>
		/// Table of available mpeg bitrates.
		/// </summary>
		public static int[,] Bitrates;

		/// <summary>
		/// Table of available mpeg samplerates.
		/// </summary>
		public static int[,] Samplerates;

		/// <summary>
		/// Table of available mpeg channel modes.
		/// </summary>
		public static string[] ChannelModes;
		
		/// <summary>
		/// Table of available mpeg mode extensions.
		/// </summary>
		public static string[,] ModeExtensions;

		/// <summary>
		/// Table of available mpeg emphasises.
		/// </summary>
		public static string[] Emphases;

		/// <summary>
		/// Table of available ID3Tag genres.
		/// </summary>
		public static string[] Genres;
		
		#endregion
	}
}
