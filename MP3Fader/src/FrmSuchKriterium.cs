/*
 * Shows the search word from the main window and lets the user choose which column to search in.
 * Each of the six radio buttons carries that column name in its Tag, and Name is preselected.
 * Suchen reads the Tag of the checked button and passes it, the search word and the main form to a
 * new FrmSuchErgebnis. That window is opened modeless, and then this dialog closes with OK.
 * Abbrechen closes the dialog without searching.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Auswahl des Feldes, in dem das Suchwort gesucht wird.
	/// </summary>
	public class FrmSuchKriterium : System.Windows.Forms.Form
	{
		private string suchwort;
		/// <summary>
		/// Kept only to be handed on to the results window.
		/// </summary>
		private FrmMain parForm;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblSuchwort;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton RbName;
		private System.Windows.Forms.RadioButton RbTitel;
		private System.Windows.Forms.RadioButton RbInterpret;
		private System.Windows.Forms.RadioButton RbAlbumtitel;
		private System.Windows.Forms.RadioButton RbJahr;
		private System.Windows.Forms.RadioButton RbGenre;
		private System.Windows.Forms.Button BtnSuchen;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="suwort">Suchwort</param>
		/// <param name="par">parent Form</param>
		public FrmSuchKriterium(string suwort, FrmMain par)
		{
			InitializeComponent();
			this.suchwort = suwort;
			this.parForm = par;
			this.LblSuchwort.Text = suwort;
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
			this.LblSuchwort = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RbName = new System.Windows.Forms.RadioButton();
			this.RbTitel = new System.Windows.Forms.RadioButton();
			this.RbInterpret = new System.Windows.Forms.RadioButton();
			this.RbAlbumtitel = new System.Windows.Forms.RadioButton();
			this.RbJahr = new System.Windows.Forms.RadioButton();
			this.RbGenre = new System.Windows.Forms.RadioButton();
			this.BtnSuchen = new System.Windows.Forms.Button();
			this.BtnAbbrechen = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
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
			this.panel1.Size = new System.Drawing.Size(296, 40);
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
			this.label2.Text = "Suchkriterium";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Suchwort:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblSuchwort
			// 
			this.LblSuchwort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblSuchwort.ForeColor = System.Drawing.Color.Green;
			this.LblSuchwort.Location = new System.Drawing.Point(80, 64);
			this.LblSuchwort.Name = "LblSuchwort";
			this.LblSuchwort.Size = new System.Drawing.Size(208, 16);
			this.LblSuchwort.TabIndex = 2;
			this.LblSuchwort.Text = "[Suchwort]";
			this.LblSuchwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RbName);
			this.groupBox1.Controls.Add(this.RbTitel);
			this.groupBox1.Controls.Add(this.RbInterpret);
			this.groupBox1.Controls.Add(this.RbAlbumtitel);
			this.groupBox1.Controls.Add(this.RbJahr);
			this.groupBox1.Controls.Add(this.RbGenre);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 104);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Suchen in";
			// 
			// RbName
			// 
			this.RbName.Checked = true;
			this.RbName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbName.Location = new System.Drawing.Point(16, 24);
			this.RbName.Name = "RbName";
			this.RbName.Size = new System.Drawing.Size(120, 20);
			this.RbName.TabIndex = 0;
			this.RbName.TabStop = true;
			this.RbName.Tag = "Name";
			this.RbName.Text = "Dateiname";
			// 
			// RbTitel
			// 
			this.RbTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbTitel.Location = new System.Drawing.Point(16, 48);
			this.RbTitel.Name = "RbTitel";
			this.RbTitel.Size = new System.Drawing.Size(120, 20);
			this.RbTitel.TabIndex = 1;
			this.RbTitel.Tag = "Titel";
			this.RbTitel.Text = "Titel";
			// 
			// RbInterpret
			// 
			this.RbInterpret.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbInterpret.Location = new System.Drawing.Point(16, 72);
			this.RbInterpret.Name = "RbInterpret";
			this.RbInterpret.Size = new System.Drawing.Size(120, 20);
			this.RbInterpret.TabIndex = 2;
			this.RbInterpret.Tag = "Interpret";
			this.RbInterpret.Text = "Interpret";
			// 
			// RbAlbumtitel
			// 
			this.RbAlbumtitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbAlbumtitel.Location = new System.Drawing.Point(144, 24);
			this.RbAlbumtitel.Name = "RbAlbumtitel";
			this.RbAlbumtitel.Size = new System.Drawing.Size(120, 20);
			this.RbAlbumtitel.TabIndex = 3;
			this.RbAlbumtitel.Tag = "Albumtitel";
			this.RbAlbumtitel.Text = "Albumtitel";
			// 
			// RbJahr
			// 
			this.RbJahr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbJahr.Location = new System.Drawing.Point(144, 48);
			this.RbJahr.Name = "RbJahr";
			this.RbJahr.Size = new System.Drawing.Size(120, 20);
			this.RbJahr.TabIndex = 4;
			this.RbJahr.Tag = "Jahr";
			this.RbJahr.Text = "Jahr";
			// 
			// RbGenre
			// 
			this.RbGenre.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RbGenre.Location = new System.Drawing.Point(144, 72);
			this.RbGenre.Name = "RbGenre";
			this.RbGenre.Size = new System.Drawing.Size(120, 20);
			this.RbGenre.TabIndex = 5;
			this.RbGenre.Tag = "Genre";
			this.RbGenre.Text = "Genre";
			// 
			// BtnSuchen
			// 
			this.BtnSuchen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnSuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnSuchen.Location = new System.Drawing.Point(120, 200);
			this.BtnSuchen.Name = "BtnSuchen";
			this.BtnSuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnSuchen.TabIndex = 4;
			this.BtnSuchen.Text = "Suchen";
			this.BtnSuchen.Click += new System.EventHandler(this.BtnSuchen_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.Location = new System.Drawing.Point(208, 200);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(80, 24);
			this.BtnAbbrechen.TabIndex = 5;
			this.BtnAbbrechen.Text = "Abbrechen";
			this.BtnAbbrechen.Click += new System.EventHandler(this.BtnAbbrechen_Click);
			// 
			// FrmSuchKriterium
			// 
			this.AcceptButton = this.BtnSuchen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(296, 232);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.BtnSuchen);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.LblSuchwort);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmSuchKriterium";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Suche";
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Öffnet die Suchergebnisse für das gewählte Feld.
		/// </summary>
		private void BtnSuchen_Click(object sender, System.EventArgs e)
		{
			// Tag der gewählten Option = Spaltenname in Titel und CDTitel
			string feld = null;
			// All six buttons sit in groupBox1, so checking one clears the others and at most one
			// Tag is taken. If none were checked, feld would stay null.
			foreach(RadioButton rb in new RadioButton[] {RbName, RbTitel, RbInterpret, RbAlbumtitel, RbJahr, RbGenre})
			{
				if(rb.Checked)
					feld = rb.Tag.ToString();
			}
			// Show rather than ShowDialog, so the results window stays open after this dialog
			// closes. The fourth argument is always null here.
			FrmSuchErgebnis frmErgebnis = new FrmSuchErgebnis(feld, this.suchwort, this.parForm, null);
			frmErgebnis.Show();
			// Sets OK so a caller using ShowDialog can tell a search from a cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Schließt das Fenster ohne Suche.
		/// </summary>
		private void BtnAbbrechen_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is Cancel, so a caller using ShowDialog sees Cancel.
			this.Close();
		}
	}
}
