/*
 * Keeps personal folders as rows in the OwnGenres table of DBMP3.mdb, and lets the user create
 * them and fill them by dragging tracks into a list. On load the form opens the database, lists
 * the folders and may preselect one given through SelectAction. Choosing a folder sets
 * selectedFolder, and dropping, listing and deleting tracks all use it to match the Genre column
 * of OwnTitel. A dropped name is looked up in Titel, then in CDTitel, and the first matching row
 * is copied into OwnTitel. OK asks the main form to rebuild its folder tree and then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Resources;

namespace MP3Fader
{
	public partial class FrmOwnFolder : System.Windows.Forms.Form
	{
		#region Globaler Objekt und Variablen
		/// <summary>
		/// Created only in FrmOwnFolder_Load, so every query method depends on the form having
		/// loaded.
		/// </summary>
		Datenbank db;
		FrmMain parForm;
		/// <summary>
		/// Empty until a folder is chosen; while empty, LvList_DragDrop ignores drops.
		/// </summary>
		string selectedFolder = "";
		/// <summary>
		/// Index of the folder to preselect; read only in FrmOwnFolder_Load.
		/// </summary>
		int selection = -1;
		/// <summary>
		/// Last mouse-down point in LvList client coordinates; MiDelete_Click uses it to find the
		/// item under the context menu.
		/// </summary>
		Point pt;
		System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView LvList;
		private System.Windows.Forms.ColumnHeader ChPfad;
		private System.Windows.Forms.ColumnHeader ChFolder;
		private System.Windows.Forms.ImageList imageList1;
		public System.Windows.Forms.ListView LvOwnFolder;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox TbFolderName;
		private System.Windows.Forms.Button BtnCreateFolder;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.ContextMenu CmLvList;
		private System.Windows.Forms.MenuItem MiDelete;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Only stores the parent; the database is opened later, in FrmOwnFolder_Load.
		/// </summary>
		public FrmOwnFolder(FrmMain parentForm)
		{
			InitializeComponent();
			this.parForm = parentForm;
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// -1 means no folder is preselected.
		/// </summary>
		public int SelectAction{
			set{selection = value;}
		}
		#endregion
	
		#region Selektiert Aktion
		/// <summary>
		/// Reads the folder name by index and loads its tracks, but marks the item only by back
		/// colour and does not select it in the ListView; no other colours need resetting because
		/// the list has just been filled.
		/// </summary>
		private void selectAction(){
			this.selectedFolder = this.LvOwnFolder.Items[selection].Text;
			this.showOwnFolderFiles();
			//gew. Eintrag selektiert darstellen
			this.LvOwnFolder.Items[selection].BackColor = Color.FromName("InactiveBorder");
		}
		#endregion		

		#region Dispose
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
		#endregion		

		#region Vom Designer generierter Code
		/// <summary>
		/// CmLvList is not attached as a ContextMenu property of LvList; LvList_MouseDown shows it
		/// by hand.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmOwnFolder));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.BtnOK = new System.Windows.Forms.Button();
			this.LvList = new System.Windows.Forms.ListView();
			this.ChPfad = new System.Windows.Forms.ColumnHeader();
			this.LvOwnFolder = new System.Windows.Forms.ListView();
			this.ChFolder = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.BtnCreateFolder = new System.Windows.Forms.Button();
			this.TbFolderName = new System.Windows.Forms.TextBox();
			this.CmLvList = new System.Windows.Forms.ContextMenu();
			this.MiDelete = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 40);
			this.panel1.TabIndex = 4;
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
			this.label2.Text = "Eigene Ordner";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 16);
			this.label1.TabIndex = 22;
			this.label1.Text = "Titel einfach mit der Maus ins Fenster ziehen (Drag && Drop)";
			// 
			// BtnOK
			// 
			this.BtnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(544, 408);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(72, 24);
			this.BtnOK.TabIndex = 23;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// LvList
			// 
			this.LvList.AllowDrop = true;
			this.LvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.ChPfad});
			this.LvList.FullRowSelect = true;
			this.LvList.GridLines = true;
			this.LvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvList.Location = new System.Drawing.Point(176, 128);
			this.LvList.Name = "LvList";
			this.LvList.Size = new System.Drawing.Size(440, 272);
			this.LvList.TabIndex = 25;
			this.LvList.View = System.Windows.Forms.View.Details;
			this.LvList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvList_MouseDown);
			this.LvList.DragOver += new System.Windows.Forms.DragEventHandler(this.LvList_DragOver);
			this.LvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvList_DragDrop);
			// 
			// ChPfad
			// 
			this.ChPfad.Text = "Titelpfad";
			this.ChPfad.Width = 435;
			// 
			// LvOwnFolder
			// 
			this.LvOwnFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.LvOwnFolder.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.ChFolder});
			this.LvOwnFolder.FullRowSelect = true;
			this.LvOwnFolder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvOwnFolder.Location = new System.Drawing.Point(8, 80);
			this.LvOwnFolder.MultiSelect = false;
			this.LvOwnFolder.Name = "LvOwnFolder";
			this.LvOwnFolder.Size = new System.Drawing.Size(160, 320);
			this.LvOwnFolder.SmallImageList = this.imageList1;
			this.LvOwnFolder.TabIndex = 26;
			this.LvOwnFolder.View = System.Windows.Forms.View.Details;
			this.LvOwnFolder.SelectedIndexChanged += new System.EventHandler(this.LvOwnFolder_SelectedIndexChanged);
			// 
			// ChFolder
			// 
			this.ChFolder.Text = "Eigene Ordner";
			this.ChFolder.Width = 155;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.BtnCreateFolder);
			this.groupBox1.Controls.Add(this.TbFolderName);
			this.groupBox1.Location = new System.Drawing.Point(176, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 48);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Neuer Ordner";
			// 
			// BtnCreateFolder
			// 
			this.BtnCreateFolder.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.BtnCreateFolder.BackColor = System.Drawing.SystemColors.Control;
			this.BtnCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCreateFolder.Location = new System.Drawing.Point(312, 16);
			this.BtnCreateFolder.Name = "BtnCreateFolder";
			this.BtnCreateFolder.Size = new System.Drawing.Size(120, 22);
			this.BtnCreateFolder.TabIndex = 24;
			this.BtnCreateFolder.Text = "Ordner erstellen";
			this.BtnCreateFolder.Click += new System.EventHandler(this.BtnCreateFolder_Click);
			// 
			// TbFolderName
			// 
			this.TbFolderName.Location = new System.Drawing.Point(8, 16);
			this.TbFolderName.Name = "TbFolderName";
			this.TbFolderName.Size = new System.Drawing.Size(168, 21);
			this.TbFolderName.TabIndex = 0;
			this.TbFolderName.Text = "";
			// 
			// CmLvList
			// 
			this.CmLvList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.MiDelete});
			// 
			// MiDelete
			// 
			this.MiDelete.Index = 0;
			this.MiDelete.Text = "Titel entfernen";
			this.MiDelete.Click += new System.EventHandler(this.MiDelete_Click);
			// 
			// FrmOwnFolder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(624, 438);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.LvOwnFolder);
			this.Controls.Add(this.LvList);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmOwnFolder";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Eigene Ordner erstellen/verändern";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FrmOwnFolder_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Button Click-Ereignisse
		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reloading the folder list clears its items, so the highlight disappears, but
		/// selectedFolder keeps its value and drops still go to that folder.
		/// </summary>
		private void BtnCreateFolder_Click(object sender, System.EventArgs e)
		{
			// An empty name is ignored.
			if(this.TbFolderName.Text.Length > 0){
				string name = this.TbFolderName.Text;
				string sql = "INSERT INTO OwnGenres(Name) VALUES(\"" + sqlText(name) + "\")";
				this.db.ExecuteNonQuery(sql);
				this.showOwnFolder();
				this.TbFolderName.Text = "";
			}
		}


		/// <summary>
		/// Only this button refreshes the parent's tree; closing the window any other way skips it.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			//jetzt erst kann der eigene Ordner-Baum vollendet gefüllt werden
			this.parForm.fillOwnFolderTree();
			this.Close();
		}
		#endregion

		#region ListView1-Ereignisse
		private void LvList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Klickpunkt für MiDelete_Click merken, bei rechter Maustaste Kontextmenü zeigen
			this.pt = new Point(e.X, e.Y);
			// The point is relative to LvList, so the menu opens where the user clicked.
			if(e.Button == MouseButtons.Right) this.CmLvList.Show(this.LvList, this.pt);
		}

		private void LvList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only ListViewItem[] payloads get the Copy effect; anything else leaves the effect at
			// None, so it cannot be dropped.
			if (e.Data.GetDataPresent(typeof(ListViewItem[])))
				e.Effect = DragDropEffects.Copy;
		
		}

		private void LvList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops are ignored until a folder is chosen, because every dropped track is stored
			// under selectedFolder.
			if (e.Data.GetDataPresent(typeof(ListViewItem[]))&&this.selectedFolder!="")
			{
				// GetDataPresent has already matched the type, so the cast yields the array. Each
				// name is added to the list before insertInDB runs, and it stays listed even if
				// neither table has a row for it, until the next reload.
				ListViewItem[] items = e.Data.GetData(typeof(ListViewItem[])) as ListViewItem[];
				//darzustellende Titelansicht befüllen
				for(int i=0; i<items.Length;i++)
				{
					this.LvList.Items.Add(items[i].Text);
					this.insertInDB(items[i].Text);
				}
			}
		}
		#endregion

		#region Insert in DB
		private static string sqlText(string value) {
			// Jet SQL string literals here are delimited by double quotes, so embedded quotes are
			// doubled (Say "Hi" becomes Say ""Hi""). Null becomes an empty string.
			return value == null ? "" : value.Replace("\"", "\"\"");
		}

		/// <summary>
		/// Copies one track row into OwnTitel under the current folder. For example, a name found
		/// only in CDTitel gives an empty result from Titel, then the CDTitel row is copied with
		/// genre set to selectedFolder.
		/// </summary>
		private void insertInDB(string filename) {
			string sql = "SELECT * FROM Titel WHERE Name=\"" + sqlText(filename) + "\"";
			//nachsehen, ob es ein MP3-Titel ist
			DataSet ds = new DataSet();
			this.db.ExecuteQuery(ref ds, sql);
			if(ds.Tables[0].Rows.Count==0){
				//sonst bei den CD-Titeln nachsehen
				sql = "SELECT * FROM CDTitel WHERE Name=\"" + sqlText(filename) + "\"";
				// Falls back to the CD track table only when no song row has this name. Either
				// way, only the first matching row is copied.
				this.db.ExecuteQuery(ref ds, sql);
			}
			//Titelinfos sichern
			if(ds.Tables[0].Rows.Count>0) {
				// Columns are read by position, so Titel and CDTitel must share this column order.
				// Column 2 is not copied; the selected folder is stored as the genre instead.
				string name = ds.Tables[0].Rows[0][0].ToString();
				string pfad = ds.Tables[0].Rows[0][1].ToString();
				string genre = this.selectedFolder;
				string date = ds.Tables[0].Rows[0][3].ToString();
				string title = ds.Tables[0].Rows[0][4].ToString();
				string interpret = ds.Tables[0].Rows[0][5].ToString();
				string album = ds.Tables[0].Rows[0][6].ToString();
				string jahr = ds.Tables[0].Rows[0][7].ToString();
				string freq = ds.Tables[0].Rows[0][8].ToString();				
				string bitrate = ds.Tables[0].Rows[0][9].ToString();
				string kanalModus = ds.Tables[0].Rows[0][10].ToString();
				string duration = ds.Tables[0].Rows[0][11].ToString();
				string comment = ds.Tables[0].Rows[0][12].ToString();
				string fsize = ds.Tables[0].Rows[0][13].ToString();
				// Samplerate and Bitrate are written unquoted as numbers; an empty value becomes
				// NULL, so freq "44100" gives 44100 and freq "" gives NULL. Every other value is
				// quoted through sqlText.
				sql = "INSERT INTO OwnTitel(name, pfad, genre, einfuegeDatum, titel, interpret," 
				                               + "albumtitel, jahr, Samplerate, Bitrate, KanalModus, Dauer, Kommentar, FSize) VALUES(\"" 
				                               + sqlText(name) + "\",\"" + sqlText(pfad) + "\",\"" + sqlText(genre) + "\",\"" + sqlText(date) + "\",\"" + sqlText(title)
				                               + "\",\"" + sqlText(interpret) + "\",\"" + sqlText(album) + "\",\"" + sqlText(jahr) + "\"," + (freq == "" ? "NULL" : freq) + "," + (bitrate == "" ? "NULL" : bitrate)
				                               + ",\"" + sqlText(kanalModus) + "\",\"" + sqlText(duration) + "\",\"" + sqlText(comment) + "\",\""+sqlText(fsize)+"\")";

				//stellt in DB rein: Interpret, Jahr, Album, Bitrate, Samplerate
				this.db.ExecuteNonQuery(sql);
			}
		}
		#endregion

		#region Anbindung an den globalen Datenbank-Objekt
		private void FrmOwnFolder_Load(object sender, System.EventArgs e)
		{
			// The database file is expected next to the executable, whatever the working directory
			// is.
			this.db = new Datenbank(Application.StartupPath + @"\DBMP3.mdb");
			this.showOwnFolder();
			// SelectAction must be set before the form loads. It is applied only after the folder
			// list is filled, and must be a valid index into it.
			if(selection>-1) selectAction();
		}
		#endregion

		#region Zeigt vorhandene Ordner an
		private void showOwnFolder() {
			string sql = "SELECT * FROM OwnGenres";

			DataSet ds = new DataSet();
			this.db.ExecuteQuery(ref ds, sql);
			//aktuelle Anzahl ermitteln                             
			int anzahl = ds.Tables[0].Rows.Count; 
			//vorher leeren                                     
			this.LvOwnFolder.Items.Clear();
			//jeden Titel aufnehmen                   
			for(int i=0;i<anzahl;i++)
			{
				// Column 0 of OwnGenres is the folder name.
				string item = ds.Tables[0].Rows[i][0].ToString();
				// Each folder gets image 4 of imageList1 as its icon.
				this.LvOwnFolder.Items.Add(item,4);
			}
		}
		#endregion		

		#region Selektierter Eigener Ordner
		private void LvOwnFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndexChanged also fires when the selection is cleared, leaving no item to
			// read.
			if(this.LvOwnFolder.SelectedItems.Count == 0) return;
			this.selectedFolder = this.LvOwnFolder.SelectedItems[0].Text;
			this.showOwnFolderFiles();
			//gewählten Eintrag selektiert darstellen
			for(int i=0;i<this.LvOwnFolder.Items.Count;i++) this.LvOwnFolder.Items[i].BackColor = Color.FromName("Window");
			this.LvOwnFolder.SelectedItems[0].BackColor = Color.FromName("InactiveBorder");
		}
		#endregion

		#region Anzeigen des eigenen Ordners
		private void showOwnFolderFiles()
		{
			// Clear first so switching folders never mixes the tracks of two folders.
			this.LvList.Items.Clear();
			
			// OwnTitel links a track to its folder through the Genre column, which holds the
			// folder name.
			string sql = "SELECT Name FROM OwnTitel WHERE Genre=\"" +
				sqlText(this.selectedFolder) + "\"";
			
			DataSet ds = new DataSet();
			this.db.ExecuteQuery(ref ds, sql);
			//aktuelle Anzahl ermitteln                             
			int anzahl = ds.Tables[0].Rows.Count; 
			//jeden Titel aufnehmen                   
			for(int i=0;i<anzahl;i++)
			{
				string item = ds.Tables[0].Rows[i][0].ToString(); 
				this.LvList.Items.Add(item);
			}
		}
		#endregion

		#region Def. KontextMenue-Optionen
		private void MiDelete_Click(object sender, System.EventArgs e)
		{
			// Uses the point saved on mouse down, so the entry removed is the one that was
			// right-clicked, not the selected one.
			string selFilename = this.LvList.GetItemAt(this.pt.X, this.pt.Y).Text;
			// Only the title's row in the folder this form shows goes.
			string query= "DELETE FROM OwnTitel WHERE Name=\"" + sqlText(selFilename)  + "\" AND Genre=@ordner";
			// The folder name is bound as a parameter, while the track name is written into the
			// SQL text through sqlText.
			this.db.ExecuteNonQuery(query, "@ordner", this.selectedFolder);
			// Reload so the list matches the table after the delete.
			this.showOwnFolderFiles();
		}
		#endregion
	}
}
