/*
 * Shows one MP3 file's tag and audio data from the Titel table of DBMP3.mdb, and saves edits both
 * to the file's tag and to the database row. The caller builds the dialog with the main form and
 * then calls setData with one file's Name, or prepareForMehrere with several Names. The
 * TextChanged handlers set aenderungen. BtnOk (after a Yes) or BtnUebernehmen then copies the box
 * values into the shared string fields, fills mp3 and calls FileCommands.updateMP3Tag, and writes
 * an UPDATE through db. The recognition picture box splits the main list's selected file names at
 * a separator read from Einstellungen.xml and writes artist and title the same way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using id3lib;

namespace MP3Fader
{
	/// <summary>
	/// Dialog that shows the tag data of one file (setData) or edits several at once
	/// (prepareForMehrere). Changes go to the Titel table and to the files' tags.
	/// </summary>
	public class FrmID3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values of the file being shown. In multi mode they hold what is written for the current
		/// file of the loop.
		/// </summary>
		private string dauer,titel,interpret,albumtitel,jahr,sampleR,bitR,kanalModus,name,ort,checkTitel,checkInterpret,genre,kommentar;
		private int row;
		/// <summary>
		/// Points at DBMP3.mdb beside the executable. It is created in setData when still null, and
		/// FrmID3_Load replaces it each time the form loads.
		/// </summary>
		private Datenbank db;
		/// <summary>
		/// Reads the tag of the file set through FileName. setData takes the genre and comment from
		/// it, and the single-file save makes a new one so the comment is read again after the tag
		/// was written.
		/// </summary>
		private MpegAudioFile mp3Info = new MpegAudioFile();
		/// <summary>
		/// Carries the target path (fileComplete) and all tag values into
		/// FileCommands.updateMP3Tag. Every write path sets all of these fields before each call,
		/// so no value from an earlier write leaks into the next file.
		/// </summary>
		private id3lib.MP3 mp3;
		/// <summary>
		/// Set by every edit handler, cleared after a save and in FrmID3_Load.
		/// </summary>
		private bool aenderungen = false;
		/// <summary>
		/// Name values of the files edited together. Only the multi-file branches of the two save
		/// handlers read it.
		/// </summary>
		private string[] titelListe;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BtnOk;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TbName;
		private System.Windows.Forms.TextBox TbOrt;
		private System.Windows.Forms.Button BtnUebernehmen;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label LblInterpret;
		private System.Windows.Forms.Label LblTitel;
		private System.Windows.Forms.Label LblAlbum;
		public System.Windows.Forms.TextBox TbInterpret;
		public System.Windows.Forms.TextBox TbTitel;
		public System.Windows.Forms.TextBox TbAlbumtitel;
		private System.Windows.Forms.Label LblJahr;
		public System.Windows.Forms.TextBox TbJahr;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.TextBox TbKommentar;
		public System.Windows.Forms.ComboBox CbGenre;
		private System.Windows.Forms.TextBox TbKanalmodus;
		private System.Windows.Forms.TextBox TbDauer;
		private System.Windows.Forms.TextBox TbBitrate;
		private System.Windows.Forms.TextBox TbSamplerate;
		private System.Windows.Forms.PictureBox PbIntTitErkennung;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox PbErkennungOptionen;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Supplies currNode, TvFolders, LvFiles, cleanName, getGenreNumber and
        /// loadWithoutFileAccess to the recognition handler.
        /// </summary>
        FrmMain parForm = null;
        /// <summary>
        /// Chooses between the single-file and the multi-file branch in both save handlers. Only
        /// prepareForMehrere sets it, and nothing in this class sets it back to false.
        /// </summary>
        bool mehrereTitel = false;
		/// <summary>
		/// frmPar supplies the focused and selected files from its list and reloads that list. It
		/// must not be null when saving or recognizing.
		/// </summary>
		public FrmID3(FrmMain frmPar)
		{
			// Creates the controls and wires the handlers first, so the TextChanged handlers
			// already react when setData fills the boxes.
			InitializeComponent();
            parForm = frmPar;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1. It is disposed only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmID3));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TbOrt = new System.Windows.Forms.TextBox();
			this.TbName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnAbbrechen = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.PbErkennungOptionen = new System.Windows.Forms.PictureBox();
			this.PbIntTitErkennung = new System.Windows.Forms.PictureBox();
			this.CbGenre = new System.Windows.Forms.ComboBox();
			this.TbKommentar = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LblInterpret = new System.Windows.Forms.Label();
			this.LblAlbum = new System.Windows.Forms.Label();
			this.LblJahr = new System.Windows.Forms.Label();
			this.TbInterpret = new System.Windows.Forms.TextBox();
			this.TbJahr = new System.Windows.Forms.TextBox();
			this.TbAlbumtitel = new System.Windows.Forms.TextBox();
			this.TbTitel = new System.Windows.Forms.TextBox();
			this.LblTitel = new System.Windows.Forms.Label();
			this.BtnUebernehmen = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.TbSamplerate = new System.Windows.Forms.TextBox();
			this.TbKanalmodus = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.TbDauer = new System.Windows.Forms.TextBox();
			this.TbBitrate = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.TbOrt);
			this.groupBox1.Controls.Add(this.TbName);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(360, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 80);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Datei-Info";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "Ort:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbOrt
			// 
			this.TbOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbOrt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbOrt.Location = new System.Drawing.Point(80, 48);
			this.TbOrt.Name = "TbOrt";
			this.TbOrt.ReadOnly = true;
			this.TbOrt.Size = new System.Drawing.Size(240, 21);
			this.TbOrt.TabIndex = 8;
			this.TbOrt.Text = "";
			// 
			// TbName
			// 
			this.TbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbName.Location = new System.Drawing.Point(80, 24);
			this.TbName.Name = "TbName";
			this.TbName.ReadOnly = true;
			this.TbName.Size = new System.Drawing.Size(240, 21);
			this.TbName.TabIndex = 7;
			this.TbName.Text = "";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BtnOk
			// 
			this.BtnOk.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOk.ForeColor = System.Drawing.Color.Black;
			this.BtnOk.Location = new System.Drawing.Point(432, 296);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(72, 23);
			this.BtnOk.TabIndex = 9;
			this.BtnOk.Text = "OK";
			this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.ForeColor = System.Drawing.Color.Black;
			this.BtnAbbrechen.Location = new System.Drawing.Point(512, 296);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(88, 23);
			this.BtnAbbrechen.TabIndex = 8;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(714, 40);
			this.panel1.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "ID3-Informationen";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.PbErkennungOptionen);
			this.groupBox2.Controls.Add(this.PbIntTitErkennung);
			this.groupBox2.Controls.Add(this.CbGenre);
			this.groupBox2.Controls.Add(this.TbKommentar);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.LblInterpret);
			this.groupBox2.Controls.Add(this.LblAlbum);
			this.groupBox2.Controls.Add(this.LblJahr);
			this.groupBox2.Controls.Add(this.TbInterpret);
			this.groupBox2.Controls.Add(this.TbJahr);
			this.groupBox2.Controls.Add(this.TbAlbumtitel);
			this.groupBox2.Controls.Add(this.TbTitel);
			this.groupBox2.Controls.Add(this.LblTitel);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 64);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 256);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "ID3-Info";
			// 
			// PbErkennungOptionen
			// 
			this.PbErkennungOptionen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbErkennungOptionen.Image = ((System.Drawing.Image)(resources.GetObject("PbErkennungOptionen.Image")));
			this.PbErkennungOptionen.Location = new System.Drawing.Point(316, 36);
			this.PbErkennungOptionen.Name = "PbErkennungOptionen";
			this.PbErkennungOptionen.Size = new System.Drawing.Size(26, 22);
			this.PbErkennungOptionen.TabIndex = 16;
			this.PbErkennungOptionen.TabStop = false;
			this.toolTip1.SetToolTip(this.PbErkennungOptionen, "Zu den Erkennungseinstellungen");
			this.PbErkennungOptionen.Click += new System.EventHandler(this.PbErkennungOptionen_Click);
			// 
			// PbIntTitErkennung
			// 
			this.PbIntTitErkennung.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PbIntTitErkennung.Image = ((System.Drawing.Image)(resources.GetObject("PbIntTitErkennung.Image")));
			this.PbIntTitErkennung.Location = new System.Drawing.Point(290, 24);
			this.PbIntTitErkennung.Name = "PbIntTitErkennung";
			this.PbIntTitErkennung.Size = new System.Drawing.Size(26, 44);
			this.PbIntTitErkennung.TabIndex = 15;
			this.PbIntTitErkennung.TabStop = false;
			this.toolTip1.SetToolTip(this.PbIntTitErkennung, "Interpret und Titel automatisch aus Dateiname erkennen");
			this.PbIntTitErkennung.Click += new System.EventHandler(this.PbIntTitErkennung_Click);
			// 
			// CbGenre
			// 
			this.CbGenre.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CbGenre.Location = new System.Drawing.Point(80, 120);
			this.CbGenre.Name = "CbGenre";
			this.CbGenre.Size = new System.Drawing.Size(240, 21);
			this.CbGenre.TabIndex = 5;
			this.CbGenre.TextChanged += new System.EventHandler(this.CbGenre_TextChanged);
			this.CbGenre.SelectedIndexChanged += new System.EventHandler(this.CbGenre_SelectedIndexChanged);
			// 
			// TbKommentar
			// 
			this.TbKommentar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbKommentar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbKommentar.Location = new System.Drawing.Point(80, 144);
			this.TbKommentar.MaxLength = 28;
			this.TbKommentar.Multiline = true;
			this.TbKommentar.Name = "TbKommentar";
			this.TbKommentar.Size = new System.Drawing.Size(240, 96);
			this.TbKommentar.TabIndex = 6;
			this.TbKommentar.Text = "";
			this.TbKommentar.TextChanged += new System.EventHandler(this.TbKommentar_TextChanged);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 14;
			this.label6.Text = "Kommentar:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(16, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Genre:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblInterpret
			// 
			this.LblInterpret.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblInterpret.Location = new System.Drawing.Point(16, 24);
			this.LblInterpret.Name = "LblInterpret";
			this.LblInterpret.Size = new System.Drawing.Size(64, 16);
			this.LblInterpret.TabIndex = 10;
			this.LblInterpret.Text = "Interpret:";
			this.LblInterpret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblAlbum
			// 
			this.LblAlbum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblAlbum.Location = new System.Drawing.Point(16, 72);
			this.LblAlbum.Name = "LblAlbum";
			this.LblAlbum.Size = new System.Drawing.Size(64, 16);
			this.LblAlbum.TabIndex = 9;
			this.LblAlbum.Text = "Albumtitel:";
			this.LblAlbum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblJahr
			// 
			this.LblJahr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblJahr.Location = new System.Drawing.Point(16, 96);
			this.LblJahr.Name = "LblJahr";
			this.LblJahr.Size = new System.Drawing.Size(64, 16);
			this.LblJahr.TabIndex = 8;
			this.LblJahr.Text = "Jahr:";
			this.LblJahr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbInterpret
			// 
			this.TbInterpret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbInterpret.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbInterpret.Location = new System.Drawing.Point(80, 24);
			this.TbInterpret.Name = "TbInterpret";
			this.TbInterpret.Size = new System.Drawing.Size(208, 21);
			this.TbInterpret.TabIndex = 1;
			this.TbInterpret.Text = "";
			this.TbInterpret.TextChanged += new System.EventHandler(this.TbInterpret_TextChanged);
			// 
			// TbJahr
			// 
			this.TbJahr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbJahr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbJahr.Location = new System.Drawing.Point(80, 96);
			this.TbJahr.Name = "TbJahr";
			this.TbJahr.Size = new System.Drawing.Size(240, 21);
			this.TbJahr.TabIndex = 4;
			this.TbJahr.Text = "";
			this.TbJahr.TextChanged += new System.EventHandler(this.TbJahr_TextChanged);
			// 
			// TbAlbumtitel
			// 
			this.TbAlbumtitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbAlbumtitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbAlbumtitel.Location = new System.Drawing.Point(80, 72);
			this.TbAlbumtitel.Name = "TbAlbumtitel";
			this.TbAlbumtitel.Size = new System.Drawing.Size(240, 21);
			this.TbAlbumtitel.TabIndex = 3;
			this.TbAlbumtitel.Text = "";
			this.TbAlbumtitel.TextChanged += new System.EventHandler(this.TbAlbumtitel_TextChanged);
			// 
			// TbTitel
			// 
			this.TbTitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbTitel.Location = new System.Drawing.Point(80, 48);
			this.TbTitel.Name = "TbTitel";
			this.TbTitel.Size = new System.Drawing.Size(208, 21);
			this.TbTitel.TabIndex = 2;
			this.TbTitel.Text = "";
			this.TbTitel.TextChanged += new System.EventHandler(this.TbTitel_TextChanged);
			// 
			// LblTitel
			// 
			this.LblTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblTitel.Location = new System.Drawing.Point(16, 48);
			this.LblTitel.Name = "LblTitel";
			this.LblTitel.Size = new System.Drawing.Size(64, 16);
			this.LblTitel.TabIndex = 7;
			this.LblTitel.Text = "Titel:";
			this.LblTitel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BtnUebernehmen
			// 
			this.BtnUebernehmen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnUebernehmen.Enabled = false;
			this.BtnUebernehmen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnUebernehmen.ForeColor = System.Drawing.Color.Black;
			this.BtnUebernehmen.Location = new System.Drawing.Point(608, 296);
			this.BtnUebernehmen.Name = "BtnUebernehmen";
			this.BtnUebernehmen.Size = new System.Drawing.Size(96, 23);
			this.BtnUebernehmen.TabIndex = 12;
			this.BtnUebernehmen.Text = "Übernehmen";
			this.BtnUebernehmen.Click += new System.EventHandler(this.BtnUebernehmen_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.TbSamplerate);
			this.groupBox3.Controls.Add(this.TbKanalmodus);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.TbDauer);
			this.groupBox3.Controls.Add(this.TbBitrate);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(360, 152);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(344, 128);
			this.groupBox3.TabIndex = 13;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Audio-Info:";
			// 
			// TbSamplerate
			// 
			this.TbSamplerate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbSamplerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbSamplerate.Location = new System.Drawing.Point(88, 72);
			this.TbSamplerate.Name = "TbSamplerate";
			this.TbSamplerate.ReadOnly = true;
			this.TbSamplerate.Size = new System.Drawing.Size(232, 20);
			this.TbSamplerate.TabIndex = 11;
			this.TbSamplerate.Text = "";
			// 
			// TbKanalmodus
			// 
			this.TbKanalmodus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbKanalmodus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbKanalmodus.Location = new System.Drawing.Point(88, 48);
			this.TbKanalmodus.Name = "TbKanalmodus";
			this.TbKanalmodus.ReadOnly = true;
			this.TbKanalmodus.Size = new System.Drawing.Size(232, 20);
			this.TbKanalmodus.TabIndex = 10;
			this.TbKanalmodus.Text = "";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(16, 52);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 26;
			this.label8.Text = "Kanalmodus:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(16, 76);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 25;
			this.label9.Text = "Samplerate:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(16, 100);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 16);
			this.label10.TabIndex = 24;
			this.label10.Text = "Bitrate:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(16, 28);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "Dauer:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbDauer
			// 
			this.TbDauer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbDauer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbDauer.Location = new System.Drawing.Point(88, 24);
			this.TbDauer.Name = "TbDauer";
			this.TbDauer.ReadOnly = true;
			this.TbDauer.Size = new System.Drawing.Size(232, 20);
			this.TbDauer.TabIndex = 9;
			this.TbDauer.Text = "";
			// 
			// TbBitrate
			// 
			this.TbBitrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbBitrate.Location = new System.Drawing.Point(88, 96);
			this.TbBitrate.Name = "TbBitrate";
			this.TbBitrate.ReadOnly = true;
			this.TbBitrate.Size = new System.Drawing.Size(232, 20);
			this.TbBitrate.TabIndex = 12;
			this.TbBitrate.Text = "";
			// 
			// FrmID3
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(714, 328);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.BtnUebernehmen);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmID3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ID3 - Informationen";
			this.Load += new System.EventHandler(this.FrmID3_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Looks the file up by Name only. If several rows share that name, Rows[0] is whichever
		/// row the query returns first.
		/// </summary>
		public void setData(string focusedItemText)
		{
            // If setData runs before the form is loaded, db is still null here. FrmID3_Load later
            // replaces it with a new instance.
            if (db == null) db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
			DataSet ds = new DataSet();
			//ResultSet
			string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(focusedItemText) + "\"";
            // ExecuteQuery fills ds through the ref parameter, and the result table is Tables[0].
            db.ExecuteQuery(ref ds, sql);
			
			// Columns are read by position, so this depends on the column order of the Titel
			// table: 0 Name, 1 Pfad, 2 Genre, 4 Titel, 5 Interpret, 6 Albumtitel, 7 Jahr, 8 sample
			// rate, 9 bit rate, 10 channel mode, 11 duration, 12 Kommentar. Rows[0] throws when no
			// row has this name.
			dauer = ds.Tables[0].Rows[0][11].ToString();
			titel = ds.Tables[0].Rows[0][4].ToString();
			checkTitel = titel;
			interpret = ds.Tables[0].Rows[0][5].ToString();
			checkInterpret = interpret;
			albumtitel = ds.Tables[0].Rows[0][6].ToString();
			jahr = ds.Tables[0].Rows[0][7].ToString();
			// Integer division truncates: a stored 44100 becomes "44 kHz" and 22050 becomes "22
			// kHz". The column must convert to Int32, or Convert throws.
			sampleR = Convert.ToString(Convert.ToInt32(ds.Tables[0].Rows[0][8])/1000) + " kHz";
			// The column is concatenated without conversion, so a null value shows as " kBit/s"
			// with nothing in front.
			bitR = ds.Tables[0].Rows[0][9] + " kBit/s";
			kanalModus = ds.Tables[0].Rows[0][10].ToString();
			name = ds.Tables[0].Rows[0][0].ToString();
			ort = ds.Tables[0].Rows[0][1].ToString();
            // From here the tag values are read from the file at the stored Pfad, so a path that
            // no longer exists fails at this point.
            mp3Info.FileName = ort;
            // Genre and comment come from the file's tag, not from the database row.
            genre = mp3Info.ID3Tag.Genre;
            kommentar = mp3Info.ID3Tag.Notice;

			//Titel anzeigen
			this.TbTitel.Text = titel;
			// Each of these assignments fires the TextChanged handlers, which set aenderungen and
			// enable BtnUebernehmen.
			this.TbInterpret.Text = interpret;
			this.TbAlbumtitel.Text = albumtitel;
			this.TbJahr.Text = jahr;
			this.TbName.Text = name;
			this.TbOrt.Text = ort;
			// showGenres appends to Items without clearing them, so each call adds the 80 names
			// again.
			showGenres();
			// CbGenre uses the default DropDown style, so a genre text that is not in the list is
			// still shown. getGenreNumber turns it into 12 when saving.
			this.CbGenre.Text = genre;
			this.TbKommentar.Text = kommentar;
			this.TbDauer.Text = dauer;
			this.TbKanalmodus.Text = kanalModus;
			this.TbSamplerate.Text = sampleR;
			this.TbBitrate.Text = bitR;
		}

		private void showGenres()
		{
			// Same list, in the same order, as in getGenreNumber, where a name's position is the
			// genre byte written to the tag.
			string[] audioGenres = { "Blues", "Classic Rock", "Country", "Dance", "Disco", "Funk", "Grunge", "Hip-Hop", "Jazz", "Metal",
									   "New Age", "Oldies", "Other", "Pop", "R&B", "Rap", "Reggae", "Rock", "Techno", "Industrial",
									   "Alternative", "Ska", "Death Metal", "Pranks", "Soundtrack", "Euro-Techno", "Ambient", "Trip-Hop",
									   "Vocal", "Jazz+Funk", "Fusion", "Trance", "Classical", "Instrumental", "Acid", "House", "Game", "Sound Clip",
									   "Gospel", "Noise", "AlternRock", "Bass", "Soul", "Punk", "Space", "Meditative", "Instrumental Pop", "Instrumental Rock",
									   "Ethnic", "Gothic", "Darkwave", "Techno-Industrial", "Electronic", "Pop-Folk", "EuroDance", "Dream", "Southern Rock", "Comedy",
									   "Cult", "Gangsta", "Top 40", "Christian Rap", "Pop/Funk", "Jungle", "Native American", "Cabaret", "New Wave", "Psychadelic", "Rave" ,"Showtunes", "Trailer", "Lo-Fi", 									   "Tribal",	"Acid Punk", "Acid Jazz", "Polka", "Retro", "Musical", "Rock & Roll", "Hard Rock"  };
			// Items are added in array order, so an item's index in the combo box equals its genre
			// number in getGenreNumber.
			for(int i = 0; i < audioGenres.Length; i++)
				CbGenre.Items.Add(audioGenres[i]);
		}

		/// <summary>
		/// BtnOk has DialogResult OK, so the form closes after this handler whatever the answer.
		/// Nothing is saved unless an edit handler set aenderungen and the user answers Yes. The
		/// body repeats BtnUebernehmen_Click, so the two must change together.
		/// </summary>
		private void BtnOk_Click(object sender, System.EventArgs e)
		{
			// The flag is also true when only setData's assignments fired the handlers before
			// FrmID3_Load cleared it. Any later programmatic change counts as an edit too.
			if(aenderungen == true)
			{
				// Answering No saves nothing, and the dialog still closes because of the button's
				// DialogResult.
				if(MessageBox.Show("Sollen Ihre Änderungen übernommen werden?","Übernehmen?",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					// In multi mode the same DataSet is emptied and refilled for every file.
					DataSet ds = new DataSet();
					try
					{
                        // Single file: the tag is written with the box contents as they are, then
                        // the database row is updated.
                        if (!mehrereTitel)
                        {
                            // The fields first take the raw box values. The empty-box checks
                            // further down replace some of them before the database update, but
                            // only after the tag is already written.
                            titel = this.TbTitel.Text;
                            interpret = this.TbInterpret.Text;
                            albumtitel = this.TbAlbumtitel.Text;
                            jahr = this.TbJahr.Text;
                            name = this.TbName.Text;
                            ort = this.TbOrt.Text;
                            kommentar = this.TbKommentar.Text;
                            genre = this.CbGenre.Text;

                            //Schreibschutz entfernen
                            File.SetAttributes(ort, FileAttributes.Normal);

                            //Tags neu schreiben
                            mp3.fileComplete = this.TbOrt.Text;
                            mp3.id3Artist = this.TbInterpret.Text;
                            mp3.id3Title = this.TbTitel.Text;
                            mp3.id3Album = this.TbAlbumtitel.Text;
                            mp3.id3Year = this.TbJahr.Text;
                            mp3.id3Comment = this.TbKommentar.Text;
                            // getGenreNumber returns 0 to 79, so the byte conversion always fits.
                            // An unknown or empty genre text is written as 12.
                            mp3.id3Genre = Convert.ToByte(getGenreNumber(this.CbGenre.Text));

                            // The tag is written before the row is read or updated. If the
                            // database step fails later, the file already holds the new values.
                            FileCommands.updateMP3Tag(ref mp3);

                            //ResultSet
                            string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(name) + "\"";

                            // The row is found through the name this dialog shows (TbName).
                            db.ExecuteQuery(ref ds, sql);
                            //Editierbare MP3-Dateien initialisieren
                            this.mp3Info = new MpegAudioFile();
                            // Column 1 is Pfad. mp3Info now reads the tag that was just written.
                            this.mp3Info.FileName = ds.Tables[0].Rows[0][1].ToString();
                            // controlKom is the comment now in the file, used below when the
                            // comment box is empty. Empty boxes are written to the file empty, but
                            // the database update falls back to the stored value, so the row keeps
                            // it. kommentar is not part of that UPDATE.
                            string controlKom = mp3Info.ID3Tag.Notice;

                            //Mögliche leere Textboxen
                            if (this.TbInterpret.Text.Length == 0)
                                this.interpret = ds.Tables[0].Rows[0][5].ToString();
                            if (this.TbTitel.Text.Length == 0)
                                this.titel = ds.Tables[0].Rows[0][4].ToString();
                            if (this.TbAlbumtitel.Text.Length == 0)
                                this.albumtitel = ds.Tables[0].Rows[0][6].ToString();
                            if (this.TbJahr.Text.Length == 0)
                                this.jahr = ds.Tables[0].Rows[0][7].ToString();
                            if (this.CbGenre.Text.Length == 0)
                                this.genre = ds.Tables[0].Rows[0][2].ToString();
                                //Achtung bei Kommentar würde beim korrigieren in einem anderen Tag das Feld im Kommentar korriert
                                //aber bei weiteren Änderungen der ID3-Info würde der Kommentar aber wieder überschrieben.
                            if (this.TbKommentar.Text.Length == 0)
                                this.kommentar = controlKom;

                            GC.Collect();

                            //UPDATE
                            string updateSQL = "UPDATE " +
                                                "Titel SET " +
                                                    "Titel=\"" + sqlText(titel) +
                                                    "\",Interpret=\"" + sqlText(interpret) +
                                                    "\",Albumtitel=\"" + sqlText(albumtitel) +
                                                    "\",Jahr=\"" + sqlText(jahr) +
                                                    "\",Genre=\"" + sqlText(genre) +
                                                    "\" WHERE " +
                                                    "Name=\"" + sqlText(name) + "\"" +
                                                    " AND Pfad=\"" + sqlText(ort) + "\"";

                            // Matches on both Name and Pfad, taken from the read-only boxes that
                            // setData filled.
                            db.ExecuteNonQuery(updateSQL);
                            // These two lines run only when the update succeeded. An exception
                            // leaves the button enabled and the flag set.
                            this.BtnUebernehmen.Enabled = false;
                            this.aenderungen = false;
                        } else {
                            // The title is not taken from the disabled title box. Each file's own
                            // title is read from its row in the loop below.
                            interpret = this.TbInterpret.Text;
                            albumtitel = this.TbAlbumtitel.Text;
                            jahr = this.TbJahr.Text;
                            kommentar = this.TbKommentar.Text;
                            genre = this.CbGenre.Text;

                            // Holds only the result of the Pfad query below.
                            DataSet ds2 = new DataSet();

                            // titelListe is set by prepareForMehrere. If it was never called,
                            // Length throws, and the catch below only shows the message.
                            int titelAnzahl = titelListe.Length;

                            // Multi mode updates each Name in titelListe on its own. The title
                            // always comes from that file's row, since the title box is disabled.
                            // Every other empty box keeps the row's value, read again for each
                            // file.
                            for (int index = 0; index < titelAnzahl; index++) {
                                string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(titelListe[index]) + "\"";
                                // Clearing removes the last file's rows, so Rows[0] after the
                                // query is the current file's row.
                                ds.Clear();
                                db.ExecuteQuery(ref ds, sql);
                                this.mp3Info = new MpegAudioFile();
                                // Column 4 is the file's stored title. The tag gets this title
                                // unchanged.
                                titel = ds.Tables[0].Rows[0][4].ToString();

                                //Mögliche leere Textboxen
                                if (this.TbInterpret.Text.Length == 0)
                                    interpret = ds.Tables[0].Rows[0][5].ToString();
                                // Box values that are not empty stay in the fields for every file.
                                // Empty boxes are refilled from each file's row here, which also
                                // replaces the blanks set for the previous file further down.
                                if (this.TbAlbumtitel.Text.Length == 0)
                                    albumtitel = ds.Tables[0].Rows[0][6].ToString();
                                if (this.TbJahr.Text.Length == 0)
                                    this.jahr = ds.Tables[0].Rows[0][7].ToString();
                                if (this.CbGenre.Text.Length == 0)
                                    this.genre = ds.Tables[0].Rows[0][2].ToString();
                                // Unlike the single-file branch, the comment fallback here is the
                                // Kommentar column (12), not the comment in the file's tag.
                                if (this.TbKommentar.Text.Length == 0)
                                    this.kommentar = ds.Tables[0].Rows[0][12].ToString();

                                //UPDATE
                                string updateSQL = "UPDATE " +
                                    "Titel SET " +
                                    "Genre=\"" + sqlText(genre) +
                                    "\",Interpret=\"" + sqlText(interpret) +
                                    "\",Albumtitel=\"" + sqlText(albumtitel) +
                                    "\",Jahr=\"" + sqlText(jahr) +
                                    "\",Kommentar=\"" + sqlText(kommentar) +
                                    "\" WHERE " +
                                    "Name=\"" + sqlText(titelListe[index]) + "\"";

                                // The WHERE clause uses only Name, so every row with that Name
                                // gets these values.
                                db.ExecuteNonQuery(updateSQL);

                                // Column 0 of this result is the Pfad value of the row just
                                // updated.
                                string sqlPath = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlText(titelListe[index]) + "\"";
                                // Empties ds2 so the previous file's path is not read again.
                                ds2.Clear();
                                db.ExecuteQuery(ref ds2, sqlPath);

                                //Schreibschutz entfernen
                                File.SetAttributes(ds2.Tables[0].Rows[0][0].ToString(), FileAttributes.Normal);

                                // For a stored path C:\Music\a.mp3 these give C:\Music and a.mp3,
                                // which are joined again with a backslash further down.
                                string updateFilePath = Path.GetDirectoryName(ds2.Tables[0].Rows[0][0].ToString());
                                string updateFileName = Path.GetFileName(ds2.Tables[0].Rows[0][0].ToString());

                                //Mögliche leere Textboxen
                                if (interpret.Length == 0) interpret = " ";
                                if (albumtitel.Length == 0) albumtitel = " ";
                                if (jahr.Length == 0) jahr = " ";
                                if (genre.Length == 0) genre = "Other";
                                if (kommentar.Length == 0) kommentar = " ";

                                //MP3 updaten
                                mp3.fileComplete = updateFilePath + "\\" + updateFileName;
                                // The blanks above replace empty values only after the database
                                // update. The row keeps the empty value, while the tag gets a
                                // single space, or "Other" for the genre.
                                mp3.id3Title = titel;
                                // A genre left empty became "Other" above, which maps to 12.
                                mp3.id3Genre = Convert.ToByte(getGenreNumber(genre));
                                mp3.id3Artist = interpret;
                                mp3.id3Album = albumtitel;
                                mp3.id3Year = jahr;
                                mp3.id3Comment = kommentar;

                                // Each file is written right after its own UPDATE. A failure on a
                                // later file stops the loop, and the earlier files keep their new
                                // row and tag values.
                                FileCommands.updateMP3Tag(ref mp3);

                                //UPDATE-Button
                                this.BtnUebernehmen.Enabled = false;
                                // This is reset after each completed file. After an exception on
                                // the third file, for example, the flag is already false even
                                // though that file was not saved.
                                this.aenderungen = false;
                            }
                        }
					}
					catch(Exception ex) 
					{
                        // Only the message text is shown. Whatever was written before the failure
                        // stays written, and the dialog then closes.
                        MessageBox.Show(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Maps a genre name to its position in the list below, and that position is the byte
		/// written to the tag. The match is exact and case-sensitive. Any name not in the list,
		/// including an empty one, gives 12, "Other". Example: "Rock" gives 17. Positions run from
		/// 0 to 79, so Convert.ToByte on the result never overflows.
		/// </summary>
		private int getGenreNumber(string myGenre)
		{
			// 12 is the position of "Other" in the list below. It is also the result when nothing
			// matches.
			int genreNr = 12;

			// These are the 80 genres of the ID3v1 numbering, 0 to 79, in the same order as in
			// showGenres.
			string[] audioGenres = { "Blues", "Classic Rock", "Country", "Dance", "Disco", "Funk", "Grunge", "Hip-Hop", "Jazz", "Metal",
									 "New Age", "Oldies", "Other", "Pop", "R&B", "Rap", "Reggae", "Rock", "Techno", "Industrial",
									 "Alternative", "Ska", "Death Metal", "Pranks", "Soundtrack", "Euro-Techno", "Ambient", "Trip-Hop",
									 "Vocal", "Jazz+Funk", "Fusion", "Trance", "Classical", "Instrumental", "Acid", "House", "Game", "Sound Clip",
									 "Gospel", "Noise", "AlternRock", "Bass", "Soul", "Punk", "Space", "Meditative", "Instrumental Pop", "Instrumental Rock",
									 "Ethnic", "Gothic", "Darkwave", "Techno-Industrial", "Electronic", "Pop-Folk", "EuroDance", "Dream", "Southern Rock", "Comedy",
									 "Cult", "Gangsta", "Top 40", "Christian Rap", "Pop/Funk", "Jungle", "Native American", "Cabaret", "New Wave", "Psychadelic", "Rave" ,"Showtunes", "Trailer", "Lo-Fi", 									 "Tribal",	"Acid Punk", "Acid Jazz", "Polka", "Retro", "Musical", "Rock & Roll", "Hard Rock"  };

			// The loop stops at the first exact match. The else branch only sets 12 again, which
			// it already was.
			for(int i = 0; i< audioGenres.Length; i++)
			{
				if(myGenre == audioGenres[i])
				{
					genreNr = i;
					break;
				}
				else
				{
					genreNr = 12;
				}
			}

			if(genreNr == -1)
			{
				genreNr = 12;
                MessageBox.Show("Das von Ihnen gewählte Genre konnte nicht gefunden werden!\nDer gewünschten Datei wird das Genre \"Other\" gegeben.", "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Example: "Hard Rock" gives 79, "rock" (lower case) gives 12.
			return genreNr;
		}

		/// <summary>
		/// Doubles every double quote so a value can sit inside the double-quoted literals of the
		/// SQL strings: Say "Hi" becomes Say ""Hi"". Null stays null, and concatenating null adds
		/// nothing, so the literal ends up empty.
		/// </summary>
		private static string sqlText(string wert)
		{
			if (wert == null) return null;
			return wert.Replace("\"", "\"\"");
		}

		/// <summary>
		/// This runs for programmatic Text assignments too, not only when the user types.
		/// </summary>
		private void TbInterpret_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		/// <summary>
		/// Multi mode disables TbTitel, so there this handler only fires from code.
		/// </summary>
		private void TbTitel_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		private void TbAlbumtitel_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		private void TbJahr_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		/// <summary>
		/// Saves without asking and keeps the form open, then clears aenderungen and disables
		/// itself. Errors show the full exception text plus the inner exception.
		/// </summary>
		private void BtnUebernehmen_Click(object sender, System.EventArgs e)
		{
			// Shared by both branches. The multi-file loop clears it before each query.
			DataSet ds = new DataSet();
			try
			{
                // Both branches repeat the code of BtnOk_Click line for line. A change in one
                // belongs in the other.
                if (!mehrereTitel)
                {
                    titel = this.TbTitel.Text;
                    interpret = this.TbInterpret.Text;
                    albumtitel = this.TbAlbumtitel.Text;
                    jahr = this.TbJahr.Text;
                    name = this.TbName.Text;
                    ort = this.TbOrt.Text;
                    kommentar = this.TbKommentar.Text;
                    genre = this.CbGenre.Text;

                    //Schreibschutz entfernen
                    File.SetAttributes(ort, FileAttributes.Normal);

                    //Tags neu schreiben
                    mp3.fileComplete = this.TbOrt.Text;
                    mp3.id3Artist = this.TbInterpret.Text;
                    mp3.id3Title = this.TbTitel.Text;
                    mp3.id3Album = this.TbAlbumtitel.Text;
                    mp3.id3Year = this.TbJahr.Text;
                    mp3.id3Comment = this.TbKommentar.Text;
                    mp3.id3Genre = Convert.ToByte(getGenreNumber(this.CbGenre.Text));

                    // As in BtnOk_Click, the tag is written before the row is read or updated.
                    FileCommands.updateMP3Tag(ref mp3);

                    //ResultSet
                    string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(name) + "\"";

                    // The row is found by the Name shown in TbName. Rows[0] throws when the name
                    // is no longer in the table.
                    db.ExecuteQuery(ref ds, sql);
                    //Editierbare MP3-Dateien initialisieren
                    this.mp3Info = new MpegAudioFile();
                    this.mp3Info.FileName = ds.Tables[0].Rows[0][1].ToString();
                    string controlKom = mp3Info.ID3Tag.Notice;

                    //Mögliche leere Textboxen
                    if (this.TbInterpret.Text.Length == 0)
                        this.interpret = ds.Tables[0].Rows[0][5].ToString();
                    if (this.TbTitel.Text.Length == 0)
                        this.titel = ds.Tables[0].Rows[0][4].ToString();
                    if (this.TbAlbumtitel.Text.Length == 0)
                        this.albumtitel = ds.Tables[0].Rows[0][6].ToString();
                    if (this.TbJahr.Text.Length == 0)
                        this.jahr = ds.Tables[0].Rows[0][7].ToString();
                    if (this.CbGenre.Text.Length == 0)
                        this.genre = ds.Tables[0].Rows[0][2].ToString();
                        //Achtung bei Kommentar würde beim korrigieren in einem anderen Tag das Feld im Kommentar korriert
                        //aber bei weiteren Änderungen der ID3-Info würde der Kommentar aber wieder überschrieben.
                    if (this.TbKommentar.Text.Length == 0)
                        this.kommentar = controlKom;

                    GC.Collect();

                    //UPDATE
                    string updateSQL = "UPDATE " +
                                        "Titel SET " +
                                            "Titel=\"" + sqlText(titel) +
                                            "\",Interpret=\"" + sqlText(interpret) +
                                            "\",Albumtitel=\"" + sqlText(albumtitel) +
                                            "\",Jahr=\"" + sqlText(jahr) +
                                            "\",Genre=\"" + sqlText(genre) +
                                            "\" WHERE " +
                                            "Name=\"" + sqlText(name) + "\"" +
                                            " AND Pfad=\"" + sqlText(ort) + "\"";

                    // The WHERE clause needs both Name and Pfad to match. If the row's path was
                    // changed elsewhere since setData, no row is updated and no error is raised.
                    db.ExecuteNonQuery(updateSQL);
                    this.BtnUebernehmen.Enabled = false;
                    this.aenderungen = false;
                } else {
                    interpret = this.TbInterpret.Text;
                    albumtitel = this.TbAlbumtitel.Text;
                    jahr = this.TbJahr.Text;
                    kommentar = this.TbKommentar.Text;
                    genre = this.CbGenre.Text;

                    DataSet ds2 = new DataSet();

                    int titelAnzahl = titelListe.Length;

                    // One UPDATE, one Pfad query and one tag write for each Name, in the order of
                    // titelListe.
                    for (int index = 0; index < titelAnzahl; index++) {
                        string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(titelListe[index]) + "\"";
                        ds.Clear();
                        db.ExecuteQuery(ref ds, sql);
                        this.mp3Info = new MpegAudioFile();
                        titel = ds.Tables[0].Rows[0][4].ToString();

                        //Mögliche leere Textboxen
                        if (this.TbInterpret.Text.Length == 0)
                            interpret = ds.Tables[0].Rows[0][5].ToString();
                        if (this.TbAlbumtitel.Text.Length == 0)
                            albumtitel = ds.Tables[0].Rows[0][6].ToString();
                        if (this.TbJahr.Text.Length == 0)
                            this.jahr = ds.Tables[0].Rows[0][7].ToString();
                        if (this.CbGenre.Text.Length == 0)
                            this.genre = ds.Tables[0].Rows[0][2].ToString();
                        if (this.TbKommentar.Text.Length == 0)
                            this.kommentar = ds.Tables[0].Rows[0][12].ToString();

                        //UPDATE
                        string updateSQL = "UPDATE " +
                            "Titel SET " +
                            "Genre=\"" + sqlText(genre) +
                            "\",Interpret=\"" + sqlText(interpret) +
                            "\",Albumtitel=\"" + sqlText(albumtitel) +
                            "\",Jahr=\"" + sqlText(jahr) +
                            "\",Kommentar=\"" + sqlText(kommentar) +
                            "\" WHERE " +
                            "Name=\"" + sqlText(titelListe[index]) + "\"";

                        db.ExecuteNonQuery(updateSQL);

                        string sqlPath = "SELECT Pfad FROM Titel WHERE Name=\"" + sqlText(titelListe[index]) + "\"";
                        ds2.Clear();
                        db.ExecuteQuery(ref ds2, sqlPath);

                        //Schreibschutz entfernen
                        File.SetAttributes(ds2.Tables[0].Rows[0][0].ToString(), FileAttributes.Normal);

                        string updateFilePath = Path.GetDirectoryName(ds2.Tables[0].Rows[0][0].ToString());
                        string updateFileName = Path.GetFileName(ds2.Tables[0].Rows[0][0].ToString());

                        //Mögliche leere Textboxen
                        if (interpret.Length == 0) interpret = " ";
                        if (albumtitel.Length == 0) albumtitel = " ";
                        if (jahr.Length == 0) jahr = " ";
                        if (genre.Length == 0) genre = "Other";
                        if (kommentar.Length == 0) kommentar = " ";

                        //MP3 updaten
                        mp3.fileComplete = updateFilePath + "\\" + updateFileName;
                        mp3.id3Title = titel;
                        mp3.id3Genre = Convert.ToByte(getGenreNumber(genre));
                        mp3.id3Artist = interpret;
                        mp3.id3Album = albumtitel;
                        mp3.id3Year = jahr;
                        mp3.id3Comment = kommentar;

                        FileCommands.updateMP3Tag(ref mp3);

                        //UPDATE-Button
                        this.BtnUebernehmen.Enabled = false;
                        this.aenderungen = false;
                    }
                }
			}
			catch(Exception exc) 
			{
                // exc.ToString() already includes the stack trace and any inner exception.
                // Appending InnerException adds that text once more, or nothing when it is null.
                MessageBox.Show(exc.ToString() + exc.InnerException);
			}
		}

		private void FrmID3_Load(object sender, System.EventArgs e)
		{
            // A new connection object on every load, replacing any that setData created earlier.
            db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");

			// Clears the flag the TextChanged handlers set while setData filled the boxes, when
			// that ran before the form was shown. BtnUebernehmen stays enabled in that case.
			this.aenderungen = false;
		}

		private void TbKommentar_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		/// <summary>
		/// Picking an item from the list raises this and CbGenre_TextChanged. Both do the same
		/// thing.
		/// </summary>
		private void CbGenre_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

		/// <summary>
		/// Typing a genre that is not in the list also counts as an edit. It is saved as "Other"
		/// (12).
		/// </summary>
		private void CbGenre_TextChanged(object sender, System.EventArgs e)
		{
			aenderungen = true;
			this.BtnUebernehmen.Enabled = true;
		}

        /// <summary>
        /// Switches the form to editing several files. titelListe holds their Name values. The
        /// title box and file-name recognition are disabled because each file keeps its own title.
        /// Loads the genre list, which setData otherwise does.
        /// </summary>
        public void prepareForMehrere(string[] tmpTitelListe)
        {
            // The names are used as they are in the WHERE clauses of both save loops.
            titelListe = tmpTitelListe;

            // The title box is disabled, so its TextChanged handler cannot mark an edit here.
            TbTitel.Enabled = false;
            mehrereTitel = true;
            PbErkennungOptionen.Enabled = false;
            PbIntTitErkennung.Enabled = false;

            // setData is not needed in this mode. Without this call the genre list would stay
            // empty.
            showGenres();
        }

        private void PbErkennungOptionen_Click(object sender, EventArgs e)
        {
            // Modal. Nothing is read back here, because the recognition handler reads its settings
            // again from Einstellungen.xml on each click.
            FrmErkennungsoptionen frmErk = new FrmErkennungsoptionen();
            frmErk.ShowDialog();
        }

        private void PbIntTitErkennung_Click(object sender, EventArgs e)
        {
            GC.Collect();

            try 
			{
				// Only works for files whose node is a child of the first root node of the folder
				// tree. Anything else gets the message that CD archive titles cannot be changed.
				if((this.parForm.currNode.Parent == this.parForm.TvFolders.Nodes[0]))
				{
                    // Holds the path of the file written most recently.
                    string tmpPath = null;

                    // Works on every item selected in the main list, not only on the file this
                    // dialog shows.
                    int anzahl = parForm.LvFiles.SelectedItems.Count;

                    XmlManager.XmlSettings xmlSet = new XmlManager.XmlSettings("Einstellungen.xml");

                    // The separator can be longer than one character. IndexOf below searches for
                    // the whole string.
                    string trenner = xmlSet.getElementValue("Startverhalten/Trennzeichen");

                    for (int index = 0; index < anzahl; index++)
                    {
                        string interpretStr = null;
                        string titelStr = null;

                        // This local name hides the field name inside the loop. The list text is
                        // also the Name key of the row.
                        string name = parForm.LvFiles.SelectedItems[index].Text;

                        // Worked example with separator "-" and name "Artist-Song.mp3": indexChar
                        // is 6 and indexPunkt is 11, so characters 0 to 5 give "Artist" and 7 to
                        // 10 give "Song". Only one character after the separator's start is
                        // skipped. With a longer separator, its remaining characters stay at the
                        // front of the title part until cleanName gets it.
                        int indexChar = name.IndexOf(trenner);
                        // With no dot, or a dot before the separator, the title loop below adds no
                        // characters and titelStr stays null before cleanName.
                        int indexPunkt = name.LastIndexOf('.');

                        char[] charName = name.ToCharArray();

                        // IndexOf returns -1 when the separator is missing, and positions 0 and 1
                        // are rejected too, so the artist part always has at least two characters.
                        // Files earlier in the selection are already written by then. Returning
                        // here skips the Close at the end, so the dialog stays open.
                        if (indexChar <= 1)
                        {
                            // The message names the separator but not the file that lacks it.
                            MessageBox.Show("Das Trennzeichen \"" + trenner + "\" ist in einem der markierten Dateinamen nicht vorhanden!\nDie Aktion wurde abgebrochen!", "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Reloads the main list so the files already handled show their new
                            // values before the early return.
                            this.parForm.loadWithoutFileAccess();
                            return;
                        }

                        // Concatenating onto null starts the string, so after the loop
                        // interpretStr holds characters 0 to indexChar-1.
                        for (int i = 0; i < indexChar; i++)
                            interpretStr += charName[i].ToString();

                        // cleanName belongs to the main form. Both parts pass through it before
                        // their length is checked.
                        interpretStr = parForm.cleanName(interpretStr);

                        // Starts one past the separator's first character and stops before the
                        // last dot, so the extension is dropped.
                        for (int i = indexChar + 1; i < indexPunkt; i++)
                            titelStr += charName[i].ToString();

                        titelStr = parForm.cleanName(titelStr);

                        //Interpret aktualisieren
                        string updateSQLInterpret;
                        // A part of one character or less is written neither to the database nor
                        // to the file.
                        if (interpretStr.Length > 1)
                        {
                            // With the order setting "IT", the part before the separator is the
                            // artist. With any other value the parts swap: the text after the
                            // separator goes to Interpret here, and the text before it goes to
                            // Titel below.
                            if (xmlSet.getElementValue("Startverhalten/ErkReihenfolge") == "IT")
                            {
                                updateSQLInterpret = "UPDATE " +
                                    "Titel SET " +
                                    "Interpret=\"" + sqlText(interpretStr) +
                                    "\" WHERE " +
                                    "Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";

                                // The row is updated before the file. If SetAttributes or the tag
                                // write fails, the database already holds the new artist.
                                db.ExecuteNonQuery(updateSQLInterpret);
                                //id3Interpret schreiben
                                DataSet ds2 = new DataSet();
                                string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";
                                db.ExecuteQuery(ref ds2, sql);

                                //Path holen
                                tmpPath = ds2.Tables[0].Rows[0][1].ToString();

                                //Schreibschutz entfernen
                                File.SetAttributes(tmpPath, FileAttributes.Normal);

                                this.mp3.fileComplete = tmpPath;
                                this.mp3.id3Artist = interpretStr;
                                // The other tag fields come from the row just read, so the tag
                                // gets the stored title, album, year and comment.
                                this.mp3.id3Title = ds2.Tables[0].Rows[0][4].ToString();
                                // The genre name stored in the row is mapped to its number by the
                                // main form's getGenreNumber, not the one in this class.
                                this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(ds2.Tables[0].Rows[0][2].ToString()));
                                this.mp3.id3Album = ds2.Tables[0].Rows[0][6].ToString();
                                this.mp3.id3Year = ds2.Tables[0].Rows[0][7].ToString();
                                // Column 12 is Kommentar.
                                this.mp3.id3Comment = ds2.Tables[0].Rows[0][12].ToString();

                                FileCommands.updateMP3Tag(ref mp3);
                            }
                            else
                            {
                                // Reversed order: the part after the separator becomes the artist
                                // in both the row and the tag.
                                updateSQLInterpret = "UPDATE " +
                                    "Titel SET " +
                                    "Interpret=\"" + sqlText(titelStr) +
                                    "\" WHERE " +
                                    "Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";

                                db.ExecuteNonQuery(updateSQLInterpret);
                                //id3Interpret schreiben
                                DataSet ds2 = new DataSet();
                                string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";
                                db.ExecuteQuery(ref ds2, sql);

                                //Path holen
                                tmpPath = ds2.Tables[0].Rows[0][1].ToString();

                                //Schreibschutz entfernen
                                File.SetAttributes(tmpPath, FileAttributes.Normal);

                                this.mp3.fileComplete = tmpPath;
                                this.mp3.id3Artist = titelStr;
                                this.mp3.id3Title = ds2.Tables[0].Rows[0][4].ToString();
                                this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(ds2.Tables[0].Rows[0][2].ToString()));
                                this.mp3.id3Album = ds2.Tables[0].Rows[0][6].ToString();
                                this.mp3.id3Year = ds2.Tables[0].Rows[0][7].ToString();
                                this.mp3.id3Comment = ds2.Tables[0].Rows[0][12].ToString();

                                FileCommands.updateMP3Tag(ref mp3);
                            }
                        }

                        //Titel aktualisieren

                        string updateSQLTitel;
                        // This runs after the artist step and queries the row again, so column 5
                        // already holds the artist written above. The final tag then carries both
                        // new values.
                        if (titelStr.Length > 1)
                        {
                            if (xmlSet.getElementValue("Startverhalten/ErkReihenfolge") == "IT")
                            {
                                updateSQLTitel = "UPDATE " +
                                    "Titel SET " +
                                    "Titel=\"" + sqlText(titelStr) +
                                    "\" WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";

                                // Like the artist update, this matches every row with the list
                                // item's Name.
                                db.ExecuteNonQuery(updateSQLTitel);

                                //id3Titel schreiben
                                DataSet ds2 = new DataSet();
                                string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";
                                db.ExecuteQuery(ref ds2, sql);

                                //Path holen (der Interpret-Zweig oben fehlt bei einem Interpret aus einem Zeichen)
                                tmpPath = ds2.Tables[0].Rows[0][1].ToString();
                                File.SetAttributes(tmpPath, FileAttributes.Normal);
                                mp3.fileComplete = tmpPath;
                                this.mp3.id3Title = titelStr;
                                // Reads back the artist that the step above may have just written.
                                this.mp3.id3Artist = ds2.Tables[0].Rows[0][5].ToString();
                                this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(ds2.Tables[0].Rows[0][2].ToString()));
                                this.mp3.id3Album = ds2.Tables[0].Rows[0][6].ToString();
                                this.mp3.id3Year = ds2.Tables[0].Rows[0][7].ToString();
                                this.mp3.id3Comment = ds2.Tables[0].Rows[0][12].ToString();

                                FileCommands.updateMP3Tag(ref mp3);
                            }
                            else
                            {
                                // Reversed order: the part before the separator becomes the title.
                                updateSQLTitel = "UPDATE " +
                                    "Titel SET " +
                                    "Titel=\"" + sqlText(interpretStr) +
                                    "\" WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";

                                db.ExecuteNonQuery(updateSQLTitel);

                                //id3Titel schreiben
                                DataSet ds2 = new DataSet();
                                string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(parForm.LvFiles.SelectedItems[index].Text) + "\"";
                                db.ExecuteQuery(ref ds2, sql);

                                tmpPath = ds2.Tables[0].Rows[0][1].ToString();
                                File.SetAttributes(tmpPath, FileAttributes.Normal);
                                mp3.fileComplete = tmpPath;
                                this.mp3.id3Title = interpretStr;
                                this.mp3.id3Artist = ds2.Tables[0].Rows[0][5].ToString();
                                this.mp3.id3Genre = Convert.ToByte(this.parForm.getGenreNumber(ds2.Tables[0].Rows[0][2].ToString()));
                                this.mp3.id3Album = ds2.Tables[0].Rows[0][6].ToString();
                                this.mp3.id3Year = ds2.Tables[0].Rows[0][7].ToString();
                                this.mp3.id3Comment = ds2.Tables[0].Rows[0][12].ToString();

                                FileCommands.updateMP3Tag(ref mp3);
                            }
                        }
                    }

                    // Reloads the main list so it shows the new values.
                    parForm.loadWithoutFileAccess();
                }
                else
                {
                    // Shown when the current node in the main form's folder tree is not a direct
                    // child of the first root node.
                    MessageBox.Show("Dateiinformationen können von Titeln\naus dem CD-Archiv leider nicht geändert werden!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
			}
				
			catch(Exception exc)
			{
                // Shows only exc.Message. Files handled before the failure keep their new values,
                // and the main list is not reloaded on this path.
                MessageBox.Show("Die Interepreten/Titel -Erkennung könnte nicht richtig durchgeführt werden aus folgendem Grund\n\n" + exc.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
            
            // Reached after success, after the CD-archive message and after an error. Only the
            // missing-separator case returns before it.
            this.Close();
        }
	}
}
