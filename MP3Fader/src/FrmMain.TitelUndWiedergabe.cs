/*
 * Handles the main form's actions on the titles selected in LvFiles and drives the left and right
 * playback decks. Title actions look up rows by file name in the Titel or CDTitel tables through
 * db, then copy files to the burn folder, write artist and title parsed from the file name into
 * both the table and the MP3 tag, or rename files after their stored artist and title. The tree
 * handlers keep currNode up to date, and the title actions check it to accept only titles under
 * the music node. Each deck shares currPath, audioFile, its timers and its slider between play,
 * stop, pause, setActiveLight and the time helpers. play always calls stop before it opens a file,
 * and a title's Ending event hands over to vor for the same deck.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using id3lib;
using System.Data;
using System.IO;
using System.Reflection;
using LEDButton;
using XmlManager;
using System.Diagnostics;
namespace MP3Fader
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles each selected title in turn. A title found in Titel is copied straight from its
		/// stored path. Otherwise its path comes from CDTitel: a reachable file is copied, and for
		/// an unreachable one the dialog asks for the disc. The loop runs inside the try, so the
		/// first exception ends the remaining items and shows its message.
		/// </summary>
		private void MiInBrennordner_Click(object sender, System.EventArgs e){		
			try{
				if ( brennordner.Length > 0){ 	
					
				    for ( int i = 0; i < LvFiles.SelectedItems.Count; i ++ ){
				    	//zunaechst DatenTable, um zu pruefen, ob das zu kopierende file eine MusikFile ist
				    	//oder zum CD-Archiv gehört!!!
				    	DataSet dsData = new DataSet();
				    	// Titles are matched by their displayed file name, which sqlText prepares
				    	// for use inside the quoted literal.
				    	string qry = "SELECT Pfad FROM Titel "
				    		+ "WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
				    	db.ExecuteQuery( ref dsData, qry);
				    	//Wenn file nicht im CD-Archiv vorhanden ist copy it :)
				    	if ( dsData.Tables[0].Rows.Count > 0 ){
				    		string fileToCopy = dsData.Tables[0].Rows[0][0].ToString();
				    		string fileName = getFilename( fileToCopy );
				    		// File.Copy is called without overwrite, so a file with the same name
				    		// already in the burn folder throws. The catch below then shows that
				    		// error.
				    		File.Copy( fileToCopy, this.brennordner + "\\" +
				    			fileName );
				    	}
				    	else{
				    		DataSet dsCDData = new DataSet();
				    		string query = "SELECT Pfad FROM CDTitel WHERE Name=\""
				    								+ sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
				    		db.ExecuteQuery( ref dsCDData, query );
				    		string fileTest = dsCDData.Tables[0].Rows[0][0].ToString();
				    		// The archive path is tried as given, so a copy only works while the
				    		// disc or folder it points to can be reached.
				    		if ( File.Exists( fileTest ) ){
				    			string fileName = getFilename( fileTest );
				    			File.Copy( fileTest, this.brennordner + "\\" +
				    				fileName );
				    		} else {
				    			// The CD name is looked up by the stored path, not by the title
				    			// name, and is passed to FrmCDHinweis with the title and the burn
				    			// folder.
				    			DataSet dsCDNames = new DataSet();
				    			string query2 = "SELECT CDName FROM CDTitel WHERE Pfad=\"" 
				    									+ sqlText( fileTest ) + "\"";
				    			db.ExecuteQuery( ref dsCDNames, query2 );//dialog fuer richtigen cd-title in datei-list wechsel anzeigen!!!
				    			string cdName = dsCDNames.Tables[0].Rows[0][0].ToString();
				    			string itemText = LvFiles.SelectedItems[i].Text;
				    			FrmCDHinweis frmCDHinweis = new FrmCDHinweis( cdName, itemText, brennordner );
				    			frmCDHinweis.ShowDialog();
				    		}
				    	}
				    }			
				 	
				
				} // Ende Brennordnerexistenz
				else
					MessageBox.Show(	"Es wurde kein Brennordner festgelegt!",
				             			"Hinweis",
					                    MessageBoxButtons.OK,
					                    MessageBoxIcon.Information
					               );
			} // Ende try	
			catch( Exception ex ){
				// Without a chosen burn folder (null) brennordner.Length throws; any other
				// error is shown with its own text.
				MessageBox.Show(	brennordner == null ? "Es wurde kein Brennordner festgelegt!" : ex.Message,
					    			"Achtung",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Error
					               );
						   }
			// The clear sits outside the try, so the selection is cleared after both success and
			// error.
			LvFiles.SelectedItems.Clear();    		
		}
		
		private void MiListeLeeren_Click(object sender, System.EventArgs e){
				
		}
		
		/// <summary>
		/// Only a Yes answer deletes every row of CDTitel and CDGenres. The in-memory genre list
		/// and the archive's tree children are then emptied to match the empty tables.
		/// </summary>
		private void MiCDArchivLoeschen_Click(object sender, System.EventArgs e){
			if ( MessageBox.Show( "Wollen Sie wirklich den kompletten Inhalt des CD-Archivs löschen?",
			                      "Frage",
			                      MessageBoxButtons.YesNo,
			                      MessageBoxIcon.Question ) == DialogResult.Yes ){
				string sqlString = "DELETE * FROM CDTitel";
				db.ExecuteNonQuery( sqlString );
				sqlString = "DELETE * FROM CDGenres";
				db.ExecuteNonQuery( sqlString );
				this.AlCDGenre.Clear();
				createVirtualCDFolders();
				// Node 1 is the CD archive root (see TvFolders_BeforeSelect). Its children are
				// cleared after createVirtualCDFolders has run.
				TvFolders.Nodes[1].Nodes.Clear();
			}
		}
		
		private void MiUpdate_Click(object sender, System.EventArgs e){
							// Nothing happens when Updata.exe is not in the startup folder. The
							// process is started and not waited for.
							string exeUpdateManager = Application.StartupPath+"\\Updata.exe";
			if ( File.Exists( exeUpdateManager ) )
			{
				Process.Start( exeUpdateManager);
			}
		}

		private void TbSuche_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			// The else pairs with the inner length check, so the search form opens only on Enter
			// with a non-empty text. All other keys are ignored.
			if ( e.KeyData == Keys.Enter )	
				if ( TbSuche.Text.Length < 1 )
					MessageBox.Show( 	"Es wurde kein Suchbegriff eingegeben,\n"
					                    + "bitte geben Sie einen Suchbegriff ein und versuchen Sie es erneut.",
					                    "Suche - Fehler",
					                    MessageBoxButtons.OK,
					                    MessageBoxIcon.Information
					               );
			    else{
			    	// The form is shown modelessly and gets this form, so the search runs while
			    	// the main window stays usable.
			    	FrmSuchKriterium frmSuchKriterium = new FrmSuchKriterium( TbSuche.Text,
			    	                                                          this );
			    	frmSuchKriterium.Show();
			    }
		}

		/// <summary>
		/// Splits each selected file name at the separator from Einstellungen.xml into a first part
		/// (before the separator) and a second part (up to the last dot). With ErkReihenfolge "IT"
		/// the first part becomes the artist and the second the title. With any other value the two
		/// are swapped. Each part longer than one character is written to the Titel row and then to
		/// the file's tag.
		/// </summary>
		private void MiInterTitAusName_Click(object sender, System.EventArgs e){
			System.GC.Collect();			
			try{
				
				// Only children of the music node pass. Titles under the CD archive node go to the
				// else branch.
				if ( currNode.Parent == TvFolders.Nodes[0])
				{
					string file = null;
					int itemNum = LvFiles.SelectedItems.Count;

					// The separator is read once per click. ErkReihenfolge is read again for every
					// part.
					XmlManager.XmlSettings xmlEinstellungen = new XmlSettings ("Einstellungen.xml");
					string trennZeichen = xmlEinstellungen.getElementValue
													 ("Startverhalten/Trennzeichen");
					for (int i = 0; i < itemNum; i++){
						string interpret = null;
						string titel = null;
						string fileName = LvFiles.SelectedItems[i].Text;
						
						// Example with separator "-": in "Artist - Song.mp3" trennPos is 7 and
						// extStart is 13. Characters 0 to 6 give "Artist " and characters 8 to 12
						// give " Song", which cleanName turns into "Artist" and "Song". Only one
						// character after trennPos is skipped.
						int trennPos = fileName.IndexOf(trennZeichen);
						int extStart = fileName.LastIndexOf( '.' );
						char[] nameChar = fileName.ToCharArray();
						
						// A missing separator (-1) or one at index 0 or 1 stops the whole action.
						// Items handled earlier in the loop keep their updates. The return also
						// skips the selection clear at the end.
						if ( trennPos <= 1)
						{
							MessageBox.Show( 	"Das Trennzeichen \"" + trennZeichen + "\" ist in einem"
							                 + " der markierten Dateinamen nicht vorhanden!\n"
							                 + "Die Aktion wurde abgebrochen!",
							                 "Achtung",
							                 MessageBoxButtons.OK,
							                 MessageBoxIcon.Information
							               );
							this.loadWithoutFileAccess();
							return;
						}
						// interpret starts as null, and string concatenation treats null as empty,
						// so the loop builds the plain prefix.
						for ( int j = 0; j < trennPos; j++)
							interpret += nameChar[j].ToString();
						interpret = this.cleanName( interpret );
						
						for ( int k = trennPos + 1; k < extStart; k++)
							titel += nameChar[k].ToString();
						titel = this.cleanName( titel );
						
						//**** Erkannte interpret in die DataTable einbauen ****
						//first check wether interpret is empty whereby title always is filled
						if ( interpret.Length > 1 )
							if (xmlEinstellungen.getElementValue("Startverhalten/ErkReihenfolge" )
							    == "IT"){
								// The table is updated first and the row is read back, so the tag
								// gets the new artist along with the row's other fields. Columns
								// used: 1 path, 2 genre, 4 title, 6 album, 7 year, 12 comment.
								string qry = "UPDATE Titel SET Interpret=\"" + sqlText( interpret )
									+ "\" WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text )
									+ "\"";
								db.ExecuteNonQuery( qry );
								DataSet dsKB = new DataSet();
								string qryKB = "SELECT * FROM Titel WHERE Name=\"" 
											   + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
								db.ExecuteQuery( ref dsKB, qryKB);
								file = dsKB.Tables[0].Rows[0][1].ToString();
								// Setting the attributes to Normal clears read-only and similar
								// flags before the tag is written to the file.
								File.SetAttributes( file, FileAttributes.Normal);
								mp3.fileComplete = file;
								mp3.id3Artist = interpret;
								// The title column has not been changed yet for this item, so here
								// the tag keeps the old title until the title branch below writes
								// it.
								mp3.id3Title = dsKB.Tables[0].Rows[0][4].ToString();
								mp3.id3Genre = Convert.ToByte( getGenreNumber( 
														dsKB.Tables[0].Rows[0][2].ToString() ));
								mp3.id3Album = dsKB.Tables[0].Rows[0][6].ToString();
								mp3.id3Year = dsKB.Tables[0].Rows[0][7].ToString();
								mp3.id3Comment = dsKB.Tables[0].Rows[0][12].ToString();
								FileCommands.updateMP3Tag( ref mp3 );
							}
							else{
								// Swapped order: the second part of the name is stored as the
								// artist.
								string qry = "UPDATE Titel SET Interpret=\"" + sqlText( titel )
									+ "\" WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text )
									+ "\"";
								db.ExecuteNonQuery( qry );
								DataSet dsKB = new DataSet();
								string qryKB = "SELECT * FROM Titel WHERE Name=\"" 
											   + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
								db.ExecuteQuery( ref dsKB, qryKB);
								file = dsKB.Tables[0].Rows[0][1].ToString();
								File.SetAttributes( file, FileAttributes.Normal);
								mp3.fileComplete = file;
								mp3.id3Artist = titel;
								mp3.id3Title = dsKB.Tables[0].Rows[0][4].ToString();
								mp3.id3Genre = Convert.ToByte( getGenreNumber( 
														dsKB.Tables[0].Rows[0][2].ToString() ));
								mp3.id3Album = dsKB.Tables[0].Rows[0][6].ToString();
								mp3.id3Year = dsKB.Tables[0].Rows[0][7].ToString();
								mp3.id3Comment = dsKB.Tables[0].Rows[0][12].ToString();
								FileCommands.updateMP3Tag( ref mp3 );
							}
						//**** Erkannten Titel in die DataTable einbauen ****
						if ( titel.Length > 1 )
							if (xmlEinstellungen.getElementValue("Startverhalten/ErkReihenfolge" )
							    == "IT")
							{
								// The row is read back after the artist update, so column 5
								// already holds the artist written above, and the tag ends up with
								// both new values.
								string qry = "UPDATE Titel SET Titel=\"" + sqlText( titel )
								+ "\" WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text )
								+ "\"";
								db.ExecuteNonQuery( qry );
								DataSet dsKB = new DataSet();
								string qryKB = "SELECT * FROM Titel WHERE Name=\"" 
												   + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
								db.ExecuteQuery( ref dsKB, qryKB);
								// The artist branch above is skipped for an artist part of one
								// character or less, so this file's path is read here again.
								file = dsKB.Tables[0].Rows[0][1].ToString();
								File.SetAttributes( file, FileAttributes.Normal);
								mp3.fileComplete = file;
								mp3.id3Title = titel;
								mp3.id3Artist = dsKB.Tables[0].Rows[0][5].ToString();
								mp3.id3Genre = Convert.ToByte( getGenreNumber( 
														dsKB.Tables[0].Rows[0][2].ToString() ));
								mp3.id3Album = dsKB.Tables[0].Rows[0][6].ToString();
								mp3.id3Year = dsKB.Tables[0].Rows[0][7].ToString();
								mp3.id3Comment = dsKB.Tables[0].Rows[0][12].ToString();
								FileCommands.updateMP3Tag( ref mp3 );
							}
							else{
								// Swapped order: the first part of the name is stored as the
								// title.
								string qry = "UPDATE Titel SET Titel=\"" + sqlText( interpret )
								+ "\" WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text )
								+ "\"";
								db.ExecuteNonQuery( qry );
								DataSet dsKB = new DataSet();
								string qryKB = "SELECT * FROM Titel WHERE Name=\"" 
											   + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
								db.ExecuteQuery( ref dsKB, qryKB);
								file = dsKB.Tables[0].Rows[0][1].ToString();
								File.SetAttributes( file, FileAttributes.Normal);
								mp3.fileComplete = file;
								mp3.id3Title = interpret;
								mp3.id3Artist = dsKB.Tables[0].Rows[0][5].ToString();
								mp3.id3Genre = Convert.ToByte( getGenreNumber( 
														dsKB.Tables[0].Rows[0][2].ToString() ));
								mp3.id3Album = dsKB.Tables[0].Rows[0][6].ToString();
								mp3.id3Year = dsKB.Tables[0].Rows[0][7].ToString();
								mp3.id3Comment = dsKB.Tables[0].Rows[0][12].ToString();
								FileCommands.updateMP3Tag( ref mp3 );
							}
						}// gesamte for-Schleife ENDE
						// The list is reloaded once, after all selected items are done.
						this.loadWithoutFileAccess();
				}
					else{
						// currNode's parent is not the music root, so the title belongs to the CD
						// archive and is left unchanged.
						MessageBox.Show( "Dateiinformationen können von Titeln\n"
						                 + "aus dem CD-Archiv leider nicht geändert werden!",
						                 "Hinweis",
						                 MessageBoxButtons.OK,
						                 MessageBoxIcon.Information
						               );
					}
			}
			catch( Exception ex )
				{
				// Any exception in the loop, from a query, a file attribute or a tag write, ends
				// the action and is shown here.
				MessageBox.Show(	"Die Interepreten/Titel -Erkennung könnte nicht"
				                + " richtig durchgeführt werden aus folgendem Grund\n\n"
				               	+ ex.Message,
				               	"Fehler",
				               	MessageBoxButtons.OK,
				               	MessageBoxIcon.Information
				               );
				}
			LvFiles.SelectedItems.Clear();
		}
		
		/// <summary>
		/// Turns underscores into spaces, trims spaces, lowercases everything and uppercases only
		/// the first character. Example: "MY_SONG " gives "MY SONG ", then "MY SONG", then "my
		/// song", then "My song". An input that is empty after trimming has no first character, so
		/// sourceChar[0] throws IndexOutOfRangeException.
		/// </summary>
		public string cleanName( string sourceName)
		{
			string sourceLow = sourceName.Replace( "_", " " );
			sourceLow = sourceLow.Trim( ' ');
			sourceLow = sourceLow.ToLower();
			char[] sourceChar = sourceLow.ToCharArray();
			string charHigh = sourceChar[0].ToString();
			charHigh = charHigh.ToUpper();
			sourceLow = charHigh;
			for ( int i = 1; i < sourceChar.Length; i ++)
				sourceLow = sourceLow + sourceChar[i].ToString();
			
			return sourceLow;
		}

		
		/// <summary>
		/// For each selected music title with an artist and a title longer than one character, the
		/// file is renamed in its own folder to "Artist - Title.mp3". Name and Pfad are then
		/// updated by a parameterized query keyed on the old path. Example: C:\m\x.mp3 with "Abc"
		/// and "Def" becomes C:\m\Abc - Def.mp3.
		/// </summary>
		private void MiDateinameAusInterTitel_Click(object sender, System.EventArgs e){
			if ( currNode.Parent == TvFolders.Nodes[0]){
				DataSet dsData = new DataSet();
				for ( int i = 0; i < LvFiles.SelectedItems.Count; i ++){
					string qry = "SELECT * FROM Titel WHERE Name=\"" + sqlText( LvFiles.SelectedItems[i].Text ) + "\"";
					// The same DataSet is reused for every item. Clear empties its rows so that
					// Rows[0] is the current title.
					dsData.Clear();
					db.ExecuteQuery( ref dsData, qry);
					string interpret = dsData.Tables[0].Rows[0][5].ToString();
					string title = dsData.Tables[0].Rows[0][4].ToString();
					string pfad = dsData.Tables[0].Rows[0][1].ToString();
					if ( interpret.Length > 1 && title.Length > 1 ){
						FileInfo fi = new FileInfo( pfad );
						string neuerName = fi.DirectoryName + "\\"
										   + interpret + " - " + title + ".mp3";
						try{
							// The file is moved before the table is changed, so a failed move
							// leaves the row untouched. The error is shown and the loop goes on
							// with the next title.
							fi.MoveTo( neuerName );
							db.ExecuteNonQuery( "UPDATE Titel SET Name=@name, Pfad=@neu WHERE Pfad=@alt",
								"@name", interpret + " - " + title + ".mp3", "@neu", neuerName, "@alt", pfad );
						} catch ( Exception ex) {
							MessageBox.Show( ex.ToString() );
						}
					}
				}
				loadWithoutFileAccess();
			}
			else{
				MessageBox.Show( "Dateiinformationen können von Titeln\n"
				                 + "aus dem CD-Archiv leider nicht geändert werden!",
				                 "Hinweis",
				                 MessageBoxButtons.OK,
				                 MessageBoxIcon.Information
				               );
			}	
		}
		
		/// <summary>
		/// Returns the index of an exact, case-sensitive match in the 80-entry ID3v1 genre list
		/// (indices 0 to 79), and 12 ("Other") when nothing matches. Examples: "Pop" gives 13,
		/// while "pop" or an empty string gives 12. Every result fits the byte that Convert.ToByte
		/// needs for id3Genre.
		/// </summary>
		public int getGenreNumber( string myGenre){
		//getn genre
		int returnNumb = 12;
		string [] genreNames = new String [] { 	"Blues", "Classic Rock", "Country", "Dance", "Disco",
	 "Funk", "Grunge", "Hip-Hop", "Jazz", "Metal", "New Age", "Oldies",
	 "Other", "Pop", "R&B", "Rap", "Reggae", "Rock", "Techno", "Industrial",
	 "Alternative", "Ska", "Death Metal", "Pranks", "Soundtrack", "Euro-Techno",
	 "Ambient", "Trip-Hop", "Vocal", "Jazz+Funk", "Fusion", "Trance", "Classical",
	 "Instrumental", "Acid", "House", "Game", "Sound Clip", "Gospel", "Noise",
	 "AlternRock", "Bass", "Soul", "Punk", "Space", "Meditative", "Instrumental Pop",
	 "Instrumental Rock", "Ethnic", "Gothic", "Darkwave", "Techno-Industrial",
	 "Electronic", "Pop-Folk", "EuroDance", "Dream", "Southern Rock", "Comedy",
	 "Cult", "Gangsta", "Top 40", "Christian Rap", "Pop/Funk", "Jungle",
	 "Native American", "Cabaret", "New Wave", "Psychadelic", "Rave",
	 "Showtunes", "Trailer", "Lo-Fi", "Tribal", "Acid Punk", "Acid Jazz",
	 "Polka", "Retro", "Musical", "Rock & Roll", "Hard Rock" };
	 	
	 	// On a match the loop breaks with the index. Otherwise the default 12 is reassigned on
	 	// each pass.
	 	for ( int i = 0; i < genreNames.Length; i ++){
	 		if ( myGenre == genreNames[i]){
	 			returnNumb = i;
	 			break;
	 		}
	 		returnNumb = 12;
		}
		return returnNumb;
		}

		/// <summary>
		/// Runs before the selection changes and never cancels it. Nodes are told apart from the
		/// two roots by their text. A child updates lastSelNode and currNode and is shown by its
		/// own text. The music root is shown as "allMu" and the CD root as "allCD". Selecting a
		/// root leaves currNode on the last child chosen.
		/// </summary>
		private void TvFolders_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e){
			string wasNodeTyp = null;
			
			if ( e.Node.Text != TvFolders.Nodes[0].Text
			    && e.Node.Text != TvFolders.Nodes[1].Text	){
				lastSelNode = e.Node.Index;
				currNode = e.Node;
				wasNodeTyp = e.Node.Text;
				showDBFiles( wasNodeTyp, e.Node );
			}
			if ( e.Node == TvFolders.Nodes[0] ){
				wasNodeTyp = "allMu";
				showDBFiles( wasNodeTyp, e.Node );
			}
			else
				if ( e.Node == TvFolders.Nodes[1] ){
					wasNodeTyp = "allCD";
					showDBFiles( wasNodeTyp, e.Node );
				}
		}
		
		private void TvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e){
		}
		
		/// <summary>
		/// Clicking the tree only raises the setSelectionNumb flag. The flag is used outside these
		/// methods.
		/// </summary>
		private void TvFolders_Click(object sender, System.EventArgs e){
			this.setSelectionNumb = true;
		}
		
		/// <summary>
		/// Formats a deck position in seconds as two-digit minutes and seconds. Counting up, 75
		/// seconds gives "01" and "15". Counting down, the time is subtracted from the file's
		/// PlayTime with a borrow. For a 3:30 file at 100 seconds, 30 - 40 = -10 becomes 50 and the
		/// minutes 3 - 1 - 1 become 1, giving "01" and "50". Minutes of 100 or more are shown
		/// without padding.
		/// </summary>
		private void getShowableTime( int sourceSec, ref string min, ref string sec, CurrentPlayer currPlayer){
			int minutes;
			
			if ( currPlayer == CurrentPlayer.PlayerLeft){ 
				// The path is assigned again on every call, so PlayTime always matches the deck's
				// current file.
				fileInfoL.FileName = currPathL;
				minutes = sourceSec/60;
	 			int seconds = sourceSec%60;
	 		
		 		int fileMins = (int)fileInfoL.PlayTime.TotalMinutes;
		 		int fileSecs = fileInfoL.PlayTime.Seconds;
		 		
		 		if ( countDownL == false){
		 			if ( minutes < 10 )
		 				min = "0" + minutes.ToString();
		 			else
		 				min = minutes.ToString();
		 		
		 			if ( seconds < 10 )
		 				sec = "0" + seconds.ToString();
		 			else
		 				sec = seconds.ToString();
		 		
		 		}
		 		else{
		 			int count = fileSecs - seconds;
		 			int restMins = fileMins - minutes;
		 			if ( count < 0 ){
		 				count += 60;
		 				restMins--;
		 			}
		 			if ( restMins < 10 ) min = "0" + Convert.ToString( restMins );
		 			else min = Convert.ToString( restMins );
		 			if ( count < 10 ) sec = "0" + Convert.ToString( count );
		 			else sec = Convert.ToString( count );
		 		}
			}
			else
			{
				fileInfoR.FileName = currPathR;
				int minR = sourceSec/60;
	 			int secR = sourceSec%60;
	 		
		 		int fileMins = (int)fileInfoR.PlayTime.TotalMinutes;
		 		int fileSecs = fileInfoR.PlayTime.Seconds;
		 		
		 		if ( !countDownR ){
		 			if ( minR < 10 )
		 				min = "0" + minR.ToString();
		 			else
		 				min = minR.ToString();
		 		
		 			if ( secR < 10 )
		 				sec = "0" + secR.ToString();
		 			else
		 				sec = secR.ToString();
		 		}
		 		else
		 		{
		 			int count = fileSecs - secR;
		 			int restMins = fileMins - minR;
		 			if ( count < 0 ){
		 				count += 60;
		 				restMins--;
		 			}
		 			if ( restMins < 10 )
		 				min = "0" + Convert.ToString( restMins );
		 			else
		 				min = Convert.ToString( restMins );
		 			if ( count < 10 )
		 				sec = "0" + Convert.ToString( count );
		 			else
		 				sec = Convert.ToString( count );
		 		}
			}
		}
		
		/// <summary>
		/// Scans currList in order and returns true at the first entry whose Int32 value equals
		/// titel. An empty list gives false. An entry that cannot be converted shows the error and
		/// returns the value reached so far.
		/// </summary>
		private bool bereitsGespielt( int titel, ArrayList currList){
			bool bereitsVon = false;
			try{
		 		int iAlList = currList.Count;
		 		for ( int i = 0; i < iAlList; i ++ ){
		 			if ( Convert.ToInt32( currList[i] ) == titel){
		 				bereitsVon = true;
		 				break;
			 		}
			 		bereitsVon = false;
		 		}
			}
			catch ( Exception e ){
				MessageBox.Show( "Folgender Fehler ist aufgetreten:\n\n" + e.Message, "Fehler",
				                 MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		 	return bereitsVon;
		}

		/// <summary>
		/// Returns the text after the last backslash or slash. The loop stops at index 2, so the first two
		/// characters are never scanned. For example, "C:\a\b.mp3" gives "b.mp3".
		/// </summary>
		public string getFilename( string path){
			int len = path.Length;
			string name = "";
			char[] charPath = path.ToCharArray();
			// Characters are collected from the end backwards until a separator, so name holds the
			// file name reversed. In the summary's example that is "3pm.b".
			for ( int i = len -1; i > 1; i-- ){
				if ( charPath[i].ToString() != "\\" && charPath[i] != '/' )
					name = name + charPath[i].ToString();
				else
					break;
			}
			// Reversing the collected characters restores the original order, so "3pm.b" becomes
			// "b.mp3".
			len = name.Length;
			charPath = name.ToCharArray();
			name = "";
			for ( int i = len -1 ; i >= 0; i-- ){
				name = name + charPath[i].ToString();
			}
			return name;
		}
		
		/// <summary>
		/// Sets the deck's slider range from 0 to the file's total play time in whole seconds, with
		/// the fraction dropped. play calls this before Play, so the range fits the new file.
		/// </summary>
		private void getCurrLength( CurrentPlayer currPlayer){
			if ( currPlayer == CurrentPlayer.PlayerLeft){
				fileInfoL.FileName = currPathL;
				SbPosL.Minimum = 0;
		 		SbPosL.Maximum = (int)fileInfoL.PlayTime.TotalSeconds;
			}
			else{
				fileInfoR.FileName = currPathR;
				SbPosR.Minimum = 0;
		 		SbPosR.Maximum = (int)fileInfoR.PlayTime.TotalSeconds;
			}
		}
		
		/// <summary>
		/// Attached to the left deck's Ending event in play, so the left deck moves on through vor
		/// when a title finishes. Errors are shown, not passed on.
		/// </summary>
		private void titleEndedL( object sender, EventArgs e){
			try{
				vor( CurrentPlayer.PlayerLeft );
				
			}
			catch ( Exception ex){
				MessageBox.Show( "Folgender Fehler ist aufgetreten:\n\n" + ex.Message, "Fehler",
				                 MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		
		private void titleEndedR( object sender, EventArgs e){
			try{
				vor( CurrentPlayer.PlayerRight );
				
			}
			catch ( Exception ex){
				MessageBox.Show( "Folgender Fehler ist aufgetreten:\n\n" + ex.Message, "Fehler",
				                 MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		
		/// <summary>
		/// The tooltip shows the raw slider value. The GetToolTip result is not used.
		/// </summary>
		private void showBalance( CurrentPlayer currPlayer ){
			if ( currPlayer == CurrentPlayer.PlayerLeft){
				toolTip1.SetToolTip(SbBalanceL, SbBalanceL.Value.ToString() );
				toolTip1.GetToolTip(SbBalanceL);
			}
			else{
				toolTip1.SetToolTip(SbBalanceR, SbBalanceR.Value.ToString() );
				toolTip1.GetToolTip(SbBalanceR);
			}
		}
		
		private void showVolume( CurrentPlayer currPlayer ){
			if ( currPlayer == CurrentPlayer.PlayerLeft){
				// Maps the slider value to a percentage by integer division. -2500 gives 100 - 50
				// = 50%, 0 gives 100%, and -49 gives 100% because -49/50 truncates to 0.
				int num = 100 + SbVolumeL.Value / 50;
				toolTip1.SetToolTip(SbVolumeL, num.ToString() + "%" );
				toolTip1.GetToolTip(SbVolumeL);
			}
			else{
				int num = 100 + SbVolumeR.Value / 50;
				toolTip1.SetToolTip(SbVolumeR, num.ToString() + "%" );
				toolTip1.GetToolTip(SbVolumeR);
			}
		}

		private void PbTastenleiste_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			
		}
		
		/// <summary>
		/// Stops the deck, then opens the current path. The Audio object is created only once per
		/// deck, so the Ending handler is attached only once. For a missing file it looks up the CD
		/// archive and asks for the disc. An exception is shown in a message box.
		/// </summary>
		public void play( CurrentPlayer currPlayer ){
			if ( currPlayer == CurrentPlayer.PlayerLeft ){
			   	try{
					if ( File.Exists( currPathL ) ){
		 	     		// Stopping first halts the fade timer and restores tmpVolL before the next
		 	     		// file is opened.
		 	     		stop( CurrentPlayer.PlayerLeft );
		 		 		if ( audioFileL == null ){
		 		 			// The second argument false keeps the file from starting on its own.
		 		 			// It starts only at the Play call below, after the balance and the
		 		 			// slider range are set.
		 		 			audioFileL = new Microsoft.DirectX.AudioVideoPlayback.Audio( currPathL, false );
		 		 			// tmpVolL is applied only when the object is created. Later files keep
		 		 			// the volume that stop has just restored.
		 		 			audioFileL.Volume = this.tmpVolL;
		 		 			audioFileL.Ending += new System.EventHandler( this.titleEndedL );
		 		 		}
		 		 		else
		 		 			audioFileL.Open( currPathL, false );
		 		 		
		 		 		//need to have same balance values!
		 		 		audioFileL.Balance = balanceL;
		 		 		getCurrLength( CurrentPlayer.PlayerLeft );
		 		 		setActiveLight( currPlayer, true );
		 		 		audioFileL.Play();
		 		 		TmrTitleL.Enabled = true;
		 			} 
		 			else{
		 				this.TmrTitleL.Enabled = false;
		 				// The deck's own path, not the title focused in LvFiles, names the CD.
		 				DataSet dsCDData = new DataSet();
		 				// Queried with a parameter on the deck's path. Column 1 is passed as the
		 				// source file and column 12 as the CD path.
		 				db.ExecuteQuery( ref dsCDData, "SELECT * FROM CDTitel WHERE Pfad=@pfad", "@pfad", currPathL );
		 				if ( dsCDData.Tables[0].Rows.Count > 0 ){
		 					string sourceFile = dsCDData.Tables[0].Rows[0][1].ToString();
		 					string cdPath = dsCDData.Tables[0].Rows[0][12].ToString();
		 					FrmCDHinweis frmCDHinweis = new FrmCDHinweis( cdPath, this,
		 					                                              sourceFile, getFilename( sourceFile ) );
		 					frmCDHinweis.ShowDialog();
		 				}
		 				else
		 					MessageBox.Show( "Titel kann nicht gefunden werden. Evtl. wurde er\n"
		 					                 + "außerhalb des Managers gelöscht oder umbenannt.",
		 					                 "Hinweis",
		 					                 MessageBoxButtons.OK,
		 					                 MessageBoxIcon.Information );
		 			}
		 			}
		 		catch ( Exception ex ){
		 			MessageBox.Show( "Folgender Fehler ist aufgetreten:\n\n" + ex.Message, "Fehler",
		 			                 MessageBoxButtons.OK, MessageBoxIcon.Warning );
		 		}
		 		}
		 		else{
				
		 			try{
		 				if ( File.Exists( currPathR) ){
		 					stop( CurrentPlayer.PlayerRight);
		 					
		 					if ( audioFileR == null ){
		 						 // Same steps as the left deck, using the right deck's path,
		 						 // volume, balance, slider and timer.
		 						 audioFileR = new Microsoft.DirectX.AudioVideoPlayback.Audio( currPathR, false );
		 						 audioFileR.Volume = this.tmpVolR;
		 						 audioFileR.Ending += new System.EventHandler( this.titleEndedR );
		 					}
		 					else
		 						audioFileR.Open( currPathR, false );
		 		
		 		 			//need to have same balance values
		 		 			audioFileR.Balance = balanceR;
		 		 			getCurrLength( CurrentPlayer.PlayerRight );
		 		 			setActiveLight( currPlayer, true );
		 					audioFileR.Play();
		 					TmrTitleR.Enabled = true;
		 				}
		 				else{
		 					this.TmrTitleR.Enabled = false;
		 					DataSet dsCDData = new DataSet();
		 					db.ExecuteQuery( ref dsCDData, "SELECT * FROM CDTitel WHERE Pfad=@pfad", "@pfad", currPathR );
		 					if ( dsCDData.Tables[0].Rows.Count > 0 ){
		 						string sourceFile = dsCDData.Tables[0].Rows[0][1].ToString();
		 						string cdPath = dsCDData.Tables[0].Rows[0][12].ToString();
		 						FrmCDHinweis frmCDHinweis = new FrmCDHinweis( cdPath, this,
		 						                                              sourceFile, getFilename(sourceFile));
		 						frmCDHinweis.ShowDialog();
		 					}
		 					else
		 						MessageBox.Show( "Titel kann nicht gefunden werden. Evtl. wurde er\n"
		 						                 +"außerhalb des Managers gelöscht oder umbenannt.",
		 						                 "Hinweis",
		 						                 MessageBoxButtons.OK,
		 						                 MessageBoxIcon.Information );
		 					}
		 				}
		 			catch ( Exception ex )
		 			{
		 				MessageBox.Show( "Folgender Fehler ist aufgetreten:\n\n" + ex.Message, "Fehler",
		 				                 MessageBoxButtons.OK, MessageBoxIcon.Warning );
		 			}
					}			
		}
		
		/// <summary>
		/// Loads the active or inactive picture from the assembly's embedded resources into a new
		/// Bitmap and shows it for the chosen deck. The old image is kept before the swap so it can
		/// be disposed after the new one is shown.
		/// </summary>
		private void setActiveLight( CurrentPlayer currPlayer, bool activate){
			// das alte Bild gibt nach dem Wechsel sein GDI-Handle frei
			Image altesBild = ( currPlayer == CurrentPlayer.PlayerLeft ? PbActivationL : PbActivationR ).Image;
			if ( currPlayer == CurrentPlayer.PlayerLeft )
				if ( activate == true){
					string resName = "MP3Fader.active.jpg";
					Bitmap img = new Bitmap(this.GetType( ).Assembly.GetManifestResourceStream(resName));
					PbActivationL.Image = img;
				}
				else
				{
					string resName = "MP3Fader.inactive.jpg";
					Bitmap img = new Bitmap(this.GetType( ).Assembly.GetManifestResourceStream(resName));
					PbActivationL.Image = img;
				}
			else
				if ( activate == true){
					string resName = "MP3Fader.active.jpg";
					Bitmap img = new Bitmap(this.GetType( ).Assembly.GetManifestResourceStream(resName));
					PbActivationR.Image = img;
				}
				else
				{
					string resName = "MP3Fader.inactive.jpg";
					Bitmap img = new Bitmap(this.GetType( ).Assembly.GetManifestResourceStream(resName));
					PbActivationR.Image = img;
				}
			if ( altesBild != null ) altesBild.Dispose();
		}
		
		/// <summary>
		/// Does nothing for a deck whose Audio object was never created. Otherwise it stops the
		/// fade timer, restores tmpVol in case a fade lowered the volume, stops the title timer,
		/// switches the light off, stops playback and resets the time label, display and slider.
		/// Any exception is swallowed silently.
		/// </summary>
		private void stop( CurrentPlayer currPlayer ){
			if ( currPlayer == CurrentPlayer.PlayerLeft){
		 		try{
		 			if ( audioFileL != null ){
		 				this.TmrFadingL.Stop();
		 				audioFileL.Volume = this.tmpVolL;
		 		 		this.TmrTitleL.Enabled = false;
		 		 		setActiveLight( currPlayer, false );
		 		 		audioFileL.Stop();
		 		 		if ( !countDownL )
		 					this.LblTitleTimeL.Text = "00:00";
		 				else
		 					this.LblTitleTimeL.Text = "-00:00";
		 				setDisplay( CurrentPlayer.PlayerLeft );
		 				this.SbPosL.Value = 0;
		 			}
		 		}
		 		catch{}
		 	}else{
		 		try{
		 			if ( audioFileR != null ){
		 				this.TmrFadingR.Stop();
		 				audioFileR.Volume = this.tmpVolR;
		 				this.TmrTitleR.Enabled = false;
		 				setActiveLight( currPlayer, false );
		 				audioFileR.Stop();
		 				if ( !countDownR )
		 					this.LblTitleTimeR.Text = "00:00";
		 				else
		 					this.LblTitleTimeR.Text = "-00:00";
		 				setDisplay( CurrentPlayer.PlayerRight );
		 				this.SbPosR.Value = 0;
		 			}
		 		}
		 		catch{}
		 	}
		}
		
		/// <summary>
		/// Toggles a deck: a paused deck gets its volume restored, its light on and its timer
		/// running again, and any other state is paused with the light and timer off. A deck with
		/// no Audio object is left alone, and exceptions are swallowed.
		/// </summary>
		private void pause( CurrentPlayer currPlayer){
			if ( currPlayer == CurrentPlayer.PlayerLeft){
				try{
					if ( audioFileL != null)
						if ( audioFileL.Paused){
		 			 	 	audioFileL.Volume = this.tmpVolL;
		 				 	setActiveLight( currPlayer, true );
		 					audioFileL.Play();
		 					TmrTitleL.Start();
		 				}
		 				else{
		 					setActiveLight( currPlayer, false );
		 				 	audioFileL.Pause();
		 				 	TmrTitleL.Stop();}
		 		}
		 		catch{}
			}
			else{
				try{
					if ( audioFileR != null)
						if ( audioFileR.Paused){
		 			 	 	audioFileR.Volume = this.tmpVolR;
		 				 	setActiveLight( currPlayer, true );
		 					audioFileR.Play();
		 					TmrTitleR.Start();
		 				}
		 				else{
		 					setActiveLight( currPlayer, false );
		 				 	audioFileR.Pause();
		 				 	TmrTitleR.Stop();}
		 		}
		 		catch{}
			}
		}
	}		
}
