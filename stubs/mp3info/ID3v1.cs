// Ersatz für mp3info.ID3v1: liest den ID3v1-Tag (die letzten 128 Bytes) einer MP3-Datei über TagLibSharp.
using System;

namespace mp3info
{
	/// <summary>
	/// ID3v1-Tag einer Datei: Titel, Interpret, Album, Jahr, Kommentar (Latin-1) und Genre-Byte.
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
			using(TagLib.File file = TagLib.File.Create(filename, TagLib.ReadStyle.None))
			{
				// TagLib legt beim Öffnen einen leeren Tag an; gelesen wird nur einer, der in der Datei steht.
				if((file.TagTypesOnDisk & TagLib.TagTypes.Id3v1) == 0)
					return;
				TagLib.Id3v1.Tag tag = (TagLib.Id3v1.Tag)file.GetTag(TagLib.TagTypes.Id3v1, false);

				Title = tag.Title;
				Artist = string.Join(";", tag.Performers);
				Album = tag.Album;
				Year = tag.Year > 0 ? tag.Year.ToString() : null;
				Comment = tag.Comment;
				// TagLib nennt nur die Genres 0 bis 147; das Byte selbst steht am Ende des Tags.
				GenreID = tag.Render()[127];
			}
		}
	}
}
