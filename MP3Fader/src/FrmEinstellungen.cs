/*
 * Edits two start options kept under Startverhalten in Einstellungen.xml: whether the welcome
 * dialog appears and whether the music folder is read anew at each start. On load each box is
 * checked only when its stored value is exactly "y". OK writes both values as "y" or "n" before
 * the dialog closes with OK; Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Startverhalten: Willkommen beim nächsten Start (ShowWillkommen) und Musikordner bei jedem
	/// Start neu einlesen (LoadMOrd). Gespeichert wird erst mit OK.
	/// </summary>
	public class FrmEinstellungen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox CbShowWillkommen;
		private System.Windows.Forms.CheckBox CbLoadMOrd;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="parent">Hauptfenster; es wählt nach OK selbst seinen Knoten neu.</param>
		public FrmEinstellungen(FrmMain parent)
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CbShowWillkommen = new System.Windows.Forms.CheckBox();
			this.CbLoadMOrd = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(176, 168);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(104, 24);
			this.BtnOK.TabIndex = 1;
			this.BtnOK.Text = "OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnAbbrechen
			// 
			this.BtnAbbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.BtnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnAbbrechen.Location = new System.Drawing.Point(288, 168);
			this.BtnAbbrechen.Name = "BtnAbbrechen";
			this.BtnAbbrechen.Size = new System.Drawing.Size(104, 24);
			this.BtnAbbrechen.TabIndex = 2;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.CbShowWillkommen);
			this.groupBox1.Controls.Add(this.CbLoadMOrd);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(384, 88);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Startverhalten";
			// 
			// CbShowWillkommen
			// 
			this.CbShowWillkommen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CbShowWillkommen.Location = new System.Drawing.Point(16, 24);
			this.CbShowWillkommen.Name = "CbShowWillkommen";
			this.CbShowWillkommen.Size = new System.Drawing.Size(352, 24);
			this.CbShowWillkommen.TabIndex = 0;
			this.CbShowWillkommen.Text = "Beim nächsten Start den Willkommen-Dialog zeigen";
			// 
			// CbLoadMOrd
			// 
			this.CbLoadMOrd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CbLoadMOrd.Location = new System.Drawing.Point(16, 52);
			this.CbLoadMOrd.Name = "CbLoadMOrd";
			this.CbLoadMOrd.Size = new System.Drawing.Size(352, 24);
			this.CbLoadMOrd.TabIndex = 1;
			this.CbLoadMOrd.Text = "Musikordner bei jedem Start neu einlesen";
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
			this.panel1.TabIndex = 3;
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
			this.label2.Text = "Einstellungen";
			// 
			// FrmEinstellungen
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(402, 200);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmEinstellungen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Einstellungen";
			this.Load += new System.EventHandler(this.FrmEinstellungen_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Liest die Werte wie FrmMain: nur "y" gilt als an.
		/// </summary>
		private void FrmEinstellungen_Load(object sender, System.EventArgs e)
		{
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			// String equality is exact, so a stored "Y" or "yes" shows as unchecked.
			CbShowWillkommen.Checked = mySettings.getElementValue("Startverhalten/ShowWillkommen") == "y";
			CbLoadMOrd.Checked = mySettings.getElementValue("Startverhalten/LoadMOrd") == "y";
		}

		/// <summary>
		/// Speichert beide Werte als "y"/"n". BtnOK hat DialogResult OK, das Fenster schließt danach.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			XmlManager.XmlSettings mySettings = new XmlManager.XmlSettings("Einstellungen.xml");
			// Both values are written on every OK, even when unchanged, so after one save both
			// entries hold either "y" or "n".
			if(CbShowWillkommen.Checked)
				mySettings.writeElementValue("ShowWillkommen","y");
			else
				mySettings.writeElementValue("ShowWillkommen","n");
			if(CbLoadMOrd.Checked)
				mySettings.writeElementValue("LoadMOrd","y");
			else
				mySettings.writeElementValue("LoadMOrd","n");
		}
	}
}
