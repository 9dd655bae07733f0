// Ersatz für id3lib.MP3: die Tag-Daten einer MP3-Datei, die FileCommands.updateMP3Tag schreibt.
using System;

namespace id3lib
{
	public struct MP3
	{
		/// <summary>Pfad der Datei</summary>
		public string fileComplete;
		public string id3Title;
		public string id3Artist;
		public string id3Album;
		public string id3Year;
		public string id3Comment;
		public byte id3Genre;
	}
}
