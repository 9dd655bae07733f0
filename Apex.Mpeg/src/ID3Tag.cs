using System.Text;

namespace Apex.Mpeg
{
	/// <summary>
	/// Represents a valid ID3V1Tag with all available information of a mpeg audio stream.
	/// </summary>
	public struct ID3Tag
	{
		/// <summary>Sets or gets the title of the mpeg audio stream</summary>
		public string Title;
		/// <summary>Sets or gets the author / interpret of the mpeg audio stream</summary>
		public string Author;
		/// <summary>Sets or gets the album name of the media file</summary>
		public string Album;
		/// <summary>Sets or gets the year of the media file</summary>
		public string Year;
		/// <summary>Sets or gets the genre of the mpeg audio stream</summary>
		public string Genre;
		/// <summary>Sets or gets the notice of the mpeg audio stream</summary>
		public string Notice;
		/// <summary>Sets or gets the track number of the mpeg audio stream</summary>
		public int Track;

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the object. Used for debugging output of audio file information</returns>
		public override string ToString()
		{
			string res;
			// The builder is static and shared by all tags, so the lock keeps concurrent ToString
			// calls apart.
			lock (formatBuilder)
			{
				formatBuilder.Length = 0;
				formatBuilder.AppendFormat("Title: {0}\r\n", this.Title);
				formatBuilder.AppendFormat("Author: {0}\r\n", this.Author);
				formatBuilder.AppendFormat("Album: {0}\r\n", this.Album);
				formatBuilder.AppendFormat("Year: {0}\r\n", this.Year);
				formatBuilder.AppendFormat("Genre: {0}\r\n", this.Genre);
				formatBuilder.AppendFormat("Notice: {0}\r\n", this.Notice);
				// A track of 0 means none was stored, so the field is left blank.
				formatBuilder.AppendFormat("Track: {0}\r\n", this.Track == 0 ? "" : this.Track.ToString());
				res = formatBuilder.ToString();
			}
			return res;
		}

		/// <summary>Gets a empty Id3Tag object with no informations</summary>
		public static ID3Tag Empty = new ID3Tag();
		private static System.Text.StringBuilder formatBuilder = new System.Text.StringBuilder();
	}
}
