/*
 * Declares an empty class with no state and a constructor that does nothing.
 */
namespace MP3Fader
{
	public class FillPlaylist
	{
		
		public FillPlaylist()
		{
			
		}
		
	}
}
