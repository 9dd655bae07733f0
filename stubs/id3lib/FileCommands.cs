// Ersatz für id3lib.FileCommands: schreibt den ID3v1-Tag (die letzten 128 Bytes) einer MP3-Datei.
using System;
using System.IO;
using System.Text;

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
			byte[] tag = new byte[128];
			tag[0] = (byte)'T';
			tag[1] = (byte)'A';
			tag[2] = (byte)'G';
			put(tag, 3, 30, mp3.id3Title);
			put(tag, 33, 30, mp3.id3Artist);
			put(tag, 63, 30, mp3.id3Album);
			put(tag, 93, 4, mp3.id3Year);
			put(tag, 97, 30, mp3.id3Comment);
			tag[127] = mp3.id3Genre;

			using(FileStream fs = new FileStream(mp3.fileComplete, FileMode.Open, FileAccess.ReadWrite))
			{
				byte[] old = new byte[3];
				if(fs.Length >= 128)
				{
					fs.Seek(-128, SeekOrigin.End);
					fs.Read(old, 0, 3);
				}
				if(old[0] == 'T' && old[1] == 'A' && old[2] == 'G')
					fs.Seek(-128, SeekOrigin.End);
				else
					fs.Seek(0, SeekOrigin.End);
				fs.Write(tag, 0, 128);
			}
		}

		private static void put(byte[] tag, int start, int length, string value)
		{
			if(value == null)
				return;
			byte[] b = Encoding.GetEncoding(28591).GetBytes(value);
			Array.Copy(b, 0, tag, start, Math.Min(b.Length, length));
		}
	}
}
