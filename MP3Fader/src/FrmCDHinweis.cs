using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Hinweis, dass ein Titel auf einer archivierten CD liegt, die nicht eingelegt ist.
	/// Mit OK wird geprüft, ob der Titel jetzt erreichbar ist; sonst wird erneut gefragt.
	/// </summary>
	public class FrmCDHinweis : System.Windows.Forms.Form
	{
		private string titel;
		/// <summary>
		/// nur beim Kopieren in den Brennordner gesetzt
		/// </summary>
		private string brennordner;
		/// <summary>
		/// nur beim Abspielen gesetzt
		/// </summary>
		private string sourceFile;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label LblHinweis;
		private System.Windows.Forms.Label LblNichtGefunden;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor für das Kopieren in den Brennordner
		/// </summary>
		/// <param name="cdName">Name der archivierten CD</param>
		/// <param name="titel">Name des Titels (CDTitel.Name)</param>
		/// <param name="brennordner">Brennordner</param>
		public FrmCDHinweis(string cdName, string titel, string brennordner)
		{
			InitializeComponent();
			this.titel = titel;
			this.brennordner = brennordner;
			this.LblHinweis.Text = "Der Titel \"" + titel + "\" liegt auf der CD \"" + cdName + "\", die nicht eingelegt ist.\n\n"
				+ "Bitte legen Sie die CD \"" + cdName + "\" ein und klicken Sie auf OK, um den Titel in den Brennordner zu kopieren.";
		}

		/// <summary>
		/// Konstruktor für das Abspielen
		/// </summary>
		/// <param name="cdName">Name der archivierten CD</param>
		/// <param name="parent">Hauptfenster</param>
		/// <param name="sourceFile">Pfad des Titels auf der CD</param>
		/// <param name="fileName">Dateiname des Titels</param>
		public FrmCDHinweis(string cdName, FrmMain parent, string sourceFile, string fileName)
		{
			InitializeComponent();
			this.sourceFile = sourceFile;
			this.LblHinweis.Text = "Der Titel \"" + fileName + "\" liegt auf der CD \"" + cdName + "\", die nicht eingelegt ist.\n\n"
				+ "Bitte legen Sie die CD \"" + cdName + "\" ein und klicken Sie auf OK.";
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
			this.LblHinweis = new System.Windows.Forms.Label();
			this.LblNichtGefunden = new System.Windows.Forms.Label();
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
			this.panel1.Size = new System.Drawing.Size(376, 40);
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
			this.label2.Text = "CD einlegen";
			// 
			// LblHinweis
			// 
			this.LblHinweis.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblHinweis.Location = new System.Drawing.Point(8, 64);
			this.LblHinweis.Name = "LblHinweis";
			this.LblHinweis.Size = new System.Drawing.Size(360, 72);
			this.LblHinweis.TabIndex = 1;
			// 
			// LblNichtGefunden
			// 
			this.LblNichtGefunden.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblNichtGefunden.ForeColor = System.Drawing.Color.Red;
			this.LblNichtGefunden.Location = new System.Drawing.Point(8, 140);
			this.LblNichtGefunden.Name = "LblNichtGefunden";
			this.LblNichtGefunden.Size = new System.Drawing.Size(360, 32);
			this.LblNichtGefunden.TabIndex = 2;
			this.LblNichtGefunden.Text = "Der Titel ist noch nicht erreichbar. Bitte die richtige CD einlegen und erneut auf OK klicken.";
			this.LblNichtGefunden.Visible = false;
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(208, 184);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(72, 24);
			this.BtnOK.TabIndex = 0;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.Location = new System.Drawing.Point(288, 184);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(80, 24);
			this.BtnAbbrechen.TabIndex = 1;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// FrmCDHinweis
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(376, 216);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.LblNichtGefunden);
			this.Controls.Add(this.LblHinweis);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmCDHinweis";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hinweis";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Ist der Titel erreichbar, wird er in den Brennordner kopiert (bzw. beim Abspielen
		/// nur das Fenster geschlossen); sonst wird erneut nach der CD gefragt.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			if(this.brennordner != null)
			{
				string pfad = holePfad(this.titel);
				if(File.Exists(pfad))
				{
					try
					{
						File.Copy(pfad, this.brennordner + "\\" + dateiname(pfad));
						this.DialogResult = DialogResult.OK;
					}
					catch(Exception ex)
					{
						MessageBox.Show("Der Titel konnte nicht in den Brennordner kopiert werden:\n\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.DialogResult = DialogResult.Cancel;
					}
					return;
				}
			}
			else if(File.Exists(this.sourceFile))
			{
				this.DialogResult = DialogResult.OK;
				return;
			}
			//CD noch nicht eingelegt: erneut fragen
			this.LblNichtGefunden.Visible = true;
		}

		/// <summary>
		/// Pfad des Titels im CD-Archiv
		/// </summary>
		/// <param name="name">Name des Titels</param>
		/// <returns>Pfad, null wenn kein Eintrag vorhanden ist</returns>
		private string holePfad(string name)
		{
			DataSet ds = new DataSet();
			if(new Datenbank(Application.StartupPath + @"\DBMP3.mdb").ExecuteQuery(ref ds, "SELECT Pfad FROM CDTitel WHERE Name=@name", "@name", name) > 0)
				return ds.Tables[0].Rows[0][0].ToString();
			return null;
		}

		/// <summary>
		/// Dateiname aus einem Pfad (getrennt durch \ oder /)
		/// </summary>
		private static string dateiname(string pfad)
		{
			int pos = Math.Max(pfad.LastIndexOf('\\'), pfad.LastIndexOf('/'));
			return pfad.Substring(pos + 1);
		}
	}
}
