/*
 * Reads the volume label of a drive letter through the Windows GetVolumeInformation call,
 * returning it as a string or throwing when the call fails.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace MP3Fader
{
	public class DriveName
	{
		[DllImport("Kernel32", EntryPoint="GetVolumeInformation")]
		private static extern bool GetVolumeInformation(
			string lpRootPathName,
			StringBuilder lpVolumeNameBuffer,
			int nVolumeNameSize,
			out int   lpVolumeSerialNumber,
			out int   lpMaximumComponentLength,
			out int   lpFileSystemFlags,
			StringBuilder  lpFileSystemNameBuffer,
			int nFileSystemNameSize);


		public static string GetDriveName(char drive)
		{
			StringBuilder sbDriveName = new StringBuilder(256);
			int filler_1, filler_2, filler_3; 

			// The root path is built as the letter plus a colon and backslash; the file system
			// name buffer is skipped with null and size 0.
			if (!GetVolumeInformation(drive + ":\\",sbDriveName, sbDriveName.Capacity,out filler_1, out filler_2, out filler_3, null, 0))
				throw new Exception("Could not detect drive name");

			return sbDriveName.ToString();
		}
	}
}
