/*
 * Adds MP3 titles to the title database, optionally copying them first into a chosen target
 * folder. One radio pair chooses between copying (copyOnHDD) and registering files where they lie,
 * and each mode has its own pair for a whole folder or single titles (copyOrdner). The browse
 * handlers fill cdPath, files and diskPath, and BtnKopieren_Click checks them before any work
 * starts. The folder path copies recursively, lets the main form insert the rows and then repoints
 * or drops them; the single-title path writes its own INSERTs. Both then add unseen genres to the
 * Genres table, using the Datenbank that Load opens.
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
	/// Dialog for adding MP3 titles to the music folder and the database.
	/// </summary>
	public class FrmCopyCD : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button BtnCD;
		private System.Windows.Forms.Button BtnMusikordner;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ProgressBar PbarFortschritt;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnKopieren;
		private System.Windows.Forms.Label LblCurrFile;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Start folder offered by the target browser; nothing else reads it.
		/// </summary>
		private string musikordner;
		/// <summary>
		/// Source folder for the whole-folder mode, set only by BtnCD_Click.
		/// </summary>
		private string cdPath;
		/// <summary>
		/// Target folder; copyFiles temporarily points it into a subfolder while it recurses and
		/// restores it afterwards.
		/// </summary>
		private string diskPath;
		private FrmMain parForm;
		/// <summary>
		/// Created in FrmCopyCD_Load, so every database step needs the form to have loaded first.
		/// </summary>
		private Datenbank db;
		private System.Windows.Forms.RadioButton RbCopyOrdner;
		/// <summary>
		/// Genre names known to insertGenres, reloaded from the Genres table on each call.
		/// </summary>
		private ArrayList AlGenre = new ArrayList();
		// Sources whose copy failed; they get no row.
		private ArrayList AlFehler = new ArrayList();
		private System.Windows.Forms.RadioButton RbCopyDB;
		private System.Windows.Forms.GroupBox GbCopyOrdner;
		private System.Windows.Forms.GroupBox GbCopyDB;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar PbarFortschrittUe;
		private System.Windows.Forms.Button BtnKopierenUe;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Stays false until a mode button is chosen, so by default nothing is copied and only
		/// database rows are written.
		/// </summary>
		private bool copyOnHDD = false;
		/// <summary>
		/// Shared by both mode groups; true means a folder source (cdPath), false means single
		/// files (files).
		/// </summary>
		private bool copyOrdner = true;
		/// <summary>
		/// Source file paths for the single-title mode, from the open dialog.
		/// </summary>
		private string[] files;
		private System.Windows.Forms.RadioButton RbOrdner;
		private System.Windows.Forms.RadioButton RbTitel;
		private System.Windows.Forms.Button BtnQuelle;
		/// <summary>
		/// One reader reused for every file: setting FileName switches which file the tag and
		/// header values come from.
		/// </summary>
		private MpegAudioFile mp3Info = new MpegAudioFile();
		private System.Windows.Forms.RadioButton RbTitel2;
		private System.Windows.Forms.RadioButton RbOrdner2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.ComponentModel.IContainer components;

		public FrmCopyCD(string musOrd, FrmMain par)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			musikordner = musOrd;
			parForm = par;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmCopyCD));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.PbarFortschritt = new System.Windows.Forms.ProgressBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.LblCurrFile = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.BtnCD = new System.Windows.Forms.Button();
			this.BtnMusikordner = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnKopieren = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.BtnQuelle = new System.Windows.Forms.Button();
			this.GbCopyOrdner = new System.Windows.Forms.GroupBox();
			this.RbTitel2 = new System.Windows.Forms.RadioButton();
			this.RbOrdner2 = new System.Windows.Forms.RadioButton();
			this.RbCopyOrdner = new System.Windows.Forms.RadioButton();
			this.RbCopyDB = new System.Windows.Forms.RadioButton();
			this.GbCopyDB = new System.Windows.Forms.GroupBox();
			this.RbTitel = new System.Windows.Forms.RadioButton();
			this.RbOrdner = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.PbarFortschrittUe = new System.Windows.Forms.ProgressBar();
			this.BtnKopierenUe = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.GbCopyOrdner.SuspendLayout();
			this.GbCopyDB.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			this.panel1.Size = new System.Drawing.Size(362, 40);
			this.panel1.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "MP3-Titel hinzufügen";
			// 
			// PbarFortschritt
			// 
			this.PbarFortschritt.Location = new System.Drawing.Point(16, 20);
			this.PbarFortschritt.Name = "PbarFortschritt";
			this.PbarFortschritt.Size = new System.Drawing.Size(248, 16);
			this.PbarFortschritt.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.LblCurrFile);
			this.groupBox1.Controls.Add(this.PbarFortschritt);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(32, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 72);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Status";
			// 
			// LblCurrFile
			// 
			this.LblCurrFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.LblCurrFile.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblCurrFile.Location = new System.Drawing.Point(16, 40);
			this.LblCurrFile.Name = "LblCurrFile";
			this.LblCurrFile.Size = new System.Drawing.Size(248, 24);
			this.LblCurrFile.TabIndex = 10;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(40, 38);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// BtnCD
			// 
			this.BtnCD.BackColor = System.Drawing.SystemColors.Control;
			this.BtnCD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnCD.Image = ((System.Drawing.Bitmap)(resources.GetObject("BtnCD.Image")));
			this.BtnCD.Location = new System.Drawing.Point(88, 56);
			this.BtnCD.Name = "BtnCD";
			this.BtnCD.Size = new System.Drawing.Size(56, 40);
			this.BtnCD.TabIndex = 11;
			this.toolTip1.SetToolTip(this.BtnCD, "Musikquelle(von der kopiert werden soll)");
			this.BtnCD.Click += new System.EventHandler(this.BtnCD_Click);
			// 
			// BtnMusikordner
			// 
			this.BtnMusikordner.BackColor = System.Drawing.SystemColors.Control;
			this.BtnMusikordner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnMusikordner.Image = ((System.Drawing.Bitmap)(resources.GetObject("BtnMusikordner.Image")));
			this.BtnMusikordner.Location = new System.Drawing.Point(208, 56);
			this.BtnMusikordner.Name = "BtnMusikordner";
			this.BtnMusikordner.Size = new System.Drawing.Size(56, 40);
			this.BtnMusikordner.TabIndex = 12;
			this.toolTip1.SetToolTip(this.BtnMusikordner, "Zielordner(in den kopiert werden soll)");
			this.BtnMusikordner.Click += new System.EventHandler(this.BtnMusikordner_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(160, 64);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(30, 26);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			// 
			// BtnCancel
			// 
			this.BtnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnCancel.Location = new System.Drawing.Point(144, 376);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(80, 24);
			this.BtnCancel.TabIndex = 14;
			this.BtnCancel.Text = "Abbrechen";
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// BtnKopieren
			// 
			this.BtnKopieren.BackColor = System.Drawing.SystemColors.Control;
			this.BtnKopieren.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnKopieren.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnKopieren.Location = new System.Drawing.Point(88, 104);
			this.BtnKopieren.Name = "BtnKopieren";
			this.BtnKopieren.Size = new System.Drawing.Size(176, 24);
			this.BtnKopieren.TabIndex = 15;
			this.BtnKopieren.Text = "kopieren";
			this.BtnKopieren.Click += new System.EventHandler(this.BtnKopieren_Click);
			// 
			// BtnQuelle
			// 
			this.BtnQuelle.BackColor = System.Drawing.SystemColors.Control;
			this.BtnQuelle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnQuelle.Image = ((System.Drawing.Bitmap)(resources.GetObject("BtnQuelle.Image")));
			this.BtnQuelle.Location = new System.Drawing.Point(208, 40);
			this.BtnQuelle.Name = "BtnQuelle";
			this.BtnQuelle.Size = new System.Drawing.Size(56, 48);
			this.BtnQuelle.TabIndex = 11;
			this.toolTip1.SetToolTip(this.BtnQuelle, "Musikquelle(von der kopiert werden soll)");
			this.BtnQuelle.Click += new System.EventHandler(this.BtnCD_Click);
			// 
			// GbCopyOrdner
			// 
			this.GbCopyOrdner.Controls.Add(this.RbTitel2);
			this.GbCopyOrdner.Controls.Add(this.RbOrdner2);
			this.GbCopyOrdner.Controls.Add(this.BtnCD);
			this.GbCopyOrdner.Controls.Add(this.groupBox1);
			this.GbCopyOrdner.Controls.Add(this.BtnMusikordner);
			this.GbCopyOrdner.Controls.Add(this.pictureBox1);
			this.GbCopyOrdner.Controls.Add(this.BtnKopieren);
			this.GbCopyOrdner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.GbCopyOrdner.Location = new System.Drawing.Point(8, 144);
			this.GbCopyOrdner.Name = "GbCopyOrdner";
			this.GbCopyOrdner.Size = new System.Drawing.Size(344, 224);
			this.GbCopyOrdner.TabIndex = 16;
			this.GbCopyOrdner.TabStop = false;
			this.GbCopyOrdner.Text = "Neue Titel von CD/USB-Stick/... in Musikordner kopieren";
			this.GbCopyOrdner.Visible = false;
			// 
			// RbTitel2
			// 
			this.RbTitel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbTitel2.Location = new System.Drawing.Point(184, 24);
			this.RbTitel2.Name = "RbTitel2";
			this.RbTitel2.Size = new System.Drawing.Size(112, 24);
			this.RbTitel2.TabIndex = 19;
			this.RbTitel2.Text = "Einzelne Titel";
			this.RbTitel2.CheckedChanged += new System.EventHandler(this.RbTitel_CheckedChanged);
			// 
			// RbOrdner2
			// 
			this.RbOrdner2.Checked = true;
			this.RbOrdner2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbOrdner2.Location = new System.Drawing.Point(72, 24);
			this.RbOrdner2.Name = "RbOrdner2";
			this.RbOrdner2.Size = new System.Drawing.Size(112, 24);
			this.RbOrdner2.TabIndex = 18;
			this.RbOrdner2.TabStop = true;
			this.RbOrdner2.Text = "Ganzer Ordner";
			this.RbOrdner2.CheckedChanged += new System.EventHandler(this.RbOrdner_CheckedChanged);
			// 
			// RbCopyOrdner
			// 
			this.RbCopyOrdner.Location = new System.Drawing.Point(8, 16);
			this.RbCopyOrdner.Name = "RbCopyOrdner";
			this.RbCopyOrdner.Size = new System.Drawing.Size(320, 24);
			this.RbCopyOrdner.TabIndex = 17;
			this.RbCopyOrdner.Text = "Neue Titel von CD/USB-Stick/... in Musikordner kopieren";
			this.RbCopyOrdner.CheckedChanged += new System.EventHandler(this.RbCopyOrdner_CheckedChanged);
			// 
			// RbCopyDB
			// 
			this.RbCopyDB.Location = new System.Drawing.Point(8, 40);
			this.RbCopyDB.Name = "RbCopyDB";
			this.RbCopyDB.Size = new System.Drawing.Size(264, 24);
			this.RbCopyDB.TabIndex = 18;
			this.RbCopyDB.Text = "Neue Titel nur in Datenbank übernehmen";
			this.RbCopyDB.CheckedChanged += new System.EventHandler(this.RbCopyDB_CheckedChanged);
			// 
			// GbCopyDB
			// 
			this.GbCopyDB.Controls.Add(this.RbTitel);
			this.GbCopyDB.Controls.Add(this.RbOrdner);
			this.GbCopyDB.Controls.Add(this.BtnQuelle);
			this.GbCopyDB.Controls.Add(this.groupBox3);
			this.GbCopyDB.Controls.Add(this.BtnKopierenUe);
			this.GbCopyDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.GbCopyDB.Location = new System.Drawing.Point(8, 144);
			this.GbCopyDB.Name = "GbCopyDB";
			this.GbCopyDB.Size = new System.Drawing.Size(344, 224);
			this.GbCopyDB.TabIndex = 19;
			this.GbCopyDB.TabStop = false;
			this.GbCopyDB.Text = "Neue Titel nur in Datenbank übernehmen";
			this.GbCopyDB.Visible = false;
			// 
			// RbTitel
			// 
			this.RbTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbTitel.Location = new System.Drawing.Point(88, 64);
			this.RbTitel.Name = "RbTitel";
			this.RbTitel.Size = new System.Drawing.Size(112, 24);
			this.RbTitel.TabIndex = 17;
			this.RbTitel.Text = "Einzelne Titel";
			this.RbTitel.CheckedChanged += new System.EventHandler(this.RbTitel_CheckedChanged);
			// 
			// RbOrdner
			// 
			this.RbOrdner.Checked = true;
			this.RbOrdner.Cursor = System.Windows.Forms.Cursors.Default;
			this.RbOrdner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbOrdner.Location = new System.Drawing.Point(88, 40);
			this.RbOrdner.Name = "RbOrdner";
			this.RbOrdner.Size = new System.Drawing.Size(112, 24);
			this.RbOrdner.TabIndex = 16;
			this.RbOrdner.TabStop = true;
			this.RbOrdner.Text = "Ganzer Ordner";
			this.RbOrdner.CheckedChanged += new System.EventHandler(this.RbOrdner_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.PbarFortschrittUe);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(32, 136);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(280, 72);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Status";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 24);
			this.label1.TabIndex = 10;
			// 
			// PbarFortschrittUe
			// 
			this.PbarFortschrittUe.Location = new System.Drawing.Point(16, 20);
			this.PbarFortschrittUe.Name = "PbarFortschrittUe";
			this.PbarFortschrittUe.Size = new System.Drawing.Size(248, 16);
			this.PbarFortschrittUe.TabIndex = 9;
			// 
			// BtnKopierenUe
			// 
			this.BtnKopierenUe.BackColor = System.Drawing.SystemColors.Control;
			this.BtnKopierenUe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnKopierenUe.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnKopierenUe.Location = new System.Drawing.Point(88, 104);
			this.BtnKopierenUe.Name = "BtnKopierenUe";
			this.BtnKopierenUe.Size = new System.Drawing.Size(176, 24);
			this.BtnKopierenUe.TabIndex = 15;
			this.BtnKopierenUe.Text = "kopieren";
			this.BtnKopierenUe.Click += new System.EventHandler(this.BtnKopieren_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "MP3-Dateien(*.mp3)|*.mp3";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.RbCopyDB);
			this.groupBox2.Controls.Add(this.RbCopyOrdner);
			this.groupBox2.Location = new System.Drawing.Point(8, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 72);
			this.groupBox2.TabIndex = 20;
			this.groupBox2.TabStop = false;
			// 
			// FrmCopyCD
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(362, 408);
			this.Controls.Add(this.GbCopyDB);
			this.Controls.Add(this.GbCopyOrdner);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.BtnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmCopyCD";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MP3-Titel zu Musikordner hinzufügen";
			this.Load += new System.EventHandler(this.FrmCopyCD_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.GbCopyOrdner.ResumeLayout(false);
			this.GbCopyDB.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void BtnCD_Click(object sender, System.EventArgs e)
		{
			// Handles both BtnCD and BtnQuelle; the current folder-or-titles choice decides which
			// dialog opens and which field is filled. Cancelling leaves the previous choice in
			// place.
			if(copyOrdner)
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();

				if(fbd.ShowDialog() == DialogResult.OK)
					cdPath = fbd.SelectedPath;
			}
			else
			{
				if(openFileDialog1.ShowDialog() == DialogResult.OK)
					files = openFileDialog1.FileNames;
			}
		}

		private void BtnMusikordner_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.ShowNewFolderButton = true;
			// Opens the browser at the music folder passed to the constructor.
			fbd.SelectedPath = musikordner;

			if(fbd.ShowDialog() == DialogResult.OK)
				diskPath = fbd.SelectedPath;
		}

		private void BtnKopieren_Click(object sender, System.EventArgs e)
		{
			// The source field matching the mode must be set, and when copying the target too. For
			// example, with copying chosen and only a source picked, the message asks for source
			// and target folder.
			if((copyOrdner ? cdPath == null : files == null) || (copyOnHDD && diskPath == null))
			{
				MessageBox.Show("Bitte wählen Sie zuerst die Musikquelle" + (copyOnHDD ? " und den Zielordner!" : "!"), "Hinweis",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if(copyOrdner)
			{
				DirectoryInfo currDir = new DirectoryInfo(cdPath);
				copyFiles(currDir);
				// Reloads the main form's list so the new rows show before the dialog closes.
				parForm.loadWithoutFileAccess();
				Close();
			}
			else
			{
				copySomeFiles();
				parForm.loadWithoutFileAccess();
				Close();
			}
		}

		private void copySomeFiles()
		{
			this.Cursor = Cursors.AppStarting;
			// The bar counts files, with Value set to the index of the file being handled.
			PbarFortschritt.Maximum = files.Length;
			if(copyOnHDD)
			{
				FileInfo f;
				for(int i = 0; i < files.Length; i++)
				{
					try
					{
						f = new FileInfo(files[i]);
						PbarFortschritt.Value = i;
						this.LblCurrFile.Text = f.Name;
						// Lets the label and bar repaint during the blocking copy loop.
						Application.DoEvents();
						// Files the main form does not accept as MP3 are not copied, but they are
						// still handed to insertInDBSomeFiles.
						if(parForm.isMP3(files[i]))
						{
							try
							{
								// A file copied onto itself is already in place (Mono would cut it to 0 bytes).
								if(Path.GetFullPath(files[i]) != Path.GetFullPath(diskPath + "\\" + f.Name))
									File.Copy(files[i], diskPath + "\\" + f.Name, true);
							}
							catch(Exception ex)
							{
								// Recording the source here keeps it out of both the database
								// insert and the genre scan below.
								AlFehler.Add(files[i]);
								MessageBox.Show(f.Name + ": " + ex.Message, "Fehler");
							}
						}
					}
					catch(Exception ex)
					{}
				}
			}
			// Rows and genres are read from the source files, so they are also written when
			// nothing was copied.
			insertInDBSomeFiles();
			insertGenresFromSomeFiles();
			parForm.loadWithoutFileAccess();
			this.Cursor = Cursors.Default;
		}

		private void copyFiles(DirectoryInfo currDir)
		{ 
			this.Cursor = Cursors.AppStarting;
			// Only the files directly in this folder; subfolders are handled by the recursion at
			// the end.
			FileInfo[] files = currDir.GetFiles();
			PbarFortschritt.Maximum = files.Length;
			if(copyOnHDD)
			{
				for(int i = 0; i < files.Length; i++)
				{
					try
					{
						PbarFortschritt.Value = i;
						this.LblCurrFile.Text = files[i].Name;
						Application.DoEvents();
						if(parForm.isMP3(files[i].FullName))
						{
							try
							{
								// A file copied onto itself is already in place (Mono would cut it to 0 bytes).
								if(files[i].FullName != Path.GetFullPath(diskPath + "\\" + files[i].Name))
									File.Copy(files[i].FullName, diskPath + "\\" + files[i].Name, true);
							}
							catch(Exception ex)
							{
								AlFehler.Add(files[i].FullName);
								MessageBox.Show(files[i].Name + ": " + ex.Message, "Fehler");
							}
						}
					}
					catch(Exception ex)
					{}
				}
			}
			// Rows are inserted for the source folder first; the loop below then rewrites each
			// copied title's Pfad from source to copy.
			parForm.insertInDB(currDir.FullName);
			// With copying, the new rows point at the copies in the chosen folder; a title whose copy
			// failed loses its row.
			if(copyOnHDD)
				for(int i = 0; i < files.Length; i++)
					if(AlFehler.Contains(files[i].FullName))
						db.ExecuteNonQuery("DELETE FROM Titel WHERE Pfad=@quelle", "@quelle", files[i].FullName);
					else
						db.ExecuteNonQuery("UPDATE Titel SET Pfad=@kopie WHERE Pfad=@quelle", "@kopie", diskPath + "\\" + files[i].Name, "@quelle", files[i].FullName);
			// insertGenres also descends into subfolders on its own; each call reloads the Genres
			// table, so genres found earlier are not inserted again.
			insertGenres(currDir);
			parForm.loadWithoutFileAccess();
			foreach(DirectoryInfo dirInfo in currDir.GetDirectories())
			{
				// With copying, a subfolder goes into a folder of its name in the target, so equal
				// names in several subfolders don't overwrite each other.
				string ziel = diskPath;
				if(copyOnHDD)
					diskPath = Directory.CreateDirectory(ziel + "\\" + dirInfo.Name).FullName;
				copyFiles(dirInfo);
				// Restores the parent target so the next sibling subfolder is placed beside this
				// one.
				diskPath = ziel;
			}
			this.Cursor = Cursors.Default;
		}

		public void insertInDBSomeFiles()
		{
			string strInsert;
			FileInfo f;
			for(int i = 0; i < files.Length; i++)
			{
				// Titles whose copy failed get no row.
				if(AlFehler.Contains(files[i]))
					continue;
				f = new FileInfo(files[i]);
				// With copying, the copy becomes writable (a copy from a CD is read-only); a source
				// on a CD can't be changed and stays as it is.
				try
				{
					File.SetAttributes(copyOnHDD ? diskPath + "\\" + f.Name : files[i], FileAttributes.Normal);
				}
				catch(Exception)
				{}
				// Tags and header come from the source file, and the size below is the source's
				// size.
				mp3Info.FileName = files[i];

				string strGenre = "";
				strGenre = mp3Info.ID3Tag.Genre;
				parForm.cleanString(ref strGenre);
				string strTitel = "";
				strTitel = mp3Info.ID3Tag.Title;
				parForm.cleanString(ref strTitel);
				string strInterpret = "";
				strInterpret = mp3Info.ID3Tag.Author;
				parForm.cleanString(ref strInterpret);
				string strAlbum = "";
				strAlbum = mp3Info.ID3Tag.Album;
				parForm.cleanString(ref strAlbum);
				string strJahr = "";
				strJahr = mp3Info.ID3Tag.Year;
				parForm.cleanString(ref strJahr);
				string strSrate = "";
				strSrate = mp3Info.HeaderInfo.Samplerate.ToString();
				parForm.cleanString(ref strSrate);
				string strBrate = "";
				strBrate = mp3Info.HeaderInfo.Bitrate.ToString();
				parForm.cleanString(ref strBrate);
				string strKanalModus = "";
				strKanalModus = mp3Info.HeaderInfo.ChannelModeString;
				parForm.cleanString(ref strKanalModus);
				string strDauer = "";
				strDauer = parForm.convertPlayTime(mp3Info);
				parForm.cleanString(ref strDauer);
				string strKommentar = "";
				strKommentar = mp3Info.ID3Tag.Notice;
				parForm.cleanString(ref strKommentar);
				// Whole kilobytes by integer division, e.g. 5,000,000 bytes gives 4882.
				string strFSize = Convert.ToString(f.Length / 1024);

				//ersetze double-quotes
				strTitel = strTitel.Replace("\"", "'");
				// Text values are wrapped in double quotes in the statement, so a double quote
				// inside would end the literal early.
				strInterpret = strInterpret.Replace("\"", "'");
				strAlbum = strAlbum.Replace("\"", "'");
				strJahr = strJahr.Replace("\"", "'");
				strKommentar = strKommentar.Replace("\"", "'");
				// Genre is the only field checked for null; its quotes are doubled instead of
				// turned into single quotes.
				if(strGenre != null)
					strGenre = strGenre.Replace("\"", "\"\"");
				
				// Samplerate and Bitrate go in unquoted as numbers; the insert date is
				// DateTime.Now in the current culture's default text form. Pfad is the copy path
				// when copying, else the source path.
				strInsert = "INSERT INTO Titel(Name,Pfad,Genre,einfuegeDatum,Titel,Interpret,Albumtitel,Jahr,Samplerate,Bitrate,KanalModus,Dauer,Kommentar,FSize) VALUES(\"" 
					+ f.Name + "\",\""
					+ (copyOnHDD ? diskPath + "\\" + f.Name : f.FullName) + "\",\"" 
					+ strGenre + "\",\"" 
					+ System.DateTime.Now + "\",\"" 
					+ strTitel + "\",\"" 
					+ strInterpret + "\",\"" 
					+ strAlbum + "\",\"" 
					+ strJahr + "\"," 
					+ strSrate + "," 
					+ strBrate + ",\"" 
					+ strKanalModus + "\",\"" 
					+ strDauer + "\",\"" 
					+ strKommentar + "\",\""
					+ strFSize + "\")";
				db.ExecuteNonQuery(strInsert);
			}
		}

		private void FrmCopyCD_Load(object sender, System.EventArgs e)
		{
			// Opens DBMP3.mdb from the application's start folder.
			db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
		}

		private void insertGenres(DirectoryInfo dInfo)
		{
			FileInfo[] files;
			files = dInfo.GetFiles();
			int Count = files.Length;
			bool found;
			DataSet ds = new DataSet();
			string query = "SELECT * FROM Genres";
			db.ExecuteQuery(ref ds, query);
			AlGenre.Clear();

			for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
				AlGenre.Add(ds.Tables[0].Rows[i][0].ToString());

			for(int rows = 0; rows < Count; rows ++)
			{
				found = false;
				// Only the file name is passed to the MP3 check here, while copyFiles passes the
				// full path.
				if(parForm.isMP3(files[rows].Name))
				{
					mp3Info.FileName = files[rows].FullName;
					for(int i = 0; i < AlGenre.Count; i++)
					{
						// An empty tag genre never matches, so found stays false, and the check
						// below then skips the insert.
						if(mp3Info.ID3Tag.Genre != "")
						{
							if(mp3Info.ID3Tag.Genre != AlGenre[i].ToString())
							{
								found = false;
							}
							else
							{
								found = true;
								break;
							}
						}
					}
					if(!found)
					{
						if(mp3Info.ID3Tag.Genre != null)
							if(mp3Info.ID3Tag.Genre != "")
							{
								// Adding the name to the list lets later files in this folder
								// match it without a second insert.
								AlGenre.Add(mp3Info.ID3Tag.Genre);
								// Single quotes are doubled because the value sits in a
								// single-quoted SQL literal.
								string strInsert = "INSERT INTO Genres(Name) VALUES('" + mp3Info.ID3Tag.Genre.Replace("'", "''") + "')";
								db.ExecuteNonQuery(strInsert);
							}
					}
				}
			}
			foreach(DirectoryInfo curr in dInfo.GetDirectories())
			{
				insertGenres(curr);
			}
		}

		private void insertGenresFromSomeFiles()
		{
			// A local list, so the field AlGenre is left unchanged.
			ArrayList AlGenre = new ArrayList();
			int Count = files.Length;
			bool found;
			FileInfo f;
			DataSet ds = new DataSet();
			string query = "SELECT * FROM Genres";
			db.ExecuteQuery(ref ds, query);
			AlGenre.Clear();

			for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
				AlGenre.Add(ds.Tables[0].Rows[i][0].ToString());

			for(int rows = 0; rows < Count; rows ++)
			{
				// Skips sources whose copy failed, as their rows were never inserted.
				if(AlFehler.Contains(files[rows]))
					continue;
				f = new FileInfo(files[rows]);
				found = false;
				// Reads the source file's tag, whether or not it was copied.
				mp3Info.FileName = f.FullName;
				for(int i = 0; i < AlGenre.Count; i++)
				{
					if(mp3Info.ID3Tag.Genre != "")
					{
						if(mp3Info.ID3Tag.Genre != AlGenre[i].ToString())
						{
							found = false;
						}
						else
						{
							found = true;
							break;
						}
					}
				}
				if(!found)
				{
					if(mp3Info.ID3Tag.Genre != null)
						if(mp3Info.ID3Tag.Genre != "")
						{
							AlGenre.Add(mp3Info.ID3Tag.Genre);
							string strInsert = "INSERT INTO Genres(Name) VALUES('" + mp3Info.ID3Tag.Genre.Replace("'", "''") + "')";
							db.ExecuteNonQuery(strInsert);
						}
				}
			}  
		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void RbCopyOrdner_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on any change of this button's checked state without reading it, and switches
			// to copy mode.
			copyOnHDD = true;
			// Takes the folder-or-titles choice from this mode's own pair, since copyOrdner is
			// shared with the other mode.
			copyOrdner = RbOrdner2.Checked;
			this.GbCopyDB.Visible = false;
			this.GbCopyOrdner.Visible = true;
		}

		private void RbCopyDB_CheckedChanged(object sender, System.EventArgs e)
		{
			copyOnHDD = false;
			// Same as above for the database-only pair.
			copyOrdner = RbOrdner.Checked;
			this.GbCopyDB.Visible = true;
			this.GbCopyOrdner.Visible = false;
		}

		private void RbOrdner_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shared by RbOrdner and RbOrdner2; it sets the mode without reading which button
			// changed.
			copyOrdner = true;
		}

		private void RbTitel_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shared by RbTitel and RbTitel2, so it also fires when the button is unchecked.
			copyOrdner = false;
		}
	}
}
