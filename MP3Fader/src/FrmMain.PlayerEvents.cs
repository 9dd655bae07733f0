/*
 * Event handlers of the main form for a two-deck MP3 player that cross-fades between tracks. They
 * also manage a user-built folder tree stored in the OwnTitel and OwnGenres tables, and
 * drag-and-drop between the file list, that tree and the left playlist. Transport buttons on a
 * deck start fade timers. Each tick of a fade timer lowers the volume, and once the volume is low
 * enough the timer calls stop, pause, zurueck or vor. TmrTitleL and TmrTitleR refresh the position
 * bar and time label on each tick. They also begin an automatic cross-fade through TmrFadeTo, or
 * an end-of-title fade through TmrFadingL/R. Both decks share state through the audioFileL/R
 * players and flags such as firstChange, countDown, fadeInProgress and the demo counter tmpSec.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using Ripper;


using System.Data;
using System.Data.OleDb;
using System.IO;


namespace MP3Fader {
	public partial class FrmMain : System.Windows.Forms.Form {
		// doppelt die Anführungszeichen, damit Werte sicher im SQL-Text stehen
		private static string sqlEscape(string text, string quote) {
			// Null passes through unchanged. Otherwise each quote character is doubled, so with
			// quote ' the text O'Neil becomes O''Neil, which SQL reads back as one quote inside
			// the literal.
			if(text == null) return text;
			return text.Replace(quote, quote + quote);
		}

		// events für den eigenen ordner
		private void showOwnFolderDBFiles(string genre,TreeNode selNode) {
			// After holeGenreName maps the name, the value "allMu" means no genre filter, so every
			// row of OwnTitel is listed.
			genre = holeGenreName(genre);
			int count;
			string query = null;
			string queryCount = null;
			if(genre != "allMu"){
				query = "SELECT * FROM OwnTitel WHERE Genre='" + sqlEscape(genre, "'") + "'";
				queryCount = "SELECT COUNT(*) FROM OwnTitel WHERE Genre='" + sqlEscape(genre, "'") + "'";
			} else {
				query = "SELECT * FROM OwnTitel";
				queryCount = "SELECT COUNT(*) FROM OwnTitel";
			}
			DataSet dsCount = new DataSet();
			dsTitel = new DataSet();
			dsTitel.Clear();
			db.ExecuteQuery(ref dsCount,queryCount);
			db.ExecuteQuery(ref dsTitel,query);
			// The number in the first cell of the count result sizes the arrays below, and the
			// loop reads that many rows from dsTitel.
			count = Convert.ToInt32(dsCount.Tables[0].Rows[0][0]);
			db.ExecuteQuery(ref dsTitel,query);
			LvFiles.Items.Clear();
			// The CD name column is kept in the list view but given zero width so it is not visible.
			ChCDName.Width = 0;
			FileInfo fi;
			long size;
			// One slot per counted row. Slots for rows whose file is missing stay null and are
			// filtered out before AddRange.
			ListViewItem[] lvi = new ListViewItem[count];
			ListViewItem.ListViewSubItem[] size_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] dauer_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] interpret_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] album_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] titel_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] jahr_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] samplerate_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] bitrate_subitem = new ListViewItem.ListViewSubItem[count];
			ListViewItem.ListViewSubItem[] kanalModus_subitem = new ListViewItem.ListViewSubItem[count];

			for (int i = 0; i < count; i++){
				// Column 1 holds the file path, the same value the delete below matches as Pfad.
				// Column 0 is the item text, and columns 4 to 11 carry the metadata.
				string path = dsTitel.Tables[0].Rows[i][1].ToString();
				if(File.Exists(path)){
					fi = new FileInfo(path);
					// Size in whole kilobytes by integer division, e.g. 1,500,000 bytes gives 1464
					// KB.
					size = fi.Length /1024;
					string strDauer = dsTitel.Tables[0].Rows[i][11].ToString();
					string strTitel = dsTitel.Tables[0].Rows[i][4].ToString();
					string strInterpret = dsTitel.Tables[0].Rows[i][5].ToString();
					string strAlbum = dsTitel.Tables[0].Rows[i][6].ToString();
					string strJahr = dsTitel.Tables[0].Rows[i][7].ToString();
					// The stored sample rate is divided by 1000 with integer division, so 44100
					// becomes "44 kHz".
					string strSampleRate = Convert.ToString(Convert.ToInt32(dsTitel.Tables[0].Rows[i][8]) / 1000) + " kHz";
					string strBitRate = dsTitel.Tables[0].Rows[i][9] + " kBit/s";
					string strKanalModus = dsTitel.Tables[0].Rows[i][10].ToString();
					lvi[i] = new ListViewItem(dsTitel.Tables[0].Rows[i][0].ToString(), 0);
					size_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],size + " KB");
					dauer_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strDauer);
					titel_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strTitel);
					album_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strAlbum);
					interpret_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strInterpret);
					jahr_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strJahr);
					samplerate_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strSampleRate);
					bitrate_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strBitRate);
					kanalModus_subitem[i] = new ListViewItem.ListViewSubItem(lvi[i],strKanalModus);	
					// und jetzt alles dem lvi hinzufügen (jede spalte einzeln)
					lvi[i].SubItems.Add(size_subitem[i]);
					lvi[i].SubItems.Add(dauer_subitem[i]);
					lvi[i].SubItems.Add(titel_subitem[i]);
					lvi[i].SubItems.Add(interpret_subitem[i]);
					lvi[i].SubItems.Add(album_subitem[i]);
					lvi[i].SubItems.Add(jahr_subitem[i]);
					lvi[i].SubItems.Add(samplerate_subitem[i]);
					lvi[i].SubItems.Add(bitrate_subitem[i]);
					lvi[i].SubItems.Add(kanalModus_subitem[i]);
				} else {
					// A row whose file no longer exists on disk is deleted by path. The literal
					// uses double quotes, so sqlEscape doubles the " character.
					// loadWithoutFileAccess runs once for every missing file.
					string queryDelete = "DELETE FROM OwnTitel WHERE Pfad=\"" + sqlEscape(path, "\"") + "\"";
					db.ExecuteNonQuery(queryDelete);
					loadWithoutFileAccess();
				}
			}
			// jetzt alles in die lv reinpacken
			LvFiles.Items.AddRange(Array.FindAll(lvi, item => item != null));
		}
		/// <summary>
		/// The context menu opens at the mouse coordinates, which are relative to the tree view, so
		/// Show is anchored on TvOwnFolders.
		/// </summary>
		private void TvOwnFolders_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// mal schauen ob rechte maustaste
			// somit bekommt man auch den kontextmenu
			if(e.Button == MouseButtons.Right){
				// Rename and delete apply only to a real folder. The root
				// node or no selection leaves them disabled.
				if(TvOwnFolders.SelectedNode != TvOwnFolders.Nodes[0] && TvOwnFolders.SelectedNode != null){ // hier wird unser Knoten defniert
					Point pos = new Point(e.X,e.Y);
					MiOrdnerUmbenennen.Enabled = true;
					MiDeleteFolder.Enabled = true;
					CmTvOwnFolder.Show(TvOwnFolders,pos);
				} else {
					Point pos = new Point(e.X,e.Y);
					MiOrdnerUmbenennen.Enabled = false;
					MiDeleteFolder.Enabled = false;
					CmTvOwnFolder.Show(TvOwnFolders,pos);
				}
			}
		}
		private void MiDeleteFolder_Click(object sender, System.EventArgs e) {
			// The tree text may carry a length suffix. getGenreWithoutLength strips it before the
			// name is matched in the database.
			string genre = TvOwnFolders.SelectedNode.Text;
			// Only database rows are removed, first the folder in OwnGenres and then every
			// OwnTitel row carrying that genre. This code does not touch the music files
			// themselves.
			if(MessageBox.Show("Soll der Ordner \"" + genre + "\" wirklich unwiederruflich gelöscht werden?",
				"Achtung",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes){
				// ok zuerst aus der OwnGenre DB löschen dann den eintrag aus der DB löschen
				string queryGenre = "DELETE FROM OwnGenres WHERE Name=\"" + sqlEscape(getGenreWithoutLength(genre), "\"") + "\"";
				db.ExecuteNonQuery(queryGenre);
				queryGenre = "DELETE FROM OwnTitel WHERE Genre=\"" + sqlEscape(getGenreWithoutLength(genre), "\"") + "\"";
				db.ExecuteNonQuery(queryGenre);
				// Rebuilding the tree removes the deleted folder's node.
				fillOwnFolderTree();
			}
		}
		/// <summary>
		/// DragEventArgs gives screen coordinates, so they are converted to client coordinates
		/// before hit-testing. The hovered node becomes the selection, and the drop handler uses
		/// that selection as its target. The root node is never selected this way.
		/// </summary>
		private void TvOwnFolders_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			Point p1 = TvOwnFolders.PointToClient(new Point(e.X,e.Y));
			TreeNode onNode = TvOwnFolders.GetNodeAt(p1);
			if(onNode != null && onNode != TvOwnFolders.Nodes[0]){
				TvOwnFolders.SelectedNode = onNode;
			}
		}
		/// <summary>
		/// Copy is offered for any dragged data; the drop handler checks that the data is a
		/// ListViewItem array.
		/// </summary>
		private void TvOwnFolders_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = DragDropEffects.Copy;
		}
		private void TvOwnFolders_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			// A drop only re-assigns titles that already exist in OwnTitel to the selected
			// folder's genre; no rows are inserted. Dropping while the root is selected does
			// nothing.
			if(e.Data.GetDataPresent(typeof(ListViewItem[])) && TvOwnFolders.SelectedNode != TvOwnFolders.Nodes[0]){
				// anzahl und items holen
				ListViewItem[] items = e.Data.GetData(typeof(ListViewItem[])) as ListViewItem[];
				// ok wir müssen den genreWert holen und die anzahl von Titeln
				for(int i = 0; i < items.Length; i++){
					string genre = getGenreWithoutLength(TvOwnFolders.SelectedNode.Text);
					string titelName = items[i].Text;
					string queryTitel = "SELECT * FROM OwnTitel WHERE Name=\"" + sqlEscape(titelName, "\"") + "\"";
					DataSet dsOwnTitel = new DataSet();
					db.ExecuteQuery(ref dsOwnTitel, queryTitel);
					// The path of the first row found for the name narrows the update below. Rows
					// with the same name but another path keep their genre. If no row has that
					// name, Rows[0] throws.
					string pfad = dsOwnTitel.Tables[0].Rows[0][1].ToString();
					string sqlUpdate = "UPDATE OwnTitel SET Genre=\"" + sqlEscape(genre, "\"") +
						"\" WHERE Name=\"" + sqlEscape(titelName, "\"") + "\" AND Pfad=\"" + sqlEscape(pfad, "\"") + "\"";
					db.ExecuteNonQuery(sqlUpdate);
				}
				// The tree is rebuilt so the node texts reflect the moved titles.
				fillOwnFolderTree();
			}
		}
		private void MiCreateFolder_Click(object sender, System.EventArgs e) {
			// The folder dialog is shown non-modally and gets this form as its owner reference.
			FrmOwnFolder newFlder = new FrmOwnFolder(this);
			newFlder.Show();
		}
		private void MiAddTitles_Click(object sender, System.EventArgs e) {
			if(TvOwnFolders.SelectedNode != null && TvOwnFolders.SelectedNode != TvOwnFolders.Nodes[0]){
				FrmOwnFolder newFlder = new FrmOwnFolder(this);
				// SelectAction receives the selected node's index among its siblings. With no
				// selection or the root selected, the dialog opens without it.
				newFlder.SelectAction = TvOwnFolders.SelectedNode.Index;
				newFlder.Show();
			} else {
				FrmOwnFolder newFlder = new FrmOwnFolder(this);
				newFlder.Show();
			}
		}


		// nachfolgende event methoden auf Linken Player
		private void PbPlayL_Click(object sender, System.EventArgs e) {
			play(CurrentPlayer.PlayerLeft);
		}
		private void PbPauseL_Click(object sender, System.EventArgs e) {
			// Pausing fades out only when a file is loaded. The stop, back and forward buttons
			// start their timers unconditionally, and the timer ticks check for null instead.
			if(audioFileL != null) TmrFadePauseL.Start();
		}
		private void PbStopL_Click(object sender, System.EventArgs e) {
			TmrFadeStopL.Start();
		}
		private void PbZurueckL_Click(object sender, System.EventArgs e) {
			TmrFadeBackL.Start();
		}
		private void PbVorL_Click(object sender, System.EventArgs e) {
			TmrFadeVorL.Start();
		}
		private void SbBalanceL_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			if(audioFileL != null){ // falls bereits einer läuft
				// The value is kept in balanceL in both branches, so a balance chosen while
				// nothing plays is not lost.
				balanceL = SbBalanceL.Value;
				showBalance(CurrentPlayer.PlayerLeft);
				audioFileL.Balance = balanceL;
			} else { // falls net läuft den wert zumindest übernehmen
				balanceL = SbBalanceL.Value;
			}
		}
		private void SbPosL_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			// damit bei nicht vorhanden Sound die Lautstärkeanpassung
			// für ungespielte Lieder nicht auch noch ausgeführt wird
			if(audioFileL != null){ // falls kein Sound dann net weiter
				// Without this guard, a second scroll event in the same drag would store the
				// already muted -5000 as the volume to return to.
				if(firstChangeL){ // hier erst laustärke merken auf die man dann wieder zurückfällt
					tmpVolL = audioFileL.Volume;
					firstChangeL = false;
				}
				audioFileL.Volume = -5000; // laustärke setzen
				audioFileL.CurrentPosition = (double)SbPosL.Value; // neue position setzen
				Application.DoEvents(); // audiobefehl ausführen
				// TmrVolL restores the saved volume and re-arms firstChangeL on its next tick, so
				// playback is muted only while seeking.
				if(TmrVolL.Enabled == false) TmrVolL.Enabled = true; // timer starten
			}
		}
		private void LblTitleTimeL_Click(object sender, System.EventArgs e) {
			// Clicking toggles between elapsed and countdown display and refreshes the label at
			// once instead of waiting for the next TmrTitleL tick, which uses the same "-" prefix
			// rule. With no file loaded the label shows zero.
			if(countDownL){
				if(audioFileL != null){
					countDownL = false;
					int dauer = (int)audioFileL.CurrentPosition;
					string min = null;
					string sec = null;
					getShowableTime(dauer,ref min,ref sec,CurrentPlayer.PlayerLeft);
					LblTitleTimeL.Text = min + ":" + sec;
				} else {
					countDownL = false;
					LblTitleTimeL.Text = "00:00";
				}
			} else {
				if(audioFileL != null){
					countDownL = true;
					int dauer = (int)audioFileL.CurrentPosition;
					string min = null;
					string sec = null;
					getShowableTime(dauer,ref min,ref sec,CurrentPlayer.PlayerLeft);
					LblTitleTimeL.Text = "-" + min + ":" + sec;
				} else {
					countDownL = true;
					LblTitleTimeL.Text = "-00:00";
				}
			}
		}
		private void LvPlaylistL_DoubleClick(object sender, System.EventArgs e) {
			// Every entry goes back to the idle colour before the chosen one is marked white. The
			// loop runs over playListL's length, so the list view must hold at least that many
			// items.
			for(int i = 0; i < playListL.Length; i++)  LvPlaylistL.Items[i].ForeColor = System.Drawing.Color.LightSkyBlue;
			stop(CurrentPlayer.PlayerLeft);
			currTitleIndexL = LvPlaylistL.FocusedItem.Index;
			LvPlaylistL.Items[currTitleIndexL].ForeColor = System.Drawing.Color.White;
			currPathL = playListL[currTitleIndexL];
			// The " || " suffix separates the end of the title from its start when the marquee
			// rotates the text.
			currTitleL = getFilename(playListL[currTitleIndexL]) + " || ";
			setDisplay(CurrentPlayer.PlayerLeft);
			play(CurrentPlayer.PlayerLeft);
		}
		private void TmrTitleR_Tick(object sender, System.EventArgs e) {
			try{
				// The timer is disabled for the duration of the tick and re-enabled at the end. If
				// an exception is thrown, the re-enable is skipped and the timer stays off after
				// the message box.
				TmrTitleR.Enabled = false;
				if(audioFileR != null){ // an den verschiedenen lokalitäten als sicherheitscheck
					fileInfoR.FileName = currPathR;
					// The bar's maximum comes from the play time of the current file, and the
					// position is written only when it fits. ScrollBar.Value above Maximum would
					// throw.
					SbPosR.Maximum = (int)fileInfoR.PlayTime.TotalSeconds;
					if(audioFileR != null && (int)audioFileR.CurrentPosition <= SbPosR.Maximum) SbPosR.Value = (int)audioFileR.CurrentPosition;
					string sec = "";
					string min = "";
					// neue aktuelle zeit die mit Fadingtmr aktualisiert wird
					int tmpDauerR = (int)audioFileR.CurrentPosition; 
					getShowableTime(tmpDauerR,ref min,ref sec,CurrentPlayer.PlayerRight);
					int currPosR = (int)audioFileR.CurrentPosition;
					int lengthR = (int)(audioFileR.Duration);
					// this for demo version
					if(demo){
						// tmpSec counts ticks from 0 to 20 and plays the demo sound on the 21st.
						// Both title timers share it, so with both decks playing it advances twice
						// as fast.
						if(tmpSec < 20) tmpSec++;
						else {
							tmpSec = 0;
							playDemosound();
						}
					}

					if(autoFade){ // automatischer Wechsel der Titel mit autofade
						// E.g. with a 240 s title and secToEnd 10, this is true from 230 s onward.
						// The other deck is started if needed, and TmrFadeTo fades from right to
						// left. fadeInProgress stops later ticks from starting the fade again
						// while the condition stays true.
						if(currPosR >= (lengthR - secToEnd)){
							if(audioFileL != null){
								if(!fadeInProgress){
									if(audioFileL.State != Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running){ // falls pause den fade beginnen
										play(CurrentPlayer.PlayerLeft);
									}
									leftToRight = false;
									TmrFadeTo.Start(); // von rechtsnach links blenden
								}
							}
						}
					} else {
						if(fadeOut){ // titel am ende ausblenden
							// The fade covers the last 4 seconds, e.g. from 196 s of a 200 s
							// title. Seeking back before that point disables TmrFadingR again.
							if(currPosR >= (lengthR - 4)){
								if(TmrFadingR.Enabled == false) TmrFadingR.Enabled = true;
							} else {
								if(TmrFadingR.Enabled == true) TmrFadingR.Enabled = false;
							}
						}
					}

					// anzeige eintragen
					if(countDownR) LblTitleTimeR.Text = "-" + min + ":" + sec;
					else LblTitleTimeR.Text = min + ":" + sec;
				}
				// Re-enabled only after the work is done, so a tick can never overlap a previous
				// one.
				TmrTitleR.Enabled = true;
			} catch(Exception errex){
				MessageBox.Show(errex.Message);
			}
		}
		private void TmrTitleL_Tick(object sender, System.EventArgs e) {
			try{
				// Mirror of TmrTitleR_Tick for the left deck. An auto-fade from here sets
				// leftToRight true and cross-fades towards the right deck.
				TmrTitleL.Enabled = false;
				if(audioFileL != null){ // an den verschiedenen lokalitäten als sicherheitscheck
					fileInfoL.FileName = currPathL;
					SbPosL.Maximum = (int)fileInfoL.PlayTime.TotalSeconds;
					if(audioFileL != null && (int)audioFileL.CurrentPosition <= SbPosL.Maximum) SbPosL.Value = (int)audioFileL.CurrentPosition;
					string sec = "";
					string min = "";
					// neue aktuelle zeit die mit Fadingtmr aktualisiert wird
					int tmpDauerL = (int)audioFileL.CurrentPosition; 
					getShowableTime(tmpDauerL,ref min,ref sec,CurrentPlayer.PlayerLeft);
					int currPosL = (int)audioFileL.CurrentPosition;
					int lengthL = (int)(audioFileL.Duration);
					// this for demo version
					if(demo){
						if(tmpSec < 20) tmpSec++;
						else {
							tmpSec = 0;
							playDemosound();
						}
					}
					if(autoFade){ // automatischer Wechsel der Titel mit autofade
						if(currPosL >= (lengthL - secToEnd)){
							if(audioFileR != null){
								if(!fadeInProgress){
									if(audioFileR.State != Microsoft.DirectX.AudioVideoPlayback.StateFlags.Running){ // falls pause den fade beginnen
										play(CurrentPlayer.PlayerRight);
									}
									leftToRight = true;
									TmrFadeTo.Start(); // von links nach rechts blenden
								}
							}
						}
					} else {
						if(fadeOut){ // titel am ende ausblenden
							if(currPosL >= (lengthL - 4)){
								if(TmrFadingL.Enabled == false) TmrFadingL.Enabled = true;
							} else {
								if(TmrFadingL.Enabled == true) TmrFadingL.Enabled = false;
							}
						}
					}
					// anzeige eintragen
					if(countDownL) LblTitleTimeL.Text = "-" + min + ":" + sec;
					else LblTitleTimeL.Text = min + ":" + sec;
				}
				TmrTitleL.Enabled = true;
			} catch(Exception errex){
				MessageBox.Show(errex.Message);
			}
		}
		private void TmrFadeStopL_Tick(object sender, System.EventArgs e) {
			// The timer is stopped on entry and restarted at the end, so ticks never overlap.
			// Volume is in hundredths of a decibel, with 0 as full volume. Starting from 0, steps
			// of 400 reach -3600 after 9 ticks, which passes the -3500 threshold. The title timer
			// is stopped as well before the deck is stopped.
			TmrFadeStopL.Stop();
			if(audioFileL != null){
				audioFileL.Volume = audioFileL.Volume - 400;
				if(audioFileL.Volume <= -3500){
					TmrFadeStopL.Stop();
					TmrTitleL.Stop();
					stop(CurrentPlayer.PlayerLeft);
					return;
				}
			}
			TmrFadeStopL.Start();
		}
		private void TmrFadeStopR_Tick(object sender, System.EventArgs e) {
			// Right-deck counterpart of the fading stop.
			TmrFadeStopR.Stop();
			if(audioFileR != null){
				audioFileR.Volume = audioFileR.Volume - 400;
				if(audioFileR.Volume <= -3500){
					TmrFadeStopR.Stop();
					TmrTitleR.Stop();
					stop(CurrentPlayer.PlayerRight);
					return;
				}
			}
			TmrFadeStopR.Start();
		}
		private void TmrFadePauseL_Tick(object sender, System.EventArgs e) {
			// Same stepwise fade as the stop timer. TmrTitleL is left running here, so the time
			// display keeps updating while paused.
			TmrFadePauseL.Stop();
			if(audioFileL != null){
				audioFileL.Volume = audioFileL.Volume - 400;
				if(audioFileL.Volume <= -3500){
					TmrFadePauseL.Stop();
					pause(CurrentPlayer.PlayerLeft);
					return;
				}
			}
			TmrFadePauseL.Start();
		}
		private void TmrFadePauseR_Tick(object sender, System.EventArgs e) {
			TmrFadePauseR.Stop();
			if(audioFileR != null){
				audioFileR.Volume = audioFileR.Volume - 400;
				if(audioFileR.Volume <= -3500){
					TmrFadePauseR.Stop();
					pause(CurrentPlayer.PlayerRight);
					return;
				}
			}
			TmrFadePauseR.Start();
		}
		private void TmrFadeBackL_Tick(object sender, System.EventArgs e) {
			// After the fade the title timer is stopped and zurueck is called for the left deck.
			TmrFadeBackL.Stop();
			if(audioFileL != null){
				audioFileL.Volume = audioFileL.Volume - 400;
				if(audioFileL.Volume <= -3500){
					TmrFadeBackL.Stop();
					TmrTitleL.Stop();
					zurueck(CurrentPlayer.PlayerLeft);
					return;
				}
			}
			TmrFadeBackL.Start();
		}
		private void TmrFadeBackR_Tick(object sender, System.EventArgs e) {
			// Right-deck counterpart of the fade before zurueck.
			TmrFadeBackR.Stop();
			if(audioFileR != null){
				audioFileR.Volume = audioFileR.Volume - 400;
				if(audioFileR.Volume <= -3500){
					TmrFadeBackR.Stop();
					TmrTitleR.Stop();
					zurueck(CurrentPlayer.PlayerRight);
					return;
				}
			}
			TmrFadeBackR.Start();
		}
		private void TmrVolL_Tick(object sender, System.EventArgs e) {
			// One-shot restore after seeking. It puts back the volume saved on the first scroll
			// event and re-arms firstChangeL for the next seek.
			if(audioFileL != null){
				TmrVolL.Stop();
				if(audioFileL != null) audioFileL.Volume = tmpVolL;
				firstChangeL = true;
				Application.DoEvents();
			}
		}
		private void TmrVolR_Tick(object sender, System.EventArgs e) {
			// Right-deck counterpart of the volume restore after seeking.
			if(audioFileR != null){
				TmrVolR.Stop();
				if(audioFileR != null) audioFileR.Volume = tmpVolR;
				firstChangeR = true;
				Application.DoEvents();
			}
		}
		private void TmrFadeVorL_Tick(object sender, System.EventArgs e) {
			// After the fade the title timer is stopped and vor is called for the left deck.
			TmrFadeVorL.Stop();
			if(audioFileL != null){
				audioFileL.Volume = audioFileL.Volume - 400;
				if(audioFileL.Volume <= -3500){
					TmrFadeVorL.Stop();
					TmrTitleL.Stop();
					vor(CurrentPlayer.PlayerLeft);
					return;
				}
			}
			TmrFadeVorL.Start();
		}
		private void TmrFadeVorR_Tick(object sender, System.EventArgs e) {
			// Right-deck counterpart of the fade before vor.
			TmrFadeVorR.Stop();
			if(audioFileR != null){
				audioFileR.Volume = audioFileR.Volume - 400;
				if(audioFileR.Volume <= -3500){
					TmrFadeVorR.Stop();
					TmrTitleR.Stop();
					vor(CurrentPlayer.PlayerRight);
					return;
				}
			}
			TmrFadeVorR.Start();
		}
		private void TmrFadingL_Tick(object sender, System.EventArgs e) {
			// The end-of-title fade is gentler, at 100 per tick; from 0 it takes 65 ticks to reach
			// -6500. The title timer stops there too, so the time label freezes.
			if(audioFileL != null){
				audioFileL.Volume = audioFileL.Volume - 100;
				if(audioFileL.Volume <= -6500){
					TmrFadingL.Stop();
					TmrTitleL.Stop();
				}
			}
		}
		private void TmrFadingR_Tick(object sender, System.EventArgs e) {
			// Right-deck counterpart of the end-of-title fade.
			if(audioFileR != null){
				audioFileR.Volume = audioFileR.Volume - 100;
				if(audioFileR.Volume <= -6500){
					TmrFadingR.Stop();
					TmrTitleR.Stop();
				}
			}
		}
		/// <summary>
		/// Marquee: the label shows the title rotated left by iL characters, e.g. "Song || " with
		/// iL 2 becomes "ng || So". Once iL reaches the length, the next tick only resets it to 0.
		/// An empty title never changes the label.
		/// </summary>
		private void TmrAnimateDisplayL_Tick(object sender, System.EventArgs e) {
			try{
				TmrAnimateDisplayL.Stop();
				// die temporäre Titelvariable
				char[] currTitleArray = currTitleL.ToCharArray();
				int lengthCurrTitel = currTitleL.Length;
				string tmpText = "";
				// dann den code für die animation
				if(iL < lengthCurrTitel){ // für den Durchlauf
					for(int i = iL;i < lengthCurrTitel;i++) tmpText += currTitleArray[i].ToString();
					if(iL > 0){ // für den Durchlauf
						for(int j = 0;j < iL;j++) tmpText += currTitleArray[j].ToString();
					}
					iL ++;// für den Durchlauf
					LblCurrTitelL.Text = tmpText;
				} else iL = 0;
				TmrAnimateDisplayL.Start();
			} catch(Exception errex){
				MessageBox.Show("Folgender Fehler trat auf:\n\n" + errex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Right-deck copy of the marquee, driven by currTitleR and iR.
		/// </summary>
		private void TmrAnimateDisplayR_Tick(object sender, System.EventArgs e) {
			try{
				TmrAnimateDisplayR.Stop();
				// die temporäre Titelvariable
				char[] currTitleArray = currTitleR.ToCharArray();
				int lengthCurrTitel = currTitleR.Length;
				string tmpText = "";
				// dann den code für die animation
				if(iR < lengthCurrTitel){ // für den Durchlauf
					for(int i = iR;i < lengthCurrTitel;i++) tmpText += currTitleArray[i].ToString();
					if(iR > 0){ // für den Durchlauf
						for(int j = 0;j < iR;j++) tmpText += currTitleArray[j].ToString();
					}
					iR ++;// für den Durchlauf
					LblCurrTitelR.Text = tmpText;
				} else iR = 0;
				TmrAnimateDisplayR.Start();
			} catch(Exception errex){
				MessageBox.Show("Folgender Fehler trat auf:\n\n" + errex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		private void LvPlaylistL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.Delete && LvPlaylistL.SelectedItems.Count > 0) {
				int tmpIndex = LvPlaylistL.SelectedItems[0].Index;
				deleteFromList(tmpIndex,CurrentPlayer.PlayerLeft);
				// The index of the playing title moves down when an earlier entry is removed, e.g.
				// playing 5 and deleting 2 gives 4. Deleting the playing entry itself leaves the
				// index unchanged.
				if(tmpIndex < currTitleIndexL) currTitleIndexL --;
			}
		}
		private void LvPlaylistL_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// mal schauen ob rechte maustaste
			// somit bekommt man auch den kontextmenu
			if(e.Button == MouseButtons.Right){
				Point pos = new Point(e.X,e.Y);
				CmPlaylistL.Show(LvPlaylistL,pos);
			}
		}
		private void LvPlaylistL_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			// The Copy effect is set only for ListViewItem arrays; other data keeps the default
			// effect, so the drop is refused.
			if(e.Data.GetDataPresent(typeof(ListViewItem[]))){
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void LvPlaylistL_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			if(e.Data.GetDataPresent(typeof(ListViewItem[]))){
				// ok wir bekommen ein array mit den Titelnamen
				ListViewItem[] items = e.Data.GetData(typeof(ListViewItem[])) as ListViewItem[];
				// An empty playlist is built from the dropped items and starts playing, but only
				// when currNode's parent is the first or second root of TvFolders. A non-empty
				// playlist hands over to addToPlaylist, which receives only the deck, not the
				// dropped items.
				if(LvPlaylistL.Items.Count == 0){
					// nur direkten Eltern wird abgefragt wenn kein grandparent da ist
					// falls also ordner ausgewählt der keine Eltern hat wird diese Liste
					// aus den Vorhandenen titeln erstellt, existiert ein Parent wird aus der
					// Datenbank geholt!!!
					if(currNode.Parent == TvFolders.Nodes[0] || currNode.Parent == TvFolders.Nodes[1]){
						// strings und ints
						int size = items.Length;
						string[] path = new string[size];
						string queryPath = null;
						DataSet dsPfad = new DataSet();
						for(int i = 0; i < items.Length;i ++){
							LvPlaylistL.Items.Insert(i,items[i].Text,0);
							Application.DoEvents(); // Damit nich durcheinander sortiert wird!!!
							dsPfad.Clear();
							queryPath = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlEscape(items[i].Text, "\"") + "\"";
							db.ExecuteQuery(ref dsPfad,queryPath);
							// The fallback to CDTitel uses a parameterised query. If neither table
							// has the name, Rows[0] below throws.
							if(dsPfad.Tables[0].Rows.Count < 1) db.ExecuteQuery(ref dsPfad,"SELECT Pfad FROM CDTitel WHERE Name=@name","@name",items[i].Text);
							// Paths are looked up by title name in Titel, then in CDTitel, and the
							// first match is used.
							path[i] = dsPfad.Tables[0].Rows[0][0].ToString();
						}
						// letzten string auslesen und anzeigen
						currTitleL = getFilename(path[0]) + " || ";
						currTitleIndexL = 0;
						// The marquee starts on the first title. fillPlayList runs before play so
						// the deck has its list when playback starts.
						TmrAnimateDisplayL.Start();
						// ok jetzt die playlist füllen
						fillPlayList(path,CurrentPlayer.PlayerLeft);
						// und ab gehts
						play(CurrentPlayer.PlayerLeft);
					}
				} else {
					addToPlaylist(CurrentPlayer.PlayerLeft);
					LvFiles.SelectedItems.Clear();
				}
			}
		}
		private void PbShuffleL_Click(object sender, System.EventArgs e) {
			// Both branches clear playedTitlesL, so the shuffle history starts fresh on every
			// toggle.
			if(shuffleL){
				PbShuffleL.Image = BtnShuffleAus;
				shuffleL = false;
				playedTitlesL.Clear();
			} else {
				PbShuffleL.Image = BtnShuffleAn;
				shuffleL = true;
				playedTitlesL.Clear();
			}
		}
		private void PbListeSpeichernL_Click(object sender, System.EventArgs e) {
			try{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
					string strPath = saveFileDialog1.FileName;
					DataSet dsPlaylist = new DataSet();
					string queryPlaylist = null;
					// The playlist is written as plain text with one path per line. Entries are
					// indexed through playListL, so it must be at least as long as the list view.
					int itemCount = LvPlaylistL.Items.Count;
					string[] tmpArray = new string[itemCount];
					int counter = 0;
					for(int i = 0;i < itemCount; i ++){
						// The query matches by path, so a path found in Titel is written back
						// unchanged. A path that is in neither Titel nor CDTitel stays null and
						// becomes an empty line.
						queryPlaylist = "SELECT Pfad FROM Titel WHERE Pfad=\"" + sqlEscape(playListL[i], "\"") + "\"";
						dsPlaylist.Clear();
						db.ExecuteQuery(ref dsPlaylist,queryPlaylist);
						if(dsPlaylist.Tables[0].Rows.Count > 0){
							tmpArray[i] = dsPlaylist.Tables[0].Rows[0][0].ToString();
							counter ++;
						}
					}
					// Second pass, only when some paths were not in Titel: paths found in CDTitel
					// keep their playlist position too.
					if(counter < itemCount){
						for(int i = 0; i < itemCount;i ++){
							queryPlaylist = "SELECT Pfad FROM CDTitel WHERE Pfad=\"" + sqlEscape(playListL[i], "\"") + "\"";
							dsPlaylist.Clear();
							db.ExecuteQuery(ref dsPlaylist,queryPlaylist);
							if(dsPlaylist.Tables[0].Rows.Count > 0){
								tmpArray[i] = dsPlaylist.Tables[0].Rows[0][0].ToString();
							}
						}
					}
					StreamWriter sw = new StreamWriter(strPath,false);
					foreach(string i in tmpArray) sw.WriteLine(i);
					sw.Close();
				}
			} catch(Exception errex){
				MessageBox.Show("Folgender Fehler beim erstellen der Playlist ist aufgetreten:\n\n" + errex.Message,
					"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		private void PbListeLeerenL_Click(object sender, System.EventArgs e) {
			// The deck is stopped before its list is discarded.
			stop(CurrentPlayer.PlayerLeft);
			currTitleIndexL = 0;
			currTitleL = "";
			// With the deck stopped, playListL null and the list view empty, the deck has no
			// titles. The marquee then runs the placeholder text.
			playListL = null;
			LvPlaylistL.Items.Clear();
			LblCurrTitelL.Text = "MP3-Fader - Player Left";
			// With currTitleL empty, the marquee only resets iL, so the placeholder text stays on
			// the label.
			TmrAnimateDisplayL.Start();
		}


		// nachfolgende event methoden auf Rechten Player
		private void LblTitleTimeR_Click(object sender, System.EventArgs e) {
			// Mirror of LblTitleTimeL_Click for the right deck.
			if(countDownR){
				if(audioFileR != null){
					countDownR = false;
					int dauer = (int)audioFileR.CurrentPosition;
					string min = null;
					string sec = null;
					getShowableTime(dauer,ref min,ref sec,CurrentPlayer.PlayerRight);
					LblTitleTimeR.Text = min + ":" + sec;
				} else {
					countDownR = false;
					LblTitleTimeR.Text = "00:00";
				}
			} else {
				if(audioFileR != null){
					countDownR = true;
					int dauer = (int)audioFileR.CurrentPosition;
					string min = null;
					string sec = null;
					getShowableTime(dauer,ref min,ref sec,CurrentPlayer.PlayerRight);
					LblTitleTimeR.Text = "-" + min + ":" + sec;
				} else {
					countDownR = true;
					LblTitleTimeR.Text = "-00:00";
				}
			}
		}
		private void SbPosR_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			// damit bei nicht vorhanden Sound die Lautstärkeanpassung
			// für ungespielte Lieder nicht auch noch ausgeführt wird
			if(audioFileR != null){ // falls kein Sound dann net weiter
				// Right-deck counterpart of the seek: the volume is saved only on the first event,
				// then muted to -5000 until TmrVolR restores it.
				if(firstChangeR){ // hier erst laustärke merken auf die man dann wieder zurückfällt
					tmpVolR = audioFileR.Volume;
					firstChangeR = false;
				}
				audioFileR.Volume = -5000; // laustärke setzen
				audioFileR.CurrentPosition = (double)SbPosR.Value; // neue position setzen
				Application.DoEvents(); // audiobefehl ausführen
				if(TmrVolR.Enabled == false) TmrVolR.Enabled = true; // timer starten
			}
		}
		private void SbBalanceR_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			// Right-deck balance, kept in balanceR even when nothing is loaded.
			if(audioFileR != null){ // falls bereits einer läuft
				balanceR = SbBalanceR.Value;
				showBalance(CurrentPlayer.PlayerRight);
				audioFileR.Balance = balanceR;
			} else { // falls net läuft den wert zumindest übernehmen
				balanceR = SbBalanceR.Value;
			}
		}
		private void PbPlayR_Click(object sender, System.EventArgs e) {
			play(CurrentPlayer.PlayerRight);
		}
		private void PbPauseR_Click(object sender, System.EventArgs e) {
			// As on the left, pausing fades out only when a file is loaded, while stop starts its
			// fade timer unconditionally.
			if(audioFileR != null) TmrFadePauseR.Start();
		}
		private void PbStopR_Click(object sender, System.EventArgs e) {
			TmrFadeStopR.Start();
		}
	}
}
