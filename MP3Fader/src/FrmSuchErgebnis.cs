/*
 * Shows the result of a search over the Titel table and the CDTitel archive table and lets the
 * user act on the titles found. Load opens the database, runs the same exact/prefix/suffix match
 * against both tables, appends the archive rows to the Titel rows and fills the list view. The
 * context menu, double-click and drag handlers identify each title by the list item's text (the
 * Name column). They look up its path or row through the shared db connection, querying Titel
 * first and CDTitel second. They then hand the result to the parent main window, which owns the
 * left player's playlist, the burn folder and the name helpers. Every handler uses db, so none of
 * them works before Load has run.
 */
namespace MP3Fader
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Collections;
	using System.IO;
	using XmlManager;

	/// <summary>
	/// Formular auf dem die Suchergebnisse angezeigt werden
	/// </summary>
	public class FrmSuchErgebnis : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column name for the WHERE clause in Load. It is inserted into the SQL unquoted and also
		/// shown as is in the category label.
		/// </summary>
		private string ergebKat;
		/// <summary>
		/// Search term as typed. Load doubles its double quotes before placing it inside the "…"
		/// literals of the query.
		/// </summary>
		private string suchwort;
		/// <summary>
		/// Created in Load and reused by every query and update in the handlers below.
		/// </summary>
		private Datenbank db;
		/// <summary>
		/// Main window whose left-player playlist, burn folder and helper methods the menu actions
		/// call.
		/// </summary>
		private FrmMain parForm;
		private System.Data.DataSet dsMyTitel;
		/// <summary>
		/// Tag buffer for MiInterTitAusName, which sets the file path and all tag fields on it
		/// before each write.
		/// </summary>
		private id3lib.MP3 mp3;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblErgebnisKategorie;
		private System.Windows.Forms.ListView LvSuchErgebnis;
		private System.Windows.Forms.ColumnHeader ChName;
		private System.Windows.Forms.ColumnHeader ChSize;
		private System.Windows.Forms.ColumnHeader ChDauer;
		private System.Windows.Forms.ColumnHeader ChTitel;
		private System.Windows.Forms.ColumnHeader ChInterpret;
		private System.Windows.Forms.ColumnHeader CHAlbumtitel;
		private System.Windows.Forms.ColumnHeader ChJahr;
		private System.Windows.Forms.ColumnHeader ChSampleR;
		private System.Windows.Forms.ColumnHeader ChBitR;
		private System.Windows.Forms.ColumnHeader ChKanalModus;
		private System.Windows.Forms.Label LblSuchwort;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LblAnzahlGefunden;
		private System.Windows.Forms.Label LblNichtsGefunden;
		private System.Windows.Forms.ColumnHeader ChGenre;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.ContextMenu CmLvFiles;
		private System.Windows.Forms.MenuItem MiAbspielen;
		private System.Windows.Forms.MenuItem MiZuListeDazu;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem MiID3Info;
		private System.Windows.Forms.MenuItem MiInterTitAusName;
		private System.Windows.Forms.MenuItem MiInterTitEinstellungen;
		private System.Windows.Forms.MenuItem MiDateinameAusInterTitel;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem MiInBrennordner;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor mit dem die des Formular für die Suchergebnisse geöffnet wird
		/// </summary>
		/// <param name="ergKat">Kategorie in der gesucht wird</param>
		/// <param name="suwort">Suchwort das in ergKat gesucht wird</param>
		/// <param name="par">parent Form</param>
		/// <param name="dsTi">gefundene Titel</param>
		public FrmSuchErgebnis(string ergKat,string suwort,FrmMain par,System.Data.DataSet dsTi)
		{
			// Runs first so the labels and list view exist before Load writes into them.
			InitializeComponent();

			// Only stored here. The database work waits for the Load event, after the form is
			// created.
			this.ergebKat = ergKat;
			this.suchwort = suwort;
			this.parForm = par;
			this.dsMyTitel = dsTi;
		}
	
		protected override void Dispose( bool disposing )
		{
			// The designer container stays null in this form, so only the base class disposes
			// anything.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}	

		/// <summary>
		/// Initialisieren Sie hier die Elemente
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSuchErgebnis));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.LblErgebnisKategorie = new System.Windows.Forms.Label();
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
			this.LblSuchwort = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LblAnzahlGefunden = new System.Windows.Forms.Label();
			this.LblNichtsGefunden = new System.Windows.Forms.Label();
			this.BtnClose = new System.Windows.Forms.Button();
			this.CmLvFiles = new System.Windows.Forms.ContextMenu();
			this.MiAbspielen = new System.Windows.Forms.MenuItem();
			this.MiZuListeDazu = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.MiID3Info = new System.Windows.Forms.MenuItem();
			this.MiInterTitAusName = new System.Windows.Forms.MenuItem();
			this.MiInterTitEinstellungen = new System.Windows.Forms.MenuItem();
			this.MiDateinameAusInterTitel = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.MiInBrennordner = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(656, 40);
			this.panel1.TabIndex = 8;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Suchergebnisse";
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "Ergebnisse für";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblErgebnisKategorie.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblErgebnisKategorie.ForeColor = System.Drawing.Color.Crimson;
			this.LblErgebnisKategorie.Location = new System.Drawing.Point(104, 64);
			this.LblErgebnisKategorie.Name = "LblErgebnisKategorie";
			this.LblErgebnisKategorie.Size = new System.Drawing.Size(72, 16);
			this.LblErgebnisKategorie.TabIndex = 12;
			this.LblErgebnisKategorie.Text = "[ErgebKat]";
			this.LblErgebnisKategorie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LvSuchErgebnis.AllowDrop = true;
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
			this.LvSuchErgebnis.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LvSuchErgebnis.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LvSuchErgebnis.FullRowSelect = true;
			this.LvSuchErgebnis.GridLines = true;
			this.LvSuchErgebnis.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvSuchErgebnis.Location = new System.Drawing.Point(8, 96);
			this.LvSuchErgebnis.Name = "LvSuchErgebnis";
			this.LvSuchErgebnis.Size = new System.Drawing.Size(634, 328);
			this.LvSuchErgebnis.TabIndex = 13;
			this.LvSuchErgebnis.View = System.Windows.Forms.View.Details;
			this.LvSuchErgebnis.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LvSuchErgebnis_KeyDown);
			this.LvSuchErgebnis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvSuchErgebnis_MouseDown);
			this.LvSuchErgebnis.DoubleClick += new System.EventHandler(this.MiID3Info_Click);
			this.LvSuchErgebnis.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvSuchErgebnis_ItemDrag);
			this.ChName.Text = "Name";
			this.ChName.Width = 202;
			this.ChSize.Text = "Größe";
			this.ChSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChSize.Width = 90;
			this.ChDauer.Text = "Dauer";
			this.ChDauer.Width = 65;
			this.ChGenre.Text = "Genre";
			this.ChGenre.Width = 80;
			this.ChTitel.Text = "Titel";
			this.ChTitel.Width = 130;
			this.ChInterpret.Text = "Interpret";
			this.ChInterpret.Width = 130;
			this.CHAlbumtitel.Text = "Albumtitel";
			this.CHAlbumtitel.Width = 120;
			this.ChJahr.Text = "Jahr";
			this.ChJahr.Width = 45;
			this.ChSampleR.Text = "Samplerate";
			this.ChSampleR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChSampleR.Width = 67;
			this.ChBitR.Text = "Bitrate";
			this.ChBitR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChBitR.Width = 67;
			this.ChKanalModus.Text = "Kanalmodus";
			this.ChKanalModus.Width = 90;
			this.LblSuchwort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblSuchwort.ForeColor = System.Drawing.Color.Green;
			this.LblSuchwort.Location = new System.Drawing.Point(176, 64);
			this.LblSuchwort.Name = "LblSuchwort";
			this.LblSuchwort.Size = new System.Drawing.Size(376, 16);
			this.LblSuchwort.TabIndex = 14;
			this.LblSuchwort.Text = "[Suchwort]";
			this.LblSuchwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Gefundene Einträge: ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblAnzahlGefunden.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblAnzahlGefunden.ForeColor = System.Drawing.Color.DarkGreen;
			this.LblAnzahlGefunden.Location = new System.Drawing.Point(128, 80);
			this.LblAnzahlGefunden.Name = "LblAnzahlGefunden";
			this.LblAnzahlGefunden.Size = new System.Drawing.Size(32, 16);
			this.LblAnzahlGefunden.TabIndex = 16;
			this.LblAnzahlGefunden.Text = "0";
			this.LblAnzahlGefunden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblNichtsGefunden.BackColor = System.Drawing.Color.White;
			this.LblNichtsGefunden.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LblNichtsGefunden.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblNichtsGefunden.ForeColor = System.Drawing.Color.Red;
			this.LblNichtsGefunden.Location = new System.Drawing.Point(104, 128);
			this.LblNichtsGefunden.Name = "LblNichtsGefunden";
			this.LblNichtsGefunden.Size = new System.Drawing.Size(448, 40);
			this.LblNichtsGefunden.TabIndex = 17;
			this.LblNichtsGefunden.Text = "Leider nichts gefunden!";
			this.LblNichtsGefunden.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LblNichtsGefunden.Visible = false;
			this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnClose.BackColor = System.Drawing.SystemColors.Control;
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(584, 64);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(56, 24);
			this.BtnClose.TabIndex = 19;
			this.BtnClose.Text = "OK";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			this.CmLvFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.MiAbspielen,
																					  this.MiZuListeDazu,
																					  this.menuItem5,
																					  this.MiID3Info,
																					  this.MiInterTitAusName,
																					  this.MiInterTitEinstellungen,
																					  this.MiDateinameAusInterTitel,
																					  this.menuItem9,
																					  this.MiInBrennordner});
			this.MiAbspielen.Index = 0;
			this.MiAbspielen.Text = "In MPlayer abspielen";
			this.MiAbspielen.Click += new System.EventHandler(this.MiAbspielen_Click);
			this.MiZuListeDazu.Index = 1;
			this.MiZuListeDazu.Text = "Zu MPlayer Liste hinzufügen";
			this.MiZuListeDazu.Click += new System.EventHandler(this.MiZuListeDazu_Click);
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			this.MiID3Info.Index = 3;
			this.MiID3Info.Text = "ID3-Informationen";
			this.MiID3Info.Click += new System.EventHandler(this.MiID3Info_Click);
			this.MiInterTitAusName.Index = 4;
			this.MiInterTitAusName.Text = "Interpret/Titel aus Dateiname erkennen";
			this.MiInterTitAusName.Click += new System.EventHandler(this.MiInterTitAusName_Click);
			this.MiInterTitEinstellungen.Index = 5;
			this.MiInterTitEinstellungen.Text = "Interpret/Titel -Einstellungen";
			this.MiInterTitEinstellungen.Click += new System.EventHandler(this.MiInterTitEinstellungen_Click);
			this.MiDateinameAusInterTitel.Enabled = false;
			this.MiDateinameAusInterTitel.Index = 6;
			this.MiDateinameAusInterTitel.Text = "Dateiname aus Interpret/Titel erstellen";
			this.menuItem9.Index = 7;
			this.menuItem9.Text = "-";
			this.MiInBrennordner.Index = 8;
			this.MiInBrennordner.Text = "In Brennordner einfügen";
			this.MiInBrennordner.Click += new System.EventHandler(this.MiInBrennordner_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(650, 430);
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.LblNichtsGefunden);
			this.Controls.Add(this.LblAnzahlGefunden);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.LblSuchwort);
			this.Controls.Add(this.LvSuchErgebnis);
			this.Controls.Add(this.LblErgebnisKategorie);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmSuchErgebnis";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Suchergebnisse";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuchErgebnis_KeyDown);
			this.Load += new System.EventHandler(this.FrmSuchErgebnis_Load);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Methode die beim Laden den Suchergebnissen aufgerufen wird
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargument</param>
		private void FrmSuchErgebnis_Load(object sender, System.EventArgs e)
		{
			// The labels show the raw category and search term, not the escaped form.
			this.LblErgebnisKategorie.Text = this.ergebKat;
			this.LblSuchwort.Text = this.suchwort;
			//Datenbank soll geöffnet werden
			db = new Datenbank(Application.StartupPath + @"\" + "DBMP3.mdb");
			//Anführungszeichen im Suchwort maskieren
			string suchwortSql = suchwort == null ? null : suchwort.Replace("\"", "\"\"");
			// Each column value matches if it equals the term, starts with it or ends with it. For
			// the term Love, "Love", "Lovesong" and "True Love" match, but "I Love You" does not,
			// because the term is neither at its start nor at its end.
			string sqlString = "SELECT * FROM Titel WHERE " + ergebKat + "=" + "\"" + suchwortSql + "\" OR " + ergebKat + " LIKE " + "\"" + suchwortSql + "%\" OR " + ergebKat + " LIKE " + "\"%" + suchwortSql + "\"";
			//gefundene Titel sollen in DataSet gelegt werden
			System.Data.DataSet ds = new System.Data.DataSet();
			// The matches land in ds.Tables[0], whose schema the archive rows below are copied
			// into.
			db.ExecuteQuery(ref ds,sqlString);
			//Suche ins CD Archiv
			sqlString = "SELECT * FROM CDTitel WHERE " + ergebKat + "=" + "\"" + suchwortSql + "\" OR " + ergebKat + " LIKE " + "\"" + suchwortSql + "%\" OR " + ergebKat + " LIKE " + "\"%" + suchwortSql +"\"";
			// The second query is identical except for the table name, so both result sets use the
			// same criteria.
			System.Data.DataSet dsCDTi = new System.Data.DataSet();
			//Suche im Archiv ausführen
			db.ExecuteQuery(ref dsCDTi,sqlString);
			// Each archive row is copied into a new Titel-shaped row by column index 0 to 13. This
			// relies on both tables having at least 14 columns in the same order, and any further
			// CDTitel columns are dropped.
			for (int i=0; i<dsCDTi.Tables[0].Rows.Count; i++)
			{
				System.Data.DataRow dr = ds.Tables[0].NewRow();
				dr[0] = dsCDTi.Tables[0].Rows[i][0];
				dr[1] = dsCDTi.Tables[0].Rows[i][1];
				dr[2] = dsCDTi.Tables[0].Rows[i][2];
				dr[3] = dsCDTi.Tables[0].Rows[i][3];
				dr[4] = dsCDTi.Tables[0].Rows[i][4];
				dr[5] = dsCDTi.Tables[0].Rows[i][5];
				dr[6] = dsCDTi.Tables[0].Rows[i][6];
				dr[7] = dsCDTi.Tables[0].Rows[i][7];
				dr[8] = dsCDTi.Tables[0].Rows[i][8];
				dr[9] = dsCDTi.Tables[0].Rows[i][9];
				dr[10] = dsCDTi.Tables[0].Rows[i][10];
				dr[11] = dsCDTi.Tables[0].Rows[i][11];
				dr[12] = dsCDTi.Tables[0].Rows[i][12];
				dr[13] = dsCDTi.Tables[0].Rows[i][13];
				// Archive hits are appended after the Titel hits, so titles from Titel always come
				// first in the list.
				ds.Tables[0].Rows.Add(dr);
			}
			//ListeView füllen
			this.showErgeb(ds);
		}

		/// <summary>
		/// Methode mit der die Suchergebnisse dargestellt werden
		/// </summary>
		/// <param name="dsSuErgeb">Suchergebnisse</param>
		private void showErgeb(System.Data.DataSet dsSuErgeb)
		{
			// The count includes both local and archive rows, because Load has already merged them
			// into one table.
			int suErgebAnzahl = dsSuErgeb.Tables[0].Rows.Count;
			if (suErgebAnzahl > 0)
			{
				//Anzahl der Suchergebnisse
				this.LblAnzahlGefunden.Text = suErgebAnzahl.ToString();
				// The parallel arrays share the index x, so each slot x holds one result row and
				// its subitems.
				ListViewItem[] lItem = new ListViewItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subSize = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subAlbTit = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subGenre = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subTit = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subInt = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subJahr = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subSamR = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subBitR = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subKanalM = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				ListViewItem.ListViewSubItem[] subDauer = new ListViewItem.ListViewSubItem[suErgebAnzahl];
				for(int x = 0;x<suErgebAnzahl;x++)
				{
					// Row columns used: 0 name, 2 genre, 4 title, 5 artist, 6 album, 7 year, 8
					// sample rate, 9 bitrate, 10 channel mode, 11 duration, 13 size.
					string size = dsSuErgeb.Tables[0].Rows[x][13].ToString();
					string dauer = dsSuErgeb.Tables[0].Rows[x][11].ToString();
					string titel = dsSuErgeb.Tables[0].Rows[x][4].ToString();
					string interpret = dsSuErgeb.Tables[0].Rows[x][5].ToString();
					string albumT = dsSuErgeb.Tables[0].Rows[x][6].ToString();
					string jahr = dsSuErgeb.Tables[0].Rows[x][7].ToString();
					// Integer division drops the remainder, so 44100 becomes "44 kHz" and 22050
					// becomes "22 kHz". A DBNull value here makes Convert.ToInt32 throw.
					string sampleR = Convert.ToString(Convert.ToInt32(dsSuErgeb.Tables[0].Rows[x][8])/1000)+ " kHz";
					// The bitrate is appended unconverted, so 128 becomes "128 kBit/s" and a null
					// value leaves just " kBit/s".
					string bitR = dsSuErgeb.Tables[0].Rows[x][9] + " kBit/s";
					string kanalM = dsSuErgeb.Tables[0].Rows[x][10].ToString();
					string gen = dsSuErgeb.Tables[0].Rows[x][2].ToString();

					// Exactly these three values (empty, one space, three spaces) are replaced by
					// the placeholder. Other blank strings are shown unchanged.
					if(gen == "" || gen == " " || gen == "   ")
					{
						gen = "Ohne Genre";
					}
					// The item text is the Name column. Every handler later uses it as the key for
					// database lookups.
					lItem[x] = new ListViewItem(dsSuErgeb.Tables[0].Rows[x][0].ToString(),0);

					// Passing the owner item does not add the subitem. The Add calls below decide
					// the column each value appears in.
					subSize[x] = new ListViewItem.ListViewSubItem(lItem[x],size + " KB");
					subDauer[x] = new ListViewItem.ListViewSubItem(lItem[x],dauer);
					subTit[x] = new ListViewItem.ListViewSubItem(lItem[x],titel);
					subInt[x] = new ListViewItem.ListViewSubItem(lItem[x],interpret);
					subAlbTit[x] = new ListViewItem.ListViewSubItem(lItem[x],albumT);
					subJahr[x] = new ListViewItem.ListViewSubItem(lItem[x],jahr);
					subSamR[x] = new ListViewItem.ListViewSubItem(lItem[x],sampleR);
					subBitR[x] = new ListViewItem.ListViewSubItem(lItem[x],bitR);
					subKanalM[x] = new ListViewItem.ListViewSubItem(lItem[x],kanalM);
					subGenre[x] = new ListViewItem.ListViewSubItem(lItem[x],gen);
					// The Add order must follow the column header order set in
					// InitializeComponent: size, duration, genre, title, artist, album, year,
					// sample rate, bitrate, channel mode.
					lItem[x].SubItems.Add(subSize[x]);
					lItem[x].SubItems.Add(subDauer[x]);
					lItem[x].SubItems.Add(subGenre[x]);
					lItem[x].SubItems.Add(subTit[x]);
					lItem[x].SubItems.Add(subInt[x]);
					lItem[x].SubItems.Add(subAlbTit[x]);
					lItem[x].SubItems.Add(subJahr[x]);
					lItem[x].SubItems.Add(subSamR[x]);
					lItem[x].SubItems.Add(subBitR[x]);
					lItem[x].SubItems.Add(subKanalM[x]);
				}
				//Ergebnisse hinzufügen
				this.LvSuchErgebnis.Items.AddRange(lItem);
			}
			else
			{
				// With no rows the list stays empty, the count label keeps its initial "0" and the
				// red notice appears.
				this.LblNichtsGefunden.Visible = true;
			}
		}

		/// <summary>
		/// Anführungszeichen in einem SQL-Textwert maskieren
		/// </summary>
		/// <param name="wert">Textwert</param>
		/// <returns>maskierter Textwert</returns>
		private static string maskiereSql(string wert)
		{
			// Doubles every double quote so the value can sit inside a "…" SQL literal: Rock "n"
			// Roll becomes Rock ""n"" Roll. Null stays null, and concatenating null yields an
			// empty literal.
			return wert == null ? null : wert.Replace("\"", "\"\"");
		}
		
		/// <summary>
		/// Schließen der Suchergebnisse
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		#region Kontextmenü und Drag and Drop Ereignisse
		/// <summary>
		/// Starten der ContextMenu-Aktion wenn in der ListView die rechte Maustaste gedrückt wird
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void LvSuchErgebnis_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the right button opens the menu. The position is relative to the list view,
			// because the menu is shown on that control.
			if (e.Button ==MouseButtons.Right)
			{
				Point p = new Point(e.X,e.Y);
				this.CmLvFiles.Show(this.LvSuchErgebnis,p);
			}
		}
		
		/// <summary>
		/// Eintrag im linken Player spielen: die markierten Titel werden seine Playlist und der
		/// erste wird gespielt (wie beim Ziehen auf die leere Playlist)
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void MiAbspielen_Click(object sender, System.EventArgs e)
		{
			// Collects the playable paths of the selected items. Titles that cannot be found, or
			// whose CD the user declines to insert, return null and are skipped.
			ArrayList pfade = new ArrayList();
			for (int i = 0; i < this.LvSuchErgebnis.SelectedItems.Count; i++)
			{
				string pfad = this.holeSpielbarenPfad(this.LvSuchErgebnis.SelectedItems[i].Text);
				if (pfad != null)
					pfade.Add(pfad);
			}
			// If nothing is playable, the left player's playlist stays untouched.
			if (pfade.Count == 0) return;
			// The index is reset before the playlist is replaced, so play starts the left player
			// at the first collected path. The old playlist is discarded.
			this.parForm.currTitleIndexL = 0;
			this.parForm.TmrAnimateDisplayL.Start();
			this.parForm.fillPlayList((string[])pfade.ToArray(typeof(string)), FrmMain.CurrentPlayer.PlayerLeft);
			this.parForm.play(FrmMain.CurrentPlayer.PlayerLeft);
		}
		
		/// <summary>
		/// Zur Playlist hinzufügen
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void MiZuListeDazu_Click(object sender, System.EventArgs e)
		{
			this.addToPlaylist();
		}
		
		/// <summary>
		/// Hinzufügen zur Playlist des linken Players, doppelte Einträge werden nicht Übernommen
		/// </summary>
		private void addToPlaylist()
		{
			// Starts from a copy of the left playlist, so existing entries and their order are
			// kept.
			ArrayList liste = new ArrayList();
			if (this.parForm.playListL != null)
				liste.AddRange(this.parForm.playListL);
			// The old length is remembered to tell whether anything was added and whether the
			// playlist was empty.
			int alteAnzahl = liste.Count;
			// Paths are compared with ArrayList.Contains, which is an exact string match. A
			// playlist [a, b] plus a selection [b, c] becomes [a, b, c].
			for (int i = 0; i < this.LvSuchErgebnis.SelectedItems.Count; i++)
			{
				string pfad = this.holeSpielbarenPfad(this.LvSuchErgebnis.SelectedItems[i].Text);
				if (pfad != null && !liste.Contains(pfad))
					liste.Add(pfad);
			}
			// If nothing new was added, the parent is not refilled and the current title keeps
			// playing undisturbed.
			if (liste.Count == alteAnzahl) return;
			//leere Playlist beginnt beim ersten Titel, sonst bleibt der aktuelle Titel
			if (alteAnzahl == 0)
				this.parForm.currTitleIndexL = 0;
			// The whole merged list is handed over, replacing the parent's left playlist with its
			// extended copy.
			this.parForm.fillPlayList((string[])liste.ToArray(typeof(string)), FrmMain.CurrentPlayer.PlayerLeft);
			this.parForm.TmrAnimateDisplayL.Start();
		}

		/// <summary>
		/// Pfad eines Titels, zuerst in Titel, dann im CD-Archiv gesucht
		/// </summary>
		/// <param name="name">Name des Titels</param>
		/// <returns>Pfad</returns>
		private string holePfad(string name)
		{
			// The first matching Titel row wins. CDTitel is searched only when Titel has no row
			// with that name, and null means neither table has one.
			string pfad = this.holeWert("SELECT Pfad FROM Titel WHERE Name=@wert", name);
			if (pfad == null)
				pfad = this.holeWert("SELECT Pfad FROM CDTitel WHERE Name=@wert", name);
			return pfad;
		}

		/// <summary>
		/// Pfad eines Titels zum Abspielen; liegt er auf einer nicht eingelegten CD, wird wie beim
		/// Abspielen im Hauptfenster nach ihr gefragt
		/// </summary>
		/// <param name="name">Name des Titels</param>
		/// <returns>Pfad, null wenn der Titel nicht erreichbar ist</returns>
		private string holeSpielbarenPfad(string name)
		{
			// A path that exists on disk is returned at once. Null from holePfad passes straight
			// through.
			string pfad = this.holePfad(name);
			if (pfad == null || File.Exists(pfad))
				return pfad;
			// For a missing file, the archive is searched by path. A file absent from disk and not
			// recorded on any archived CD cannot be reached.
			string cdName = this.holeWert("SELECT CDName FROM CDTitel WHERE Pfad=@wert", pfad);
			if (cdName == null)
			{
				MessageBox.Show("Titel kann nicht gefunden werden. Evtl. wurde er\naußerhalb des Managers gelöscht oder umbenannt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			// Asks the user to insert the named CD. On OK the path is returned without checking
			// again that the file now exists.
			FrmCDHinweis fCDH = new FrmCDHinweis(cdName, this.parForm, pfad, this.parForm.getFilename(pfad));
			return fCDH.ShowDialog() == DialogResult.OK ? pfad : null;
		}

		/// <summary>
		/// Erster Wert einer Abfrage mit dem Parameter @wert
		/// </summary>
		/// <param name="sql">Abfrage</param>
		/// <param name="wert">Wert für @wert</param>
		/// <returns>Wert, null wenn keine Zeile gefunden wird</returns>
		private string holeWert(string sql, string wert)
		{
			// ExecuteQuery is called with a named parameter, so the value needs no quote escaping,
			// unlike the concatenated queries elsewhere.
			System.Data.DataSet ds = new System.Data.DataSet();
			// A positive return means at least one row. Only the first column of the first row is
			// used, and a DBNull value gives an empty string rather than null.
			if (this.db.ExecuteQuery(ref ds, sql, "@wert", wert) > 0)
				return ds.Tables[0].Rows[0][0].ToString();
			return null;
		}
		
		/// <summary>
		/// Experimentell
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargument</param>
		private void FrmSuchErgebnis_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter anywhere on the form closes the result window, like the OK button.
			if (e.KeyCode == Keys.Enter)
			{
				this.Close();
			}
		}
		
		/// <summary>
		/// Experimentell
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void LvSuchErgebnis_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The list view needs its own handler because the form's KeyPreview is not set. Keys
			// typed while the list view has focus do not reach the form's KeyDown.
			if (e.KeyCode == Keys.Enter)
			{
				this.Close();
			}
		}
		
		/// <summary>
		/// Ansicht und Bearbeiten von ID3-Daten
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void MiID3Info_Click(object sender, System.EventArgs e)
		{
			//ohne Eintrag (z. B. nichts gefunden) gibt es nichts anzuzeigen
			if (LvSuchErgebnis.FocusedItem == null) return;
			// The selection count decides whether a dialog opens, but the title shown is always
			// the focused item.
			int selCount = this.LvSuchErgebnis.SelectedItems.Count;
			//Abfrage ob Titel gefunden wird
			string strCount = "SELECT COUNT(*) FROM Titel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.FocusedItem.Text) + "\"";
			System.Data.DataSet dsCount = new System.Data.DataSet();
			//Abfrage ausführen
			db.ExecuteQuery(ref dsCount,strCount);
			// A count above zero means the focused title is in Titel and opens FrmID3. Otherwise
			// it is treated as an archive title and opens FrmCDID3.
			int entrys = Convert.ToInt32(dsCount.Tables[0].Rows[0][0]);
			//Wenn Titel in Datenbank öffne ID3-Formular
			if (entrys > 0)
			{
				if (selCount == 1)
				{
					FrmID3 fId3 = new FrmID3(this.parForm);
					fId3.setData(LvSuchErgebnis.FocusedItem.Text);
					fId3.ShowDialog();
					// The parent reloads after the dialog closes so that edits made in FrmID3 show
					// up in the main window.
					parForm.loadWithoutFileAccess();

				}
				else
				{
					MessageBox.Show("In den Suchergebnissen kann immer nur ein\neinzelner Titel bearbeitet werden.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			//Titel nicht im Archiv anzeigen
			else
			{
				if (selCount == 1)
				{
					FrmCDID3 fCDId3 = new FrmCDID3(this.parForm,LvSuchErgebnis.FocusedItem.Text);
					fCDId3.ShowDialog();

				}
				else
				{
					MessageBox.Show("Die Dateiinformationen können gleichzeitig von mehreren Titeln\naus dem CD-Archiv leider nicht angezeigt werden.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}
		

		/// <summary>
		/// Erkennung der Tracks über den Dateinamen
		/// </summary>
		/// <param name="sender">sender Object</param>
		/// <param name="e">Funktionsargument</param>
		private void MiInterTitAusName_Click(object sender, System.EventArgs e)
		{
			System.GC.Collect();
			// The rest uses the focused item, so without one there is nothing to recognise.
			if (LvSuchErgebnis.FocusedItem == null) return;
			try
			{
				string strCount = "SELECT COUNT(*) FROM Titel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.FocusedItem.Text) + "\"";
				System.Data.DataSet dscount = new System.Data.DataSet();
				db.ExecuteQuery(ref dscount,strCount);
				// Only titles in Titel can be changed. A zero count falls through to the archive
				// notice below.
				int entrys = Convert.ToInt32(dscount.Tables[0].Rows[0][0]);
				//Wenn Eintragt im Archiv wird fortgefahren
				if (entrys > 0)
				{
					string pfad = null;
					int countSel = this.LvSuchErgebnis.SelectedItems.Count;
					// Only a single selected title is processed, so the loop below runs exactly
					// once.
					if (countSel == 1)
					{
						// Red marks items this window has already processed. Running recognition
						// on one of them again does nothing, silently.
						if(LvSuchErgebnis.FocusedItem.BackColor != Color.Red)
						{
							//XML-Datei der Einstellungen holen
							XmlSettings xml = new XmlSettings(@"Einstellungen.xml");
							//Wert abfragen
							string trennZeichen = xml.getElementValue("Startverhalten/Trennzeichen");
							//for-Schleife die die Anzahl der Tracks durchgeht und die Interpreten erkennt
							for(int n = 0;n<countSel;n++)
							{
								string interpret = null;
								string titel = null;
								string fileName = this.LvSuchErgebnis.SelectedItems[n].Text;
								// The separator splits the file name. For "Abba - Waterloo.mp3"
								// with separator "-", trennPos is 5, giving artist "Abba " and
								// title " Waterloo" before cleanName.
								int trennPos = fileName.IndexOf(trennZeichen);
								int extStart = fileName.LastIndexOf('.');
								char[] cFiN = fileName.ToCharArray();
								// A separator that is missing (-1) or at position 0 or 1 aborts
								// the run, so an artist always has at least two characters before
								// it.
								if(trennPos <=1)
								{
									MessageBox.Show("Das Trennzeichen \""+ trennZeichen+ "\" ist in einem der markierten Dateinamen nicht vorhanden!\nDie Aktion wurde abgebrochen!","Achtung",MessageBoxButtons.OK,MessageBoxIcon.Information);
									parForm.loadWithoutFileAccess();
									return;
								}
								// Builds the artist from the characters before the separator. The
								// title loop takes those after it, up to the last dot.
								for (int i = 0;i<trennPos;i++)
								{
									interpret = interpret + cFiN[i].ToString();
								}
								interpret = parForm.cleanName(interpret);
								for (int e1 = trennPos+1;e1<extStart;e1++)
								{
									titel = titel + cFiN[e1].ToString();
								}
								titel = parForm.cleanName(titel);

								//Interpreten in Datenbank schreiben
								if(interpret.Length >1)
								{
									// The artist is written only if it has more than one character
									// after cleaning, and the same length rule applies to the
									// title.
									string sqlStr = "UPDATE Titel SET Interpret=" + "\"" + maskiereSql(interpret) + "\"" + " WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) + "\"";
									db.ExecuteNonQuery(sqlStr);

									System.Data.DataSet dsHInt = new System.Data.DataSet();
									string sHaqInt = "SELECT * FROM Titel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) +"\"";
									db.ExecuteQuery(ref dsHInt,sHaqInt);
									// Column 1 of the Titel row is the file path. It is read back
									// from the database rather than taken from the list item.
									pfad = dsHInt.Tables[0].Rows[0][1].ToString();
									//Schreibschutz der Datei aufheben
									File.SetAttributes(pfad,FileAttributes.Normal);

									//Setzen der ID3-Daten
									this.mp3.fileComplete = pfad;
									// The other tag fields come from the stored row, so the tag
									// write changes only the artist and keeps the rest.
									this.mp3.id3Artist = interpret;
									this.mp3.id3Title = dsHInt.Tables[0].Rows[0][4].ToString();
									// The genre name is mapped to a number by the parent.
									// Convert.ToByte throws for values outside 0 to 255, which the
									// catch below reports.
									this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(dsHInt.Tables[0].Rows[0][2].ToString()));
									this.mp3.id3Album = dsHInt.Tables[0].Rows[0][6].ToString();
									this.mp3.id3Year = dsHInt.Tables[0].Rows[0][7].ToString();
									this.mp3.id3Comment = dsHInt.Tables[0].Rows[0][12].ToString();
									//ID3 Tag in Mp3-Datei schreiben
									id3lib.FileCommands.updateMP3Tag(ref this.mp3);
								}
								//Titelnamen in Datenbank schreiben
								if (titel.Length > 1)
								{
									// The title update runs after the artist update. The row
									// re-read below therefore already holds the new artist in
									// column 5, and the second tag write keeps both changes.
									string sqlStrTit = "UPDATE Titel SET Titel=" + "\"" + maskiereSql(titel) + "\"" + " WHERE Name=" + "\""  + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) + "\"";
									db.ExecuteNonQuery(sqlStrTit);
									//Daten aus Datenbank holen
									System.Data.DataSet dsHTit = new System.Data.DataSet();
									string sHaqTit = "SELECT * FROM Titel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) +"\"";
									db.ExecuteQuery(ref dsHTit,sHaqTit);
									//Pfad holen, auch wenn der Interpret oben übersprungen wurde
									pfad = dsHTit.Tables[0].Rows[0][1].ToString();
									// Clears the read-only attribute so the tag write does not
									// fail on a write-protected file.
									File.SetAttributes(pfad,FileAttributes.Normal);
									//Daten in MP3 übernehmen
									this.mp3.fileComplete = pfad;
									this.mp3.id3Title = titel;
									this.mp3.id3Artist = dsHTit.Tables[0].Rows[0][5].ToString();
									this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(dsHTit.Tables[0].Rows[0][2].ToString()));
									this.mp3.id3Album = dsHTit.Tables[0].Rows[0][6].ToString();
									this.mp3.id3Year = dsHTit.Tables[0].Rows[0][7].ToString();
									this.mp3.id3Comment = dsHTit.Tables[0].Rows[0][12].ToString();
									//ID3Tag in MP3-Datei schreiben
									id3lib.FileCommands.updateMP3Tag(ref this.mp3);
								}
							}
							// The parent reloads once after all writes, then each processed item
							// is coloured red to block a repeat run.
							parForm.loadWithoutFileAccess();
							for (int sgn = 0;sgn < this.LvSuchErgebnis.SelectedItems.Count;sgn++)
							{
								int idx = this.LvSuchErgebnis.SelectedItems[sgn].Index;
								LvSuchErgebnis.Items[idx].BackColor = Color.Red;
							}
							//Focus auf Formulars Suchergebnisse wechseln
							this.Focus();
						}
					}
					//Funktion lässt nur einen Titel zu
					else
					{
						// More than one selected title is refused as a whole, and nothing is
						// changed.
						MessageBox.Show("Die Interpret-/Titelerkennung ist in den Suchergebnissen\nfür mehrere Titel gleichzeitig nicht verfügbar.","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}	
				//Dateiinformationen aus Archiv dürfen nicht verändert werden
				else
				{
					// Archive titles keep their data, because only Titel rows and files on disk
					// are updated here.
					MessageBox.Show("Dateiinformationen können von Titeln\naus dem CD-Archiv leider nicht geändert werden!","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception er)
			{
				// Any exception in the block lands here. Database updates already made before the
				// failure stay in place.
				MessageBox.Show("Die Interepreten/Titel -Erkennung könnte nicht richtig durchgeführt werden aus folgendem Grund" + "\n\n" + er.Message,"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Einstellungen vorzunehmen die Interpret und Titel übernommen werden sollen
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargument</param>
		private void MiInterTitEinstellungen_Click(object sender, System.EventArgs e)
		{
			// Opens the separator and recognition settings modally. The recognition run reads the
			// separator from Einstellungen.xml each time it runs.
			FrmErkennungsoptionen faOpt = new FrmErkennungsoptionen();
			faOpt.ShowDialog();
		}
		
		/// <summary>
		/// Daten in den Brennordner kopieren
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void MiInBrennordner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without a burn folder, nothing is copied and only the notice is shown.
				if (this.parForm.brennordner != null && this.parForm.brennordner.Length >0)
				{
					for(int n=0;n<this.LvSuchErgebnis.SelectedItems.Count;n++)
					{
						System.Data.DataSet dsHaP = new System.Data.DataSet();
						// Titel is searched first. Only when it has no row with that name is the
						// archive consulted.
						string sHaP = "SELECT Pfad FROM Titel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) +"\"";
						db.ExecuteQuery(ref dsHaP,sHaP);
						if(dsHaP.Tables[0].Rows.Count>0) //Falls in Datenbank gefunden
						{
							string pathSource = dsHaP.Tables[0].Rows[0][0].ToString();
							string fileName = parForm.getFilename(pathSource);
							// File.Copy does not overwrite, so a file of the same name already in
							// the burn folder throws. The catch then reports it and the remaining
							// selected items are skipped.
							File.Copy(pathSource,this.parForm.brennordner + @"\" + fileName);
						}
						else //Falls im Archiv
						{
							System.Data.DataSet dsPA = new System.Data.DataSet();
							string sPA = "SELECT Pfad FROM CDTitel WHERE Name=" + "\"" + maskiereSql(LvSuchErgebnis.SelectedItems[n].Text) +"\"";
							db.ExecuteQuery(ref dsPA,sPA);
							// Assumes the name exists in CDTitel. If no row is found, Rows[0]
							// throws and the catch reports it.
							string pathPart = dsPA.Tables[0].Rows[0][0].ToString();
							// An archive title whose file is still present on disk is copied
							// directly, without asking for the CD.
							if(File.Exists(pathPart)) //Prüfen ob Datei vorhanden ist
							{
								string fileName = parForm.getFilename(pathPart);
								File.Copy(pathPart,this.parForm.brennordner + @"\" + fileName);
							}
							else //Liegt im Archiv, da Datei nicht vorhanden ist
							{
								System.Data.DataSet dsCDN = new System.Data.DataSet();
								//Name des archivierten-Datenträgers erhalten
								string sCDN = "SELECT CDName FROM CDTitel WHERE Pfad=" + "\"" + maskiereSql(pathPart) + "\"";
								// Looks up which archived disc holds the missing file, so the user
								// can be told which CD to insert.
								db.ExecuteQuery(ref dsCDN,sCDN);
								string CDN = dsCDN.Tables[0].Rows[0][0].ToString();
								string tName = this.LvSuchErgebnis.SelectedItems[n].Text;
								// This overload of FrmCDHinweis receives the title name and the
								// burn folder rather than a path.
								FrmCDHinweis fCDH = new FrmCDHinweis(CDN,tName,this.parForm.brennordner);
								fCDH.ShowDialog();
							}
						}
					}
				}
				else
				{
					MessageBox.Show("Es wurde kein Brennordner festgelegt!","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Achtung",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Drag'n'Drop von ListView-Einträgen
		/// </summary>
		/// <param name="sender">sender Objekt</param>
		/// <param name="e">Funktionsargumente</param>
		private void LvSuchErgebnis_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Drags all selected items, not only the one under the mouse. The data object is a
			// ListViewItem array, which the drop target must accept by that type.
			ListViewItem[] lvItem = new ListViewItem[LvSuchErgebnis.SelectedItems.Count];
			LvSuchErgebnis.SelectedItems.CopyTo(lvItem,0);
			LvSuchErgebnis.DoDragDrop(lvItem,DragDropEffects.Move);
		}
		#endregion

	}
}
