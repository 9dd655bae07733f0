/*
 * Lets the user point the stored music folder at its new place and moves the saved track paths
 * along with it. On load the text box shows the folder stored under Startverhalten/Musikordner in
 * Einstellungen.xml, and OK is enabled only while the box is not empty. Clicking OK first
 * rewrites, in the tables Titel and OwnTitel of DBMP3.mdb, the paths lying below the old folder.
 * Only then does it write the new folder, so the old folder is read before it is overwritten.
 * Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Der Musikordner wurde verschoben: neuen Ort wählen und als Musikordner speichern.
	/// Das Hauptfenster liest den Wert nach OK selbst aus Einstellungen.xml.
	/// </summary>
	public class FrmCorrectMusikordner : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.Windows.Forms.Button BtnDurchsuchen;
		private System.Windows.Forms.TextBox TbMusikordner;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FrmCorrectMusikordner()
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
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnAbbrechen = new System.Windows.Forms.Button();
			this.BtnDurchsuchen = new System.Windows.Forms.Button();
			this.TbMusikordner = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Enabled = false;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(176, 176);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(104, 24);
			this.BtnOK.TabIndex = 2;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.Location = new System.Drawing.Point(288, 176);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(104, 24);
			this.BtnAbbrechen.TabIndex = 3;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// BtnDurchsuchen
			// 
			this.BtnDurchsuchen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnDurchsuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnDurchsuchen.Location = new System.Drawing.Point(312, 136);
			this.BtnDurchsuchen.Name = "BtnDurchsuchen";
			this.BtnDurchsuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnDurchsuchen.TabIndex = 1;
			this.BtnDurchsuchen.Text = "Durchsuchen";
			this.BtnDurchsuchen.Click += new System.EventHandler(this.BtnDurchsuchen_Click);
			// 
			// TbMusikordner
			// 
			this.TbMusikordner.Location = new System.Drawing.Point(8, 136);
			this.TbMusikordner.Name = "TbMusikordner";
			this.TbMusikordner.Size = new System.Drawing.Size(296, 20);
			this.TbMusikordner.TabIndex = 0;
			this.TbMusikordner.Text = "";
			this.TbMusikordner.TextChanged += new System.EventHandler(this.TbMusikordner_TextChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 40);
			this.label1.TabIndex = 4;
			this.label1.Text = "Wurde Ihr Musikordner verschoben oder umbenannt, geben Sie hier seinen neuen Ort an" +
				".";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Musikordner";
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
			this.panel1.TabIndex = 6;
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
			this.label2.Text = "Musikordner korrigieren";
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Neuen Ort des Musikordners wählen";
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// FrmCorrectMusikordner
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(402, 208);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.BtnDurchsuchen);
			this.Controls.Add(this.TbMusikordner);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmCorrectMusikordner";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Musikordner korrigieren";
			this.Load += new System.EventHandler(this.FrmCorrectMusikordner_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Zeigt den bisher gespeicherten Musikordner.
		/// </summary>
		private void FrmCorrectMusikordner_Load(object sender, System.EventArgs e)
		{
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			string musikordner = mySettings.getElementValue("Startverhalten/Musikordner");
			if(musikordner != null)
				TbMusikordner.Text = musikordner;
		}

		/// <summary>
		/// OK erst möglich, wenn ein Ordner angegeben ist.
		/// </summary>
		private void TbMusikordner_TextChanged(object sender, System.EventArgs e)
		{
			if(TbMusikordner.Text.Length > 0)
				BtnOK.Enabled = true;
			else
				BtnOK.Enabled = false;
		}

		/// <summary>
		/// Öffnet den Ordnerdialog beim bisherigen Musikordner.
		/// </summary>
		private void BtnDurchsuchen_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = TbMusikordner.Text;
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				TbMusikordner.Text = folderBrowserDialog1.SelectedPath;
		}

		/// <summary>
		/// Speichert den neuen Ort als Musikordner und setzt die gespeicherten Pfade der Titel
		/// unter dem alten Musikordner (Titel und OwnTitel) an dieselbe Stelle unter dem neuen.
		/// BtnOK hat DialogResult OK.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			string alt = mySettings.getElementValue("Startverhalten/Musikordner");
			if(alt != null && alt.Length > 0)
			{
				// Trailing separators are removed so "D:\Musik" and "D:\Musik\" give the same
				// prefix; the new folder is trimmed the same way in the update.
				alt = alt.TrimEnd('\\', '/');
				Datenbank db = new Datenbank(Application.StartupPath + "\\DBMP3.mdb");
				foreach(string tabelle in new string[] { "Titel", "OwnTitel" })
				{
					DataSet ds = new DataSet();
					// All paths of the table are loaded and compared in memory; each match gets
					// its own UPDATE keyed on its full old path.
					db.ExecuteQuery(ref ds, "SELECT Pfad FROM " + tabelle);
					foreach(DataRow zeile in ds.Tables[0].Rows)
					{
						string pfad = zeile[0].ToString();
						// Requiring a separator after the old folder keeps siblings out: with old
						// "D:\Musik", "D:\Musik\Rock\a.mp3" becomes "E:\Neu" plus "\Rock\a.mp3" =
						// "E:\Neu\Rock\a.mp3", while "D:\Musik2\b.mp3" stays as it is.
						if(pfad.StartsWith(alt + "\\") || pfad.StartsWith(alt + "/"))
							db.ExecuteNonQuery("UPDATE " + tabelle + " SET Pfad=@neu WHERE Pfad=@alt",
								"@neu", TbMusikordner.Text.TrimEnd('\\', '/') + pfad.Substring(alt.Length), "@alt", pfad);
					}
				}
			}
			mySettings.writeElementValue("Musikordner",TbMusikordner.Text);
		}
	}
}
