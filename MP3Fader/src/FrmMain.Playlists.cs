/*
 * Runs the two player decks, left and right, and the library browser that feeds them. Each deck
 * has its own playlist array, current index, path and title text. Its list view holds one item per
 * array entry, so navigation, deletion and recoloring index both in step. A playlist comes from a
 * file or grows by library selections, and fillPlayList hands it to a worker thread that looks
 * each path up in the Titel and CDTitel tables, then fills the list view on the UI thread.
 * vorAutoFade starts the fade timer toward the other deck, and dropping files on the genre tree
 * rewrites their genre tag and table row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Resources;
using System.Data;
using MP3Fader;
using id3lib;
using yeti.MMedia.Mp3;
using Ripper;
using Microsoft.DirectX.AudioVideoPlayback;

namespace MP3Fader
{
	/// <summary>
	/// Zusammenfassung für FormPlayer.
	/// </summary>
	public partial class FrmMain : System.Windows.Forms.Form
	{
        #region Hilfsmethoden
        /// <summary>
        /// Verdoppelt Anführungszeichen, damit ein Wert sicher in einer SQL-Zeichenkette steht.
        /// </summary>
        private static string sqlText(string value)
        {
            // Doubles every double quote so the value fits inside the double-quoted literals the
            // queries below build; for example ab"c becomes ab""c. A null value is passed back
            // unchanged.
            if (value == null) return value;
            return value.Replace("\"", "\"\"");
        }
        #endregion

        #region Player-Steuerung
        /// <summary>
        /// Steps the given deck back one title and plays it; on the first title, index 0, nothing
        /// happens, not even a stop.
        /// </summary>
        private void zurueck(CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                int prevIndex = currTitleIndexL - 1;
                if (prevIndex >= 0)
                {
                    // Every item goes back to the default blue before the new current one is made
                    // white; the loop runs over the playlist array, so it relies on the list view
                    // holding one item per array entry.
                    for (int i = 0; i < playListL.Length; i++) LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
                    stop(CurrentPlayer.PlayerLeft);
                    currTitleIndexL--;
                    LvPlaylistL.Items[currTitleIndexL].ForeColor = Color.White;
                    currPathL = playListL[currTitleIndexL];
                    // The trailing " || " is part of the title text that setDisplay writes into
                    // the deck's title box.
                    currTitleL = getFilename(currPathL) + " || ";
                    setDisplay(CurrentPlayer.PlayerLeft);
                    play(CurrentPlayer.PlayerLeft);
                }
            }
            else
            {
                // The right deck repeats the same steps with its own fields.
                int prevIndex = currTitleIndexR - 1;
                if (prevIndex >= 0)
                {
                    for (int i = 0; i < playListR.Length; i++) LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
                    stop(CurrentPlayer.PlayerRight);
                    currTitleIndexR--;
                    LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
                    currPathR = playListR[currTitleIndexR];
                    currTitleR = getFilename(currPathR) + " || ";
                    setDisplay(CurrentPlayer.PlayerRight);
                    play(CurrentPlayer.PlayerRight);
                }
            }
        }

        /// <summary>
        /// Advances the given deck: in order it moves to the next index, in shuffle mode it looks
        /// for a random title not picked yet. Any exception in a branch is caught and shown in a
        /// message box instead of reaching the caller.
        /// </summary>
        private void vor(CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                if (!shuffleL)
                {
                    try
                    {
                        int nextIndex = currTitleIndexL + 1;
                        // Only when a later title exists; on the last title the call does nothing,
                        // so playback does not wrap around.
                        if (nextIndex <= playListL.Length - 1)
                        {
                            stop(CurrentPlayer.PlayerLeft);
                            for (int i = 0; i < playListL.Length; i++) LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
                            currTitleIndexL++;
                            LvPlaylistL.Items[currTitleIndexL].ForeColor = Color.White;
                            currPathL = playListL[currTitleIndexL];
                            currTitleL = getFilename(currPathL) + " || ";
                            setDisplay(CurrentPlayer.PlayerLeft);
                            play(CurrentPlayer.PlayerLeft);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Fehler in vor()");
                    }
                }
                else
                {
                    try
                    {
                        int randomIndex;
                        bool searching = true;
                        //Zufälligen, noch nicht gespielten Titel suchen
                        while (searching)
                        {
                            // Each accepted pick is added to playedTitlesL, so once its count
                            // reaches the list length the loop ends without playing anything; for
                            // example, with 3 titles and 3 recorded picks a call does nothing.
                            if (playedTitlesL.Count < playListL.Length)
                            {
                                // Draws from 0 to Length - 1, since the upper bound of Next is
                                // exclusive.
                                randomIndex = new Random().Next(0, playListL.Length);
                                // A rejected draw leaves searching true, so the loop draws again.
                                if (!bereitsGespielt(randomIndex, playedTitlesL))
                                {
                                    playedTitlesL.Add(randomIndex);
                                    searching = false;
                                    for (int i = 0; i < playListL.Length; i++) LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
                                    currTitleIndexL = randomIndex;
                                    LvPlaylistL.Items[currTitleIndexL].ForeColor = Color.White;
                                    currPathL = playListL[currTitleIndexL];
                                    currTitleL = getFilename(currPathL) + " || ";
                                    setDisplay(CurrentPlayer.PlayerLeft);
                                    play(CurrentPlayer.PlayerLeft);
                                }
                            }
                            else searching = false;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Fehler in vor()");
                    }
                }
            }
            else if (!shuffleR)
            {
                try
                {
                    // The right deck follows the same in-order and shuffle rules with playListR,
                    // playedTitlesR and its own index, so each deck tracks its picks separately.
                    int nextIndex = currTitleIndexR + 1;
                    if (nextIndex <= playListR.Length - 1)
                    {
                        stop(CurrentPlayer.PlayerRight);
                        for (int i = 0; i < playListR.Length; i++) LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
                        currTitleIndexR++;
                        LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
                        currPathR = playListR[currTitleIndexR];
                        currTitleR = getFilename(currPathR) + " || ";
                        setDisplay(CurrentPlayer.PlayerRight);
                        play(CurrentPlayer.PlayerRight);
                    }
                }
                catch
                {
                    MessageBox.Show("Fehler in vor()");
                }
            }
            else
            {
                try
                {
                    int randomIndex;
                    bool searching = true;
                    //Zufälligen, noch nicht gespielten Titel suchen
                    while (searching)
                    {
                        if (playedTitlesR.Count < playListR.Length)
                        {
                            randomIndex = new Random().Next(0, playListR.Length);
                            if (!bereitsGespielt(randomIndex, playedTitlesR))
                            {
                                playedTitlesR.Add(randomIndex);
                                searching = false;
                                for (int i = 0; i < playListR.Length; i++) LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
                                currTitleIndexR = randomIndex;
                                LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
                                currPathR = playListR[currTitleIndexR];
                                currTitleR = getFilename(currPathR) + " || ";
                                setDisplay(CurrentPlayer.PlayerRight);
                                play(CurrentPlayer.PlayerRight);
                            }
                        }
                        else searching = false;
                    }
                }
                catch
                {
                    MessageBox.Show("Fehler in vor()");
                }
            }
        }

        /// <summary>
        /// For the given deck, starts the fade toward the other deck, but only if that deck has a
        /// non-empty playlist, a loaded audio file and no fade is already in progress.
        /// </summary>
        private void vorAutoFade(CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                if (playListR.Length > 0)
                {
                    if (audioFileR != null && !fadeInProgress)
                    {
                        // The target deck is started if it is not already running, so the fade has
                        // a playing title to fade to.
                        if (audioFileR.State != StateFlags.Running) play(CurrentPlayer.PlayerRight);
                        // leftToRight records the direction, true when fading from the left deck
                        // to the right one.
                        leftToRight = true;
                        TmrFadeTo.Start();
                    }
                    // timerSperre is cleared whenever the other deck has a playlist, even if no
                    // fade was started; with an empty other playlist it keeps its value.
                    timerSperre = false;
                }
            }
            else if (playListL.Length > 0)
            {
                if (audioFileL != null && !fadeInProgress)
                {
                    if (audioFileL.State != StateFlags.Running) play(CurrentPlayer.PlayerLeft);
                    leftToRight = false;
                    TmrFadeTo.Start();
                }
                timerSperre = false;
            }
        }

        /// <summary>
        /// Clears the deck's title box before writing the current title text into it.
        /// </summary>
        public void setDisplay(CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                LblCurrTitelL.Clear();
                LblCurrTitelL.Text = currTitleL;
            }
            else
            {
                LblCurrTitelR.Clear();
                LblCurrTitelR.Text = currTitleR;
            }
        }

        /// <summary>
        /// Loads the toolbar and shuffle button images from files in sourcePath; nothing is caught
        /// here, so a failing load reaches the caller.
        /// </summary>
        private void initGraphics()
        {
            TLeisteDefault = new Bitmap(Path.Combine(sourcePath, "TLeisteDefault.jpg"));
            TLeistePlay = new Bitmap(Path.Combine(sourcePath, "TLeistePlay.jpg"));
            TLeistePause = new Bitmap(Path.Combine(sourcePath, "TLeistePause.jpg"));
            TLeisteVor = new Bitmap(Path.Combine(sourcePath, "TLeisteVor.jpg"));
            TLeisteZurueck = new Bitmap(Path.Combine(sourcePath, "TLeisteZurück.jpg"));
            TLeisteStop = new Bitmap(Path.Combine(sourcePath, "TLeisteStop.jpg"));
            BtnShuffleAn = new Bitmap(Path.Combine(sourcePath, "BtnShuffleAn.jpg"));
            BtnShuffleAus = new Bitmap(Path.Combine(sourcePath, "BtnShuffleAus.jpg"));
        }

        /// <summary>
        /// Reads the two deck volumes from Einstellungen.txt, left on the first line and right on
        /// the second, the order saveVolume writes them in.
        /// </summary>
        private void readVolume()
        {
            try
            {
                string settingsFile = sourcePath + "\\Einstellungen.txt";
                using (StreamReader reader = new StreamReader(settingsFile))
                {
                    tmpVolL = Convert.ToInt32(reader.ReadLine());
                    tmpVolR = Convert.ToInt32(reader.ReadLine());
                }
                // ScrollBar.Value throws for values outside Minimum..Maximum; that lands in the
                // catch below, as do a missing file or a non-numeric line, and maxFadePos then
                // keeps its previous value.
                SbVolumeL.Value = tmpVolL;
                SbVolumeR.Value = tmpVolR;
                // maxFadePos takes the larger of the two volumes; for example 70 and 85 give 85,
                // and equal values give that value.
                if (tmpVolL >= tmpVolR) maxFadePos = tmpVolL;
                else maxFadePos = tmpVolR;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Writes tmpVolL and tmpVolR, one per line, over the settings file that readVolume reads;
        /// errors are only shown in a message box.
        /// </summary>
        private void saveVolume()
        {
            try
            {
                string settingsFile = sourcePath + "\\Einstellungen.txt";
                StreamWriter writer = new StreamWriter(settingsFile);
                writer.WriteLine(tmpVolL.ToString());
                writer.WriteLine(tmpVolR.ToString());
                writer.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        #endregion

        #region Playlist-Methoden
        // fillPlaylistAuslagerung meldet hier, dass es die Felder für seine Liste übernommen hat
        private AutoResetEvent fillUebernommen = new AutoResetEvent(false);

        /// <summary>
        /// The fill thread reads length, dsTitelInf, LviTitel, LvsiTime and fillListPlayer rather
        /// than taking arguments, so all of them are set before Start. The thread copies them and
        /// the deck's list first, and fillPlayList waits for that, so a second call, for either
        /// deck, cannot replace them under an earlier thread.
        /// </summary>
        public void fillPlayList(string[] filenames, CurrentPlayer currPlayer)
        {
            // currTitleIndexL/R must already be a valid index into filenames, since it is read
            // here and again by the worker to mark the current item; loadPlaylist sets it to 0
            // first. An empty array makes the indexing below throw.
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                playListL = filenames;
                length = filenames.Length;
                dsTitelInf = new DataSet();
                LviTitel = new ListViewItem[length];
                LvsiTime = new ListViewItem.ListViewSubItem[length];
                fillListPlayer = CurrentPlayer.PlayerLeft;
                //Das Füllen der Liste wird in einen eigenen Thread ausgelagert
                Thread fillThread = new Thread(new ThreadStart(fillPlaylistAuslagerung));
                fillThread.Start();
                // Blocks until the worker has copied the shared fields; the AutoResetEvent resets
                // itself when it releases, so the next call waits for its own worker.
                fillUebernommen.WaitOne();
                // The title display changes right away, while the list view is filled later by the
                // worker.
                currPathL = filenames[currTitleIndexL];
                currTitleL = getFilename(filenames[currTitleIndexL]) + " || ";
                setDisplay(CurrentPlayer.PlayerLeft);
            }
            else
            {
                // Same steps for the right deck with its own fields.
                playListR = filenames;
                length = filenames.Length;
                dsTitelInf = new DataSet();
                LviTitel = new ListViewItem[length];
                LvsiTime = new ListViewItem.ListViewSubItem[length];
                fillListPlayer = CurrentPlayer.PlayerRight;
                Thread fillThread = new Thread(new ThreadStart(fillPlaylistAuslagerung));
                fillThread.Start();
                fillUebernommen.WaitOne();
                currPathR = filenames[currTitleIndexR];
                currTitleR = getFilename(filenames[currTitleIndexR]) + " || ";
                setDisplay(CurrentPlayer.PlayerRight);
            }
        }

        /// <summary>
        /// Runs on the fill thread: builds one list view item per path of the chosen deck, with
        /// interpreter and title as its text and the play time as a subitem, then replaces the
        /// deck's list view contents on the UI thread.
        /// </summary>
        private void fillPlaylistAuslagerung()
        {
            // Eigene Kopien: der nächste Aufruf von fillPlayList ersetzt die Felder, sobald Set ihn weiterlaufen lässt
            CurrentPlayer fillListPlayer = this.fillListPlayer;
            string[] playListL = this.playListL, playListR = this.playListR;
            int length = this.length;
            DataSet dsTitelInf = this.dsTitelInf;
            ListViewItem[] LviTitel = this.LviTitel;
            ListViewItem.ListViewSubItem[] LvsiTime = this.LvsiTime;
            MpegAudioFile mp3Info = new MpegAudioFile();
            // Releases fillPlayList; from here on this method runs alongside the UI thread.
            fillUebernommen.Set();
            string query = null;
            string titel = null;
            string interpret = null;
            for (int i = 0; i < length; i++)
            {
                if (fillListPlayer == CurrentPlayer.PlayerLeft) mp3Info.FileName = playListL[i];
                else mp3Info.FileName = playListR[i];
                if (fillListPlayer == CurrentPlayer.PlayerLeft) query = "SELECT * FROM Titel WHERE Pfad=\"" + sqlText(playListL[i]) + "\"";
                else query = "SELECT * FROM Titel WHERE Pfad=\"" + sqlText(playListR[i]) + "\"";
                // The data set is cleared before each path, so rows of the previous path do not
                // count for this one.
                dsTitelInf.Clear();
                db.ExecuteQuery(ref dsTitelInf, query);
                // If a path has no row in Titel, it is looked up in CDTitel. Either way, the first
                // row found supplies the title from column 4 and the interpreter from column 5. A
                // path in neither table gets empty ones, so the row shows "--- - ---".
                if (dsTitelInf.Tables[0].Rows.Count < 1)
                {
                    //Titel ist nicht in der Tabelle Titel, also im CD-Archiv suchen
                    if (fillListPlayer == CurrentPlayer.PlayerLeft) query = "SELECT * FROM CDTitel WHERE Pfad=\"" + sqlText(playListL[i]) + "\"";
                    else query = "SELECT * FROM CDTitel WHERE Pfad=\"" + sqlText(playListR[i]) + "\"";
                    db.ExecuteQuery(ref dsTitelInf, query);
                    titel = dsTitelInf.Tables[0].Rows.Count > 0 ? dsTitelInf.Tables[0].Rows[0][4].ToString() : "";
                    interpret = dsTitelInf.Tables[0].Rows.Count > 0 ? dsTitelInf.Tables[0].Rows[0][5].ToString() : "";
                }
                else
                {
                    titel = dsTitelInf.Tables[0].Rows[0][4].ToString();
                    interpret = dsTitelInf.Tables[0].Rows[0][5].ToString();
                }
                // An empty or all-space interpreter or title is shown as "---" by
                // getShortTitelInf.
                LviTitel[i] = new ListViewItem(getShortTitelInf(interpret, titel), 0);
                // Eine fehlende Datei zeigt keine Spielzeit: lesen ließe sie sich nicht
                LvsiTime[i] = new ListViewItem.ListViewSubItem(LviTitel[i], File.Exists(mp3Info.FileName) ? convertPlayTime(mp3Info) : "");
                // Each item gets exactly one subitem, the play time, after its own text.
                LviTitel[i].SubItems.Add(LvsiTime[i]);
            }
            // The current title is marked white, so currTitleIndexL/R must be a valid index into
            // the new list.
            // Auf dem UI-Thread, der die Liste gerade benutzen kann (Mono reicht den Zugriff nicht weiter)
            Invoke((MethodInvoker)delegate
            {
            // currTitleIndexL/R is read when the UI thread runs this delegate, not copied with the
            // other fields at the start.
            if (fillListPlayer == CurrentPlayer.PlayerLeft)
            {
                // Clear followed by AddRange replaces the whole list, so the items have the same
                // order and count as the playlist array.
                LvPlaylistL.Items.Clear();
                LvPlaylistL.Items.AddRange(LviTitel);
                LvPlaylistL.Items[currTitleIndexL].ForeColor = Color.White;
            }
            else
            {
                LvPlaylistR.Items.Clear();
                LvPlaylistR.Items.AddRange(LviTitel);
                LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
            }
            });
        }

        /// <summary>
        /// Builds the "interpreter - title" text for a list view row. Only spaces are trimmed, and
        /// a part left empty becomes "---"; for example ("  ", "Song") gives "--- - Song".
        /// </summary>
        public string getShortTitelInf(string interpret, string titel)
        {
            interpret = interpret.Trim(' ');
            titel = titel.Trim(' ');
            if (interpret.Length < 1) interpret = "---";
            if (titel.Length < 1) titel = "---";
            return interpret + " - " + titel;
        }

        /// <summary>
        /// Appends the files selected in LvFiles to the end of the given deck's playlist and
        /// reloads the whole list through fillPlayList. Nothing is added when the deck has no
        /// playlist yet or an empty one.
        /// </summary>
        private void addToPlaylist(CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                ArrayList newPlaylist = new ArrayList();
                if (playListL != null)
                {
                    int count = playListL.Length;
                    string query;
                    DataSet ds = new DataSet();
                    if (count > 0)
                    {
                        // The old entries come first, so currTitleIndexL still points to the same
                        // title in the longer list.
                        for (int i = 0; i < count; i++) newPlaylist.Add(playListL[i]);
                        count = LvFiles.SelectedItems.Count;
                        string path;
                        for (int i = 0; i < count; i++)
                        {
                            ds.Clear();
                            // Each selected item's text is looked up as a Name in Titel, then in
                            // CDTitel, and the Pfad of the first row found is appended.
                            query = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlText(LvFiles.SelectedItems[i].Text) + "\"";
                            db.ExecuteQuery(ref ds, query);
                            if (ds.Tables[0].Rows.Count < 1)
                            {
                                query = "SELECT Pfad FROM CDTitel WHERE Name=\"" + sqlText(LvFiles.SelectedItems[i].Text) + "\"";
                                db.ExecuteQuery(ref ds, query);
                            }
                            path = ds.Tables[0].Rows[0][0].ToString();
                            newPlaylist.Add(path);
                        }
                        int entries = newPlaylist.Count;
                        if (entries == 0) return;
                        if (entries > 0)
                        {
                            string[] files = new string[entries];
                            for (int i = 0; i < entries; i++) files[i] = newPlaylist[i].ToString();
                            currTitleL = getFilename(files[0]) + " || ";
                            fillPlayList(files, CurrentPlayer.PlayerLeft);
                            TmrAnimateDisplayL.Start();
                            // Recolors the items so that only the entry at currTitleIndexL is
                            // white.
                            for (int i = 0; i < LvPlaylistL.Items.Count; i++) LvPlaylistL.Items[i].ForeColor = Color.LightSkyBlue;
                            LvPlaylistL.Items[currTitleIndexL].ForeColor = Color.White;
                        }
                    }
                    // Focus returns to the library list whenever the deck had a playlist array,
                    // whether or not files were added.
                    LvFiles.Focus();
                }
            }
            else
            {
                // The right deck runs the same steps on playListR.
                ArrayList newPlaylist = new ArrayList();
                if (playListR != null)
                {
                    int count = playListR.Length;
                    string query;
                    DataSet ds = new DataSet();
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++) newPlaylist.Add(playListR[i]);
                        count = LvFiles.SelectedItems.Count;
                        string path;
                        for (int i = 0; i < count; i++)
                        {
                            ds.Clear();
                            query = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlText(LvFiles.SelectedItems[i].Text) + "\"";
                            db.ExecuteQuery(ref ds, query);
                            if (ds.Tables[0].Rows.Count < 1)
                            {
                                query = "SELECT Pfad FROM CDTitel WHERE Name=\"" + sqlText(LvFiles.SelectedItems[i].Text) + "\"";
                                db.ExecuteQuery(ref ds, query);
                            }
                            path = ds.Tables[0].Rows[0][0].ToString();
                            newPlaylist.Add(path);
                        }
                        int entries = newPlaylist.Count;
                        if (entries == 0) return;
                        if (entries > 0)
                        {
                            string[] files = new string[entries];
                            for (int i = 0; i < entries; i++) files[i] = newPlaylist[i].ToString();
                            currTitleR = getFilename(files[0]) + " || ";
                            fillPlayList(files, CurrentPlayer.PlayerRight);
                            TmrAnimateDisplayR.Start();
                            for (int i = 0; i < LvPlaylistR.Items.Count; i++) LvPlaylistR.Items[i].ForeColor = Color.LightSkyBlue;
                            LvPlaylistR.Items[currTitleIndexR].ForeColor = Color.White;
                        }
                    }
                    LvFiles.Focus();
                }
            }
        }

        /// <summary>
        /// Removes one entry from the given deck's playlist and its list view; the entry at the
        /// deck's current index is never removed.
        /// </summary>
        private void deleteFromList(int indexToDelete, CurrentPlayer currPlayer)
        {
            if (currPlayer == CurrentPlayer.PlayerLeft)
            {
                //Der gerade laufende Titel wird nicht entfernt
                if (indexToDelete != currTitleIndexL)
                {
                    // The array is rebuilt one shorter, copying every other entry in order; for
                    // example [a, b, c] with index 1 gives [a, c]. indexToDelete must lie within
                    // the list.
                    int newLength = playListL.Length - 1;
                    string[] newList = new string[newLength];
                    int target = 0;
                    for (int i = 0; i < playListL.Length; i++)
                    {
                        if (i != indexToDelete)
                        {
                            newList[target] = playListL[i];
                            target++;
                        }
                    }
                    playListL = newList;
                    // The list view item at the same index is removed too, keeping view and array
                    // in step.
                    LvPlaylistL.Items.Remove(LvPlaylistL.Items[indexToDelete]);
                }
            }
            else if (indexToDelete != currTitleIndexR)
            {
                int newLength = playListR.Length - 1;
                string[] newList = new string[newLength];
                int target = 0;
                for (int i = 0; i < playListR.Length; i++)
                {
                    if (i != indexToDelete)
                    {
                        newList[target] = playListR[i];
                        target++;
                    }
                }
                playListR = newList;
                LvPlaylistR.Items.Remove(LvPlaylistR.Items[indexToDelete]);
            }
        }
        #endregion

        #region Funktionelle Methoden von Drilldown
        /// <summary>
        /// Shows FrmErkennungsoptionen modally and only after it closes clears the library
        /// selection.
        /// </summary>
        private void MiInterTitEinstellungen_Click(object sender, System.EventArgs e)
        {
            FrmErkennungsoptionen erkOptions = new FrmErkennungsoptionen();
            erkOptions.ShowDialog();
            LvFiles.SelectedItems.Clear();
        }

        /// <summary>
        /// Opens one of three forms, chosen by the clicked button's position on the toolbar (0, 1
        /// or 2); they are shown non-modally and other positions do nothing.
        /// </summary>
        private void toolBar5_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (toolBar5.Buttons.IndexOf(e.Button) == 0)
            {
                FrmCDinWAV cdinwav = new FrmCDinWAV();
                cdinwav.Show();
            }
            else if (toolBar5.Buttons.IndexOf(e.Button) == 1)
            {
                FrmWAVinMP3 wavinmp3 = new FrmWAVinMP3();
                wavinmp3.Show();
            }
            else if (toolBar5.Buttons.IndexOf(e.Button) == 2)
            {
                FrmCDinMP3 cdinmp3 = new FrmCDinMP3();
                cdinmp3.Show();
            }
        }

        /// <summary>
        /// Shows FrmErkennungsoptionen modally, leaving the library selection as it is.
        /// </summary>
        private void MiErkennungsoptionen_Click(object sender, System.EventArgs e)
        {
            FrmErkennungsoptionen fErk = new FrmErkennungsoptionen();
            fErk.ShowDialog();
        }

        /// <summary>
        /// Only the first toolbar button has an action: it opens a FrmPlaylist window.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            int k = toolBar1.Buttons.IndexOf(e.Button);
            if (k == 0)
            {
                FrmPlaylist fPlaylist = new FrmPlaylist();
                fPlaylist.Show();
            }
        }

        /// <summary>
        /// Starts a copy drag carrying the selected items as a ListViewItem array, the type
        /// TvFolders_DragDrop checks for.
        /// </summary>
        private void LvFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListViewItem[] dragData = new ListViewItem[LvFiles.SelectedItems.Count];
            LvFiles.SelectedItems.CopyTo(dragData, 0);
            LvFiles.DoDragDrop(dragData, DragDropEffects.Copy);
        }

        /// <summary>
        /// Opens a non-modal FrmPlaylist window, as the first toolbar1 button does.
        /// </summary>
        private void MiPlaylistCreate_Click(object sender, System.EventArgs e)
        {
            FrmPlaylist fPlaylist = new FrmPlaylist();
            fPlaylist.Show();
        }
        #endregion

        #region DarstellungsMethoden
        /// <summary>
        /// Lets the user pick a playlist file with one path per line, loads it into the given deck
        /// starting at its first title and plays it. The wait cursor is set before the dialog and
        /// restored on every way out.
        /// </summary>
        private void loadPlaylist(CurrentPlayer currPlayer)
        {
            this.Cursor = Cursors.WaitCursor;

            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog2.FileName;
                //StreamReader von der Festplatte
                System.IO.StreamReader str = new StreamReader(filename);
                //Alle Zeilen im String tmpAll abspeichern
                string tmpAll = str.ReadToEnd();
                str.Close();
                // Auch die letzte Zeile ohne Zeilenumbruch ist ein Eintrag
                if (tmpAll.Length > 0 && !tmpAll.EndsWith("\n")) tmpAll += "\n";
                //Zeilen im String mit splits vereinzeln
                string[] fileContents = tmpAll.Split('\n');
                //Ausgabereihenfolge für die vereingelten Zeilen vorbereiten
                string[] lines = new string[fileContents.Length - 1];
                //For schleife, die die Teile in die richtige Reihenfolge in einen String speichert
                int counter;
                // Each segment that ends in '\n' becomes a line; a last line without one got it
                // above. For example, "a\r\nb" gives ["a", "b"].
                for (counter = 0; counter < fileContents.Length - 1; counter++)
                {
                    // Removes the last '\r' in the segment, which for a "\r\n" line end is its
                    // final character; a '\r' at position 0 is kept, since cr must be above 0.
                    int cr = fileContents[counter].LastIndexOf('\r');
                    if (cr > 0) lines[counter] = fileContents[counter].Remove(cr, 1);
                    else lines[counter] = fileContents[counter];
                }
                // Eine leere Datei (FrmPlaylist schreibt sie für eine leere Liste) lädt nichts
                if (lines.Length == 0)
                {
                    // The cursor is restored here as well, because this return skips the reset at
                    // the end.
                    this.Cursor = Cursors.Default;
                    return;
                }

                //Vorbereiten der Anzeigen vom Displays, also statt titel der Dateinamen.
                if (currPlayer == CurrentPlayer.PlayerLeft)
                {
                    // The index is set to 0 before fillPlayList, which reads the title at the
                    // deck's current index.
                    currTitleL = getFilename(lines[0]) + " || ";
                    currTitleIndexL = 0;
                }
                else
                {
                    currTitleR = getFilename(lines[0]) + " || ";
                    currTitleIndexR = 0;
                }
                
                //Dateien werden in die Playlist geladen
                fillPlayList(lines, currPlayer);
                if (currPlayer == CurrentPlayer.PlayerLeft) TmrAnimateDisplayL.Start();
                else TmrAnimateDisplayR.Start();
                
                //Playlist wird wiedergegeben
                play(currPlayer);
            }
            this.Cursor = Cursors.Default;
        }
        #endregion


        /// <summary>
        /// Any mouse button focuses the library list; a right click also opens its context menu at
        /// the click position, which is given in LvFiles coordinates.
        /// </summary>
        private void LvFiles_MouseDown(object sender, MouseEventArgs e)
        {
            LvFiles.Focus();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point clickedPoint = new Point(e.X, e.Y);
                CmLvFiles.Show(LvFiles, clickedPoint);
            }
        }

        /// <summary>
        /// Deletes the selected files from the Titel table and from disk, but only when the current
        /// node sits directly under the first TvFolders root node; otherwise only an information
        /// message is shown.
        /// </summary>
        private void MiDelete_Click(object sender, System.EventArgs e)
        {
            if (currNode.Parent == TvFolders.Nodes[0])
            {
                for (int counter = 0; counter < LvFiles.SelectedItems.Count; counter++)
                {
                    DataSet ds = new DataSet();
                    string query = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlText(LvFiles.SelectedItems[counter].Text) + "\"";
                    db.ExecuteQuery(ref ds, query);
                    // The path comes from the first Titel row whose Name matches the item text.
                    string path2Delete = ds.Tables[0].Rows[0][0].ToString();
                    string query2 = "DELETE FROM Titel WHERE Pfad=\"" + sqlText(path2Delete) + "\"";
                    db.ExecuteNonQuery(query2);
                    // Resetting the attributes to Normal clears a read-only flag, which would
                    // otherwise make File.Delete fail.
                    File.SetAttributes(path2Delete, FileAttributes.Normal);
                    File.Delete(path2Delete);
                }
                // The view is reloaded once, after the loop: a reload clears the selection.
                loadWithoutFileAccess();
            }
            else
                MessageBox.Show("Dateien vom CD-Archiv können nicht gelöscht werden!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// While dragging, selects the TvFolders node under the cursor so TvFolders_DragDrop can
        /// take SelectedNode as the target; the two root nodes are never selected this way.
        /// </summary>
        private void TvFolders_DragOver(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates and must be turned into client coordinates before
            // GetNodeAt.
            Point p = TvFolders.PointToClient(new Point(e.X, e.Y));
            TreeNode node = TvFolders.GetNodeAt(p);
            if (node != null && node != TvFolders.Nodes[0] && node != TvFolders.Nodes[1])
            {
                TvFolders.SelectedNode = node;
            }
        }

        /// <summary>
        /// Every drag entering the tree is offered as a copy, whatever its data; TvFolders_DragDrop
        /// then filters by type.
        /// </summary>
        private void TvFolders_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Gives each dropped library file the genre of the selected node: its tag is rewritten
        /// with the new genre number and the other tag fields from its Titel row, and the row's
        /// Genre is updated. Drops while a root node is selected are ignored.
        /// </summary>
        private void TvFolders_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem[])))
            {
                if (TvFolders.SelectedNode != TvFolders.Nodes[0] &&
                    TvFolders.SelectedNode != TvFolders.Nodes[1])
                {
                    ListViewItem[] items = (ListViewItem[])e.Data.GetData(typeof(ListViewItem[]));
                    for (int i = 0; i < items.Length; i++)
                    {
                        // The node text carries a count, as in "Rock (12)", which is cut off
                        // before the genre number is looked up.
                        string rawGenre = getGenreWithoutLength(TvFolders.SelectedNode.Text);
                        int newGenre = getGenreNumber(rawGenre);

                        string title = items[i].Text;
                        string query = "SELECT * FROM Titel WHERE Name=\"" + sqlText(title) + "\"";
                        DataSet ds = new DataSet();
                        db.ExecuteQuery(ref ds, query);
                        // Columns 1, 4 to 7 and 12 of the first row matching the name supply the
                        // path and the tag fields set below.
                        string filename = ds.Tables[0].Rows[0][1].ToString();
                        string mp3Title = ds.Tables[0].Rows[0][4].ToString();
                        string mp3Artist = ds.Tables[0].Rows[0][5].ToString();
                        string mp3Album = ds.Tables[0].Rows[0][6].ToString();
                        string mp3Year = ds.Tables[0].Rows[0][7].ToString();
                        string mp3Comment = ds.Tables[0].Rows[0][12].ToString();
                        // Attributes are reset so that a read-only file can be rewritten.
                        File.SetAttributes(filename, FileAttributes.Normal);
                        // Every mp3 field used here is set again for each file before
                        // updateMP3Tag, so these values do not carry over from the previous file.
                        mp3.fileComplete = filename;
                        mp3.id3Artist = mp3Artist;
                        mp3.id3Title = mp3Title;
                        mp3.id3Album = mp3Album;
                        mp3.id3Year = mp3Year;
                        mp3.id3Comment = mp3Comment;
                        // Convert.ToByte throws for numbers outside 0 to 255.
                        mp3.id3Genre = Convert.ToByte(newGenre);
                        FileCommands.updateMP3Tag(ref mp3);
                        // The genre "Ohne Genre" is stored as an empty string in the table, while
                        // the tag still gets its number.
                        if (rawGenre == "Ohne Genre") rawGenre = "";

                        // Name and Pfad must both match, so only rows for this file's path are
                        // changed even if another file shares the name.
                        string updateStatement = "UPDATE Titel SET Genre=\"" + sqlText(rawGenre) + "\" WHERE Name=\"" + sqlText(title) + "\" AND Pfad=\"" + sqlText(filename) + "\"";
                        
                        db.ExecuteNonQuery(updateStatement);
                    }
                    // The view is reloaded once, after all dropped files are done.
                    loadWithoutFileAccess();
                }
            }
        }

        /// <summary>
        /// Returns the text before the character that precedes the first "(": for "Rock (12)" the
        /// "(" is at 5, characters 0 to 3 are kept and the result is "Rock". Without any "(" cutPos
        /// is -1 and the result is empty.
        /// </summary>
        private string getGenreWithoutLength(string rawName)
        {
            int cutPos = rawName.IndexOf("(");
            char[] rawChars = rawName.ToCharArray();
            string newGenreString = "";
            for (int counter = 0; counter < rawChars.Length; counter++)
            {
                if (counter < cutPos - 1)
                    newGenreString += rawChars[counter].ToString();
                else
                    break;
            }
            return newGenreString;
        }

        /// <summary>
        /// Toggles between the genre tree and the own-folder tree; BtnGenreOrd and BtnEigeneOrd are
        /// always left in opposite states, and the button images come from embedded resources.
        /// </summary>
        private void PbBtnGenre_Click(object sender, System.EventArgs e)
        {
            if (BtnGenreOrd == PressedState.Pressed)
            {
                BtnGenreOrd = PressedState.NotPressed;
                BtnEigeneOrd = PressedState.Pressed;
                //Lade die neuen Buttons!
                PbBtnGenre.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnGenreUnused.jpg"));
                PbBtnEigene.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnEigeneUsed.jpg"));
                TvFolders.Visible = false;
                TvOwnFolders.Visible = true;
            }
            else
            {
                BtnGenreOrd = PressedState.Pressed;
                BtnEigeneOrd = PressedState.NotPressed;
                PbBtnGenre.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnGenreUsed.jpg"));
                PbBtnEigene.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnEigeneUnused.jpg"));
                TvFolders.Visible = true;
                TvOwnFolders.Visible = false;
            }
            // DoEvents lets the new images and tree visibility paint before the handler returns.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Mirrors PbBtnGenre_Click, except that switching to the own-folder tree here also refills
        /// it from the database.
        /// </summary>
        private void PbBtnEigene_Click(object sender, System.EventArgs e)
        {
            if (BtnEigeneOrd == PressedState.Pressed)
            {
                BtnEigeneOrd = PressedState.NotPressed;
                BtnGenreOrd = PressedState.Pressed;
                PbBtnEigene.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnEigeneUnused.jpg"));
                PbBtnGenre.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnGenreUsed.jpg"));
                TvFolders.Visible = true;
                TvOwnFolders.Visible = false;
            }
            else
            {
                BtnEigeneOrd = PressedState.Pressed;
                BtnGenreOrd = PressedState.NotPressed;
                PbBtnEigene.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnEigeneUsed.jpg"));
                PbBtnGenre.Image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("MP3Fader.BtnGenreUnused.jpg"));
                TvFolders.Visible = false;
                TvOwnFolders.Visible = true;
                fillOwnFolderTree();
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds the children of the first TvOwnFolders root node from the OwnGenres table, one
        /// node per row labeled with the genre and its title count in OwnTitel; for example "Rock"
        /// with 3 titles gives "Rock (3)". With no rows the root is left empty.
        /// </summary>
        public void fillOwnFolderTree()
        {
            string query = "SELECT * FROM OwnGenres";
            System.Data.DataSet ds = new DataSet();
            db.ExecuteQuery(ref ds, query);
            TvOwnFolders.Nodes[0].Nodes.Clear();
            int i = ds.Tables[0].Rows.Count;
            string genre;
            if (i > 0)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                TvOwnFolders.BeginUpdate();
                System.Data.DataSet ds2 = new DataSet();
                for (int j = 0; j < i; j++)
                {
                    genre = ds.Tables[0].Rows[j][0].ToString();
                    // "Ohne Genre" and names of one or two spaces are counted as the empty genre,
                    // while the node label keeps the name as stored.
                    if (genre == "Ohne Genre" || genre == " " || genre == "  ") genre = "";

                    string queryCount = "SELECT COUNT(*) FROM OwnTitel WHERE Genre=\"" + sqlText(genre) + "\"";
                    // ds2 is reused for every genre, so it is cleared before each count.
                    ds2.Clear();
                    db.ExecuteQuery(ref ds2, queryCount);
                    string countMatch = ds2.Tables[0].Rows[0][0].ToString();
                    TvOwnFolders.Nodes[0].Nodes.Add(new TreeNode(ds.Tables[0].Rows[j][0].ToString() + " (" + countMatch + ")", 4, 1));
                }
                TvOwnFolders.Nodes[0].Expand();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                // EndUpdate pairs with the BeginUpdate above; both run only when there are rows.
                TvOwnFolders.EndUpdate();
            }
        }

        /// <summary>
        /// Shows the files of the own-folder node being selected, passing its text, count included,
        /// as it stands. Nodes whose text equals that of either of the first two TvFolders root
        /// nodes are skipped, and the selection itself is never cancelled.
        /// </summary>
        private void TvOwnFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            string genre = null;
            if (e.Node.Text != TvFolders.Nodes[0].Text && e.Node.Text != TvFolders.Nodes[1].Text)
            {
                genre = e.Node.Text;
                showOwnFolderDBFiles(genre, e.Node);
            }
        }
	}
}
