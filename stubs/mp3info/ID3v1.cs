// Ersatz für mp3info.ID3v1: liest den ID3v1-Tag (die letzten 128 Bytes) einer MP3-Datei.
using System;
using System.IO;
using System.Text;

namespace mp3info
{
	/// <summary>
	/// ID3v1-Tag einer Datei: "TAG", Titel 30, Interpret 30, Album 30, Jahr 4, Kommentar 30,
	/// Genre 1 Byte. Texte enden am ersten NUL.
	/// </summary>
	public class ID3v1
	{
		private string filename;

		public string Title;
		public string Artist;
		public string Album;
		public string Year;
		public string Comment;
		/// <summary>Genrenummer, 255 ohne Tag oder ohne Genre.</summary>
		public byte GenreID = 255;

		public ID3v1(string filename)
		{
			this.filename = filename;
		}

		/// <summary>
		/// Liest den Tag. Ohne Tag bleiben die Texte null und GenreID 255.
		/// </summary>
		public void Read()
		{
			byte[] tag = new byte[128];
			using(FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				if(fs.Length < 128)
					return;
				fs.Seek(-128, SeekOrigin.End);
				fs.Read(tag, 0, 128);
			}
			if(tag[0] != 'T' || tag[1] != 'A' || tag[2] != 'G')
				return;

			Title = text(tag, 3, 30);
			Artist = text(tag, 33, 30);
			Album = text(tag, 63, 30);
			Year = text(tag, 93, 4);
			Comment = text(tag, 97, 30);
			GenreID = tag[127];
		}

		private static string text(byte[] tag, int start, int length)
		{
			int end = start;
			while(end < start + length && tag[end] != 0)
				end++;
			return Encoding.GetEncoding(28591).GetString(tag, start, end - start).TrimEnd(' ');
		}
	}
}
