/*
 * Displays a fixed info dialog whose bold label shows either "Demoversion" or "registriert für "
 * followed by a name, chosen by which constructor the caller uses; BtnOK is both AcceptButton and
 * CancelButton and carries DialogResult.OK, so Enter, Esc and the button all close it with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Info-Fenster: registrierter Benutzer oder Demoversion.
	/// </summary>
	public class FrmInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblRegistriert;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor für die Demoversion
		/// </summary>
		public FrmInfo()
		{
			// InitializeComponent has to run before the label is set, because it creates
			// LblRegistriert and resets its text to empty.
			InitializeComponent();
			LblRegistriert.Text = "Demoversion";
		}

		/// <summary>
		/// Konstruktor für die Vollversion
		/// </summary>
		/// <param name="name">registrierter Benutzername</param>
		public FrmInfo(string name)
		{
			InitializeComponent();
			// A null name still gives "registriert für ", because string concatenation treats null
			// as empty.
			LblRegistriert.Text = "registriert für " + name;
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
			this.label1 = new System.Windows.Forms.Label();
			this.LblRegistriert = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(288, 144);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(104, 24);
			this.BtnOK.TabIndex = 0;
			this.BtnOK.Text = "OK";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "MP3Fader - MP3-Player mit zwei Playern, Überblendung und Titelverwaltung";
			// 
			// LblRegistriert
			// 
			this.LblRegistriert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.LblRegistriert.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblRegistriert.Location = new System.Drawing.Point(8, 112);
			this.LblRegistriert.Name = "LblRegistriert";
			this.LblRegistriert.Size = new System.Drawing.Size(384, 24);
			this.LblRegistriert.TabIndex = 2;
			this.LblRegistriert.Text = "";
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
			this.label2.Text = "Info";
			// 
			// FrmInfo
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnOK;
			this.ClientSize = new System.Drawing.Size(402, 176);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LblRegistriert);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Info";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
