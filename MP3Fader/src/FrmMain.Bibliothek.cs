/*
 * Keeps a music library in a Jet OLE DB database, with one tree side for titles under the music
 * folder and one for titles read from CDs. Scans read each MP3's ID3v1 tag and MPEG header and
 * insert one Titel row per file. showDBFiles takes a genre and a tree node, queries Titel or
 * CDTitel, and fills LvFiles with one item per row. The shared DataSet dsTitel holds the last
 * result, and loadGenre reads it by list index, so list order and row order must stay equal.
 * Toolbar and menu handlers start rescans, CD imports, ID3 dialogs and other forms, and several
 * then call loadWithoutFileAccess or createVirtualFolders.
 */
namespace MP3Fader
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.IO;
	
	using yeti.MMedia;
	using id3lib;
	 
	public partial class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Looks up CDTitel by exact path. Double quotes in the path are doubled so it stays one
		/// quoted literal, e.g. a"b becomes "a""b". Returns true when at least one row matches and
		/// false when none does.
		/// </summary>
		private bool isInDB(string titlePath)
		{
			string sqlQuery = "SELECT Name FROM CDTitel WHERE Pfad=\"" + titlePath.Replace("\"", "\"\"") + "\"";
			DataSet dataSet = new DataSet();

			db.ExecuteQuery(ref dataSet, sqlQuery);

			if(dataSet.Tables[0].Rows.Count > 0)
			{
				return true;
			} 
			else 
			{
				return false;
			}
		}

		/// <summary>
		/// Uses only the first character of the path as the drive letter, so "E:\Musik" asks for
		/// drive 'E'. A failing read shows a warning and returns null. An empty path also throws
		/// inside the try, at index 0 of an empty array, and ends the same way.
		/// </summary>
		private string getCDName(string CDPath)
		{
			char[] c = CDPath.ToCharArray();
			string name = null;

			try
			{
				name = DriveName.GetDriveName(c[0]);
			}
			catch(Exception e)
			{
				MessageBox.Show("CD-Name konnte nicht gelesen werden!\n\n" + e.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return name;
		}

		/// <summary>
		/// Adds one Titel row per MP3 file found directly in currDir. Subfolders are not entered,
		/// and other files are skipped without a message. Tag values pass through cleanString
		/// before insertion. Header values come from the shared mp3Info object after its FileName
		/// is set to the current file.
		/// </summary>
		public void insertInDB(string currDir)
		{
			DirectoryInfo dir = new DirectoryInfo(currDir);
			FileInfo[] fileInfo = dir.GetFiles();
			OleDbConnection oleDbConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + @"\DBMP3.mdb");

			for(int i=0; i<fileInfo.Length; i++)
			{
				// Progress is shown only while a loading form exists and formCount is positive;
				// the handlers set formCount to 0 when they dispose that form. The bar takes the
				// loop index i, and the label takes the entry at the same index in the shared
				// sFileList.
				if(frmLoading != null && formCount > 0)
				{
					frmLoading.PbLoading.Value = i;
					frmLoading.LblToLoad.Text = sFileList[i].ToString();
				}

				try
				{
					if(isMP3(fileInfo[i].Name) == true)
					{
						// Resetting the attributes to Normal clears flags such as read-only before
						// the tag is opened.
						File.SetAttributes(fileInfo[i].FullName, FileAttributes.Normal);
						mp3info.ID3v1 mp3File = new mp3info.ID3v1(fileInfo[i].FullName);
						mp3File.Read();
				
						// HeaderInfo and PlayTime below are read from the shared mp3Info only
						// after its FileName is set to this file.
						mp3Info.FileName = fileInfo[i].FullName;
				
						string genre = "";
						// The genre number is turned into its name; like the other fields, it is
						// then cut at its first NUL by cleanString.
						genre = getGenreFromNumber(mp3File.GenreID);
						cleanString(ref genre);

						string title = "";
						title = mp3File.Title;
						cleanString(ref title);

						string artist = "";
						artist = mp3File.Artist;
						cleanString(ref artist);
						
						string album = "";
						album = mp3File.Album;
						cleanString(ref album);

						string year = "";
						year = mp3File.Year;
						cleanString(ref year);

						string sampleRate = "";
						sampleRate = mp3Info.HeaderInfo.Samplerate.ToString();
						cleanString(ref sampleRate);

						string bitRate = "";
						bitRate = mp3Info.HeaderInfo.Bitrate.ToString();
						cleanString(ref bitRate);

						string channelMode = "";
						channelMode = mp3Info.HeaderInfo.ChannelModeString;
						cleanString(ref channelMode);

						string duration = "";
						// convertPlayTime gives hh:mm:ss text, e.g. "00:03:45".
						duration = convertPlayTime(mp3Info);
						cleanString(ref duration);

						string comment = "";
						comment = mp3File.Comment;
						cleanString(ref comment);

						// Size in whole kilobytes by integer division, so 5,000,000 bytes gives
						// 4882.
						string fSize = Convert.ToString(fileInfo[i].Length / 1024);

						//Insert-Befehl anlegen
						OleDbCommand insertCommand = new OleDbCommand("INSERT INTO Titel(Name,Pfad,Genre,einfuegeDatum,Titel,Interpret,Albumtitel,Jahr,Samplerate,Bitrate,KanalModus,Dauer,Kommentar,FSize)"
							+ " VALUES(@fiName, @fiPfad, @tiGenre, @date, @tiTitel, @tiInterpret, @tiAlbum, @tiJahr, @tiSamplerate, @tiBitrate, @tiKanalModus, @tiDauer, @tiKommentar, @tiSize)", oleDbConn);
						// OLE DB binds these parameters by position, so the Add order has to match
						// the column list and the VALUES list above.
						insertCommand.Parameters.Add("@fiName", SqlDbType.VarChar).Value = fileInfo[i].Name;
						insertCommand.Parameters.Add("@fiPfad", SqlDbType.VarChar).Value = fileInfo[i].FullName;
						insertCommand.Parameters.Add("@tiGenre", SqlDbType.VarChar).Value = genre;
						insertCommand.Parameters.Add("@date", SqlDbType.VarChar).Value = DateTime.Now;
						insertCommand.Parameters.Add("@tiTitel", SqlDbType.VarChar).Value = title;
						insertCommand.Parameters.Add("@tiInterpret", SqlDbType.VarChar).Value = artist;
						insertCommand.Parameters.Add("@tiAlbum", SqlDbType.VarChar).Value = album;
						insertCommand.Parameters.Add("@tiJahr", SqlDbType.VarChar).Value = year;
						insertCommand.Parameters.Add("@tiSamplerate", SqlDbType.Int).Value = sampleRate;
						insertCommand.Parameters.Add("@tiBitrate", SqlDbType.Int).Value = bitRate;
						insertCommand.Parameters.Add("@tiKanalModus", SqlDbType.VarChar).Value = channelMode;
						insertCommand.Parameters.Add("@tiDauer", SqlDbType.VarChar).Value = duration;
						insertCommand.Parameters.Add("@tiKommentar", SqlDbType.VarChar).Value = comment;
						insertCommand.Parameters.Add("@tiSize", SqlDbType.VarChar).Value = fSize;
						// The connection is opened and closed around each single insert. A file
						// that throws is named in a message, and the loop goes on with the next
						// one.
						oleDbConn.Open();
						insertCommand.ExecuteNonQuery();
						oleDbConn.Close();
					}
				}
				catch(Exception ex)
				{
					// Opening an OleDbConnection that is already open throws, so closing here lets
					// the next file's Open work after a failure between Open and Close.
					oleDbConn.Close();
					MessageBox.Show(fileInfo[i].FullName + "\n\n" + ex.Message, "Fehler");
				}
			}
		}

		/// <summary>
		/// Turns null into an empty string, then cuts everything from the first NUL character on,
		/// since ID3v1 fields are fixed-length and NUL-padded: "Song\0\0\0" becomes "Song". The cut
		/// happens only when the last NUL sits after index 0, so a string that is just "\0" stays
		/// as it is.
		/// </summary>
		public void cleanString(ref string tmpString)
		{
			if(tmpString == null)
				tmpString = "";

			if(tmpString.LastIndexOf("\0") > 0)
			{
				int tmpAnfang = tmpString.IndexOf("\0");
				int tmpLength = tmpString.Length - tmpAnfang;
				tmpString = tmpString.Remove(tmpAnfang, tmpLength);
			}
		}

		/// <summary>
		/// Builds hh:mm:ss from PlayTime, padding each part below 10 with a leading zero: 1 h 5 min
		/// 7 s gives "01:05:07". Hours of 10 or more are written in full.
		/// </summary>
		public string convertPlayTime(MpegAudioFile tmpMp3)
		{
			//Hours:Minutes:Seconds erstellen
			string dauer;
			//Stunden
			if(tmpMp3.PlayTime.Hours < 10)
				dauer = "0" + tmpMp3.PlayTime.Hours.ToString() + ":";
			else
				dauer = tmpMp3.PlayTime.Hours.ToString() + ":";
			//Minuten
			if(tmpMp3.PlayTime.Minutes < 10)
				dauer = dauer + "0" + tmpMp3.PlayTime.Minutes + ":";
			else
				dauer = dauer + tmpMp3.PlayTime.Minutes.ToString() + ":";
			//Sekunden
			if (tmpMp3.PlayTime.Seconds < 10)
				dauer = dauer + "0" + tmpMp3.PlayTime.Seconds.ToString();
			else
				dauer = dauer + tmpMp3.PlayTime.Seconds.ToString();

			return dauer;
		}

		/// <summary>
		/// Strips a bracketed suffix from a genre label by copying the characters before the one
		/// that precedes '('. In "Rock (12)" the '(' is at index 5, so indexes 0 to 3 are kept and
		/// "Rock" is returned. Without '(', or with '(' at index 0, the input comes back unchanged.
		/// With '(' at index 1 nothing is copied and null is returned.
		/// </summary>
		public string holeGenreName(string genreSource)
		{
			char[] chars = genreSource.ToCharArray();
			string genreClean = null;
			int klammerPos = genreSource.IndexOf('(');

			if(klammerPos > 0)
			{
				for(int i=0;i<klammerPos-1;i++)
				{
					genreClean = genreClean + chars[i].ToString();
				}
			}
			else
				genreClean = genreSource;
			
			return genreClean;
		}
		
		/// <summary>
		/// Nodes that are the first root or its children read Titel. All other nodes read CDTitel
		/// and show the extra CD name column. A count query sizes the item arrays, and dsTitel is
		/// replaced by the new result, which loadGenre later indexes by list position.
		/// </summary>
		private void showDBFiles(string genre, TreeNode selNode)
		{
			genre = holeGenreName(genre);
			
			if(selNode.Parent == TvFolders.Nodes[0] || selNode == TvFolders.Nodes[0])
			{
				//Es handelt sich um den Ordner MP3 oder um einen Unterordner von MP3
				if(genre == "Ohne Genre" || genre == " " || genre == "  ")
					genre = "";
				
				int dsCount;
			
				string sqlCountString = null;
				string sqlQuery = null;

				// "allMu" selects every Titel row without a genre filter. Any other value is
				// matched exactly against Genre, with single quotes doubled: Rock'n'Roll becomes
				// Rock''n''Roll inside the literal.
				if(genre != "allMu")
				{
					sqlQuery = "SELECT * FROM Titel WHERE Genre='" + genre.Replace("'", "''") + "'";
					sqlCountString = "SELECT COUNT(*) FROM Titel WHERE Genre='" + genre.Replace("'", "''") + "'";
				}
				else
				{
					sqlQuery = "SELECT * FROM Titel";
					sqlCountString = "SELECT COUNT(*) FROM Titel";
				}

				DataSet dsCountData = new DataSet();
				dsTitel = new DataSet();

				//erst mal alle titel in dsTitel löschen
				dsTitel.Clear();

				//gesuchten Genre-Werte holen
				db.ExecuteQuery(ref dsCountData, sqlCountString);

				//gesucht Titel holen
				db.ExecuteQuery(ref dsTitel, sqlQuery);

				//anz gefundener Titel
				dsCount = Convert.ToInt32(dsCountData.Tables[0].Rows[0][0]);
				db.ExecuteQuery(ref dsTitel, sqlQuery);

				LvFiles.Items.Clear();
				// The CD name column is hidden for MP3 titles and shown with width 100 for CD
				// titles.
				ChCDName.Width = 0;

				FileInfo fiMP3;
				long dateiSize;

				// One slot per counted row. The loop fills them in row order, so list item i
				// matches row i of dsTitel.
				ListViewItem[] dsItem = new ListViewItem[dsCount];
				ListViewItem.ListViewSubItem[] dsDateiSize = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsDauer = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsTitle = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsInterpret = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsAlbum = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsJahr = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsSampleRate = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsBitRate = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsKanalModus = new ListViewItem.ListViewSubItem[dsCount];
				
				for(int i=0;i<dsCount;i++)
				{
					// Columns are read by position in the table's column order: 0 name, 1 path,
					// and 4 to 11 title, artist, album, year, sample rate, bit rate, channel mode
					// and duration.
					string sPath = dsTitel.Tables[0].Rows[i][1].ToString();
					
					if(File.Exists(sPath))
					{
						fiMP3 = new FileInfo(sPath);
						// For MP3 titles the size shown comes from the file on disk, in whole
						// kilobytes, not from the stored value.
						dateiSize = fiMP3.Length / 1024;
					
						//Variablen zuweisen
						string dsDauer_str = dsTitel.Tables[0].Rows[i][11].ToString();
						string dsTitle_str = dsTitel.Tables[0].Rows[i][4].ToString();
						string dsInterpret_str = dsTitel.Tables[0].Rows[i][5].ToString();
						string dsAlbum_str = dsTitel.Tables[0].Rows[i][6].ToString();
						string dsJahr_str = dsTitel.Tables[0].Rows[i][7].ToString();
						// Integer division, so 44100 shows as "44 kHz" and 22050 as "22 kHz".
						string dsSampleRate_str = Convert.ToString(Convert.ToInt32(dsTitel.Tables[0].Rows[i][8]) / 1000) + " kHz";
						string dsBitRate_str = dsTitel.Tables[0].Rows[i][9] + " kBit/s";
						string dsKanalModus_str = dsTitel.Tables[0].Rows[i][10].ToString();

						//LisVIesItems und SubItems erstellen
						dsItem[i] = new ListViewItem(dsTitel.Tables[0].Rows[i][0].ToString(), 0);
						dsDateiSize[i] = new ListViewItem.ListViewSubItem(dsItem[i], dateiSize + " KB");
						dsDauer[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsDauer_str);
						dsTitle[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsTitle_str);
						dsInterpret[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsInterpret_str);
						dsAlbum[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsAlbum_str);
						dsJahr[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsJahr_str);
						dsSampleRate[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsSampleRate_str);
						dsBitRate[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsBitRate_str);
						dsKanalModus[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsKanalModus_str);
						
						dsItem[i].SubItems.Add(dsDateiSize[i]);
						dsItem[i].SubItems.Add(dsDauer[i]);
						dsItem[i].SubItems.Add(dsTitle[i]);
						dsItem[i].SubItems.Add(dsInterpret[i]);
						dsItem[i].SubItems.Add(dsAlbum[i]);
						dsItem[i].SubItems.Add(dsJahr[i]);
						dsItem[i].SubItems.Add(dsSampleRate[i]);
						dsItem[i].SubItems.Add(dsBitRate[i]);
						dsItem[i].SubItems.Add(dsKanalModus[i]);
					}
					else
					{
						// A row whose file no longer exists is deleted and loadWithoutFileAccess
						// is called. This call then returns without adding its own items, so only
						// the first missing file met in this loop is removed here.
						string deleteString = "DELETE FROM Titel WHERE Pfad=\"" + sPath.Replace("\"", "\"\"") + "\"";
						db.ExecuteNonQuery(deleteString);
						loadWithoutFileAccess();
						return;
					}
				}

				LvFiles.Items.AddRange(dsItem);
			}
			else
			{
				//Es handelt sich um den CDOrdner oder um einen Unterordner von ihm.
				if(genre == "Ohne Genre" || genre == " " || genre == "  ")
					genre = "";
				
				int dsCount;
			
				string sqlCountString = null;
				string sqlQuery = null;

				// "allCD" selects every CDTitel row. Other genres are filtered with doubled single
				// quotes, as on the MP3 side.
				if(genre != "allCD")
				{
					sqlQuery = "SELECT * FROM CDTitel WHERE Genre='" + genre.Replace("'", "''") + "'";
					sqlCountString = "SELECT COUNT(*) FROM CDTitel WHERE Genre='" + genre.Replace("'", "''") + "'";
				}
				else
				{
					sqlQuery = "SELECT * FROM CDTitel";
					sqlCountString = "SELECT COUNT(*) FROM CDTitel";
				}

				DataSet dsCountData = new DataSet();
				dsTitel = new DataSet();

				//erst mal alle titel in dsTitel löschen
				dsTitel.Clear();

				//gesuchten Genre-Werte holen
				db.ExecuteQuery(ref dsCountData, sqlCountString);

				//gesucht Titel holen
				db.ExecuteQuery(ref dsTitel, sqlQuery);

				//anz gefundener Titel
				dsCount = Convert.ToInt32(dsCountData.Tables[0].Rows[0][0]);
				db.ExecuteQuery(ref dsTitel, sqlQuery);

				LvFiles.Items.Clear();
				ChCDName.Width = 100;

				long dateiSize;

				ListViewItem[] dsItem = new ListViewItem[dsCount];
				ListViewItem.ListViewSubItem[] dsDateiSize = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsDauer = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsTitle = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsInterpret = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsAlbum = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsJahr = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsSampleRate = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsBitRate = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsKanalModus = new ListViewItem.ListViewSubItem[dsCount];
				ListViewItem.ListViewSubItem[] dsCDName = new ListViewItem.ListViewSubItem[dsCount];
				
				for(int i=0;i<dsCount;i++)
				{
					// CD titles are not read from disk: the size comes from column 13 of the
					// stored row and the CD name from column 12.
					dateiSize = Convert.ToInt64(dsTitel.Tables[0].Rows[i][13]);
					
					//Variablen zuweisen
					string dsDauer_str = dsTitel.Tables[0].Rows[i][11].ToString();
					string dsTitle_str = dsTitel.Tables[0].Rows[i][4].ToString();
					string dsInterpret_str = dsTitel.Tables[0].Rows[i][5].ToString();
					string dsAlbum_str = dsTitel.Tables[0].Rows[i][6].ToString();
					string dsJahr_str = dsTitel.Tables[0].Rows[i][7].ToString();
					string dsSampleRate_str = Convert.ToString(Convert.ToInt32(dsTitel.Tables[0].Rows[i][8]) / 1000) + " kHz";
					string dsBitRate_str = dsTitel.Tables[0].Rows[i][9] + " kBit/s";
					string dsKanalModus_str = dsTitel.Tables[0].Rows[i][10].ToString();
					string dsCDName_str = dsTitel.Tables[0].Rows[i][12].ToString();

					//LisVIesItems und SubItems erstellen
					dsItem[i] = new ListViewItem(dsTitel.Tables[0].Rows[i][0].ToString(), 0);
					dsDateiSize[i] = new ListViewItem.ListViewSubItem(dsItem[i], dateiSize + " KB");
					dsDauer[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsDauer_str);
					dsTitle[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsTitle_str);
					dsInterpret[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsInterpret_str);
					dsAlbum[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsAlbum_str);
					dsJahr[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsJahr_str);
					dsSampleRate[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsSampleRate_str);
					dsBitRate[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsBitRate_str);
					dsKanalModus[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsKanalModus_str);
					dsCDName[i] = new ListViewItem.ListViewSubItem(dsItem[i], dsCDName_str);
						
					dsItem[i].SubItems.Add(dsDateiSize[i]);
					dsItem[i].SubItems.Add(dsDauer[i]);
					dsItem[i].SubItems.Add(dsTitle[i]);
					dsItem[i].SubItems.Add(dsInterpret[i]);
					dsItem[i].SubItems.Add(dsAlbum[i]);
					dsItem[i].SubItems.Add(dsJahr[i]);
					dsItem[i].SubItems.Add(dsSampleRate[i]);
					dsItem[i].SubItems.Add(dsBitRate[i]);
					dsItem[i].SubItems.Add(dsKanalModus[i]);
					dsItem[i].SubItems.Add(dsCDName[i]);
				}
				
				LvFiles.Items.AddRange(dsItem);
			}
		}
		
		/// <summary>
		/// Compares the extension exactly with ".mp3" or ".MP3", so mixed case such as ".Mp3"
		/// counts as not MP3. Only the name is parsed; the file is not opened.
		/// </summary>
		public bool isMP3(string file)
		{
			bool isMP3;
			FileInfo fi = new FileInfo(file);

			if(fi.Extension == ".mp3" || fi.Extension == ".MP3")
				isMP3 = true;
			else
				isMP3 = false;
			
			return isMP3;
		}

		/// <summary>
		/// Sets the shared dir and dirInfo fields from musikordner, listing only the direct
		/// subfolders. The rescan handlers pass dir to getAllFiles.
		/// </summary>
		private void getFolders()
		{
			dir = new DirectoryInfo(musikordner);
			dirInfo = dir.GetDirectories();
		}

		/// <summary>
		/// Sets CDdir to the folder chosen for a CD import and CDdirInfo to its direct subfolders;
		/// the CD import then passes CDdir to getAllCDFiles.
		/// </summary>
		private void getCDFolders()
		{
			CDdir = new DirectoryInfo(this.currCDPath);
			CDdirInfo = CDdir.GetDirectories();
		}

		#region Menü-Eventhandler
		private void MiEinstellungen_Click(object sender, System.EventArgs e)
		{
			FrmEinstellungen frmEin = new FrmEinstellungen(this);
			// After OK, the node stored in currNode is selected again.
			if(frmEin.ShowDialog() == DialogResult.OK)
				TvFolders.SelectedNode = currNode;
		}

		private void MiBeenden_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FrmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled first, so answering No keeps the window open. Yes saves the
			// volume and window size, then lets the window close, which ends the program.
			e.Cancel = true;
			if(MessageBox.Show("Wollen Sie das Programm wirklich beenden?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				saveVolume();
				saveWindowsSize();
				e.Cancel = false;
			}
		}
		#endregion

		#region Eventhandler
		/// <summary>
		/// The index of the clicked button picks the action: 0 chooses a new music folder and scans
		/// it, 1 rescans the current one, 2 opens the CD copy form, 3 the genre statistics and 4
		/// the duplicate search.
		/// </summary>
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch(toolBar2.Buttons.IndexOf(e.Button))
			{
				case 0:
					FolderBrowserDialog fbd = new FolderBrowserDialog();
					fbd.ShowNewFolderButton = true;

					try
					{
						if(fbd.ShowDialog() == DialogResult.OK)
						{

							XmlManager.XmlSettings settings = new XmlManager.XmlSettings("Einstellungen.xml");
							// "LoadMOrd" is written "y" before the scan and "n" only after it
							// succeeds, so if anything throws in between, the setting stays "y".
							settings.writeElementValue("LoadMOrd", "y");

							setMusikordner(fbd.SelectedPath);					
							// The genre list is reset to the single entry "Ohne Genre" before the
							// scan adds the genres found in the files.
							AlGenre.Clear();
							AlGenre.Add("Ohne Genre");

							//Musikordner wird gelesen, die Pfadangabe im Baum zusammengebaut
							//und die Werte für den combobox gelesen
							loadMusikordner();
							//alle unter MP3 gelisteten Musiktitel löschen
							clearDB();
							//alle Titel einlesen, infos holen und in die DB eintragen
							getAllFiles(dir);
							//Überprüfen, ob der Ordner geladen werden muss
							loadMOrdner = checkLoadMOrdner();
							//virtuelle Ordner erstellen nach Genre
							createVirtualFolders();

							// Disposing the loading form and setting formCount to 0 together turn
							// off the progress updates in insertInDB.
							if(frmLoading != null)
							{
								frmLoading.Dispose();
								formCount = 0;
							}

							TvFolders.Focus();

							// The first genre node is selected only when the music root has
							// children, which avoids an index error for an empty folder.
							if(TvFolders.Nodes[0].Nodes.Count > 0)
								TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];

							// currNode holds the node that the double-click and ID3 menu handlers
							// test to tell MP3 titles from CD titles.
							currNode = TvFolders.SelectedNode;

							settings.writeElementValue("LoadMOrd", "n");

							// also rebuilds the CD archive part, if a CD was read in before
							loadWithoutFileAccess();
						}
					}
					catch(Exception fbdE)
					{
						MessageBox.Show(fbdE.Message, "Fehler");
						if(frmLoading != null)
						{
							frmLoading.Dispose();
							formCount = 0;
						}
					}
					break;

				case 1:
					try
					{
						XmlManager.XmlSettings settings = new XmlManager.XmlSettings("Einstellungen.xml");
						settings.writeElementValue("LoadMOrd", "y");

						AlGenre.Clear();
						AlGenre.Add("Ohne Genre");
						loadMusikordner();
						clearDB();
						getAllFiles(dir);
						createVirtualFolders();

						TvFolders.Focus();
						// The loading form exists after the rescan; a genre node only if the
						// genres were read (loadWithoutFileAccess below rebuilds them).
						if(TvFolders.Nodes[0].Nodes.Count > 0)
							TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];

						frmLoading.Dispose();
						formCount = 0;
						currNode = TvFolders.SelectedNode;

						// also rebuilds the CD archive part
						loadWithoutFileAccess();

						
						settings.writeElementValue("LoadMOrd", "n");
					}
					catch(Exception re)
					{
						MessageBox.Show(re.Message, "Fehler");
						if(frmLoading != null)
						{
							frmLoading.Dispose();
							formCount = 0;
						}
					}
					break;

				case 2:
					// Shown without blocking, with the music folder and this form passed in.
					FrmCopyCD frmCopy = new FrmCopyCD(this.musikordner, this);
					frmCopy.Show();
					break;

				case 3:
					// The statistics form is given the shared genre list itself.
					FrmStatistik frmStatistik = new FrmStatistik(AlGenre);
					frmStatistik.Show();
					break;

				case 4:
					FrmSucheGleiche frmSearch = new FrmSucheGleiche(this);
					// Only an OK result reloads from the database.
					if(frmSearch.ShowDialog() == DialogResult.OK)
					{
						//DB neu auslesen
						try
						{
							loadWithoutFileAccess();
						}
						catch(Exception f)
						{
							MessageBox.Show(f.Message, "Fehler");
							if(frmLoading != null)
							{
								frmLoading.Dispose();
								formCount = 0;
							}
						}
					}
					break;
			}
		}
		
		private void LvFiles_DoubleClick(object sender, System.EventArgs e)
		{
			// The root node or one of its children means an MP3 title. Its name goes to FrmID3,
			// and any result except Cancel reloads; the CD genre folders are then rebuilt only
			// when CDTitel has rows. Other nodes hold CD titles and open FrmCDID3 with the item
			// text.
			if(currNode.Parent == TvFolders.Nodes[0] || currNode == TvFolders.Nodes[0])
			{
				//Wenn bei einem virtuellen Ordner ein Titel aus dem Hauptordner "MP3" ausgewählt wurde
				FrmID3 id3 = new FrmID3(this);
				id3.setData(LvFiles.FocusedItem.Text);
			
				if(id3.ShowDialog() != DialogResult.Cancel)
				{
					loadWithoutFileAccess();	
					string sqlString = "SELECT COUNT(*) FROM CDTitel";
					
					DataSet dataSet = new DataSet();

					db.ExecuteQuery(ref dataSet, sqlString);

					int tmpCount = Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);

					if(tmpCount > 0)
					{
						createVirtualCDFolders();
					}
				}
			}
			else
			{
				//Wenn ein Titel aus dem CDOrdner ausgewählt wurde
				FrmCDID3 frmCID3 = new FrmCDID3(this, LvFiles.FocusedItem.Text);
				frmCID3.ShowDialog();
			}
		}

		private void BtnSuche_Click(object sender, System.EventArgs e)
		{
			// An empty search box opens nothing.
			if(TbSuche.Text.Length > 0)
			{
				FrmSuchKriterium frmSuche = new FrmSuchKriterium(TbSuche.Text, this);
				frmSuche.Show();
			}
		}
		#endregion

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// The info form is created with the name field when it is set, and with its
			// parameterless constructor otherwise.
			if(name != null)
			{
				FrmInfo frmI = new FrmInfo(name);
				frmI.ShowDialog();
			}
			else
			{
				FrmInfo frmI = new FrmInfo();
				frmI.ShowDialog();
			}				
		}

		private void toolBar3_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// 0 sets the burn folder, 1 imports a CD, and 2 empties the CD archive after a
			// question.
			switch(toolBar3.Buttons.IndexOf(e.Button))
			{
				case 0:
					FolderBrowserDialog fbd = new FolderBrowserDialog();
					fbd.ShowNewFolderButton = true;

					if(fbd.ShowDialog() == DialogResult.OK)
					{
						this.brennordner = fbd.SelectedPath;
					}
					break;
				
				case 1:
					FolderBrowserDialog fbdCD = new FolderBrowserDialog();
					fbdCD.ShowNewFolderButton = false;

					try
					{
						if(fbdCD.ShowDialog() == DialogResult.OK)
						{
							// CD import order: the CD genre list is reset to "Ohne Genre",
							// getCDFolders sets CDdir from this path, and getAllCDFiles reads it.
							// Only rows whose CDName is still NULL then get the name from
							// getCDName, which are the titles this import just added as long as
							// earlier imports filled theirs.
							currCDPath = fbdCD.SelectedPath;
							AlCDGenre.Clear();
							AlCDGenre.Add("Ohne Genre");


							//CD wird gelesen, die Pfadangabe im Baum zusammengebaut
							//und die Werte für den combobox gelesen
							getCDFolders();
							//alle Titel einlesen, infos holen und in die DB eintragen
							getAllCDFiles(CDdir);
							//den CD-Namen bei den eben eingelesenen Titeln eintragen
							db.ExecuteNonQuery("UPDATE CDTitel SET CDName=@cdName WHERE CDName IS NULL", "@cdName", getCDName(currCDPath));
							//virtuelle Ordner erstellen nach Genre
							createVirtualCDFolders();

							if(frmLoading != null)
							{
								frmLoading.Dispose();
								formCount = 0;
							}

							TvFolders.Focus();

							if(TvFolders.Nodes[0].Nodes.Count > 0)
								TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];
						}
					}
					catch(Exception fbdCDEx)
					{
						MessageBox.Show(fbdCDEx.Message, "Fehler");
						if(frmLoading != null)
						{
							frmLoading.Dispose();
							formCount = 0;
						}
					}
					break;

				case 2:
					if(MessageBox.Show("Wollen Sie wirklich den kompletten Inhalt des CD-Archivs löschen?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Both CD tables are emptied before the CD genre list is cleared and the
						// CD tree refilled, so the tree and its count match the empty database.
						string sqlString = "DELETE * FROM CDTitel";
						db.ExecuteNonQuery(sqlString);

						sqlString = "DELETE * FROM CDGenres";
						db.ExecuteNonQuery(sqlString);

						AlCDGenre.Clear();
						createVirtualCDFolders();
						fillCDTree();
					}
					break;
			}
		}

		private void toolBar4_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// 0 starts Updata.exe from the program folder; 1 does nothing.
			switch(toolBar4.Buttons.IndexOf(e.Button))
			{
				case 0:
					System.Diagnostics.Process.Start(Application.StartupPath + "\\Updata.exe");
					break;

				case 1:
					break;
			}
		}

		private void MiAbspielen_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Cuts a list entry back to a file name ending in "mp3" by copying the characters before
		/// the first "mp3" and appending "mp3": "Lied.mp3 3:45" gives "Lied.mp3". When "mp3" is at
		/// index 0 or 1, or not found, "MP3" is searched instead, and a match there still ends in
		/// lower-case "mp3". With neither found, the result is just "mp3".
		/// </summary>
		public string deleteTimeOnName(string nameAndTime)
		{
			char[] chars = nameAndTime.ToCharArray();
			string newName = null;
			int anz = chars.Length;
			int cntr = nameAndTime.IndexOf("mp3");
			
			//wenn -1 also nichts gefunden wurde
			if(cntr <= 1)
				cntr = nameAndTime.IndexOf("MP3");

			for(int i=0;i<cntr;i++)
			{
				newName = newName + chars[i].ToString();	
			}

			newName = newName + "mp3";

			return newName;
		}

		private void MiZuListeDazu_Click(object sender, System.EventArgs e)
		{
		}

		private void MiID3Info_Click(object sender, System.EventArgs e)
		{
			// On the MP3 side, exactly one selected item opens a single-title dialog for the
			// focused item. Any other count, zero included, passes every selected name to
			// prepareForMehrere. Both paths reload from the database after the dialog.
			int anzahl = LvFiles.SelectedItems.Count;

			if(currNode.Parent == TvFolders.Nodes[0] || currNode == TvFolders.Nodes[0])
			{
				//Wenn aktueller Knoten im virtuellen Ordner ist
				if(anzahl == 1)
				{
					FrmID3 id3 = new FrmID3(this);
					id3.setData(LvFiles.FocusedItem.Text);
					id3.ShowDialog();
					loadWithoutFileAccess();
				}
				else
				{
					FrmID3 id3 = new FrmID3(this);
					string[] tempArray = new string[anzahl];
					for(int i=0;i<anzahl;i++)
					{
						tempArray[i] = LvFiles.SelectedItems[i].Text;
					}
					id3.prepareForMehrere(tempArray);
					id3.ShowDialog();
					loadWithoutFileAccess();
				}
			}
			else
			{
				//Wenn aktueller Knoten im virtuellen CD-Ordner ist
				if(anzahl == 1)
				{
					FrmCDID3 frmCID3 = new FrmCDID3(this, LvFiles.FocusedItem.Text);
					frmCID3.ShowDialog();
				}
				else
					MessageBox.Show("Die Dateiinformationen können gleichzeitig von mehreren Titeln\naus dem CD-Archiv leider nicht angezeigt werden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);	
			}

			//Selektion wieder aufheben
			LvFiles.SelectedItems.Clear();
	
		}

		/// <summary>
		/// Reads the ID3v1 tag of the file in dsTitel's row at the focused item's index, which
		/// relies on list items being in row order as showDBFiles builds them. The genre is added
		/// to AlGenre when no entry has that text. The genre folders are then rebuilt, and the
		/// earlier selected child of the music root is selected again.
		/// </summary>
		private void loadGenre()
		{
			mp3info.ID3v1 mp3File = new mp3info.ID3v1(dsTitel.Tables[0].Rows[LvFiles.FocusedItem.Index][1].ToString());
			mp3File.Read();

			bool isIn = false;
			//prüfen ob in arrayList enthalten
			for(int k=0;k<AlGenre.Count;k++)
			{
				if(getGenreFromNumber(mp3File.GenreID) == AlGenre[k].ToString())
				{
					isIn = true;
					break;
				}
				else
					isIn = false;
			}

			if(isIn == false)
			{
				AlGenre.Add(getGenreFromNumber(mp3File.GenreID));
			}

			createVirtualFolders();

			TvFolders.Focus();

			// A lastSelNode below 0 selects the first child of the music root. An index past the
			// last child throws, and the catch falls back to that same first child.
			if(this.lastSelNode > -1)
			{
				try
				{
					TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[lastSelNode];
				}
				catch
				{
					TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];
				}
			}
			else
				TvFolders.SelectedNode = TvFolders.Nodes[0].Nodes[0];
		}
	}
}
