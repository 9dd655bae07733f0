/*
 * Loads the main window of an MP3 player: at startup it restores window size and fade settings
 * from Einstellungen.xml, fills the Access database DBMP3.mdb with titles and genres, builds the
 * genre tree in TvFolders and decides between demo and full mode. There are two ways to fill the
 * tree. A full scan walks the music folder recursively, inserts each MP3 and rebuilds genres from
 * the ID3v1 tags. A quick load rebuilds genres from the Genre text already stored in Titel. Both
 * end in fillTree, which reads its genre list from AlGenre; the CD archive goes the same way
 * through AlCDGenre and fillCDTree. Settings are read by opening a new XmlSettings object each
 * time, and the LoadMOrd flag decides which path runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using yeti.MMedia;
using System.Media;
using mp3info;
using LEDButton;

namespace MP3Fader
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Handlers are registered before Run so that exceptions on the UI thread go to
			// Application_ThreadException; only exceptions that escape Run itself reach the catch
			// below.
			try
			{
				Application.ThreadException+=new ThreadExceptionEventHandler(Application_ThreadException);
				Application.Run(new FrmMain());
			}
			catch(Exception ex)
			{
				// Shows the full exception text, including the stack trace, rather than just the
				// message.
				MessageBox.Show("Folgender Fehler ist aufgetreten(Bitte senden Sie den Fehler + die Zeile an support@mailhost.example):\n\n"+ex.ToString(),"Fehler");
			}
		}
		/// <summary>
		/// Switches the caption, the demo label and the activation menu items between demo and full
		/// mode.
		/// </summary>
		public void setDemo(bool isDemo)
		{
			if(isDemo)
			{
				// The suffix is appended only once, so repeated calls with true leave the caption
				// unchanged.
				if(this.Text.IndexOf(" - Demoversion") < 0)
					this.Text = this.Text+" - Demoversion";
				
				demo = true;
				this.LblDemo.Visible = true;
			}
			else
			{
				this.Text = this.Text.Replace(" - Demoversion","");
				
				demo = false;
				this.LblDemo.Visible = false;
				// In full mode the activation and key menu items are disabled; nothing here
				// enables them again when switching back to demo.
				this.MiActivate.Enabled = false;
				this.MiGetKey.Enabled = false;
			}
		}
		/// <summary>
		/// Exceptions on the UI thread are reported by message only and the application keeps
		/// running.
		/// </summary>
		static void  Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, "Fehler");
		}
		#region Loading Form1 
		/// <summary>
		/// The welcome branch runs when ShowWillkommen is "y". It skips the fade settings, the demo
		/// check and loadPanelSettings, and lets FrmLoadMusikordner do the first folder scan. Every
		/// other start takes the else branch.
		/// </summary>
		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			setWindowsSize();
			
			// Every setting is read through the same file name relative to the working directory;
			// each method opens its own XmlSettings instance.
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(mySettings.getElementValue("Startverhalten/ShowWillkommen") == "y")
			{
				FrmWillkommen frmWlk = new FrmWillkommen();
				frmWlk.ShowDialog();
				initGraphics();
				readVolume();
				// -1 means no genre node is selected yet; loadWithoutFileAccess treats it as
				// "select the first genre".
				this.lastSelNode = -1;
				this.setSelectionNumb = false;
				// db has to exist before FrmLoadMusikordner runs, because that dialog reads the
				// folder in through musikordnerEinlesen.
				db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
				AlGenre.Clear();
				AlGenre.Add("Ohne Genre");
				this.showFrmLoadMusikordner = false;
				FrmLoadMusikordner frmLMO = new FrmLoadMusikordner(this);
				frmLMO.ShowDialog();
			}
			else
			{
				
				#region AutoFade + FadeOut laden
				// When the element is missing, fadeOut and autoFade keep whatever values they had.
				if(mySettings.isExisting("Startverhalten","FadeOut"))
					if(mySettings.getElementValue("Startverhalten/FadeOut") == "y")
						this.fadeOut = true;
					else
						this.fadeOut = false;
				
				if(mySettings.isExisting("Startverhalten","AutoFade"))
					if(mySettings.getElementValue("Startverhalten/AutoFade") == "y")
					this.autoFade = true;
					else
						this.autoFade = false;
				#endregion
				
				this.lastSelNode = -1;
				this.setSelectionNumb = false;
				db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
				AlGenre.Clear();
				AlGenre.Add("Ohne Genre");
			
				try
				{
					// LoadMOrd "y" means a full rescan of the music folder; any other value loads
					// the tree from what the database already holds.
					loadMOrdner = this.checkLoadMOrdner();
				
					if(this.loadMOrdner == true)
					{
						// Order matters: loadMusikordner sets the folder and calls getFolders,
						// clearDB empties Titel, getAllFiles refills it from disk, and
						// createVirtualFolders then derives the genres from the new rows.
						this.loadMusikordner();
						this.clearDB();
						this.getAllFiles(dir);
						this.createVirtualFolders();
						// The loading window is created by getAllFiles; after disposing it,
						// formCount is reset so the next scan opens a new one.
						if(this.frmLoading != null)
						{
							frmLoading.Dispose();
							this.formCount = 0;
						}
						this.TvFolders.Focus();
						// Nodes[0] is the music root and its children are the genre nodes; with no
						// genres nothing is selected.
						if(this.TvFolders.Nodes[0].Nodes.Count > 0)
							this.TvFolders.SelectedNode = this.TvFolders.Nodes[0].Nodes[0];

						this.playerState = PositionStates.PlayerOut;
					}
					else
						this.loadWithoutFileAccess();
				}
				catch(Exception ex)
				{
					MessageBox.Show("Ein Fehler ist beim Laden der Musikdateien aufgetreten:"+"\n\n"+ex.Message+"\n\n"+ex.ToString(),
						"Achtung",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				#region Buttons anzeigen?
				// The two buttons depend only on the element "OF" being present; its value is not
				// read.
				if(mySettings.isExisting("Startverhalten","OF"))
				{
					this.PbBtnEigene.Enabled =  true;
					this.PbBtnGenre.Enabled = true;
				}
				else
				{
					this.PbBtnEigene.Enabled =  false;
					this.PbBtnGenre.Enabled = false;
				}
				#endregion//Buttons anzeigen?

				#region CDVerznis
				// The count is checked first because createVirtualCDFolders shows a "no titles"
				// message when CDTitel is empty.
				string queryString = "SELECT COUNT(*) FROM CDTitel";
				DataSet ds = new DataSet(); 

				db.ExecuteQuery(ref ds,queryString);
				
				// Anzahl der Titel
				int allTitels = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
				if(allTitels > 0)
					this.createVirtualCDFolders(); 
				#endregion//CDVerznis

				// Graphics and volume are set up only after the tree is built, in both branches.
				this.initGraphics();
				readVolume();
				
				#region Demo oder nicht?
				// Every failure in this block, such as a missing MP3Fader key or missing values,
				// ends in the catch and switches to demo mode. A missing key makes OpenSubKey
				// return null, and a missing value makes GetValue return null, so the following
				// call throws.
				try
				{
					Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
					Microsoft.Win32.RegistryKey sk1 = rk.OpenSubKey("Software\\MP3Fader");
					string atk = sk1.GetValue("ATK").ToString();
					string email = sk1.GetValue("Email").ToString();
					string username = sk1.GetValue("Username").ToString();
					this.name = username;
					sk1.Close();
					rk.Close();
                    // The stored ATK value must equal the key computed from the stored user name
                    // and e-mail, character for character.
                    string demostr = berechneKey(username, email);

					if(demostr != atk)
					{
						FrmDemoHinweis f = new FrmDemoHinweis();
						f.ShowDialog();
						this.setDemo(true);
					}
					else
						setDemo(false);
				}
				catch
				{
					FrmDemoHinweis f = new FrmDemoHinweis();
					f.ShowDialog();
					this.setDemo(true);
				}
				#endregion//Demo oder nicht?

				this.loadPanelSettings();
			}
		}// Ende FrmMain_Load
		/// <summary>
		/// Der Key zu Benutzername und E-Mail (auch FrmKey prüft damit). Ein leerer Name oder
		/// eine leere E-Mail wirft (Division durch 0).
		/// </summary>
		public static string berechneKey(string username, string email)
		{
			// The key is a string of integers and fixed letters, built from the lengths of the two
			// inputs and the positions of some letters in them. IndexOf gives -1 for a letter that
			// is not there, and that -1 goes into the string like any other number.
			string demostr = null;
			
			int userL = username.Length;
			int usern = username.IndexOf("n");
			int usera = username.IndexOf("a");
			int spc = username.IndexOf(" ");
			
			int emailL = email.Length;
			int emailf = email.IndexOf("f");
			int emailb = email.IndexOf("b");
			int emailw = email.IndexOf("w");
			int emailspc = email.IndexOf(" ");
			
			// All arithmetic is integer arithmetic and truncates; for example emailf = 2 gives
			// (3664 + 9) / 7 = 524.
			int first = (emailf * 1832 + 9) / 7;
			int second = first + emailb / emailL * usera;
			int third = second + 4 * emailb;
			int four = first / userL * 13;
			// divider is simply twice the user name length plus 43 times the e-mail length; for
			// example 5 and 10 give 440.
			int divider = userL + emailL * 43 + userL;
			
			// Numbers are concatenated with no separator, so the key's length varies with the
			// input.
			demostr = third.ToString() + userL + usern + emailw + usera + spc + "s2ge";
			demostr = demostr + second + four + emailw + second + divider + emailL;
			return demostr;
		}
		public void loadPanelSettings()
		{
			// Copies the stored options into the panel controls. For each option, a missing
			// element disables its control and, for the numbers, sets a default.
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(mySettings.isExisting("Startverhalten","AutoFade"))
			{
				this.LedBAutoFade.Enabled = true;
				if(mySettings.getElementValue("Startverhalten/AutoFade") == "y")
					this.LedBAutoFade.Pressed = true;
				else
					this.LedBAutoFade.Pressed = false;
			}
			else
			{
				this.LedBAutoFade.disable();
			}

			// ledButton2 is always disabled, whatever the settings say.
			this.ledButton2.disable();
			
			#region FadeOut laden
			if(mySettings.isExisting("Startverhalten","FadeOut"))
				if(mySettings.getElementValue("Startverhalten/FadeOut") == "y")
					this.LedBFadeOut.Pressed = true;
				else
					this.LedBFadeOut.Pressed = false;
			else
				this.LedBFadeOut.disable();
			#endregion
			// Convert.ToInt32 throws a FormatException if the stored text is not a whole number.
			if(mySettings.isExisting("Startverhalten","secToEnd"))
			{
				this.secToEnd = Convert.ToInt32(mySettings.getElementValue("Startverhalten/secToEnd"));
				this.CbSecToEnd.Text = this.secToEnd.ToString();
			}
			else
			{
				this.CbSecToEnd.Enabled = false;
				// Without a stored value, 20 becomes the default for secToEnd and 250 for zahlDazu
				// (below); the combo boxes are disabled and keep their design-time text.
				this.secToEnd = 20;
			}
			if(mySettings.isExisting("Startverhalten","zahlDazu"))
			{
				this.zahlDazu = Convert.ToInt32(mySettings.getElementValue("Startverhalten/zahlDazu"));
				this.CbZahlDazu.Text = this.zahlDazu.ToString();
			}
			else
			{
				this.CbZahlDazu.Enabled = false;
				this.zahlDazu = 250;
			}
		}
		#endregion
        /// <summary>
        /// Set the width and height of the main window
        /// </summary>
		private void setWindowsSize()
		{
			// Fenstergroesse holds "width;height". A value without a semicolon makes sizePart[1]
			// throw.
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(mySettings.isExisting("Startverhalten","Fenstergroesse"))
			{
				string sizeStatement = mySettings.getElementValue("Startverhalten/Fenstergroesse");
				string[] sizePart = sizeStatement.Split(';');
				int width = Convert.ToInt32(sizePart[0]);
				int height = Convert.ToInt32(sizePart[1]);
				
				// A saved size within 10 pixels of the primary screen's working area counts as
				// maximized. For example, with a 1920x1040 area, 1916;1046 maximizes the window
				// instead of sizing it.
				if(width >= Screen.PrimaryScreen.WorkingArea.Width -10 && width <= Screen.PrimaryScreen.WorkingArea.Width + 10)
					if(height >= Screen.PrimaryScreen.WorkingArea.Height -10 && height <= Screen.PrimaryScreen.WorkingArea.Height + 10)
					{
						this.WindowState = FormWindowState.Maximized;
						return;
					}

				// Any other saved size is applied as it stands; the position is not changed.
				this.Size = new System.Drawing.Size(width,height);
			}
		}
        /// <summary>
        /// Save the current size of the window
        /// </summary>
		private void saveWindowsSize()
		{
			// Writes the size only if the element already exists, so saving never adds the setting
			// by itself.
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(mySettings.isExisting("Startverhalten","Fenstergroesse"))
				mySettings.writeElementValue("Fenstergroesse",this.Width.ToString()+";"+this.Height.ToString());
		}

		public void loadWithoutFileAccess()
		{
			// Rebuilds the genre tree from the rows already in Titel and does not read any audio
			// file.
			string queryString = "SELECT * FROM Genres";
			DataSet ds = new DataSet(); 
			db.ExecuteQuery(ref ds,queryString);
			int iG = ds.Tables[0].Rows.Count;
			AlGenre.Clear();
			Cursor.Current = Cursors.WaitCursor;
			TvFolders.BeginUpdate();
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			this.musikordner = mySettings.getElementValue("Startverhalten/Musikordner");
			// Only Name is used here, which gives the last segment of the folder path as the root
			// label.
			FileInfo startDir = new FileInfo(this.musikordner);
			// Clearing the tree selects other nodes, whose BeforeSelect overwrites lastSelNode.
			int selNode = this.lastSelNode;
			// Clearing the genre nodes and setting the labels happens inside BeginUpdate, before
			// the folder is checked, so a missing folder leaves an empty tree.
			this.TvFolders.Nodes[0].Nodes.Clear();
			this.TvFolders.Nodes[0].Text = startDir.Name + " (Musikordner)";
			this.TbMusikordner.Text = this.musikordner;
			this.TvFolders.Nodes[0].Text = startDir.Name + " (Musikordner)";
			// When the folder is missing, the update is ended and the cursor reset before the
			// message box, so the UI is not left frozen behind the dialog.
			if(Directory.Exists(this.musikordner) == false)
			{
				Cursor.Current = Cursors.Default;
				TvFolders.EndUpdate();
				MessageBox.Show("Musikordner konnte nicht gefunden werden!\nBitte wählen Sie nach dem Programmstart einen neuen.","Achtung", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			else
			{
				// Derives genres from the stored Genre column and calls fillTree, which also
				// clears the CD root; that is why the CD part is rebuilt next.
				this.createVirtualFoldersWithoutFileAccess();
				// fillTree empties the CD archive part; it is rebuilt from CDTitel of the current
				// database (no genres when it is empty).
				DataSet dsCD = new DataSet();
				db.ExecuteQuery(ref dsCD, "SELECT COUNT(*) FROM CDTitel");
				this.AlCDGenre.Clear();
				if(Convert.ToInt32(dsCD.Tables[0].Rows[0][0]) > 0)
					this.createVirtualCDFolders();
				else
					this.fillCDTree();
				this.TvFolders.Nodes[0].Expand();
				Cursor.Current = Cursors.Default;
				TvFolders.EndUpdate();
				this.TvFolders.Focus();
				this.lastSelNode = selNode;
				// lastSelNode restores the previous genre selection; -1, or a genre that is gone,
				// selects the first genre node, if there is one (an empty Titel has none).
				if(this.lastSelNode > -1 && this.lastSelNode < TvFolders.Nodes[0].Nodes.Count)
					this.TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[this.lastSelNode];
				else if(TvFolders.Nodes[0].Nodes.Count > 0)
					this.TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];
				// The player goes back to its out position and currNode follows the selection,
				// which may be null if no genre node exists.
				this.playerState = PositionStates.PlayerOut;
				this.currNode = this.TvFolders.SelectedNode;
			}
		}
        /// <summary>
        /// Returns true, if the musicfolder will been loaded
        /// </summary>
		public bool checkLoadMOrdner()
		{
			// Only the exact value "y" enables a full rescan; a missing or different value counts
			// as false.
			bool bln = false;
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(mySettings.getElementValue("Startverhalten/LoadMOrd") == "y")
				bln = true;
			else
				bln = false;
			
			return bln;
		}

		public void loadMusikordner()
		{
			// Reads the folder path from the settings into the field and the text box; getFolders
			// runs afterwards and works from the updated field.
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			this.musikordner = mySettings.getElementValue("Startverhalten/Musikordner");
			this.TbMusikordner.Text = this.musikordner;
			this.getFolders();
		}
		public void setMusikordner(string muOrdner)
		{
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			// The element name is passed without its Startverhalten prefix, unlike the paths used
			// for reading.
			mySettings.writeElementValue("Musikordner",muOrdner);
			this.musikordner = muOrdner;
		}
		public void createVirtualFolders()
		{
			// Titel is read before Genres is emptied, so the rows are still there when genres are
			// derived.
			string queryString = "SELECT * FROM Titel";
			DataSet ds = new DataSet(); 
			db.ExecuteQuery(ref ds,queryString);
			queryString = "DELETE * FROM Genres";
			db.ExecuteNonQuery(queryString);

			// The genre rebuild runs only when a full load is active; otherwise Genres has been
			// emptied and the tree is not touched.
			if(this.loadMOrdner == true)
			{
				// Column 1 of each Titel row is treated as a file path, and the genre comes from
				// re-reading that file's ID3v1 tag.
				FileInfo[] fi = new FileInfo[ds.Tables[0].Rows.Count];
				for(int j = 0; j<ds.Tables[0].Rows.Count; j++)
					fi[j] = new FileInfo(ds.Tables[0].Rows[j][1].ToString());
				int fic = fi.Length;
				this.AlGenre.Clear();
				// "Ohne Genre" is always the first genre, both in AlGenre and in the Genres table.
				this.AlGenre.Add("Ohne Genre");
				queryString = "INSERT INTO Genres(Name) VALUES('Ohne Genre')";
				db.ExecuteNonQuery(queryString);
				// b ends as true if the tag's genre is empty or already in AlGenre; it becomes
				// false only after every entry has differed.
				bool b;
				for(int i=0; i<fic; i++)
				{
					b = true;
					// Files that fail isMP3 are skipped without being opened.
					if(this.isMP3(fi[i].Name) == true)
					{
						ID3v1 myTag = null;
						try
						{
							myTag = new ID3v1(fi[i].FullName);
							myTag.Read();
						}
						catch{}
						// Without a tag object (the file can't be opened) the file adds no genre.
						if(myTag == null)
							continue;
						for(int iA=0; iA<this.AlGenre.Count; iA++)
						{
							if(getGenreFromNumber(myTag.GenreID) != "" && getGenreFromNumber(myTag.GenreID) != this.AlGenre[iA].ToString())
								b = false;
							else
							{
								b = true;
								break;
							}
						}
						// Numbers with no genre name give null, which is excluded here, so only
						// named genres are added. Each name is added once, because a match found
						// earlier sets b to true.
						if(b == false && (getGenreFromNumber(myTag.GenreID) != null) && (getGenreFromNumber(myTag.GenreID) != ""))
						{
							this.AlGenre.Add(getGenreFromNumber(myTag.GenreID));
							// Single quotes are doubled so the name fits inside the SQL string
							// literal.
							queryString = "INSERT INTO Genres(Name) VALUES('"+getGenreFromNumber(myTag.GenreID).Replace("'","''")+"')";
							db.ExecuteNonQuery(queryString);
						}
					}
				}
				this.fillTree();
			}
		}
        /// <summary>
        /// Returns the genre from a number
        /// </summary>
        /// <param name="number">The number</param>
        /// <returns>The genre</returns>
		private string getGenreFromNumber(int number)
		{
			// Maps tag genre numbers to names: 0 to 79 and 255 have names; any other number falls
			// through the switch and returns null.
			string str = null;
			switch(number)
			{
				case 0:
					str = "Blues";
					break;
				case 1:
					str = "Classic Rock";
					break;
				case 2:
					str = "Country";
					break;
				case 3:
					str = "Dance";
					break;
				case 4:
					str = "Disco";
					break;
				case 5:
					str = "Funk";
					break;
				case 6:
					str = "Grunge";
					break;
				case 7:
					str = "Hip-Hop";
					break;
				case 8:
					str = "Jazz";
					break;
				case 9:
					str = "Metal";
					break;
				case 10:
					str = "New Age";
					break;
				case 11:
					str = "Oldies";
					break;
				case 12:
					str = "Other";
					break;
				case 13:
					str = "Pop";
					break;
				case 14:
					str = "R&B";
					break;
				case 15:
					str = "Rap";
					break;
				case 16:
					str = "Reggae";
					break;
				case 17:
					str = "Rock";
					break;
				case 18:
					str = "Techno";
					break;
				case 19:
					str = "Industrial";
					break;
				case 20:
					str = "Alternative";
					break;
				case 21:
					str = "Ska";
					break;
				case 22:
					str = "Death Metal";
					break;
				case 23:
					str = "Pranks";
					break;
				case 24:
					str = "Soundtrack";
					break;
				case 25:
					str = "Euro-Techno";
					break;
				case 26:
					str = "Ambient";
					break;
				case 27:
					str = "Trip-Hop";
					break;
				case 28:
					str = "Vocal";
					break;
				case 29:
					str = "Jazz+Funk";
					break;
				case 30:
					str = "Fusion";
					break;
				case 31:
					str = "Trance";
					break;
				case 32:
					str = "Classical";
					break;
				case 33:
					str = "Instrumental";
					break;
				case 34:
					str = "Acid";
					break;
				case 35:
					str = "House";
					break;
				case 36:
					str = "Game";
					break;
				case 37:
					str = "Sound Clip";
					break;
				case 38:
					str = "Gospel";
					break;
				case 39:
					str = "Noise";
					break;
				case 40:
					str = "AlternRock";
					break;
				case 41:
					str = "Bass";
					break;
				case 42:
					str = "Soul";
					break;
				case 43:
					str = "Punk";
					break;
				case 44:
					str = "Space";
					break;
				case 45:
					str = "Meditative";
					break;
				case 46:
					str = "Instrumental Pop";
					break;
				case 47:
					str = "Instrumental Rock";
					break;
				case 48:
					str = "Ethnic";
					break;
				case 49:
					str = "Gothic";
					break;
				case 50:
					str = "Darkwave";
					break;
				case 51:
					str = "Techno-Industrial";
					break;
				case 52:
					str = "Electronic";
					break;
				case 53:
					str = "Pop-Folk";
					break;
				case 54:
					str = "EuroDance";
					break;
				case 55:
					str = "Dream";
					break;
				case 56:
					str = "Southern Rock";
					break;
				case 57:
					str = "Comedy";
					break;
				case 58:
					str = "Cult";
					break;
				case 59:
					str = "Gangsta";
					break;
				case 60:
					str = "Top 40";
					break;
				case 61:
					str = "Christian Rap";
					break;
				case 62:
					str = "Pop/Funk";
					break;
				case 63:
					str = "Jungle";
					break;
				case 64:
					str = "Native American";
					break;
				case 65:
					str = "Cabaret";
					break;
				case 66:
					str = "New Wave";
					break;
				case 67:
					str = "Psychadelic";
					break;
				case 68:
					str = "Rave";
					break;
				case 69:
					str = "Showtunes";
					break;
				case 70:
					str = "Trailer";
					break;
				case 71:
					str = "Lo-Fi";
					break;
				case 72:
					str = "Tribal";
					break;
				case 73:
					str = "Acid Punk";
					break;
				case 74:
					str = "Acid Jazz";
					break;
				case 75:
					str = "Polka";
					break;
				case 76:
					str = "Retro";
					break;
				case 77:
					str = "Musical";
					break;
				case 78:
					str = "Rockn & Roll";
					break;
				case 79:
					str = "Hard Rock";
					break;
				// 255 maps to the name "None", which callers treat as a real genre.
				case 255:
					str = "None";
					break;
			}
			return str;
		}
        /// <summary>
        /// Creates the virtual CD-folders
        /// </summary>
		public void createVirtualCDFolders()
		{
			// Works like the file-based genre rebuild but takes each genre from column 2 of the
			// CDTitel row, without reading any file.
			string queryString = "SELECT * FROM CDTitel";
			DataSet ds = new DataSet(); 
			db.ExecuteQuery(ref ds,queryString);
			// CDGenres is emptied even when CDTitel turns out to be empty.
			queryString = "DELETE * FROM CDGenres";
			db.ExecuteNonQuery(queryString);
			int fic = ds.Tables[0].Rows.Count;
			// With no CD titles, AlCDGenre and the CD tree stay as they were and only the message
			// is shown.
			if(fic > 0)
			{
				this.AlCDGenre.Clear();
				this.AlCDGenre.Add("Ohne Genre");
				queryString = "INSERT INTO CDGenres(Name) VALUES('Ohne Genre')";
				db.ExecuteNonQuery(queryString);
				bool b;
				for(int i=0; i<fic; i++)
				{
					b = true;
					// Column 1 is passed to isMP3 and column 2 is taken as the genre text; empty
					// text counts as "Ohne Genre" and adds nothing.
					if(this.isMP3(ds.Tables[0].Rows[i][1].ToString()) == true)
					{
						string tOrd = null;
						for(int iA=0; iA<this.AlCDGenre.Count; iA++)
						{
							tOrd = ds.Tables[0].Rows[i][2].ToString();
							if(tOrd != "" && tOrd != this.AlCDGenre[iA].ToString())
								b = false;
							else
							{
								b = true;
								break;
							}
						}
						// tOrd stays null only if AlCDGenre were empty, which cannot happen after
						// "Ohne Genre" has been added.
						if(b == false && tOrd != null && tOrd != "")
						{
							this.AlCDGenre.Add(tOrd);
							queryString = "INSERT INTO CDGenres(Name) VALUES('"+tOrd.Replace("'","''")+"')";
							db.ExecuteNonQuery(queryString);
						}
					}
				}
				// fillCDTree also rebuilds the music tree through fillTree.
				this.fillCDTree();
			}
			else
				MessageBox.Show("Es sind keine Titel für das CD-Archiv vorhanden!","Hinweis", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
		}
		/// <summary>
		/// Same genre derivation as for the CD archive, applied to Titel and Genres; the stored
		/// Genre text of column 2 is used instead of the file tag.
		/// </summary>
		public void createVirtualFoldersWithoutFileAccess()
		{
			string queryString = "SELECT * FROM Titel";
			DataSet ds = new DataSet(); 
			db.ExecuteQuery(ref ds,queryString);
			queryString = "DELETE * FROM Genres";
			db.ExecuteNonQuery(queryString);
			// With no titles, Genres stays empty, and AlGenre and the tree are left unchanged.
			int fic = ds.Tables[0].Rows.Count;
			if(fic > 0)
			{
				this.AlGenre.Clear();
				this.AlGenre.Add("Ohne Genre");
				queryString = "INSERT INTO Genres(Name) VALUES('Ohne Genre')";
				db.ExecuteNonQuery(queryString);
				bool b;
				for(int i=0; i<fic; i++)
				{
					b = true;
					if(this.isMP3(ds.Tables[0].Rows[i][1].ToString()) == true)
					{
						string tOrd = null;
						for(int iA=0; iA<this.AlGenre.Count; iA++)
						{
							tOrd = ds.Tables[0].Rows[i][2].ToString();
							if(tOrd != "" && tOrd != this.AlGenre[iA].ToString())
									b = false;
							else
							{
								b = true;
								break;
							}
						}
						if(b == false && tOrd != null && tOrd != "")
						{
							this.AlGenre.Add(tOrd);
							queryString = "INSERT INTO Genres(Name) VALUES('"+tOrd.Replace("'","''")+"')";
							db.ExecuteNonQuery(queryString);
						}
					}
				}
				this.fillTree();
			}
		}
        /// <summary>
        /// Load the root-folder
        /// </summary>
		private void MiMusikordner_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog changes nothing.
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.ShowNewFolderButton = true;
			if(fbd.ShowDialog() == DialogResult.OK)
				musikordnerEinlesen(fbd.SelectedPath);
		}
		/// <summary>
		/// Reads the chosen music folder in; true when it succeeded (also used by the first start,
		/// FrmLoadMusikordner).
		/// </summary>
		public bool musikordnerEinlesen(string pfad)
		{
			try
			{
				XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
				// LoadMOrd is set to "y" first so that the checkLoadMOrdner call below returns
				// true and createVirtualFolders actually rebuilds the genres.
				mySettings.writeElementValue("LoadMOrd","y");
				this.setMusikordner(pfad);
				this.AlGenre.Clear();
				this.AlGenre.Add("Ohne Genre");
				// Same sequence as the full load in FrmMain_Load: set the folder, empty Titel,
				// scan recursively, then derive genres.
				this.loadMusikordner();
				this.clearDB();
				this.getAllFiles(dir);					
				// The field is refreshed from the setting just written, so it is true here.
				this.loadMOrdner = checkLoadMOrdner();
				this.createVirtualFolders();
				if(this.frmLoading != null)
				{
					frmLoading.Dispose();
					this.formCount = 0;
				}
				this.TvFolders.Focus();
				if(this.TvFolders.Nodes[0].Nodes.Count > 0)
					this.TvFolders.SelectedNode = this.TvFolders.Nodes[0].Nodes[0];
				this.currNode = this.TvFolders.SelectedNode;

				// The CD archive is rebuilt only if CDTitel has rows, which avoids the
				// empty-archive message.
				string queryString = "SELECT COUNT(*) FROM CDTitel";
				DataSet ds = new DataSet(); 

				db.ExecuteQuery(ref ds,queryString);
				
				// Anzahl der Titel
				int allTitels = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
				if(allTitels > 0)
					this.createVirtualCDFolders(); 
				// After a successful scan the flag is reset to "n", so the next start loads from
				// the database; if an exception occurs, "y" stays stored.
				mySettings.writeElementValue("LoadMOrd","n");
				return true;
			}
			catch(Exception ex)
			{
				// Only the message is shown, and the loading window is removed so a later scan can
				// open a new one.
				MessageBox.Show(ex.Message,"Fehler");
				if(this.frmLoading != null)
				{
					frmLoading.Dispose();
					this.formCount = 0;
				}
				return false;
			}
		}
        /// <summary>
        /// Fill the TreeView
        /// </summary>
		private void fillTree()
		{
			// The same DataSet is reused for each count query and cleared in between, so
			// Tables[0].Rows[0] always holds the latest count.
			DataSet ds = new DataSet();
			string queryString,anzahlTitel;
			int iG = AlGenre.Count;
			// Both roots are cleared; callers that need the CD part filled again call fillCDTree
			// or createVirtualCDFolders afterwards.
			this.TvFolders.Nodes[0].Nodes.Clear();
			this.TvFolders.Nodes[1].Nodes.Clear();
			if(iG > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				TvFolders.BeginUpdate();
				// The root label is the folder name followed by the total number of titels, e.g.
				// "Musik (Musikordner) (120)".
				DirectoryInfo startDir = new DirectoryInfo(this.musikordner);
				TvFolders.Nodes[0].Text = startDir.Name + " (Musikordner)";
				queryString = "SELECT COUNT(*) FROM Titel";
				db.ExecuteQuery(ref ds,queryString);
				anzahlTitel = ds.Tables[0].Rows[0][0].ToString();
				TvFolders.Nodes[0].Text = TvFolders.Nodes[0].Text + " (" +anzahlTitel+ ")";
				string sGenre;
				for(int i=0; i<iG; i++)
				{
					sGenre = this.AlGenre[i].ToString();
					// "Ohne Genre" and entries of one or two spaces are counted as titles whose
					// Genre is empty, while the node still shows the original name.
					if(sGenre == "Ohne Genre" || sGenre == " " || sGenre == "  ")
						sGenre = "";
					// Double quotes are doubled because the value sits inside a double-quoted
					// literal in the query.
					queryString = "SELECT COUNT(*) FROM Titel WHERE Genre=\""+sGenre.Replace("\"","\"\"")+"\"";
					ds.Clear();
					db.ExecuteQuery(ref ds,queryString);
					anzahlTitel = ds.Tables[0].Rows[0][0].ToString();
					// Node order follows AlGenre, which is what makes a saved node index such as
					// lastSelNode point to the same genre again.
					TvFolders.Nodes[0].Nodes.Add(new TreeNode(AlGenre[i].ToString() + " (" +anzahlTitel+ ")"));
				}
				TvFolders.Nodes[0].Expand();
				Cursor.Current = Cursors.Default;
				TvFolders.EndUpdate();
			}
		}
        /// <summary>
        /// Fill the TreeView with CD-archives
        /// </summary>
		private void fillCDTree()
		{
			// Clearing the CD root and calling fillTree rebuilds the music genre nodes as well;
			// fillTree clears the CD root a second time.
			if(TvFolders.Nodes.Count > 1)
			{
				this.TvFolders.Nodes[1].Nodes.Clear();
				fillTree();
			}

			// The CD genre nodes come from AlCDGenre, so that list must already be filled.
			int iG = this.AlCDGenre.Count;
			string sGenre;
			DataSet ds = new DataSet();
			string queryString = "SELECT COUNT(*) FROM CDTitel";
			db.ExecuteQuery(ref ds,queryString);
			string anzahlTitel = ds.Tables[0].Rows[0][0].ToString();
			// The CD root label shows the current number of CD titles, as the music root does,
			// also when the archive is empty.
			TvFolders.Nodes[1].Text = "CD-Archiv (" +anzahlTitel+ ")";
			// With an empty AlCDGenre only the root label is updated.
			if(iG > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				TvFolders.BeginUpdate();
				for(int i=0; i<iG; i++)
				{
					sGenre = this.AlCDGenre[i].ToString();
					if(sGenre == "Ohne Genre" || sGenre == " " || sGenre == "  ")
						sGenre = "";
					// Same blank-genre and quoting rules as in fillTree, applied to CDTitel.
					queryString = "SELECT COUNT(*) FROM CDTitel WHERE Genre=\""+sGenre.Replace("\"","\"\"")+"\"";
					ds.Clear();
					db.ExecuteQuery(ref ds,queryString);
					anzahlTitel = ds.Tables[0].Rows[0][0].ToString();
					TvFolders.Nodes[1].Nodes.Add(new TreeNode(this.AlCDGenre[i].ToString() + " (" +anzahlTitel+ ")"));
				}
				TvFolders.Nodes[1].Expand();
				Cursor.Current = Cursors.Default;
				TvFolders.EndUpdate();
			}
		}

		public void clearDB()
		{
			// Only Titel is emptied; CDTitel and the genre tables keep their rows.
			string queryString = "DELETE * FROM Titel";
			db.ExecuteNonQuery(queryString);
		}

		public void getAllFiles(DirectoryInfo currDir)
		{
			// Walks the folder tree depth first and handles one folder at a time: sFileList holds
			// only the files of the current folder, and the progress bar maximum is reset for each
			// folder.
			this.sFileList.Clear();

			// formCount keeps the recursion from opening more than one loading window; the callers
			// dispose it and reset formCount to 0.
			if(this.formCount <1)
			{
				this.formCount++;
				this.frmLoading = new FrmLoading(this);
				this.frmLoading.Show();
			}
			// Datenspeicher mit allen Dateien im aktuellen Ordner füllen. 
			this.sFileList.AddRange(Directory.GetFiles(currDir.FullName));
			// frmLoading.PbLoading.Maximum im aktuelle Ordner setzen.
			this.frmLoading.PbLoading.Maximum = this.sFileList.Count;
			// Anwendung auch nach Änderung wahrnehmen.
			Application.DoEvents();
			// Einarbeiten in die DB
			this.insertInDB(currDir.FullName);
			// Rekursiver Aufruf, nachdem alle Dateien im aktuellen Ordner angezeigt wurden
			foreach( DirectoryInfo subDir in currDir.GetDirectories())
				this.getAllFiles(subDir);
		}

		/// <summary>
		/// Same depth-first walk as getAllFiles, but each folder's files go to insertInCDDB and so
		/// into CDTitel.
		/// </summary>
		private void getAllCDFiles(DirectoryInfo currDir)
		{
			this.sFileList.Clear();

			if(this.formCount <1)
			{
				this.formCount++;
				this.frmLoading = new FrmLoading(this);
				this.frmLoading.Show();
			}
			// Datenspeicher mit allen Dateien im aktuellen Ordner füllen. 
			this.sFileList.AddRange(Directory.GetFiles(currDir.FullName));
			// frmLoading.PbLoading.Maximum im aktuelle Ordner setzen.
			this.frmLoading.PbLoading.Maximum = this.sFileList.Count;
			// Anwendung auch nach Änderung wahrnehmen.
			Application.DoEvents();
			// Einarbeiten in die DB
			this.insertInCDDB(currDir.FullName);
			// Rekursiver Aufruf, nachdem alle Dateien im aktuellen Ordner angezeigt wurden
			foreach( DirectoryInfo subDir in currDir.GetDirectories())
				this.getAllCDFiles(subDir);
		}

		/// <summary>
		/// Inserts every MP3 of the current folder into CDTitel unless its path is already in the
		/// database; an error on a single file is shown and the scan goes on with the next one.
		/// </summary>
		private void insertInCDDB( string currDir )
		{
			// One connection serves the whole folder and is opened and closed around each insert.
			OleDbConnection oleDbConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\DBMP3.mdb");

			for( int i=0; i<this.sFileList.Count; i++ )
			{
				// The progress value is the index of the current file, so it starts at 0 and ends
				// one below the maximum.
				this.frmLoading.PbLoading.Value = i;
				this.frmLoading.LblToLoad.Text = this.sFileList[i].ToString();
			
				FileInfo fi = new FileInfo(this.sFileList[i].ToString());
				try
				{
					if(this.isMP3(fi.Name) == true)
					{				
						ID3v1 myTag = new ID3v1(fi.FullName);
						myTag.Read();
						// The shared mp3Info object is pointed at the file before its header
						// values are read below.
						this.mp3Info.FileName = fi.FullName;
						
						// Daten aus den Tags säubern.
						string fiG = "";
						fiG = this.getGenreFromNumber(myTag.GenreID);
						this.cleanString(ref fiG);

						string fiTi = "";
						fiTi = myTag.Title;
						this.cleanString(ref fiTi);
						
						string fiInt = "";
						fiInt = myTag.Artist;
						this.cleanString(ref fiInt);
						
						string fiAl = "";
						fiAl = myTag.Album;
						this.cleanString(ref fiAl);
						
						string fiJ = "";
						fiJ = myTag.Year;
						this.cleanString(ref fiJ);
						
						string fiSR = "";
						fiSR = mp3Info.HeaderInfo.Samplerate.ToString();
						this.cleanString(ref fiSR);

						string fiBR = "";
						fiBR = mp3Info.HeaderInfo.Bitrate.ToString();
						this.cleanString(ref fiBR);

						string fiKM = "";
						fiKM = mp3Info.HeaderInfo.ChannelModeString;
						this.cleanString(ref fiKM);

						string fiD = "";
						fiD = this.convertPlayTime(mp3Info);
						this.cleanString(ref fiD);

						string fiC = "";
						fiC = myTag.Comment;
						this.cleanString(ref fiC);

						// Tags are read and cleaned before this check, so a file that is already
						// in the database is still opened.
						if(this.isInDB(this.sFileList[i].ToString()) == false)
						{

							// Dateigröße bestimmen
							string fiSize = System.Convert.ToString(fi.Length / 1024);
						
							// OleDb binds parameters by position, not by name, so the Add calls
							// below must stay in the same order as the column list.
							OleDbCommand oleDbCmd = new OleDbCommand("INSERT INTO CDTitel(Name,Pfad,Genre,einfuegeDatum,Titel,Interpret,Albumtitel,Jahr,Samplerate,Bitrate,KanalModus,Dauer,Kommentar,FSize) VALUES(@fiName, @fiPfad, @tiGenre, @date, @tiTitel, @tiInterpret, @tiAlbum, @tiJahr, @tiSamplerate, @tiBitrate, @tiKanalModus, @tiDauer, @tiKommentar, @tiSize)",oleDbConn);
							// File size is stored in whole kilobytes, e.g. 1536000 bytes gives
							// 1500.
							oleDbCmd.Parameters.Add("@fiName", SqlDbType.VarChar).Value = fi.Name;
							oleDbCmd.Parameters.Add("@fiPfad", SqlDbType.VarChar).Value = this.sFileList[i].ToString();
							oleDbCmd.Parameters.Add("@tiGenre", SqlDbType.VarChar).Value = fiG;
							oleDbCmd.Parameters.Add("@date", SqlDbType.VarChar).Value = System.DateTime.Now;
							oleDbCmd.Parameters.Add("@tiTitel", SqlDbType.VarChar).Value = fiTi;
							oleDbCmd.Parameters.Add("@tiInterpret", SqlDbType.VarChar).Value = fiInt;
							oleDbCmd.Parameters.Add("@tiAlbum", SqlDbType.VarChar).Value = fiAl;
							oleDbCmd.Parameters.Add("@tiJahr", SqlDbType.VarChar).Value = fiJ;
							oleDbCmd.Parameters.Add("@tiSamplerate", SqlDbType.Int).Value = fiSR;
							oleDbCmd.Parameters.Add("@tiBitrate", SqlDbType.Int).Value = fiBR;
							oleDbCmd.Parameters.Add("@tiKanalModus", SqlDbType.VarChar).Value = fiKM;
							oleDbCmd.Parameters.Add("@tiDauer", SqlDbType.VarChar).Value = fiD;
							oleDbCmd.Parameters.Add("@tiKommentar", SqlDbType.VarChar).Value = fiC;
							oleDbCmd.Parameters.Add("@tiSize", SqlDbType.VarChar).Value = fiSize;
							// The connection is opened only for this insert and closed right after
							// it.
							oleDbConn.Open();
							oleDbCmd.ExecuteNonQuery();
							oleDbConn.Close();
						}
					}
				}
				catch(Exception ex)
				{
					// The connection is closed again so the next file's Open call can succeed, and
					// the loop goes on with the next file.
					oleDbConn.Close();
					MessageBox.Show(fi.FullName + "\n\n" + ex.Message, "Fehler");
				}
			}
		}
	}// eoc
}// eon
