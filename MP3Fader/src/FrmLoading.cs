/*
 * Defines a progress window with no control box, kept TopMost, whose bar and status label are
 * public so the loading code drives them directly; the form itself handles no events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Fortschrittsfenster beim Einlesen der Musiktitel.
	/// Die Aufrufer setzen PbLoading.Maximum/Value und LblToLoad.Text selbst.
	/// </summary>
	public class FrmLoading : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keeps the ProgressBar defaults of Minimum 0 and Maximum 100 until a caller sets Maximum
		/// and then advances Value.
		/// </summary>
		public System.Windows.Forms.ProgressBar PbLoading;
		/// <summary>
		/// The small 6.75 pt font in a 28-pixel-high label leaves room for two lines of text.
		/// </summary>
		public System.Windows.Forms.Label LblToLoad;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="parent">Hauptfenster; das Fenster steht für sich (TopMost), damit es auch
		/// über einem modalen Dialog sichtbar bleibt.</param>
		public FrmLoading(FrmMain parent)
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
			this.PbLoading = new System.Windows.Forms.ProgressBar();
			this.LblToLoad = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// PbLoading
			// 
			this.PbLoading.Location = new System.Drawing.Point(8, 96);
			this.PbLoading.Name = "PbLoading";
			this.PbLoading.Size = new System.Drawing.Size(384, 20);
			this.PbLoading.TabIndex = 2;
			// 
			// LblToLoad
			// 
			this.LblToLoad.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblToLoad.Location = new System.Drawing.Point(8, 124);
			this.LblToLoad.Name = "LblToLoad";
			this.LblToLoad.Size = new System.Drawing.Size(384, 28);
			this.LblToLoad.TabIndex = 1;
			this.LblToLoad.Text = "";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Die Musiktitel werden eingelesen. Bitte warten...";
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
			this.label2.Text = "Titel werden geladen";
			// 
			// FrmLoading
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(402, 160);
			this.ControlBox = false;
			this.Controls.Add(this.PbLoading);
			this.Controls.Add(this.LblToLoad);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmLoading";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Laden...";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
