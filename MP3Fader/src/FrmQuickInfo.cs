/*
 * Shows the artist, album, title and play length of one MP3 file in a small dialog that stays on
 * top of other windows. The constructor first builds the controls, then reads the file once
 * through MpegAudioFile and fills the four value labels. Tag fields go through tagText, and the
 * play time is formatted as hours, minutes and seconds. The OK button has DialogResult.OK and is
 * both the accept and the cancel button, so Enter, Escape and a click all close the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Kurzinfo zu einem Titel der Playlist: Interpret, Album, Titel und Dauer.
	/// </summary>
	public class FrmQuickInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label LblInterpret;
		private System.Windows.Forms.Label LblAlbum;
		private System.Windows.Forms.Label LblTitel;
		private System.Windows.Forms.Label LblDauer;
		private System.Windows.Forms.Button BtnClose;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="path">Pfad der MP3-Datei</param>
		public FrmQuickInfo(string path)
		{
			InitializeComponent();

			// InitializeComponent must run before this line, because the value labels are created
			// there and are null until then.
			MpegAudioFile mp3 = new MpegAudioFile(path);
			this.LblInterpret.Text = tagText(mp3.ID3Tag.Author);
			this.LblAlbum.Text = tagText(mp3.ID3Tag.Album);
			this.LblTitel.Text = tagText(mp3.ID3Tag.Title);
			//Stunden:Minuten:Sekunden wie convertPlayTime
			TimeSpan dauer = mp3.PlayTime;
			// TimeSpan.Hours is only the hour part from 0 to 23, so whole days are dropped; for
			// example 3725 seconds gives 01:02:05.
			this.LblDauer.Text = dauer.Hours.ToString("00") + ":" + dauer.Minutes.ToString("00") + ":" + dauer.Seconds.ToString("00");
		}

		/// <summary>
		/// Feld des ID3v1-Tags ohne Füllzeichen (null, wenn die Datei keinen Tag hat)
		/// </summary>
		private static string tagText(string feld)
		{
			// Trim strips NUL padding and spaces from both ends, so "Abc\0\0 " becomes "Abc", and
			// a field with only padding becomes an empty string.
			return feld == null ? "" : feld.Trim('\0', ' ');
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LblInterpret = new System.Windows.Forms.Label();
			this.LblAlbum = new System.Windows.Forms.Label();
			this.LblTitel = new System.Windows.Forms.Label();
			this.LblDauer = new System.Windows.Forms.Label();
			this.BtnClose = new System.Windows.Forms.Button();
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
			this.label2.Text = "Titel-Info";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Interpret:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Album:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Titel:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Dauer:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblInterpret
			// 
			this.LblInterpret.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblInterpret.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LblInterpret.Location = new System.Drawing.Point(80, 72);
			this.LblInterpret.Name = "LblInterpret";
			this.LblInterpret.Size = new System.Drawing.Size(224, 16);
			this.LblInterpret.TabIndex = 5;
			this.LblInterpret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblAlbum
			// 
			this.LblAlbum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblAlbum.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LblAlbum.Location = new System.Drawing.Point(80, 96);
			this.LblAlbum.Name = "LblAlbum";
			this.LblAlbum.Size = new System.Drawing.Size(224, 16);
			this.LblAlbum.TabIndex = 6;
			this.LblAlbum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblTitel
			// 
			this.LblTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblTitel.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LblTitel.Location = new System.Drawing.Point(80, 120);
			this.LblTitel.Name = "LblTitel";
			this.LblTitel.Size = new System.Drawing.Size(224, 16);
			this.LblTitel.TabIndex = 7;
			this.LblTitel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblDauer
			// 
			this.LblDauer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblDauer.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LblDauer.Location = new System.Drawing.Point(80, 144);
			this.LblDauer.Name = "LblDauer";
			this.LblDauer.Size = new System.Drawing.Size(224, 16);
			this.LblDauer.TabIndex = 8;
			this.LblDauer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BtnClose
			// 
			this.BtnClose.BackColor = System.Drawing.SystemColors.Control;
			this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(232, 176);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(72, 24);
			this.BtnClose.TabIndex = 0;
			this.BtnClose.Text = "OK";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// FrmQuickInfo
			// 
			this.AcceptButton = this.BtnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnClose;
			this.ClientSize = new System.Drawing.Size(312, 208);
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.LblDauer);
			this.Controls.Add(this.LblTitel);
			this.Controls.Add(this.LblAlbum);
			this.Controls.Add(this.LblInterpret);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmQuickInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Titel-Info";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Schließt die Kurzinfo
		/// </summary>
		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
