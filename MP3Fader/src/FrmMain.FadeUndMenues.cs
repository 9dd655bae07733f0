namespace MP3Fader {
	using System;
	using System.IO;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.Reflection;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Security.Cryptography;

	/// <summary>
	/// Summary description for FrmMain.
	/// </summary>
	public partial class FrmMain : System.Windows.Forms.Form {
		private void PbZurueckR_Click(object sender, System.EventArgs e) {
			TmrFadeBackR.Start();
		}

		private void PbVorR_Click(object sender, System.EventArgs e) {
			TmrFadeVorR.Start();
		}

		/// <summary>
		/// Removes the first selected entry. If it sat before the current title, the current index
		/// moves back one so it still points at the same title.
		/// </summary>
		private void LvPlaylistR_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode==Keys.Delete && LvPlaylistR.SelectedItems.Count>0) {		// löschen einträge in Playlist
				int iToDelete = LvPlaylistR.SelectedItems[0].Index;
				deleteFromList(iToDelete, CurrentPlayer.PlayerRight);
				if(iToDelete<currTitleIndexR) {
					currTitleIndexR--;
				}
			}
		}

		private void LvPlaylistR_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(e.Button==MouseButtons.Right) {
				Point PointMouse = new Point(e.X, e.Y);
				CmPlaylistR.Show(LvPlaylistR, PointMouse);
			}
		}

		private void LvPlaylistR_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			if(e.Data.GetDataPresent(typeof(ListViewItem[]))) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Only accepts ListViewItem arrays dragged from the file list. An empty playlist is filled
		/// and playback starts at once; otherwise the titles are appended.
		/// </summary>
		private void LvPlaylistR_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			if(e.Data.GetDataPresent(typeof(ListViewItem[]))) {
				ListViewItem[] items = e.Data.GetData(typeof(ListViewItem[])) as ListViewItem[];					//daten holen
				if(LvPlaylistR.Items.Count == 0) {				//wenn in der Playlist nix ist (niemals nicht! :)) dann direkt abspielen
					if(currNode.Parent == TvFolders.Nodes[0] || currNode.Parent == TvFolders.Nodes[1]) {	//nur Titel aus Genres oder dem CD-Archiv werden direkt abgespielt
						int count = items.Length;
						string[] Paths = new string[count];
						string strDb = null;
						DataSet ds = new DataSet();
						// The list items and the Paths array are filled in the same order, so
						// index i in the view matches index i in the playlist.
						for(int i=0; i<items.Length;i++) {			//titel in CD-Playlist tun
							LvPlaylistR.Items.Insert(i, items[i].Text, 0);	//einzufügende Titeln eintragen
							Application.DoEvents();			//System wird durch diese Kommandos zwischenzeitlich nicht blockiert
							ds.Clear();
							// Double quotes in the name are doubled so the name stays inside the
							// quoted SQL string literal.
							strDb = "SELECT Pfad FROM Titel WHERE Name=\""+items[i].Text.Replace("\"", "\"\"")+"\"";
							db.ExecuteQuery(ref ds, strDb);
							if(ds.Tables[0].Rows.Count < 1) db.ExecuteQuery(ref ds, "SELECT Pfad FROM CDTitel WHERE Name=@name", "@name", items[i].Text);
							// Takes the first matching row, from Titel, else from CDTitel. Titles are
							// looked up by name, so if several titles share a name the first path
							// found is used.
							Paths[i] = ds.Tables[0].Rows[0][0].ToString();	//Pfad für aktuellen Titel holen
						}

						// The trailing " || " separates repeats of the title in the scrolling
						// display.
						currTitleR = getFilename(Paths[0])+" || ";		//Abspieltitel setzen!
						currTitleIndexR = 0;					
						TmrAnimateDisplayR.Start();					//Anzeige aktuellen Titel animieren

						fillPlayList(Paths, CurrentPlayer.PlayerRight);	//Array mit Pfaden an die Playlist übergeben
						play(CurrentPlayer.PlayerRight);			//abspielen
					}
				}
				else {
					addToPlaylist(CurrentPlayer.PlayerRight);
					LvFiles.SelectedItems.Clear();
				}
			}
		}

		/// <summary>
		/// The current title is the only white entry. All others are reset to the list colour
		/// first, then the double-clicked one is marked and played from its start.
		/// </summary>
		private void LvPlaylistR_DoubleClick(object sender, System.EventArgs e) {
			for(int i=0;i<playListR.Length;i++) {
				LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
			}
			stop(CurrentPlayer.PlayerRight);
			currTitleIndexR = LvPlaylistR.FocusedItem.Index;
			LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
			currPathR = playListR[currTitleIndexR];
			currTitleR = getFilename(playListR[currTitleIndexR])+" || ";
			setDisplay(CurrentPlayer.PlayerRight);
			play(CurrentPlayer.PlayerRight);
		}

		/// <summary>
		/// Same rule as the Delete key on the right list: removing an entry before the current
		/// title moves the current index back by one.
		/// </summary>
		private void MiEntfernenL_Click(object sender, System.EventArgs e) {
			//Titel aus Playlist entfernen
			if(LvPlaylistL.SelectedItems.Count>0) {
				int iToDelete = LvPlaylistL.SelectedItems[0].Index;
				deleteFromList(iToDelete, CurrentPlayer.PlayerLeft);
				if(iToDelete<currTitleIndexL) {
					currTitleIndexL--;
				}
			}
		}

		private void MiTitelInfoL_Click(object sender, System.EventArgs e) {
			if(LvPlaylistL.SelectedItems.Count==1) {		// zeigt eine Form mit den Interpreten,Album,Name,Dauer des 
				int iSelected = LvPlaylistL.FocusedItem.Index;	// Titels
				string strPath = playListL[iSelected];
				FrmQuickInfo FQI = new FrmQuickInfo(strPath);
				FQI.Show();
			}
		}

		private void MiTitelInfoR_Click(object sender, System.EventArgs e) {
			if(LvPlaylistR.SelectedItems.Count==1) {		// zeigt eine Form mit den Interpreten,Album,Name,Dauer des 
				int iSelected = LvPlaylistR.FocusedItem.Index;	// Titels
				string strPath = playListR[iSelected];
				FrmQuickInfo FQI = new FrmQuickInfo(strPath);
				FQI.Show();
			}
		}

		private void MiEntfernenR_Click(object sender, System.EventArgs e) {
			//Titel aus Playlist entfernen
			if(LvPlaylistR.SelectedItems.Count>0) {
				int iToDelete = LvPlaylistR.SelectedItems[0].Index;
				deleteFromList(iToDelete, CurrentPlayer.PlayerRight);
				if(iToDelete<currTitleIndexR) {
					currTitleIndexR--;
				}
			}
		}

		/// <summary>
		/// The trackbar value goes straight to the DirectX Audio.Volume, which works in hundredths
		/// of a decibel with 0 as full volume and lower values quieter.
		/// </summary>
		private void SbVolumeL_ValueChanged(object sender, System.EventArgs e) {
			if(audioFileL!=null) {
				tmpVolL = SbVolumeL.Value;
				showVolume(CurrentPlayer.PlayerLeft);
				audioFileL.Volume = tmpVolL;
				// maxFadePos follows the louder deck, but only while no fade is running. The fade
				// itself moves these trackbars, and that must not shift its own target.
				if(SbVolumeL.Value>=SbVolumeR.Value && !fadeInProgress) {
					maxFadePos = SbVolumeL.Value;
				}
			}
			else {
				tmpVolL = SbVolumeL.Value;
			}
		}

		private void SbVolumeR_ValueChanged(object sender, System.EventArgs e) {
			if(audioFileR!=null) {
				tmpVolR =SbVolumeR.Value;
				showVolume(CurrentPlayer.PlayerRight);
				audioFileR.Volume = tmpVolR;
				if(SbVolumeR.Value>=SbVolumeL.Value && !fadeInProgress) {
					maxFadePos = SbVolumeR.Value;
				}
			}
			else {
				tmpVolR = SbVolumeR.Value;
			}
		}

		/// <summary>
		/// Ignored while a fade is running. A deck that is not playing is started first, so the
		/// fade brings in audible sound.
		/// </summary>
		private void PbFadeLeft_Click(object sender, System.EventArgs e) {
			if(audioFileL!=null && !fadeInProgress) {
				if(audioFileL.State!=Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running) {
					play(CurrentPlayer.PlayerLeft);
				}
				leftToRight = false;
				TmrFadeTo.Start();
			}
		}

		private void PbFadeRight_Click(object sender, System.EventArgs e) {
			if(audioFileR!=null && !fadeInProgress) {
				if(audioFileR.State!=Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running) {
					play(CurrentPlayer.PlayerRight);
				}
				leftToRight = true;
				TmrFadeTo.Start();
			}
		}

		/// <summary>
		/// The timer is stopped on entry and restarted at the end, so one tick runs at a time and
		/// the fade moves one step per interval.
		/// </summary>
		private void TmrFadeTo_Tick(object sender, System.EventArgs e) {
			fadeInProgress = true;
			TmrFadeTo.Stop();
			bool endL = false, endR = false;
			// leftToRight true fades toward the right deck: right rises by zahlDazu per tick and
			// left falls by a quarter of it. With zahlDazu 250, right gains 250 and left loses 62
			// per tick (integer division).
			if(leftToRight) {
				//faden nach R
				int zD = zahlDazu;
				int zL = zD/4;
				// Shortens the last step so the rising deck lands exactly on maxFadePos. Example:
				// right at -100, maxFadePos 0, step 250 gives a last step of 100.
				if((SbVolumeR.Value + zahlDazu) > maxFadePos) {			// damit nicht höher als maxFadePos
					zahlDazu = maxFadePos - SbVolumeR.Value;
				}
				// At or above maxFadePos the right deck is done rising, so this side only marks
				// itself finished.
				if((SbVolumeR.Value) < maxFadePos) 	// damit nicht höher als maxFadePos
				{	
					SbVolumeR.Value = SbVolumeR.Value + zahlDazu;
					zahlDazu = zD;
				}
				else {
					zahlDazu = zD;
					endR = true;
				}

				// The falling deck keeps dropping until it passes -6000. Then it moves on to its
				// next title and stops, so it is ready to be faded in later.
				if(SbVolumeL.Value>=-6000){		// wenns geht (noch ned ausgeblendet die linke) verringert sich die Left-Lautstärke
					SbVolumeL.Value = SbVolumeL.Value-zL;		// die heraufgezählte Zahl wird heruntergezählt...
				}	
				else {
					vor(CurrentPlayer.PlayerLeft);		//...naja, oder fertig und die Wiedergabe wird angehalten
					stop(CurrentPlayer.PlayerLeft);
					endL = true;
				}
			}		
			else {
				//faden nach L
				int zD = zahlDazu;
				int zR = zD/4;
				if((SbVolumeL.Value + zahlDazu) > maxFadePos) {			// damit nicht höher als maxFadePos
					zahlDazu = maxFadePos - SbVolumeL.Value;
				}
				if((SbVolumeL.Value) < maxFadePos) 	// damit nicht höher als maxFadePos
				{	
					SbVolumeL.Value=SbVolumeL.Value+zahlDazu;
					zahlDazu = zD;
				}
				else {
					zahlDazu = zD;
					endL = true;
				}
			
				if(SbVolumeR.Value>=-6000){		// wenns geht (noch ned ausgeblendet die rechte) verringert sich die Right-Lautstärke
					SbVolumeR.Value=SbVolumeR.Value-zR;		// die heraufgezählte Zahl wird heruntergezählt...
				}	
				else {
					vor(CurrentPlayer.PlayerRight);		//...naja, oder fertig und die Wiedergabe wird angehalten
					stop(CurrentPlayer.PlayerRight);
					endR = true;
				}
			}
			// The fade only ends when both decks have reached their targets. Otherwise the timer
			// is started again for the next step.
			if(endR == true && endL == true) {
				TmrFadeTo.Stop();
				fadeInProgress = false;
			}
			else {
				TmrFadeTo.Start();
			}
		}

		private void label4_Click(object sender, System.EventArgs e) {
		
		}

		private void PbListeOeffnenL_Click(object sender, System.EventArgs e) {
			loadPlaylist(CurrentPlayer.PlayerLeft);
		}

		/// <summary>
		/// Switching shuffle either way clears the list of already played titles, so the new mode
		/// starts without a play history.
		/// </summary>
		private void PbShuffleR_Click(object sender, System.EventArgs e) {
			if(shuffleR) {
				PbShuffleR.Image = BtnShuffleAus;
				shuffleR = false;
				playedTitlesR.Clear();
			}
			else {
				PbShuffleR.Image = BtnShuffleAn;
				shuffleR = true;
				playedTitlesR.Clear();
			}

		}

		private void PbListeSpeichernR_Click(object sender, System.EventArgs e) {
			try {
				if(saveFileDialog1.ShowDialog() == DialogResult.OK) {
					string strSpeicherPfad = saveFileDialog1.FileName;

					DataSet dsSavePlaylist = new DataSet();
					string strSavePlaylist=null;
					int plRCount = LvPlaylistR.Items.Count;
					string[] strPlaylistPfad = new string[plRCount];
					int countDB = 0;
					
					// Each path is first looked up in Titel. Only if some were not found is
					// CDTitel searched as well, so paths from either table end up in the saved
					// list at their playlist position.
					for(int i=0; i<plRCount; i++) {
						strSavePlaylist = "SELECT Pfad FROM Titel WHERE Pfad=\""+playListR[i].Replace("\"", "\"\"")+"\"";
						dsSavePlaylist.Clear();
						db.ExecuteQuery(ref dsSavePlaylist, strSavePlaylist);
						if(dsSavePlaylist.Tables[0].Rows.Count>0) {		//wenn der Pfad gefunden wird, wird er in playList-Array geladen
							strPlaylistPfad[i] = dsSavePlaylist.Tables[0].Rows[0][0].ToString();
							countDB++;
						}
					}

					if(countDB<plRCount) {
						for(int i=0; i<plRCount; i++) {
							strSavePlaylist = "SELECT Pfad FROM CDTitel WHERE Pfad=\""+playListR[i].Replace("\"", "\"\"")+"\"";
							dsSavePlaylist.Clear();
							db.ExecuteQuery(ref dsSavePlaylist, strSavePlaylist);
							if(dsSavePlaylist.Tables[0].Rows.Count>0) {		//wenn der Pfad gefunden wird, wird er in playList-Array geladen
								strPlaylistPfad[i] = dsSavePlaylist.Tables[0].Rows[0][0].ToString();
							}
						}
					}
					// The file is overwritten, one path per line, in playlist order.
					StreamWriter sw = new StreamWriter(strSpeicherPfad, false);
					foreach(string x in strPlaylistPfad) {
						sw.WriteLine(x);
					}
					sw.Close();
				}
			
			}
			catch(Exception eSavePL) {
				MessageBox.Show("Folgender Fehler beim erstellen der Playlist ist aufgetreten:\n\n"+eSavePL.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void PbListeOeffnenR_Click(object sender, System.EventArgs e) {
			loadPlaylist(CurrentPlayer.PlayerRight);
		}

		/// <summary>
		/// Empties the right deck's playlist and resets the current index and title. The display
		/// timer is restarted to show the default label.
		/// </summary>
		private void PbListeLeerenR_Click(object sender, System.EventArgs e) {
			stop(CurrentPlayer.PlayerRight);
			currTitleIndexR = 0;
			currTitleR = "";
			playListR = null;
			LvPlaylistR.Items.Clear();
			LblCurrTitelR.Text = "MP3-Fader - Player Right";
			TmrAnimateDisplayR.Start();
		}

		private void MiLoadListL_Click(object sender, System.EventArgs e) {
			loadPlaylist(CurrentPlayer.PlayerLeft);
		}

		private void MiLoadListR_Click(object sender, System.EventArgs e) {
			loadPlaylist(CurrentPlayer.PlayerRight);
		}

		private void PbPlayBoth_Click(object sender, System.EventArgs e) {
			if(audioFileL!=null) {
				play(CurrentPlayer.PlayerLeft);
			}
			if(audioFileR!=null) {
				play(CurrentPlayer.PlayerRight);
			}
		}

		private void PbPauseBoth_Click(object sender, System.EventArgs e) {
			if(audioFileL!=null && (audioFileL.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
				|| audioFileL.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)) {
				pause(CurrentPlayer.PlayerLeft);
			}
			if(audioFileR!=null && (audioFileR.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
				|| audioFileR.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)) {
				pause(CurrentPlayer.PlayerRight);
			}
		}

		private void PbStopBoth_Click(object sender, System.EventArgs e) {
			if(audioFileL!=null && (audioFileL.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
				|| audioFileL.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)) {
				stop(CurrentPlayer.PlayerLeft);
			}
			if(audioFileR!=null && (audioFileR.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running
				|| audioFileR.State == Microsoft.DirectX.AudioVideoPlayback.StateFlags.Paused)) {
				stop(CurrentPlayer.PlayerRight);
			}
		}

		/// <summary>
		/// Only an OK result from the key dialog switches to the full version. Cancelling or
		/// closing the dialog sets demo mode.
		/// </summary>
		private void MiActivate_Click(object sender, System.EventArgs e) {
			FrmKey FKey = new FrmKey(this);
			if(FKey.ShowDialog()==DialogResult.OK) {
				setDemo(false);		//Verkaufsversion ist aktiv
			}
			else {
				setDemo(true);		//Demoversion ist aktiv!
			}
		}

		private void MiSaveDB_Click(object sender, System.EventArgs e) {
			if(saveFileDialog2.ShowDialog()==DialogResult.OK) {
				string strDBPath;
				string pfad = saveFileDialog2.FileName;
				strDBPath = Application.StartupPath + "\\DBMP3.mdb" ;
				System.IO.File.Copy(strDBPath, pfad, true);
			}
		}

		/// <summary>
		/// The chosen database file replaces the one next to the program. The trees are then
		/// reloaded from the new file.
		/// </summary>
		private void MiloadDB_Click(object sender, System.EventArgs e) {
			if(openFileDialog3.ShowDialog()==DialogResult.OK) {
				string pfad = openFileDialog3.FileName;

				string strDBPath = Application.StartupPath + "\\DBMP3.mdb" ;
				System.IO.File.Copy(pfad, strDBPath, true);

				loadWithoutFileAccess();
			}
		}

		private void MiGetKey_Click(object sender, System.EventArgs e) {
			Process.Start("iexplore", "http://www.fader-keys.example/manager/downloadFader.php");
		}

		/// <summary>
		/// The LED state is toggled and saved to Einstellungen.xml, so the setting is kept between
		/// runs. The seconds-before-end box is only usable while AutoFade is on.
		/// </summary>
		private void LedBAutoFade_Click(object sender, System.EventArgs e) {
			XmlManager.XmlSettings xmlSettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(!LedBAutoFade.Pressed) {
				xmlSettings.writeElementValue("AutoFade", "y");	//AutoFade ist an
				autoFade = true;
				LedBAutoFade.Pressed = true;
				CbSecToEnd.Enabled = true;
			} else {
				xmlSettings.writeElementValue("AutoFade", "n");	//AutoFade ist aus
				autoFade = false;
				LedBAutoFade.Pressed = false;
				CbSecToEnd.Enabled = false;
			}
		}

		private void LedBAutoFade_MouseHover(object sender, System.EventArgs e) {
			int ledXLocation = LedBAutoFade.Location.X;
			int ledYLocation = LedBAutoFade.Location.Y+LedBAutoFade.Height;
			LblToolTip.Text = "Titel automatisch von Player zu Player faden (an/aus)";
			LblToolTip.Location = new Point(ledXLocation, ledYLocation);
			LblToolTip.Visible = true;
		}

		private void LedBAutoFade_MouseLeave(object sender, System.EventArgs e) {
			LblToolTip.Visible = false;
		}

		private void LedBFadeOut_Click(object sender, System.EventArgs e) {
			XmlManager.XmlSettings xmlSettings = new XmlManager.XmlSettings("Einstellungen.xml");
			if(!LedBFadeOut.Pressed) {
				xmlSettings.writeElementValue("FadeOut", "y");	//Fade vor dem Ende Ein
				fadeOut = true;
				LedBFadeOut.Pressed = true;
			} else {
				xmlSettings.writeElementValue("FadeOut", "n");	//Fade vor dem Ende Aus
				fadeOut = false;
				LedBFadeOut.Pressed = false;
			}
		}

		private void LedBFadeOut_MouseHover(object sender, System.EventArgs e) {
			int ledXLocation = LedBFadeOut.Location.X;
			int ledYLocation = LedBFadeOut.Location.Y+LedBFadeOut.Height;
			LblToolTip.Text = "Endende Titel ausfaden (an/aus)";
			LblToolTip.Location = new Point(ledXLocation, ledYLocation);
			LblToolTip.Visible = true;
		}

		private void LedBFadeOut_MouseLeave(object sender, System.EventArgs e) {
			LblToolTip.Visible = false;
		}

		/// <summary>
		/// Setting a new sorter makes the list re-sort at once by the clicked column.
		/// </summary>
		private void LvFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			LvFiles.ListViewItemSorter = new ListViewItemComparer(e.Column);
		}

		public class Win32API
		{
			// PlaySound-Function
			[DllImport("winmm.dll", EntryPoint="sndPlaySound")]
			public static extern bool sndPlaySound( byte[] pbyte, int param );
		}

		// Der Demoton, den sndPlaySound gerade spielt: festgehalten, bis der nächste ihn ablöst
		private GCHandle demoTon;

		/// <summary>
		/// Reads the embedded demo sound fully into memory and hands the bytes to sndPlaySound.
		/// SND_ASYNC plays on from that memory after the call returns, so the bytes stay pinned.
		/// </summary>
		private void playDemosound() {
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			Stream myStream = myAssembly.GetManifestResourceStream("MP3Fader.demowav.wav");
			byte[] soundData=null;
			soundData = new byte[myStream.Length];
			myStream.Read(soundData, 0, (int)myStream.Length);
			myStream.Close();
			GCHandle vorher = demoTon;
			demoTon = GCHandle.Alloc(soundData, GCHandleType.Pinned);
			Win32API.sndPlaySound( soundData, 0x0005 );
			if(vorher.IsAllocated) vorher.Free();
		}

		private void NudSecToEnd_Leave(object sender, System.EventArgs e) {
			LblToolTip.Visible = false;
		}

		/// <summary>
		/// Input that is not a number falls back to a step size of 250, and that fallback is saved
		/// too.
		/// </summary>
		private void CbZahlDazu_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				zahlDazu = Convert.ToInt32(CbZahlDazu.Text);
				xmlSettings.writeElementValue("zahlDazu", zahlDazu.ToString());
			}
			catch {
				zahlDazu = 250;
				xmlSettings.writeElementValue("zahlDazu", zahlDazu.ToString());
			}
		}

		/// <summary>
		/// Input that is not a number falls back to 20 seconds before the end of a title, and that
		/// fallback is saved too.
		/// </summary>
		private void CbSecToEnd_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				secToEnd = Convert.ToInt32(CbSecToEnd.Text);
				xmlSettings.writeElementValue("secToEnd", secToEnd.ToString());
			}
			catch {
				secToEnd = 20;
				xmlSettings.writeElementValue("secToEnd", secToEnd.ToString());
			}
		}

		private void CbSecToEnd_MouseHover(object sender, System.EventArgs e) {
			int nudXLocation = CbSecToEnd.Location.X;
			int nudYLocation = CbSecToEnd.Location.Y+CbSecToEnd.Height;
			LblToolTip.Text = "Bestimmt, wie viele Sekunden vor Titelende zu anderem Player gefadet wird.";
			LblToolTip.Location = new Point(nudXLocation, nudYLocation);
			LblToolTip.Visible = true;
		}

		private void CbSecToEnd_MouseLeave(object sender, System.EventArgs e) {
			LblToolTip.Visible = false;
		}

		private void CbZahlDazu_MouseHover(object sender, System.EventArgs e) {
			int cmbXLocation = CbZahlDazu.Location.X;
			int cmbYLocation = CbZahlDazu.Location.Y+CbZahlDazu.Height;
			LblToolTip.Text = "Bestimmt die Fadegeschwindigkeit";
			LblToolTip.Location = new Point(cmbXLocation, cmbYLocation);
			LblToolTip.Visible = true;
		}

		private void CbZahlDazu_MouseLeave(object sender, System.EventArgs e) {
			LblToolTip.Visible = false;
		}

		private void BtnCorrectMusikord_Click(object sender, System.EventArgs e) {
			FrmCorrectMusikordner FCMusPath = new FrmCorrectMusikordner();
			if(FCMusPath.ShowDialog()==DialogResult.OK) {
				XmlManager.XmlSettings xSettings = new XmlManager.XmlSettings("Einstellungen.xml");
				string strDirPath=xSettings.getElementValue("Startverhalten/Musikordner");
				musikordner = strDirPath;
				TbMusikordner.Text=strDirPath;
			}
		}

		/// <summary>
		/// Swaps the selected title with the one above it in both the path array and the visible
		/// list, so the two stay index-aligned. The first entry cannot move up.
		/// </summary>
		private void PbTitelHochL_Click(object sender, System.EventArgs e) {
			if(LvPlaylistL.SelectedItems.Count>0) {			//Nur wenn auch ein Item von der LV ausgewählt wurde,...
				int iSelectedL = 0, iNextL = 0;
				string strPathL2Up = "", strPathL2DownOld="";			//DIE PFADE IN DER playListL!!
				string strNameL2Up = "", strNameL2DownOld="";			//DIESE INFO-INFORMATION DIENT DER SICHTBAREN LV!!
				string strArtistL2Up="", strArtistL2DownOld="";

				iSelectedL = LvPlaylistL.SelectedItems[0].Index;		//Item-Index des Ausgewählten Items, 
				strPathL2DownOld = playListL[iSelectedL];				//Pfad für den Titel, 
				strNameL2DownOld = LvPlaylistL.SelectedItems[0].Text;		//den Titelnamen des Items (in der LV) 
				strArtistL2DownOld=LvPlaylistL.Items[iSelectedL].SubItems[1].Text;		//und den Artisten in der LV

				if((iSelectedL-1)>=0) {					//VOR dem auszuwechselnden Titel besteht ein Titel
					iNextL = iSelectedL - 1;

					strPathL2Up = playListL[iNextL];			//Pfad für den Titel, 
					strNameL2Up = LvPlaylistL.Items[iNextL].Text;		//Titel-Name (in der LV),
					strArtistL2Up = LvPlaylistL.Items[iNextL].SubItems[1].Text;		//und Artisten (in der LV),
																			//die später in den anderen Index geschrieben werden!
				}
				else	//wenn es kein VOR dem auszuwechselnden Titel besteht ist es der erste, daher wird das ganze abgebrochen
					return;
												
				//PFADE AUSWECHSELN
				playListL[iNextL] = strPathL2DownOld;
				playListL[iSelectedL] = strPathL2Up;

				//TITEL(NAME UND ARTIST) AUSWECHSELN FÜR DIE LV
				LvPlaylistL.Items[iNextL].Text=strNameL2DownOld;
				LvPlaylistL.Items[iNextL].SubItems[1].Text=strArtistL2DownOld;
				LvPlaylistL.Items[iSelectedL].Text=strNameL2Up;
				LvPlaylistL.Items[iSelectedL].SubItems[1].Text=strArtistL2Up;

				//wenn der aus der Playliste auszuwechselnde Titel der aktuelle oder der nachfolgende Titel ist,
				//so wird das auch noch ebenso ausgewechselt :)
				if(iSelectedL==currTitleIndexL)
					currTitleIndexL--;
				else if(iSelectedL==currTitleIndexL+1)
					currTitleIndexL++;
				
				//Animation (wenn aktiv) ging mit dem Kommando kaputt, weil die Indizes der ListViewItem änderte,
				//dies wird nun "repariert".

				LvPlaylistL.Items[iSelectedL].Selected = false;		//Das weiter hinten auszuwechselnde wird deselektiert,
				LvPlaylistL.Items[iNextL].Selected = true;			//dafür das, welches weiterrückt selektiert.


				// Colours are rebuilt after the swap so the white mark stays on the current title.
				for(int i = 0; i<playListL.Length;i++) {
					LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
				}
				LvPlaylistL.Items[currTitleIndexL].ForeColor=Color.White;
			}
		}

		/// <summary>
		/// Moves the selected title down one place by swapping it with the next one. The last entry
		/// cannot move down.
		/// </summary>
		private void PbTitelRunterL_Click(object sender, System.EventArgs e) {
			if(LvPlaylistL.SelectedItems.Count>0) {			//Nur wenn auch ein Item von der LV ausgewählt wurde,...
				int iSelectedL = 0, iNextL = 0;
				string strPathL2Up = "", strPathL2Down="";			//DIE PFADE IN DER playListL!!
				string strNameL2Up = "", strNameL2Down="";			//DIESE INFO-INFORMATION DIENT DER SICHTBAREN LV!!
				string strArtistL2Up="", strArtistL2Down="";

				iSelectedL = LvPlaylistL.SelectedItems[0].Index;		//Item-Index des Ausgewählten Items, 
				strPathL2Up = playListL[iSelectedL];				//Pfad für den Titel, 
				strNameL2Up = LvPlaylistL.SelectedItems[0].Text;		//den Titelnamen des Items (in der LV) 
				strArtistL2Up=LvPlaylistL.Items[iSelectedL].SubItems[1].Text;		//und den Artisten in der LV

				if((iSelectedL+1)<=(playListL.Length-1)) {					//HINTER dem auszuwechselnden Titel besteht ein Titel
					iNextL = iSelectedL + 1;

					strPathL2Down = playListL[iNextL];			//Pfad für den Titel, 
					strNameL2Down = LvPlaylistL.Items[iNextL].Text;		//Titel-Name (in der LV),
					strArtistL2Down = LvPlaylistL.Items[iNextL].SubItems[1].Text;		//und Artisten (in der LV),
																				//die später in den anderen Index geschrieben werden!
				}
				else	//wenn es kein HINTER dem auszuwechselnden Titel besteht ist es der letzte, daher wird das ganze abgebrochen
					return;

				//PFADE AUSWECHSELN
				playListL[iNextL] = strPathL2Up;
				playListL[iSelectedL] = strPathL2Down;

				//TITEL(NAME UND ARTIST) AUSWECHSELN FÜR DIE LV
				LvPlaylistL.Items[iNextL].Text=strNameL2Up;
				LvPlaylistL.Items[iNextL].SubItems[1].Text=strArtistL2Up;
				LvPlaylistL.Items[iSelectedL].Text=strNameL2Down;
				LvPlaylistL.Items[iSelectedL].SubItems[1].Text=strArtistL2Down;

				//wenn der aus der Playliste auszuwechselnde Titel der aktuelle oder der vorhergehende Titel ist,
				//so wird das auch noch ebenso ausgewechselt :)
				if(iSelectedL==currTitleIndexL)
					currTitleIndexL++;
				else if(iSelectedL==currTitleIndexL-1)
					currTitleIndexL--;
				
				//Animation (wenn aktiv) ging mit dem Kommando kaputt, weil die Indizes der ListViewItem änderte,
				//dies wird nun "repariert".

				LvPlaylistL.Items[iSelectedL].Selected = false;		//Das weiter hinten auszuwechselnde wird deselektiert,
				LvPlaylistL.Items[iNextL].Selected = true;			//dafür das, welches weiterrückt selektiert.

				for(int i = 0; i<playListL.Length;i++) {
					LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
				}
				LvPlaylistL.Items[currTitleIndexL].ForeColor=Color.White;
			}
		}

		/// <summary>
		/// Right-deck version of moving a title up, with the same index and colour rules.
		/// </summary>
		private void PbTitelHochR_Click(object sender, System.EventArgs e) {
			if(LvPlaylistR.SelectedItems.Count>0) {			//Nur wenn auch ein Item von der LV ausgewählt wurde,...
				int iSelectedR = 0, iNextR = 0;
				string strPathR2Up = "", strPathR2DownOld="";			//DIE PFADE IN DER playListR!!
				string strNameR2Up = "", strNameR2DownOld="";			//DIESE INFO-INFORMATION DIENT DER SICHTBAREN LV!!
				string strArtistR2Up="", strArtistR2DownOld="";

				iSelectedR = LvPlaylistR.SelectedItems[0].Index;		//Item-Index des Ausgewählten Items, 
				strPathR2DownOld = playListR[iSelectedR];				//Pfad für den Titel, 
				strNameR2DownOld = LvPlaylistR.SelectedItems[0].Text;		//den Titelnamen des Items (in der LV) 
				strArtistR2DownOld=LvPlaylistR.Items[iSelectedR].SubItems[1].Text;		//und den Artisten in der LV

				if((iSelectedR-1)>=0) {					//VOR dem auszuwechselnden Titel besteht ein Titel
					iNextR = iSelectedR - 1;

					strPathR2Up = playListR[iNextR];			//Pfad für den Titel, 
					strNameR2Up = LvPlaylistR.Items[iNextR].Text;		//Titel-Name (in der LV),
					strArtistR2Up = LvPlaylistR.Items[iNextR].SubItems[1].Text;		//und Artisten (in der LV),
																			//die später in den anderen Index geschrieben werden!
				}
				else	//wenn es kein VOR dem auszuwechselnden Titel besteht ist es der erste, daher wird das ganze abgebrochen
					return;
												
				//PFADE AUSWECHSELN
				playListR[iNextR] = strPathR2DownOld;
				playListR[iSelectedR] = strPathR2Up;

				//TITEL(NAME UND ARTIST) AUSWECHSELN FÜR DIE LV
				LvPlaylistR.Items[iNextR].Text=strNameR2DownOld;
				LvPlaylistR.Items[iNextR].SubItems[1].Text=strArtistR2DownOld;
				LvPlaylistR.Items[iSelectedR].Text=strNameR2Up;
				LvPlaylistR.Items[iSelectedR].SubItems[1].Text=strArtistR2Up;

				//wenn der aus der Playliste auszuwechselnde Titel der aktuelle oder der nachfolgende Titel ist,
				//so wird das auch noch ebenso ausgewechselt :)
				if(iSelectedR==currTitleIndexR)
					currTitleIndexR--;
				else if(iSelectedR==currTitleIndexR+1)
					currTitleIndexR++;
				
				//Animation (wenn aktiv) ging mit dem Kommando kaputt, weil die Indizes der ListViewItem änderte,
				//dies wird nun "repariert".

				LvPlaylistR.Items[iSelectedR].Selected = false;		//Das weiter hinten auszuwechselnde wird deselektiert,
				LvPlaylistR.Items[iNextR].Selected = true;			//dafür das, welches weiterrückt selektiert.

				for(int i = 0; i<playListR.Length;i++) {
					LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
				}
				LvPlaylistR.Items[currTitleIndexR].ForeColor=Color.White;
			}
		}

		/// <summary>
		/// Right-deck version of moving a title down, with the same index and colour rules.
		/// </summary>
		private void PbTitelRunterR_Click(object sender, System.EventArgs e) {
			if(LvPlaylistR.SelectedItems.Count>0) {			//Nur wenn auch ein Item von der LV ausgewählt wurde,...
				int iSelectedR = 0, iNextR = 0;
				string strPathR2Up = "", strPathR2Down="";			//DIE PFADE IN DER playListR!!
				string strNameR2Up = "", strNameR2Down="";			//DIESE INFO-INFORMATION DIENT DER SICHTBAREN LV!!
				string strArtistR2Up="", strArtistR2Down="";

				iSelectedR = LvPlaylistR.SelectedItems[0].Index;		//Item-Index des Ausgewählten Items, 
				strPathR2Up = playListR[iSelectedR];				//Pfad für den Titel, 
				strNameR2Up = LvPlaylistR.SelectedItems[0].Text;		//den Titelnamen des Items (in der LV) 
				strArtistR2Up=LvPlaylistR.Items[iSelectedR].SubItems[1].Text;		//und den Artisten in der LV

				if((iSelectedR+1)<=(playListR.Length-1)) {					//HINTER dem auszuwechselnden Titel besteht ein Titel
					iNextR = iSelectedR + 1;

					strPathR2Down = playListR[iNextR];			//Pfad für den Titel, 
					strNameR2Down = LvPlaylistR.Items[iNextR].Text;		//Titel-Name (in der LV),
					strArtistR2Down = LvPlaylistR.Items[iNextR].SubItems[1].Text;		//und Artisten (in der LV),
																				//die später in den anderen Index geschrieben werden!
				}
				else	//wenn es kein HINTER dem auszuwechselnden Titel besteht ist es der letzte, daher wird das ganze abgebrochen
					return;

				//PFADE AUSWECHSELN
				playListR[iNextR] = strPathR2Up;
				playListR[iSelectedR] = strPathR2Down;

				//TITEL(NAME UND ARTIST) AUSWECHSELN FÜR DIE LV
				LvPlaylistR.Items[iNextR].Text=strNameR2Up;
				LvPlaylistR.Items[iNextR].SubItems[1].Text=strArtistR2Up;
				LvPlaylistR.Items[iSelectedR].Text=strNameR2Down;
				LvPlaylistR.Items[iSelectedR].SubItems[1].Text=strArtistR2Down;

				//wenn der aus der Playliste auszuwechselnde Titel der aktuelle oder der vorhergehende Titel ist,
				//so wird das auch noch ebenso ausgewechselt :)
				if(iSelectedR==currTitleIndexR)
					currTitleIndexR++;
				else if(iSelectedR==currTitleIndexR-1)
					currTitleIndexR--;
				
				//Animation (wenn aktiv) ging mit dem Kommando kaputt, weil die Indizes der ListViewItem änderte,
				//dies wird nun "repariert".

				LvPlaylistR.Items[iSelectedR].Selected = false;		//Das weiter hinten auszuwechselnde wird deselektiert,
				LvPlaylistR.Items[iNextR].Selected = true;			//dafür das, welches weiterrückt selektiert.

				for(int i = 0; i<playListR.Length;i++) {
					LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
				}
				LvPlaylistR.Items[currTitleIndexR].ForeColor=Color.White;
			}
		}

		private void MiCreateFolder_Click_1(object sender, System.EventArgs e) {
			FrmOwnFolder FOF = new FrmOwnFolder(this);
			FOF.Show();
		}

		private void MiOrdnerUmbenennen_Click(object sender, System.EventArgs e) {
			string strFolder = TvOwnFolders.SelectedNode.Text;
			FrmRenameFolder FOF = new FrmRenameFolder(strFolder, this);
			DialogResult dlgResult = FOF.ShowDialog();
			if(dlgResult==DialogResult.OK) {
				fillOwnFolderTree();
			}
		}

		/// <summary>
		/// With a folder other than the root selected, the dialog opens with that folder preset by
		/// its index. Otherwise it opens without a preset.
		/// </summary>
		private void MiAddTitles_Click_1(object sender, System.EventArgs e) {
			if(TvOwnFolders.SelectedNode !=null && TvOwnFolders.SelectedNode != TvOwnFolders.Nodes[0]) {
				FrmOwnFolder FOF = new FrmOwnFolder(this);
				FOF.SelectAction = TvOwnFolders.SelectedNode.Index;
				FOF.Show();
			}
			else {
				FrmOwnFolder FOF = new FrmOwnFolder(this);
				FOF.Show();
			}
		}

		private void MiAktualisieren_Click(object sender, System.EventArgs e) {
			fillOwnFolderTree();
		}

		/// <summary>
		/// Removes the folder entry and all its title assignments. The Name and Genre columns are
		/// matched against the folder text as returned by getGenreWithoutLength.
		/// </summary>
		private void MiDeleteFolder_Click_1(object sender, System.EventArgs e) {
			string strFolder = TvOwnFolders.SelectedNode.Text;

			if(MessageBox.Show("Soll der Ordner \""+strFolder+"\" wirklich unwiederruflich gelöscht werden?", "Achtung", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes) {
				string strDb = "DELETE FROM OwnGenres WHERE Name=\""+getGenreWithoutLength(strFolder).Replace("\"", "\"\"")+"\"";
				db.ExecuteNonQuery(strDb);

				strDb = "DELETE FROM OwnTitel WHERE Genre=\""+getGenreWithoutLength(strFolder).Replace("\"", "\"\"")+"\"";
				db.ExecuteNonQuery(strDb);

				fillOwnFolderTree();
			}
		}

		private void MiAktual_Click(object sender, System.EventArgs e) {
			fillTree();
			fillCDTree();
		}

		private void TvFolders_MouseDown(object sender, MouseEventArgs e) {
			if(e.Button==MouseButtons.Right) {
				CmTvFolders.Show(TvFolders, new Point(e.X, e.Y));
			}
		}

		private enum PositionStates {
			PlayerIn,
			PlayerOut
		}

		private enum PressedState {
			Pressed,
			NotPressed
		}

		public enum CurrentPlayer {
			PlayerLeft,
			PlayerRight
		}

		/// <summary>
		/// Sorts list rows by the text of one column, using string comparison. The parameterless
		/// constructor sorts by the first column.
		/// </summary>
		private class ListViewItemComparer : IComparer
		{	
			private int col;
			public ListViewItemComparer() {
				col = 0;
			}

			public ListViewItemComparer(int column) {
				col = column;
			}

			public int Compare(object x, object y) {
				return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
			}
		}
	}
}
