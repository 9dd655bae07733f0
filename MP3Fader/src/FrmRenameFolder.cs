/*
 * Renames a user folder in the database. The constructor removes the count from the tree node text
 * to get the old name. OK writes the new name into the genre table and into the titles that point
 * to that genre, using the database file in the program folder. The dialog closes with OK only
 * after both updates have run. An empty name leaves it open, and Abbrechen closes it with Cancel
 * and changes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Umbenennen eines eigenen Ordners.
	/// </summary>
	public class FrmRenameFolder : System.Windows.Forms.Form
	{
		private string alterName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblAlterName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TbNeuerName;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="folderText">Text des Ordnerknotens, z.B. "Party (12)"</param>
		/// <param name="par">Hauptfenster</param>
		public FrmRenameFolder(string folderText, FrmMain par)
		{
			InitializeComponent();
			// die Anzahl " (n)" am Ende gehört nicht zum Namen
			int pos = folderText.IndexOf(" (");
			// Only the first " (" counts, and only when it is not at the very start: "Party (12)"
			// gives pos 5 and the name "Party", while " (x)" keeps the whole text.
			this.alterName = pos > 0 ? folderText.Substring(0, pos) : folderText;
			this.LblAlterName.Text = this.alterName;
			this.TbNeuerName.Text = this.alterName;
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.LblAlterName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.TbNeuerName = new System.Windows.Forms.TextBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnAbbrechen = new System.Windows.Forms.Button();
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
			this.panel1.Size = new System.Drawing.Size(312, 40);
			this.panel1.TabIndex = 0;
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
			this.label2.Text = "Ordner umbenennen";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Alter Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblAlterName
			// 
			this.LblAlterName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblAlterName.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LblAlterName.Location = new System.Drawing.Point(96, 72);
			this.LblAlterName.Name = "LblAlterName";
			this.LblAlterName.Size = new System.Drawing.Size(208, 16);
			this.LblAlterName.TabIndex = 2;
			this.LblAlterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Neuer Name:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbNeuerName
			// 
			this.TbNeuerName.Location = new System.Drawing.Point(96, 96);
			this.TbNeuerName.Name = "TbNeuerName";
			this.TbNeuerName.Size = new System.Drawing.Size(208, 20);
			this.TbNeuerName.TabIndex = 0;
			this.TbNeuerName.Text = "";
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(144, 136);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(72, 24);
			this.BtnOK.TabIndex = 1;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.Location = new System.Drawing.Point(224, 136);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(80, 24);
			this.BtnAbbrechen.TabIndex = 2;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// FrmRenameFolder
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(312, 168);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.TbNeuerName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.LblAlterName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmRenameFolder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ordner umbenennen";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Benennt den Ordner in OwnGenres und bei seinen Titeln in OwnTitel um.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			// Ein leerer Name wird ignoriert.
			if(this.TbNeuerName.Text.Length > 0)
			{
				// Both statements take the same @neu and @alt pair, so the titles follow the
				// folder to its new name.
				aendere("UPDATE OwnGenres SET Name=@neu WHERE Name=@alt");
				aendere("UPDATE OwnTitel SET Genre=@neu WHERE Genre=@alt");
				// Setting DialogResult on a modal dialog closes it and returns OK to the caller.
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Führt eine Änderung mit dem neuen und dem alten Namen aus.
		/// </summary>
		/// <param name="sql">SQL mit @neu und @alt</param>
		private void aendere(string sql)
		{
			// Each call opens its own Datenbank on DBMP3.mdb in the startup folder and passes the
			// parameters as name and value pairs.
			new Datenbank(Application.StartupPath + @"\DBMP3.mdb").ExecuteNonQuery(sql, "@neu", this.TbNeuerName.Text, "@alt", this.alterName);
		}
	}
}
