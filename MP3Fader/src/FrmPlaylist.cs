/*
 * A window for building playlist files. The target path comes from the text box or the save
 * dialog, and any non-empty path enables the list view and the create and remove buttons. List
 * view items dragged in from elsewhere add their text as entries, and selected entries can be
 * removed with the button or the Delete key. Creating the list looks up each entry's text as a
 * Name in the Titel table, then in CDTitel for entries still unresolved. It then overwrites the
 * target file with one path per line, in list order.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Fenster zum erstellen von Playlists.
	/// </summary>
	public class FrmPlaylist : System.Windows.Forms.Form
	{
		private Datenbank db;
		/// <summary>
		/// Output file for the playlist. It is set on every non-empty text change and after the
		/// save dialog.
		/// </summary>
		private string listPath;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.Button BtnDelSelected;
		private System.Windows.Forms.Button BtnCreateList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button BtnDurchsuchen;
		private System.Windows.Forms.TextBox TbPlaylist;
		private System.Windows.Forms.ListView LvList;
		private System.Windows.Forms.ColumnHeader ChPfad;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FrmPlaylist()
		{
			InitializeComponent();
		}

		/// <summary>
		/// entfernt benutzte Ressource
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmPlaylist));
			this.BtnClose = new System.Windows.Forms.Button();
			this.BtnDelSelected = new System.Windows.Forms.Button();
			this.BtnCreateList = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.BtnDurchsuchen = new System.Windows.Forms.Button();
			this.TbPlaylist = new System.Windows.Forms.TextBox();
			this.LvList = new System.Windows.Forms.ListView();
			this.ChPfad = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnClose
			// 
			this.BtnClose.BackColor = System.Drawing.Color.LightSteelBlue;
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(288, 352);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(104, 24);
			this.BtnClose.TabIndex = 25;
			this.BtnClose.Text = "Schließen";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// BtnDelSelected
			// 
			this.BtnDelSelected.BackColor = System.Drawing.SystemColors.Control;
			this.BtnDelSelected.Enabled = false;
			this.BtnDelSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnDelSelected.Location = new System.Drawing.Point(8, 320);
			this.BtnDelSelected.Name = "BtnDelSelected";
			this.BtnDelSelected.Size = new System.Drawing.Size(104, 24);
			this.BtnDelSelected.TabIndex = 24;
			this.BtnDelSelected.Text = "Titel entfernen";
			this.BtnDelSelected.Click += new System.EventHandler(this.BtnDelSelected_Click);
			// 
			// BtnCreateList
			// 
			this.BtnCreateList.BackColor = System.Drawing.SystemColors.Control;
			this.BtnCreateList.Enabled = false;
			this.BtnCreateList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCreateList.Location = new System.Drawing.Point(248, 320);
			this.BtnCreateList.Name = "BtnCreateList";
			this.BtnCreateList.Size = new System.Drawing.Size(144, 24);
			this.BtnCreateList.TabIndex = 23;
			this.BtnCreateList.Text = "PlayList erstellen >>";
			this.BtnCreateList.Click += new System.EventHandler(this.BtnCreateList_Click);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 22;
			this.label3.Text = "PlayList - Pfad";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Titel einfach mit der Maus ins Fenster ziehen (Drag && Drop)";
			// 
			// BtnDurchsuchen
			// 
			this.BtnDurchsuchen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnDurchsuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnDurchsuchen.Location = new System.Drawing.Point(312, 96);
			this.BtnDurchsuchen.Name = "BtnDurchsuchen";
			this.BtnDurchsuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnDurchsuchen.TabIndex = 20;
			this.BtnDurchsuchen.Text = "Durchsuchen";
			this.BtnDurchsuchen.Click += new System.EventHandler(this.BtnDurchsuchen_Click);
			// 
			// TbPlaylist
			// 
			this.TbPlaylist.Location = new System.Drawing.Point(8, 96);
			this.TbPlaylist.Name = "TbPlaylist";
			this.TbPlaylist.Size = new System.Drawing.Size(296, 20);
			this.TbPlaylist.TabIndex = 19;
			this.TbPlaylist.Text = "";
			this.TbPlaylist.TextChanged += new System.EventHandler(this.TbPlaylist_TextChanged);
			// 
			// LvList
			// 
			this.LvList.AllowDrop = true;
			this.LvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																						this.ChPfad});
			this.LvList.Enabled = false;
			this.LvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvList.Location = new System.Drawing.Point(8, 120);
			this.LvList.Name = "LvList";
			this.LvList.Size = new System.Drawing.Size(384, 192);
			this.LvList.TabIndex = 18;
			this.LvList.View = System.Windows.Forms.View.Details;
			this.LvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LvList_KeyDown);
			this.LvList.DragOver += new System.Windows.Forms.DragEventHandler(this.LvList_DragOver);
			this.LvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvList_DragDrop);
			// 
			// ChPfad
			// 
			this.ChPfad.Text = "Titelpfad";
			this.ChPfad.Width = 380;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(408, 40);
			this.panel1.TabIndex = 17;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(280, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "PlayList erstellen";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "MPlayer-Playlist (*.mpp)|*.mpp";
			this.saveFileDialog1.Title = "Playlist festlegen";
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// FrmPlaylist
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(402, 384);
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.BtnDelSelected);
			this.Controls.Add(this.BtnCreateList);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.BtnDurchsuchen);
			this.Controls.Add(this.TbPlaylist);
			this.Controls.Add(this.LvList);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmPlaylist";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Playlist erstellen";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FrmPlaylist_Load_1);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form-Handling
		private void FrmPlaylist_Load(object sender, System.EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Aktiviert/Deaktiviert die Buttons.
		/// </summary>
		private void TbPlaylist_TextChanged(object sender, System.EventArgs e)
		{
			// Any non-empty text counts as a path. Clearing the box disables the controls but
			// leaves listPath at its last value.
			if(TbPlaylist.Text.Length > 0)
			{
				changeAccessibility(true);
				listPath = TbPlaylist.Text;
			}
			else
				changeAccessibility(false);
		}

		/// <summary>
		/// Aktiviert/deaktiviert das Fenster.
		/// </summary>
		/// <param name="isEnabled">Einstellung</param>
		private void changeAccessibility(bool isEnabled)
		{
			if(isEnabled)
			{
				LvList.Enabled = true;
				BtnCreateList.Enabled = true;
				BtnDelSelected.Enabled = true;
			}
			else
			{
				LvList.Enabled = false;
				BtnCreateList.Enabled = false;
				BtnDelSelected.Enabled = false;
			}
		}

		/// <summary>
		/// Schließt das aktuelle Fenster
		/// </summary>
		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Öffnet den Dateinamendialog.
		/// </summary>
		private void BtnDurchsuchen_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				listPath = saveFileDialog1.FileName;
				// Assigning the text raises TextChanged, which enables the controls and sets
				// listPath again.
				TbPlaylist.Text = listPath;
			}
		}

		/// <summary>
		/// Entfernt einzelne Titel aus der Liste.
		/// </summary>
		private void BtnDelSelected_Click(object sender, System.EventArgs e)
		{
			// The count is taken before the loop because each removal shrinks SelectedItems, so
			// index 0 is always the next selected item. For example, with three items selected,
			// index 0 is removed three times.
			int lvCount = LvList.SelectedItems.Count;
			for(int i = 0; i < lvCount; i++)
			{
				LvList.SelectedItems[0].Remove();
			}
		}

		/// <summary>
		/// Entfernt einzelne Titel aus der Liste.
		/// </summary>
		private void LvList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData includes modifiers, so Shift+Delete or Ctrl+Delete do not match.
			if(e.KeyData == Keys.Delete)
			{
				int lvCount = LvList.SelectedItems.Count;
				for(int i = 0; i < lvCount; i++)
				{
					LvList.SelectedItems[0].Remove();
				}
			}
		}
		
		/// <summary>
		/// Erstellt die Playlist
		/// </summary>
		private void BtnCreateList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The database is opened from the application's startup folder on each click.
				db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
			
				DataSet ds = new DataSet();
				string strSQL = null;
				// ListViewCount
				int lvCount = LvList.Items.Count;
			
				// Pfad-Array
				string[] str_pfade = new string[lvCount];
				// Such-Anzahl
				int anzahlGefunden = 0;
			
				for(int i = 0; i < lvCount; i++)
				{
					// Double quotes in the title are doubled so they stay inside the quoted
					// literal. Only the first matching row's Pfad is used.
					strSQL = "SELECT Pfad FROM Titel WHERE Name=\"" + LvList.Items[i].Text.Replace("\"", "\"\"") + "\"";
					// Clearing stops rows from the previous query from being read as this title's
					// result.
					ds.Clear();
					db.ExecuteQuery(ref ds, strSQL);
					if(ds.Tables[0].Rows.Count > 0)
					{
						str_pfade[i] = ds.Tables[0].Rows[0][0].ToString();
						anzahlGefunden++;
					}
				}

				// CDTitel is searched only when at least one title was not found in Titel, and fills
				// only the slots of those titles.
				if(anzahlGefunden < lvCount)
				{
					for(int i = 0; i < lvCount; i++)
					{
						strSQL = "SELECT Pfad FROM CDTitel WHERE Name=\"" + LvList.Items[i].Text.Replace("\"", "\"\"") + "\"";
						ds.Clear();
						db.ExecuteQuery(ref ds, strSQL);
						// The null check keeps a path already found in Titel, so CDTitel only
						// fills gaps.
						if(ds.Tables[0].Rows.Count > 0 && str_pfade[i] == null)
						{
							str_pfade[i] = ds.Tables[0].Rows[0][0].ToString();
						}
					}
				}

				// Schreibt alle pfade in eine neue Playlist
				StreamWriter sw = new StreamWriter(listPath, false);
				// Slots in str_pfade follow the list order. A title found in neither table stays
				// null, and WriteLine(null) writes an empty line for it.
				foreach(string pfad in str_pfade)
					sw.WriteLine(pfad);
				sw.Close();

				MessageBox.Show("Die Playlist wurde erfolgreich erstellt.", "Playlist", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Any failure, whether in opening the database, a query or writing the file, lands
				// here and only shows the message.
				MessageBox.Show("Folgender Fehler beim erstellen der Playlist ist aufgetreten:\n\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region D'n'D
		private void LvList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only data carrying a ListViewItem array gets the Copy effect. For any other data the
			// effect is left unchanged.
			if( e.Data.GetDataPresent(typeof(ListViewItem[])) ) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void LvList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if( e.Data.GetDataPresent(typeof(ListViewItem[])) ) {
				ListViewItem[] items=e.Data.GetData(typeof(ListViewItem[])) as ListViewItem[];
				for( int i=0; i<items.Length; i++ ) {
					// A new item is created from the text alone, and repeated drops add
					// duplicates.
					LvList.Items.Add(items[i].Text);
				}
			}
		}
		#endregion

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void FrmPlaylist_Load_1(object sender, System.EventArgs e)
		{
		
		}
	}
}
