/*
 * Builds a fixed-size welcome dialog with a dark heading panel, a bold thank-you line, an
 * explanatory text and one "Weiter >>" button. That button carries DialogResult.OK and is both
 * AcceptButton and CancelButton, so Enter, Escape and a click all close the dialog with OK, and
 * the caller cannot tell them apart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Willkommensfenster beim ersten Programmstart (ShowWillkommen = "y").
	/// Danach wählt der Benutzer in FrmLoadMusikordner seinen Musikordner.
	/// </summary>
	public class FrmWillkommen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnWeiter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FrmWillkommen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// entfernt benutzte Ressource
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the explicit Dispose path touches components; base.Dispose releases the child
			// controls.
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
			this.BtnWeiter = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnWeiter
			// 
			this.BtnWeiter.BackColor = System.Drawing.SystemColors.Control;
			this.BtnWeiter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnWeiter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnWeiter.Location = new System.Drawing.Point(288, 216);
			this.BtnWeiter.Name = "BtnWeiter";
			this.BtnWeiter.Size = new System.Drawing.Size(104, 24);
			this.BtnWeiter.TabIndex = 0;
			this.BtnWeiter.Text = "Weiter >>";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Vielen Dank, dass Sie den MP3Fader verwenden!";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(384, 104);
			this.label3.TabIndex = 2;
			this.label3.Text = "Der MP3Fader verwaltet Ihre MP3-Sammlung nach Genres und spielt sie auf zwei Playern" +
				" mit Überblendung ab.\n\nIm nächsten Schritt wählen Sie Ihren Musikordner. Alle MP3-Dateien darin" +
				" (auch in Unterordnern) werden eingelesen und nach Genre sortiert. Je nach Anzahl der Titel" +
				" kann das einige Minuten dauern.";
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
			this.label2.Text = "Willkommen";
			// 
			// FrmWillkommen
			// 
			this.AcceptButton = this.BtnWeiter;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnWeiter;
			this.ClientSize = new System.Drawing.Size(402, 248);
			this.Controls.Add(this.BtnWeiter);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmWillkommen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Willkommen";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
