/*
 * Finds songs in the Titel table whose Name occurs more than once, lists every copy after the
 * first, and lets the user delete them from the database and from disk. Load opens the database
 * and builds the empty dsDoppelt table. The search button then queries all titles, queries each
 * name again, and adds the extra copies to dsDoppelt and their paths to AlPfade in step.
 * showDoppelte turns dsDoppelt into list items. Deletion either removes every collected path and
 * closes the form, or removes the selected rows and marks them red. Load must run before a search,
 * because db and dsDoppelt are created there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace MP3Fader
{
	/// <summary>
	/// Summary description for FrmSucheGleiche.
	/// </summary>
	public class FrmSucheGleiche : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the Load handler from the .mdb file next to the executable and used by every
		/// query and delete.
		/// </summary>
		Datenbank db;
		/// <summary>
		/// Holds one string row per extra copy found, in the same order as AlPfade and the list
		/// items.
		/// </summary>
		DataSet dsDoppelt;
		/// <summary>
		/// Kept only to be handed to the progress window during a search.
		/// </summary>
		FrmMain parForm;
		/// <summary>
		/// Result of the last path scan. When AlPfade is empty the scan loop does not run, so the
		/// first copy sees the initial false.
		/// </summary>
		bool warSchon = false;
		/// <summary>
		/// Paths of the listed copies. An item's index in LvSuchErgebnis is its index here, and
		/// both delete handlers use it.
		/// </summary>
		ArrayList AlPfade;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView LvSuchErgebnis;
		private System.Windows.Forms.ColumnHeader ChName;
		private System.Windows.Forms.ColumnHeader ChSize;
		private System.Windows.Forms.ColumnHeader ChDauer;
		private System.Windows.Forms.ColumnHeader ChGenre;
		private System.Windows.Forms.ColumnHeader ChTitel;
		private System.Windows.Forms.ColumnHeader ChInterpret;
		private System.Windows.Forms.ColumnHeader CHAlbumtitel;
		private System.Windows.Forms.ColumnHeader ChJahr;
		private System.Windows.Forms.ColumnHeader ChSampleR;
		private System.Windows.Forms.ColumnHeader ChBitR;
		private System.Windows.Forms.ColumnHeader ChKanalModus;
		private System.Windows.Forms.Button BtnSuchen;
		private System.Windows.Forms.Label LblAnzeige;
		private System.Windows.Forms.Button BtnDelAll;
		private System.Windows.Forms.Label LblNichtsGefunden;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem MiLoeschen;
		private System.Windows.Forms.Button BtnBeenden;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmSucheGleiche(FrmMain parF)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The parent form is stored, not used, until BtnSuchen_Click opens FrmLoading with it.
			parForm = parF;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSucheGleiche));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.LvSuchErgebnis = new System.Windows.Forms.ListView();
			this.ChName = new System.Windows.Forms.ColumnHeader();
			this.ChSize = new System.Windows.Forms.ColumnHeader();
			this.ChDauer = new System.Windows.Forms.ColumnHeader();
			this.ChGenre = new System.Windows.Forms.ColumnHeader();
			this.ChTitel = new System.Windows.Forms.ColumnHeader();
			this.ChInterpret = new System.Windows.Forms.ColumnHeader();
			this.CHAlbumtitel = new System.Windows.Forms.ColumnHeader();
			this.ChJahr = new System.Windows.Forms.ColumnHeader();
			this.ChSampleR = new System.Windows.Forms.ColumnHeader();
			this.ChBitR = new System.Windows.Forms.ColumnHeader();
			this.ChKanalModus = new System.Windows.Forms.ColumnHeader();
			this.BtnSuchen = new System.Windows.Forms.Button();
			this.LblAnzeige = new System.Windows.Forms.Label();
			this.BtnDelAll = new System.Windows.Forms.Button();
			this.LblNichtsGefunden = new System.Windows.Forms.Label();
			this.BtnBeenden = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.MiLoeschen = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(728, 40);
			this.panel1.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(472, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Gleiche Titel finden";
			// 
			// LvSuchErgebnis
			// 
			this.LvSuchErgebnis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LvSuchErgebnis.BackColor = System.Drawing.Color.WhiteSmoke;
			this.LvSuchErgebnis.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.ChName,
																							 this.ChSize,
																							 this.ChDauer,
																							 this.ChGenre,
																							 this.ChTitel,
																							 this.ChInterpret,
																							 this.CHAlbumtitel,
																							 this.ChJahr,
																							 this.ChSampleR,
																							 this.ChBitR,
																							 this.ChKanalModus});
			this.LvSuchErgebnis.Enabled = false;
			this.LvSuchErgebnis.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LvSuchErgebnis.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LvSuchErgebnis.FullRowSelect = true;
			this.LvSuchErgebnis.GridLines = true;
			this.LvSuchErgebnis.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvSuchErgebnis.Location = new System.Drawing.Point(8, 104);
			this.LvSuchErgebnis.Name = "LvSuchErgebnis";
			this.LvSuchErgebnis.Size = new System.Drawing.Size(710, 310);
			this.LvSuchErgebnis.TabIndex = 14;
			this.LvSuchErgebnis.View = System.Windows.Forms.View.Details;
			this.LvSuchErgebnis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LvSuchErgebnis_MouseUp);
			// 
			// ChName
			// 
			this.ChName.Text = "Name";
			this.ChName.Width = 202;
			// 
			// ChSize
			// 
			this.ChSize.Text = "Größe";
			this.ChSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChSize.Width = 90;
			// 
			// ChDauer
			// 
			this.ChDauer.Text = "Dauer";
			this.ChDauer.Width = 65;
			// 
			// ChGenre
			// 
			this.ChGenre.Text = "Genre";
			this.ChGenre.Width = 80;
			// 
			// ChTitel
			// 
			this.ChTitel.Text = "Titel";
			this.ChTitel.Width = 130;
			// 
			// ChInterpret
			// 
			this.ChInterpret.Text = "Interpret";
			this.ChInterpret.Width = 130;
			// 
			// CHAlbumtitel
			// 
			this.CHAlbumtitel.Text = "Albumtitel";
			this.CHAlbumtitel.Width = 120;
			// 
			// ChJahr
			// 
			this.ChJahr.Text = "Jahr";
			this.ChJahr.Width = 45;
			// 
			// ChSampleR
			// 
			this.ChSampleR.Text = "Samplerate";
			this.ChSampleR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChSampleR.Width = 67;
			// 
			// ChBitR
			// 
			this.ChBitR.Text = "Bitrate";
			this.ChBitR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChBitR.Width = 67;
			// 
			// ChKanalModus
			// 
			this.ChKanalModus.Text = "Kanalmodus";
			this.ChKanalModus.Width = 90;
			// 
			// BtnSuchen
			// 
			this.BtnSuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnSuchen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnSuchen.Image = ((System.Drawing.Image)(resources.GetObject("BtnSuchen.Image")));
			this.BtnSuchen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BtnSuchen.Location = new System.Drawing.Point(614, 64);
			this.BtnSuchen.Name = "BtnSuchen";
			this.BtnSuchen.Size = new System.Drawing.Size(104, 32);
			this.BtnSuchen.TabIndex = 15;
			this.BtnSuchen.Text = "Suche starten";
			this.BtnSuchen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BtnSuchen.Click += new System.EventHandler(this.BtnSuchen_Click);
			// 
			// LblAnzeige
			// 
			this.LblAnzeige.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblAnzeige.Location = new System.Drawing.Point(8, 72);
			this.LblAnzeige.Name = "LblAnzeige";
			this.LblAnzeige.Size = new System.Drawing.Size(400, 32);
			this.LblAnzeige.TabIndex = 16;
			this.LblAnzeige.Text = "Folgende Titel sind schonmal im Musikordner vorhanden und wurden ein zweites oder" +
				" weiters mal gefunden:";
			this.LblAnzeige.Visible = false;
			// 
			// BtnDelAll
			// 
			this.BtnDelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnDelAll.BackColor = System.Drawing.SystemColors.Control;
			this.BtnDelAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnDelAll.Enabled = false;
			this.BtnDelAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnDelAll.Image")));
			this.BtnDelAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BtnDelAll.Location = new System.Drawing.Point(494, 64);
			this.BtnDelAll.Name = "BtnDelAll";
			this.BtnDelAll.Size = new System.Drawing.Size(112, 32);
			this.BtnDelAll.TabIndex = 17;
			this.BtnDelAll.Text = "Liste löschen";
			this.BtnDelAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BtnDelAll.Click += new System.EventHandler(this.BtnDelAll_Click);
			// 
			// LblNichtsGefunden
			// 
			this.LblNichtsGefunden.BackColor = System.Drawing.Color.White;
			this.LblNichtsGefunden.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LblNichtsGefunden.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblNichtsGefunden.ForeColor = System.Drawing.Color.Red;
			this.LblNichtsGefunden.Location = new System.Drawing.Point(112, 144);
			this.LblNichtsGefunden.Name = "LblNichtsGefunden";
			this.LblNichtsGefunden.Size = new System.Drawing.Size(448, 40);
			this.LblNichtsGefunden.TabIndex = 18;
			this.LblNichtsGefunden.Text = "Keine doppelten Titel gefunden!";
			this.LblNichtsGefunden.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LblNichtsGefunden.Visible = false;
			// 
			// BtnBeenden
			// 
			this.BtnBeenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnBeenden.BackColor = System.Drawing.SystemColors.Control;
			this.BtnBeenden.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnBeenden.Location = new System.Drawing.Point(416, 64);
			this.BtnBeenden.Name = "BtnBeenden";
			this.BtnBeenden.Size = new System.Drawing.Size(72, 32);
			this.BtnBeenden.TabIndex = 19;
			this.BtnBeenden.Text = "Beenden";
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.MiLoeschen});
			// 
			// MiLoeschen
			// 
			this.MiLoeschen.Index = 0;
			this.MiLoeschen.Text = "Titel löschen";
			this.MiLoeschen.Click += new System.EventHandler(this.MiLoeschen_Click);
			// 
			// FrmSucheGleiche
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(728, 422);
			this.Controls.Add(this.BtnBeenden);
			this.Controls.Add(this.LblNichtsGefunden);
			this.Controls.Add(this.BtnDelAll);
			this.Controls.Add(this.LblAnzeige);
			this.Controls.Add(this.LvSuchErgebnis);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.BtnSuchen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(736, 448);
			this.Name = "FrmSucheGleiche";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gleiche oder ähnliche Titel finden";
			this.Load += new System.EventHandler(this.FrmSucheGleiche_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once when the form is shown, so a search never sees a null db or dsDoppelt.
		/// </summary>
		private void FrmSucheGleiche_Load(object sender, System.EventArgs e)
		{
			// The database file is expected next to the executable.
			db = new Datenbank(Application.StartupPath+"\\DBMP3.mdb");

			// Columns.Add with only a name creates string columns, so Rows.Add can take the
			// string[] built during the search.
			dsDoppelt = new DataSet();
			dsDoppelt.Tables.Add("Table");
			
			// The order must match the columns of the Titel table, because rows are copied and
			// read back by index (0 Name, 1 Pfad, 11 Dauer, 13 FSize).
			dsDoppelt.Tables[0].Columns.Add("Name");
			dsDoppelt.Tables[0].Columns.Add("Pfad");
			dsDoppelt.Tables[0].Columns.Add("Genre");
			dsDoppelt.Tables[0].Columns.Add("einfuegeDatum");
			dsDoppelt.Tables[0].Columns.Add("Titel");
			dsDoppelt.Tables[0].Columns.Add("Interpret");
			dsDoppelt.Tables[0].Columns.Add("Albumtitel");
			dsDoppelt.Tables[0].Columns.Add("Jahr");
			dsDoppelt.Tables[0].Columns.Add("Samplerate");
			dsDoppelt.Tables[0].Columns.Add("Bitrate");
			dsDoppelt.Tables[0].Columns.Add("KanalModus");
			dsDoppelt.Tables[0].Columns.Add("Dauer");
			dsDoppelt.Tables[0].Columns.Add("Kommentar");
			dsDoppelt.Tables[0].Columns.Add("FSize");

			// Starts empty and is cleared again at the start of a search.
			AlPfade = new ArrayList();
		}

		private void BtnSuchen_Click(object sender, System.EventArgs e)
		{
			// The button stays disabled after one search; dsDoppelt and the list are not cleared,
			// so a second run would append every duplicate again.
			this.BtnSuchen.Enabled =false;

			this.AlPfade.Clear();
			string sqlAlltitel = "SELECT * FROM Titel";
			DataSet dsAlltitel = new DataSet();
			// Only Tables[0] of the result is read, and only column 0 (Name) of each row.
			db.ExecuteQuery(ref dsAlltitel, sqlAlltitel);

			int anzahlTitel = dsAlltitel.Tables[0].Rows.Count;
			// With an empty table only the message appears, and the search button stays disabled.
			if(anzahlTitel == 0)
				MessageBox.Show("Es wurde kein Titel gefunden!\nBitte laden Sie zuerst einen neuen Musikordner.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
			else
			{
				string sqlTitel;
				DataSet ds1Titel = new DataSet();

				// The progress window shows the name being checked and one step per title.
				FrmLoading loadingForm = new FrmLoading(parForm);
				loadingForm.Show();
				
				loadingForm.PbLoading.Maximum = anzahlTitel;
				for(int i=0; i<anzahlTitel; i++)
				{
					// The value runs from 0 to anzahlTitel-1, so it stays within the Maximum set
					// above.
					loadingForm.PbLoading.Value = i;
					loadingForm.LblToLoad.Text = dsAlltitel.Tables[0].Rows[i][0].ToString();

					// Double quotes inside the name are doubled so the value stays one string
					// literal in the Access SQL.
					sqlTitel = "SELECT * FROM Titel WHERE Name=\""+dsAlltitel.Tables[0].Rows[i][0].ToString().Replace("\"", "\"\"")+"\"";
					// The DataSet is reused for every name, so its rows are cleared to count only
					// the copies of the current name.
					ds1Titel.Clear();
					this.db.ExecuteQuery(ref ds1Titel, sqlTitel); 

					// A name that matches only one row has no copies and is skipped.
					if(ds1Titel.Tables[0].Rows.Count > 1)
					{
						// k starts at 1, so the first row returned for a name is kept and only its
						// second and later copies are listed for deletion.
						for(int k=1; k<ds1Titel.Tables[0].Rows.Count; k++)
						{
							// A name with n copies is met n times by the outer loop; checking the
							// collected paths keeps each copy from being added again. For 3
							// copies, rows 1 and 2 are added on the first pass and skipped on the
							// other two.
							for(int l=0; l<AlPfade.Count; l++)
							{
								// The paths are compared as exact strings, so "C:\a.mp3" and
								// "c:\a.mp3" count as different files.
								if(AlPfade[l].ToString() == ds1Titel.Tables[0].Rows[k][1].ToString())						
								{
									warSchon = true;
									break;
								}
								else
									warSchon = false;
							}
							if(warSchon == false)
							{
								// Columns 0 to 13 are copied, so the Titel table needs at least 14
								// columns in the order that Load gives dsDoppelt.
								string[] row1 = new string[] {ds1Titel.Tables[0].Rows[k][0].ToString(), 
								ds1Titel.Tables[0].Rows[k][1].ToString(),
								ds1Titel.Tables[0].Rows[k][2].ToString(), 
								ds1Titel.Tables[0].Rows[k][3].ToString(), 
								ds1Titel.Tables[0].Rows[k][4].ToString(),
								ds1Titel.Tables[0].Rows[k][5].ToString(),
								ds1Titel.Tables[0].Rows[k][6].ToString(),
								ds1Titel.Tables[0].Rows[k][7].ToString(),
								ds1Titel.Tables[0].Rows[k][8].ToString(),
								ds1Titel.Tables[0].Rows[k][9].ToString(),
								ds1Titel.Tables[0].Rows[k][10].ToString(),
								ds1Titel.Tables[0].Rows[k][11].ToString(),
								ds1Titel.Tables[0].Rows[k][12].ToString(),
								ds1Titel.Tables[0].Rows[k][13].ToString()};
							
								// AlPfade, the rows of dsDoppelt and the list items are added in
								// the same order, so one index addresses all three;
								// MiLoeschen_Click relies on this.
								AlPfade.Add(row1[1]); // Pfad in AlPfade für spätere löschung
								dsDoppelt.Tables[0].Rows.Add(row1);
							}

						}
					}
				}
				
				// The progress window is disposed only after the whole loop, so an exception in a
				// query leaves it open.
				loadingForm.Dispose();
				// The result label, the delete button and the list are enabled only when at least
				// one copy was found. Otherwise only the "nothing found" label is shown.
				if(dsDoppelt.Tables[0].Rows.Count > 0)
				{
					this.LblAnzeige.Visible = true;
					this.BtnDelAll.Enabled = true;
					this.LvSuchErgebnis.Enabled = true;
					showDoppelte();
				}
				else
					this.LblNichtsGefunden.Visible = true;

			}
		}

		/// <summary>
		/// Converts every row of dsDoppelt into a list item in row order, so item i stands for
		/// dsDoppelt row i and AlPfade[i].
		/// </summary>
		private void showDoppelte()
		{
			int anzahlDoppelt = dsDoppelt.Tables[0].Rows.Count;
			if(anzahlDoppelt > 0)
			{
				// The items are built in an array first and added in one AddRange call at the end.
				ListViewItem[] lItem  = new ListViewItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subSize = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subDauer = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subTit = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subInt = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subAlbTit = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subJahr = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subSamR = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subBitR = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subKanalM = new ListViewItem.ListViewSubItem[anzahlDoppelt];
				ListViewItem.ListViewSubItem[] subGenre = new ListViewItem.ListViewSubItem[anzahlDoppelt];

				for(int i=0; i<anzahlDoppelt; i++)
				{
					string size = dsDoppelt.Tables[0].Rows[i][13].ToString();
					string dauer = dsDoppelt.Tables[0].Rows[i][11].ToString();
					string titel = dsDoppelt.Tables[0].Rows[i][4].ToString();
					string interpret = dsDoppelt.Tables[0].Rows[i][5].ToString();
					string albumT = dsDoppelt.Tables[0].Rows[i][6].ToString();
					string jahr = dsDoppelt.Tables[0].Rows[i][7].ToString();
					// The sample rate is stored in Hz and divided as an integer, so 44100 shows as
					// "44 kHz". A value that is not a number throws here.
					string sampleR = Convert.ToString(Convert.ToInt32(dsDoppelt.Tables[0].Rows[i][8])/1000)+" kHz";
					string bitR = dsDoppelt.Tables[0].Rows[i][9]+" kBit/s";
					string kanalM = dsDoppelt.Tables[0].Rows[i][10].ToString();
					string gen = dsDoppelt.Tables[0].Rows[i][2].ToString();
					// An empty genre, or one of one or three spaces, is shown as "Ohne Genre".
					if(gen=="" || gen==" " || gen=="   ")
						gen="Ohne Genre";
					
					// The item's main text is the Name column. The sub-items after it fill the
					// remaining columns.
					lItem[i] = new ListViewItem(dsDoppelt.Tables[0].Rows[i][0].ToString(),0);
					// The size is shown as stored, with " KB" appended.
					subSize[i] = new ListViewItem.ListViewSubItem(lItem[i], size+" KB");
					subDauer[i] = new ListViewItem.ListViewSubItem(lItem[i], dauer);
					subTit[i] = new ListViewItem.ListViewSubItem(lItem[i], titel);
					subInt[i] = new ListViewItem.ListViewSubItem(lItem[i], interpret);
					subAlbTit[i] = new ListViewItem.ListViewSubItem(lItem[i], albumT);
					subJahr[i] = new ListViewItem.ListViewSubItem(lItem[i], jahr);
					subSamR[i] = new ListViewItem.ListViewSubItem(lItem[i], sampleR);
					subBitR[i] = new ListViewItem.ListViewSubItem(lItem[i], bitR);
					subKanalM[i] = new ListViewItem.ListViewSubItem(lItem[i], kanalM);
					subGenre[i] = new ListViewItem.ListViewSubItem(lItem[i], gen);

					// The add order must follow the column headers: Name, Größe, Dauer, Genre,
					// Titel, Interpret, Albumtitel, Jahr, Samplerate, Bitrate, Kanalmodus.
					lItem[i].SubItems.Add(subSize[i]);
					lItem[i].SubItems.Add(subDauer[i]);
					lItem[i].SubItems.Add(subGenre[i]);
					lItem[i].SubItems.Add(subTit[i]);
					lItem[i].SubItems.Add(subInt[i]);
					lItem[i].SubItems.Add(subAlbTit[i]);
					lItem[i].SubItems.Add(subJahr[i]);
					lItem[i].SubItems.Add(subSamR[i]);
					lItem[i].SubItems.Add(subBitR[i]);
					lItem[i].SubItems.Add(subKanalM[i]);
					
				}
				// Appended after any existing items, so the indices match AlPfade only while the
				// list starts empty, as it does after the first search.
				LvSuchErgebnis.Items.AddRange(lItem);
			}
		}

		private void BtnDelAll_Click(object sender, System.EventArgs e)
		{
			DialogResult r = MessageBox.Show("Sind Sie sicher, dass Sie alle angezeigten\ndoppelten Titel löschen möchten?","Achtung",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
			// Answering No leaves the database, the files and the list unchanged.
			if(r == DialogResult.Yes)
			{
				// All collected paths are processed, including rows already deleted through the
				// context menu. Their DELETE matches no row, and File.Delete does not throw for a
				// file that does not exist.
				for(int i=0; i<AlPfade.Count; i++)
				{
					string Pfad = AlPfade[i].ToString();
					string sqlDel = "DELETE FROM Titel WHERE Pfad=\""+Pfad.Replace("\"", "\"\"")+"\"";
					// The database row is removed before the file. If File.Delete throws, this
					// path's row is already gone, its file remains, and the later paths are not
					// processed.
					db.ExecuteNonQuery(sqlDel);
					// A read-only file makes File.Delete throw; a red row's file is gone already.
					if(File.Exists(Pfad))
						File.SetAttributes(Pfad,FileAttributes.Normal);
					File.Delete(Pfad);
				}
				// Closes the form with OK after all listed copies are removed from the database
				// and the disk.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Deletes the database row and the file behind each selected item, looking up the path by
		/// the item's index.
		/// </summary>
		private void MiLoeschen_Click(object sender, System.EventArgs e)
		{
			for(int i=0; i<this.LvSuchErgebnis.SelectedItems.Count; i++)
			{
				// The position in Items equals the position in AlPfade, because items are added in
				// the same order and never removed.
				int ind = LvSuchErgebnis.SelectedItems[i].Index;
				string Pfad = this.AlPfade[ind].ToString();
				string sqlDel = "DELETE FROM Titel WHERE Pfad=\""+Pfad.Replace("\"", "\"\"")+"\"";
				db.ExecuteNonQuery(sqlDel);
				// A read-only file makes File.Delete throw, so its attributes are reset first; a
				// selected red row's file is gone already.
				if(File.Exists(Pfad))
					File.SetAttributes(Pfad,FileAttributes.Normal);			
				File.Delete(Pfad);
				// Deleted items stay in the list so the indices still match AlPfade; the red
				// colour marks them, and LvSuchErgebnis_MouseUp opens no menu on them.
				this.LvSuchErgebnis.Items[ind].BackColor = Color.Red;
			}
		}

		/// <summary>
		/// Shows the context menu only for a right click while a list item has focus and that item
		/// is not yet red.
		/// </summary>
		private void LvSuchErgebnis_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			// The point is in the list view's client coordinates, as contextMenu1.Show expects for
			// that control.
			if(e.Button == MouseButtons.Right && this.LvSuchErgebnis.FocusedItem != null && this.LvSuchErgebnis.FocusedItem.BackColor != Color.Red)
				this.contextMenu1.Show(this.LvSuchErgebnis,p);
		}
	}
}
