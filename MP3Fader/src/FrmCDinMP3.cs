using System;
using System.Windows.Forms;
using yeti.MMedia.Mp3;

namespace MP3Fader
{
	/// <summary>
	/// Liest Titel einer Audio-CD und speichert sie als MP3-Dateien.
	/// Alles außer dem Schreiben und der Bitrate kommt von FrmCDinWAV.
	/// </summary>
	public class FrmCDinMP3 : FrmCDinWAV
	{
		private System.Windows.Forms.Label LblBitrate;
		private System.Windows.Forms.ComboBox CbBitrate;

		/// <summary>
		/// Konstruktor; die Bitrate steht auf 128 kbit/s.
		/// </summary>
		public FrmCDinMP3()
		{
			InitializeComponent();
			CbBitrate.SelectedItem = "128";
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.LblBitrate = new System.Windows.Forms.Label();
			this.CbBitrate = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// LblBitrate
			// 
			this.LblBitrate.Location = new System.Drawing.Point(200, 8);
			this.LblBitrate.Name = "LblBitrate";
			this.LblBitrate.Size = new System.Drawing.Size(120, 16);
			this.LblBitrate.TabIndex = 12;
			this.LblBitrate.Text = "Bitrate (kbit/s)";
			// 
			// CbBitrate
			// 
			this.CbBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbBitrate.Items.AddRange(FrmWAVinMP3.Bitraten);
			this.CbBitrate.Location = new System.Drawing.Point(200, 24);
			this.CbBitrate.Name = "CbBitrate";
			this.CbBitrate.Size = new System.Drawing.Size(80, 21);
			this.CbBitrate.TabIndex = 13;
			// 
			// FrmCDinMP3
			// 
			this.Controls.Add(this.LblBitrate);
			this.Controls.Add(this.CbBitrate);
			this.Name = "FrmCDinMP3";
			this.Text = "CD in MP3 umwandeln";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Schreibt einen Titel als MP3-Datei mit der gewählten Bitrate.
		/// </summary>
		protected override void titelSchreiben(byte[] pcm, string zielOhneEndung)
		{
			Mp3Writer mp3 = new Mp3Writer(zielOhneEndung + ".mp3", cdFormat, int.Parse(CbBitrate.Text));
			mp3.Write(pcm, 0, pcm.Length);
			mp3.Close();
		}
	}
}
