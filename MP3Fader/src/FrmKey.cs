/*
 * Collects user name, e-mail and key, recomputes the expected key through FrmMain.berechneKey, and
 * only on a match stores all three and hands the name back to the main window through its name
 * field. The dialog closes with OK only from BtnOK_Click; BtnAbbrechen and Esc close it with
 * Cancel and write nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Eingabe von Benutzername, E-Mail und Key zum Freischalten der Vollversion.
	/// </summary>
	public class FrmKey : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main window set by the constructor; it is dereferenced only after a matching key, once
		/// the registry values have already been written.
		/// </summary>
		private FrmMain parForm;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnAbbrechen;
		private System.Windows.Forms.TextBox TbUsername;
		private System.Windows.Forms.TextBox TbEmail;
		private System.Windows.Forms.TextBox TbKey;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="parent">Hauptfenster, dessen name bei gültigem Key gesetzt wird</param>
		public FrmKey(FrmMain parent)
		{
			InitializeComponent();
			parForm = parent;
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
			this.TbUsername = new System.Windows.Forms.TextBox();
			this.TbEmail = new System.Windows.Forms.TextBox();
			this.TbKey = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(176, 176);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(104, 24);
			this.BtnOK.TabIndex = 3;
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
			this.BtnAbbrechen.TabIndex = 4;
			this.BtnAbbrechen.Text = "Abbrechen";
			// 
			// TbUsername
			// 
			this.TbUsername.Location = new System.Drawing.Point(120, 72);
			this.TbUsername.Name = "TbUsername";
			this.TbUsername.Size = new System.Drawing.Size(272, 20);
			this.TbUsername.TabIndex = 0;
			this.TbUsername.Text = "";
			// 
			// TbEmail
			// 
			this.TbEmail.Location = new System.Drawing.Point(120, 104);
			this.TbEmail.Name = "TbEmail";
			this.TbEmail.Size = new System.Drawing.Size(272, 20);
			this.TbEmail.TabIndex = 1;
			this.TbEmail.Text = "";
			// 
			// TbKey
			// 
			this.TbKey.Location = new System.Drawing.Point(120, 136);
			this.TbKey.Name = "TbKey";
			this.TbKey.Size = new System.Drawing.Size(272, 20);
			this.TbKey.TabIndex = 2;
			this.TbKey.Text = "";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Benutzername";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 106);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "E-Mail";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(8, 138);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Key";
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
			this.panel1.TabIndex = 8;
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
			this.label2.Text = "Vollversion freischalten";
			// 
			// FrmKey
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnAbbrechen;
			this.ClientSize = new System.Drawing.Size(402, 208);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnAbbrechen);
			this.Controls.Add(this.TbUsername);
			this.Controls.Add(this.TbEmail);
			this.Controls.Add(this.TbKey);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmKey";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aktivieren";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Berechnet den Key aus Benutzername und E-Mail wie FrmMain_Load (berechneKey) und vergleicht ihn mit
		/// der Eingabe. Nur bei Gleichheit werden die Werte unter HKCU\Software\MP3Fader gespeichert
		/// und das Fenster mit OK geschlossen; sonst bleibt es offen.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			string username = TbUsername.Text;
			string email = TbEmail.Text;
			string atk = TbKey.Text;
			string demostr = null;

			// Wie in FrmMain_Load: ein leerer Name oder eine leere E-Mail (Division durch 0)
			// gilt als falscher Key.
			try
			{
				demostr = FrmMain.berechneKey(username, email);
			}
			catch
			{
				demostr = null;
			}

			// String == is ordinal and case-sensitive, so a key typed with different case or extra
			// spaces fails.
			if(demostr != null && demostr == atk)
			{
				Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
				// CreateSubKey opens the key if it already exists, so a second activation
				// overwrites the stored values.
				Microsoft.Win32.RegistryKey sk1 = rk.CreateSubKey("Software\\MP3Fader");
				sk1.SetValue("Username", username);
				sk1.SetValue("Email", email);
				sk1.SetValue("ATK", atk);
				sk1.Close();
				rk.Close();
				// Reached only if every registry write succeeded; an exception there skips both
				// the name update and the close.
				parForm.name = username;
				// BtnOK carries no DialogResult of its own, so this assignment is what closes the
				// modal dialog; the failure path leaves it open.
				this.DialogResult = DialogResult.OK;
			}
			else
				MessageBox.Show("Der eingegebene Key ist falsch!\nBitte überprüfen Sie Benutzername, E-Mail und Key.",
					"Achtung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
