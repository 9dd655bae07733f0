// Ersatz für den Updater Updata.exe: meldet nur, dass es hier keinen Update-Server gibt.
using System;
using System.Windows.Forms;

namespace Updata
{
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			MessageBox.Show("Hier gibt es keinen Update-Server.\nEs kann nicht nach Updates gesucht werden.",
				"Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
