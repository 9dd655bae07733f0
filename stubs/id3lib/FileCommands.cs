// Ersatz für id3lib.FileCommands: schreibt den ID3v1-Tag (die letzten 128 Bytes) einer MP3-Datei über TagLibSharp.
using System;
using System.IO;

namespace id3lib
{
	public class FileCommands
	{
		/// <summary>
		/// Schreibt die Felder von mp3 als ID3v1-Tag in mp3.fileComplete: ein vorhandener Tag
		/// wird überschrieben, sonst wird einer angehängt. Zu lange Texte werden abgeschnitten.
		/// </summary>
		public static void updateMP3Tag(ref MP3 mp3)
		{
			using(TagLib.File file = TagLib.File.Create(mp3.fileComplete, TagLib.ReadStyle.None))
			{
				TagLib.Id3v1.Tag tag = (TagLib.Id3v1.Tag)file.GetTag(TagLib.TagTypes.Id3v1, true);
				tag.Title = mp3.id3Title;
				tag.Performers = new string[] { mp3.id3Artist };
				tag.Album = mp3.id3Album;
				uint year;
				tag.Year = uint.TryParse(mp3.id3Year, out year) ? year : 0;
				tag.Comment = mp3.id3Comment;
				string genre = TagLib.Genres.IndexToAudio(mp3.id3Genre);
				tag.Genres = genre == null ? new string[0] : new string[] { genre };
				// TagLib legt beim Öffnen auch einen ID3v2-Tag an; nur Tags, die schon in der Datei stehen, bleiben.
				file.RemoveTags(~(file.TagTypesOnDisk | TagLib.TagTypes.Id3v1));
				file.Save();

				// Ein Genre-Byte, das TagLib nicht benennen kann (über 147), wird selbst ans Ende des Tags geschrieben.
				if(genre == null && mp3.id3Genre != 255)
				{
					file.Mode = TagLib.File.AccessMode.Write;
					file.Seek(-1, SeekOrigin.End);
					file.WriteBlock(new TagLib.ByteVector(mp3.id3Genre));
				}
			}
		}
	}
}
