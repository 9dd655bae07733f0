/*
 * Converts a WAV file into an MP3 file with the WaveReader and Mp3Writer classes from yeti.MMedia.
 * The source and target paths are typed in or picked with the two file dialogs, and the bitrate
 * comes from a drop-down list that defaults to 128. Umwandeln checks that both paths are filled in
 * and then runs the conversion on the UI thread, one second of audio per step. It calls
 * Application.DoEvents after each step so the progress bar and status line repaint, and it reports
 * any exception in a message box.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using yeti.MMedia;
using yeti.MMedia.Mp3;

namespace MP3Fader
{
	/// <summary>
	/// Wandelt eine WAV-Datei in eine MP3-Datei um.
	/// </summary>
	public class FrmWAVinMP3 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LblWav;
		private System.Windows.Forms.TextBox TbWav;
		private System.Windows.Forms.Button BtnWavDurchsuchen;
		private System.Windows.Forms.Label LblMp3;
		private System.Windows.Forms.TextBox TbMp3;
		private System.Windows.Forms.Button BtnMp3Durchsuchen;
		private System.Windows.Forms.Label LblBitrate;
		private System.Windows.Forms.ComboBox CbBitrate;
		private System.Windows.Forms.ProgressBar PbFortschritt;
		private System.Windows.Forms.Label LblStatus;
		private System.Windows.Forms.Button BtnUmwandeln;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.ComponentModel.Container components = null;

		/// <summary>Bitraten in kbit/s zur Auswahl (auch in FrmCDinMP3).</summary>
		internal static readonly object[] Bitraten = new object[] {"64", "96", "112", "128", "160", "192", "224", "256", "320"};

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FrmWAVinMP3()
		{
			InitializeComponent();
			// Must match a string in Bitraten exactly. Because the box is a DropDownList, its Text
			// is then always one of those numbers for int.Parse.
			CbBitrate.SelectedItem = "128";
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
			this.LblWav = new System.Windows.Forms.Label();
			this.TbWav = new System.Windows.Forms.TextBox();
			this.BtnWavDurchsuchen = new System.Windows.Forms.Button();
			this.LblMp3 = new System.Windows.Forms.Label();
			this.TbMp3 = new System.Windows.Forms.TextBox();
			this.BtnMp3Durchsuchen = new System.Windows.Forms.Button();
			this.LblBitrate = new System.Windows.Forms.Label();
			this.CbBitrate = new System.Windows.Forms.ComboBox();
			this.PbFortschritt = new System.Windows.Forms.ProgressBar();
			this.LblStatus = new System.Windows.Forms.Label();
			this.BtnUmwandeln = new System.Windows.Forms.Button();
			this.BtnClose = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// LblWav
			// 
			this.LblWav.Location = new System.Drawing.Point(8, 8);
			this.LblWav.Name = "LblWav";
			this.LblWav.Size = new System.Drawing.Size(200, 16);
			this.LblWav.TabIndex = 0;
			this.LblWav.Text = "WAV-Datei";
			// 
			// TbWav
			// 
			this.TbWav.Location = new System.Drawing.Point(8, 24);
			this.TbWav.Name = "TbWav";
			this.TbWav.Size = new System.Drawing.Size(296, 20);
			this.TbWav.TabIndex = 1;
			this.TbWav.Text = "";
			// 
			// BtnWavDurchsuchen
			// 
			this.BtnWavDurchsuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnWavDurchsuchen.Location = new System.Drawing.Point(312, 24);
			this.BtnWavDurchsuchen.Name = "BtnWavDurchsuchen";
			this.BtnWavDurchsuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnWavDurchsuchen.TabIndex = 2;
			this.BtnWavDurchsuchen.Text = "Durchsuchen";
			this.BtnWavDurchsuchen.Click += new System.EventHandler(this.BtnWavDurchsuchen_Click);
			// 
			// LblMp3
			// 
			this.LblMp3.Location = new System.Drawing.Point(8, 56);
			this.LblMp3.Name = "LblMp3";
			this.LblMp3.Size = new System.Drawing.Size(200, 16);
			this.LblMp3.TabIndex = 3;
			this.LblMp3.Text = "MP3-Datei";
			// 
			// TbMp3
			// 
			this.TbMp3.Location = new System.Drawing.Point(8, 72);
			this.TbMp3.Name = "TbMp3";
			this.TbMp3.Size = new System.Drawing.Size(296, 20);
			this.TbMp3.TabIndex = 4;
			this.TbMp3.Text = "";
			// 
			// BtnMp3Durchsuchen
			// 
			this.BtnMp3Durchsuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnMp3Durchsuchen.Location = new System.Drawing.Point(312, 72);
			this.BtnMp3Durchsuchen.Name = "BtnMp3Durchsuchen";
			this.BtnMp3Durchsuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnMp3Durchsuchen.TabIndex = 5;
			this.BtnMp3Durchsuchen.Text = "Durchsuchen";
			this.BtnMp3Durchsuchen.Click += new System.EventHandler(this.BtnMp3Durchsuchen_Click);
			// 
			// LblBitrate
			// 
			this.LblBitrate.Location = new System.Drawing.Point(8, 104);
			this.LblBitrate.Name = "LblBitrate";
			this.LblBitrate.Size = new System.Drawing.Size(120, 16);
			this.LblBitrate.TabIndex = 6;
			this.LblBitrate.Text = "Bitrate (kbit/s)";
			// 
			// CbBitrate
			// 
			this.CbBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbBitrate.Items.AddRange(Bitraten);
			this.CbBitrate.Location = new System.Drawing.Point(8, 120);
			this.CbBitrate.Name = "CbBitrate";
			this.CbBitrate.Size = new System.Drawing.Size(80, 21);
			this.CbBitrate.TabIndex = 7;
			// 
			// PbFortschritt
			// 
			this.PbFortschritt.Location = new System.Drawing.Point(8, 152);
			this.PbFortschritt.Name = "PbFortschritt";
			this.PbFortschritt.Size = new System.Drawing.Size(384, 16);
			this.PbFortschritt.TabIndex = 8;
			// 
			// LblStatus
			// 
			this.LblStatus.Location = new System.Drawing.Point(8, 172);
			this.LblStatus.Name = "LblStatus";
			this.LblStatus.Size = new System.Drawing.Size(384, 16);
			this.LblStatus.TabIndex = 9;
			this.LblStatus.Text = "";
			// 
			// BtnUmwandeln
			// 
			this.BtnUmwandeln.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnUmwandeln.Location = new System.Drawing.Point(176, 196);
			this.BtnUmwandeln.Name = "BtnUmwandeln";
			this.BtnUmwandeln.Size = new System.Drawing.Size(104, 24);
			this.BtnUmwandeln.TabIndex = 10;
			this.BtnUmwandeln.Text = "Umwandeln";
			this.BtnUmwandeln.Click += new System.EventHandler(this.BtnUmwandeln_Click);
			// 
			// BtnClose
			// 
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(288, 196);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(104, 24);
			this.BtnClose.TabIndex = 11;
			this.BtnClose.Text = "Schließen";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "WAV-Dateien (*.wav)|*.wav";
			this.openFileDialog1.Title = "WAV-Datei wählen";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "MP3-Dateien (*.mp3)|*.mp3";
			this.saveFileDialog1.Title = "MP3-Datei festlegen";
			// 
			// FrmWAVinMP3
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(400, 228);
			this.Controls.Add(this.LblWav);
			this.Controls.Add(this.TbWav);
			this.Controls.Add(this.BtnWavDurchsuchen);
			this.Controls.Add(this.LblMp3);
			this.Controls.Add(this.TbMp3);
			this.Controls.Add(this.BtnMp3Durchsuchen);
			this.Controls.Add(this.LblBitrate);
			this.Controls.Add(this.CbBitrate);
			this.Controls.Add(this.PbFortschritt);
			this.Controls.Add(this.LblStatus);
			this.Controls.Add(this.BtnUmwandeln);
			this.Controls.Add(this.BtnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmWAVinMP3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WAV in MP3 umwandeln";
			this.ResumeLayout(false);

		}
		#endregion

		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Wählt die WAV-Datei; die MP3-Datei bekommt, wenn noch keine gewählt ist, denselben Namen.
		/// </summary>
		private void BtnWavDurchsuchen_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				TbWav.Text = openFileDialog1.FileName;
				// A target typed or chosen earlier is kept. Otherwise C:\x\lied.wav suggests
				// C:\x\lied.mp3.
				if(TbMp3.Text.Length == 0)
					TbMp3.Text = Path.ChangeExtension(openFileDialog1.FileName, ".mp3");
			}
		}

		private void BtnMp3Durchsuchen_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				TbMp3.Text = saveFileDialog1.FileName;
		}

		private void BtnUmwandeln_Click(object sender, System.EventArgs e)
		{
			// Only empty paths are rejected here; anything else surfaces as an exception from
			// umwandeln.
			if(TbWav.Text.Length == 0 || TbMp3.Text.Length == 0)
			{
				MessageBox.Show("Bitte eine WAV-Datei und die MP3-Datei wählen.", "WAV in MP3", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// DoEvents inside umwandeln processes clicks, so the button is disabled to keep a
			// second conversion from starting mid-run.
			BtnUmwandeln.Enabled = false;
			try
			{
				umwandeln(TbWav.Text, TbMp3.Text, int.Parse(CbBitrate.Text));
				LblStatus.Text = "Fertig: " + TbMp3.Text;
			}
			catch (Exception ex)
			{
				LblStatus.Text = "";
				MessageBox.Show("Folgender Fehler beim Umwandeln ist aufgetreten:\n\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Reached after both success and failure, because the catch does not rethrow.
			BtnUmwandeln.Enabled = true;
		}

		/// <summary>
		/// Liest die WAV-Datei sekundenweise und kodiert sie zu MP3.
		/// </summary>
		/// <param name="bitrate">Bitrate in kbit/s</param>
		private void umwandeln(string wavPfad, string mp3Pfad, int bitrate)
		{
			WaveReader wav = new WaveReader(wavPfad);
			try
			{
				Mp3Writer mp3 = new Mp3Writer(mp3Pfad, wav.Format, bitrate);
				// AvgBytesPerSec gives one second of audio per read. For 44.1 kHz 16-bit stereo
				// that is 176400 bytes.
				byte[] puffer = new byte[wav.Format.AvgBytesPerSec];
				long gelesen = 0;
				int n;
				PbFortschritt.Value = 0;
				// The loop ends when Read returns 0. The last chunk may be shorter than the
				// buffer, so only n bytes are written.
				while((n = wav.Read(puffer, 0, puffer.Length)) > 0)
				{
					mp3.Write(puffer, 0, n);
					gelesen += n;
					// The multiplication runs in long, so large files do not overflow. For
					// example, 882000 bytes read of 1764000 gives 50.
					PbFortschritt.Value = (int)(gelesen * 100 / wav.Length);
					Application.DoEvents();
				}
				mp3.Close();
			}
			finally
			{
				// The reader is closed even when creating the writer, reading or encoding throws.
				wav.Close();
			}
		}
	}
}
