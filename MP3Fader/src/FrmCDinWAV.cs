/*
 * Lists the computer's CD drives, shows the tracks of the disc in the chosen drive as checked
 * entries, and saves the checked tracks as WAV files in a target folder. Choosing a drive, at
 * start or later, calls titelEinlesen. That method puts a new CDDrive into the shared field
 * laufwerk and fills the list. The rip button is enabled only when that found at least one track,
 * so rippen has a drive to read from. rippen reads each checked track into memory and hands the
 * bytes to the virtual titelSchreiben, which FrmCDinMP3 overrides to write MP3.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using yeti.MMedia;
using Ripper;

namespace MP3Fader
{
	/// <summary>
	/// Liest Titel einer Audio-CD und speichert sie als WAV-Dateien.
	/// FrmCDinMP3 erbt davon und schreibt MP3-Dateien.
	/// </summary>
	public class FrmCDinWAV : System.Windows.Forms.Form
	{
		/// <summary>Format der Audio-CD: 44,1 kHz, 16 Bit, Stereo.</summary>
		protected static readonly WaveFormat cdFormat = new WaveFormat(44100, 16, 2);

		/// <summary>
		/// Replaced on every read of the track list; rippen reads from whichever drive was listed
		/// last.
		/// </summary>
		private CDDrive laufwerk;
		private System.Windows.Forms.Label LblLaufwerk;
		private System.Windows.Forms.ComboBox CbLaufwerk;
		private System.Windows.Forms.Button BtnCDEinlesen;
		private System.Windows.Forms.Label LblTitel;
		private System.Windows.Forms.CheckedListBox ClbTitel;
		private System.Windows.Forms.Label LblZiel;
		private System.Windows.Forms.TextBox TbZielordner;
		private System.Windows.Forms.Button BtnDurchsuchen;
		private System.Windows.Forms.ProgressBar PbFortschritt;
		private System.Windows.Forms.Label LblStatus;
		private System.Windows.Forms.Button BtnRippen;
		private System.Windows.Forms.Button BtnClose;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor: füllt die Laufwerksliste; das erste Laufwerk wird gleich eingelesen.
		/// </summary>
		public FrmCDinWAV()
		{
			InitializeComponent();
			foreach(char buchstabe in CDDrive.GetDriveLetters())
				CbLaufwerk.Items.Add(buchstabe);
			// Setting SelectedIndex raises SelectedIndexChanged, so the first drive's tracks are
			// read right here; with no drive the rip button stays disabled.
			if(CbLaufwerk.Items.Count > 0)
				CbLaufwerk.SelectedIndex = 0;
			else
				LblStatus.Text = "Kein CD-Laufwerk gefunden.";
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
			this.LblLaufwerk = new System.Windows.Forms.Label();
			this.CbLaufwerk = new System.Windows.Forms.ComboBox();
			this.BtnCDEinlesen = new System.Windows.Forms.Button();
			this.LblTitel = new System.Windows.Forms.Label();
			this.ClbTitel = new System.Windows.Forms.CheckedListBox();
			this.LblZiel = new System.Windows.Forms.Label();
			this.TbZielordner = new System.Windows.Forms.TextBox();
			this.BtnDurchsuchen = new System.Windows.Forms.Button();
			this.PbFortschritt = new System.Windows.Forms.ProgressBar();
			this.LblStatus = new System.Windows.Forms.Label();
			this.BtnRippen = new System.Windows.Forms.Button();
			this.BtnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LblLaufwerk
			// 
			this.LblLaufwerk.Location = new System.Drawing.Point(8, 8);
			this.LblLaufwerk.Name = "LblLaufwerk";
			this.LblLaufwerk.Size = new System.Drawing.Size(64, 16);
			this.LblLaufwerk.TabIndex = 0;
			this.LblLaufwerk.Text = "Laufwerk";
			// 
			// CbLaufwerk
			// 
			this.CbLaufwerk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbLaufwerk.Location = new System.Drawing.Point(8, 24);
			this.CbLaufwerk.Name = "CbLaufwerk";
			this.CbLaufwerk.Size = new System.Drawing.Size(64, 21);
			this.CbLaufwerk.TabIndex = 1;
			this.CbLaufwerk.SelectedIndexChanged += new System.EventHandler(this.CbLaufwerk_SelectedIndexChanged);
			// 
			// BtnCDEinlesen
			// 
			this.BtnCDEinlesen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCDEinlesen.Location = new System.Drawing.Point(80, 24);
			this.BtnCDEinlesen.Name = "BtnCDEinlesen";
			this.BtnCDEinlesen.Size = new System.Drawing.Size(104, 24);
			this.BtnCDEinlesen.TabIndex = 2;
			this.BtnCDEinlesen.Text = "CD einlesen";
			this.BtnCDEinlesen.Click += new System.EventHandler(this.BtnCDEinlesen_Click);
			// 
			// LblTitel
			// 
			this.LblTitel.Location = new System.Drawing.Point(8, 56);
			this.LblTitel.Name = "LblTitel";
			this.LblTitel.Size = new System.Drawing.Size(184, 16);
			this.LblTitel.TabIndex = 3;
			this.LblTitel.Text = "Titel der CD";
			// 
			// ClbTitel
			// 
			this.ClbTitel.CheckOnClick = true;
			this.ClbTitel.Location = new System.Drawing.Point(8, 72);
			this.ClbTitel.Name = "ClbTitel";
			this.ClbTitel.Size = new System.Drawing.Size(384, 169);
			this.ClbTitel.TabIndex = 4;
			// 
			// LblZiel
			// 
			this.LblZiel.Location = new System.Drawing.Point(8, 248);
			this.LblZiel.Name = "LblZiel";
			this.LblZiel.Size = new System.Drawing.Size(184, 16);
			this.LblZiel.TabIndex = 5;
			this.LblZiel.Text = "Zielordner";
			// 
			// TbZielordner
			// 
			this.TbZielordner.Location = new System.Drawing.Point(8, 264);
			this.TbZielordner.Name = "TbZielordner";
			this.TbZielordner.Size = new System.Drawing.Size(296, 20);
			this.TbZielordner.TabIndex = 6;
			this.TbZielordner.Text = "";
			// 
			// BtnDurchsuchen
			// 
			this.BtnDurchsuchen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnDurchsuchen.Location = new System.Drawing.Point(312, 264);
			this.BtnDurchsuchen.Name = "BtnDurchsuchen";
			this.BtnDurchsuchen.Size = new System.Drawing.Size(80, 24);
			this.BtnDurchsuchen.TabIndex = 7;
			this.BtnDurchsuchen.Text = "Durchsuchen";
			this.BtnDurchsuchen.Click += new System.EventHandler(this.BtnDurchsuchen_Click);
			// 
			// PbFortschritt
			// 
			this.PbFortschritt.Location = new System.Drawing.Point(8, 296);
			this.PbFortschritt.Name = "PbFortschritt";
			this.PbFortschritt.Size = new System.Drawing.Size(384, 16);
			this.PbFortschritt.TabIndex = 8;
			// 
			// LblStatus
			// 
			this.LblStatus.Location = new System.Drawing.Point(8, 316);
			this.LblStatus.Name = "LblStatus";
			this.LblStatus.Size = new System.Drawing.Size(384, 16);
			this.LblStatus.TabIndex = 9;
			this.LblStatus.Text = "";
			// 
			// BtnRippen
			// 
			this.BtnRippen.Enabled = false;
			this.BtnRippen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnRippen.Location = new System.Drawing.Point(176, 340);
			this.BtnRippen.Name = "BtnRippen";
			this.BtnRippen.Size = new System.Drawing.Size(104, 24);
			this.BtnRippen.TabIndex = 10;
			this.BtnRippen.Text = "Rippen";
			this.BtnRippen.Click += new System.EventHandler(this.BtnRippen_Click);
			// 
			// BtnClose
			// 
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(288, 340);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(104, 24);
			this.BtnClose.TabIndex = 11;
			this.BtnClose.Text = "Schließen";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// FrmCDinWAV
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(400, 372);
			this.Controls.Add(this.LblLaufwerk);
			this.Controls.Add(this.CbLaufwerk);
			this.Controls.Add(this.BtnCDEinlesen);
			this.Controls.Add(this.LblTitel);
			this.Controls.Add(this.ClbTitel);
			this.Controls.Add(this.LblZiel);
			this.Controls.Add(this.TbZielordner);
			this.Controls.Add(this.BtnDurchsuchen);
			this.Controls.Add(this.PbFortschritt);
			this.Controls.Add(this.LblStatus);
			this.Controls.Add(this.BtnRippen);
			this.Controls.Add(this.BtnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmCDinWAV";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CD in WAV umwandeln";
			this.ResumeLayout(false);

		}
		#endregion

		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void CbLaufwerk_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			titelEinlesen();
		}

		/// <summary>
		/// Liest die CD neu ein (nach dem Einlegen).
		/// </summary>
		private void BtnCDEinlesen_Click(object sender, System.EventArgs e)
		{
			// With no drive found nothing is selected, and the char cast in titelEinlesen needs a
			// selected item.
			if(CbLaufwerk.SelectedItem != null)
				titelEinlesen();
		}

		/// <summary>
		/// Zeigt die Titel der CD im gewählten Laufwerk; ohne CD steht das im Status.
		/// </summary>
		private void titelEinlesen()
		{
			laufwerk = new CDDrive((char)CbLaufwerk.SelectedItem);
			// The list is cleared before the readiness check so titles of a removed disc never
			// stay visible.
			ClbTitel.Items.Clear();
			if(!laufwerk.IsReady)
			{
				LblStatus.Text = "Keine CD im Laufwerk " + CbLaufwerk.SelectedItem + ": eingelegt.";
				BtnRippen.Enabled = false;
				return;
			}
			int anzahl = laufwerk.TrackCount;
			// Tracks are numbered from 1, so list index i-1 holds track i, which rippen relies on
			// when it adds 1. Each entry starts checked, and its two-digit name, e.g. "Titel 03",
			// becomes the file name.
			for(int i = 1; i <= anzahl; i++)
				ClbTitel.Items.Add("Titel " + i.ToString("00"), true);
			LblStatus.Text = anzahl + " Titel auf der CD";
			BtnRippen.Enabled = anzahl > 0;
		}

		private void BtnDurchsuchen_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = "Zielordner wählen";
			if(fbd.ShowDialog() == DialogResult.OK)
				TbZielordner.Text = fbd.SelectedPath;
		}

		private void BtnRippen_Click(object sender, System.EventArgs e)
		{
			if(TbZielordner.Text.Length == 0)
			{
				MessageBox.Show("Bitte einen Zielordner wählen.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Kept disabled while leseFortschritt calls Application.DoEvents, so a second click
			// cannot start another rip; it is enabled again after success or failure.
			BtnRippen.Enabled = false;
			try
			{
				rippen(TbZielordner.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Folgender Fehler beim Rippen ist aufgetreten:\n\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			BtnRippen.Enabled = true;
		}

		/// <summary>
		/// Liest die angehakten Titel und schreibt jeden als Datei "Titel nn" in den Zielordner.
		/// </summary>
		private void rippen(string zielordner)
		{
			int[] titel = new int[ClbTitel.CheckedIndices.Count];
			ClbTitel.CheckedIndices.CopyTo(titel, 0);
			for(int k = 0; k < titel.Length; k++)
			{
				LblStatus.Text = "Lese " + ClbTitel.Items[titel[k]] + " (" + (k + 1) + " von " + titel.Length + ")";
				// List index plus one gives the track number: with entries 0 and 2 checked, tracks
				// 1 and 3 are read and saved as "Titel 01" and "Titel 03".
				byte[] pcm = laufwerk.ReadTrack(titel[k] + 1, new ReadProgressHandler(leseFortschritt));
				// FrmCDinMP3's override appends ".mp3" and encodes with its chosen bitrate instead
				// of ".wav".
				titelSchreiben(pcm, Path.Combine(zielordner, ClbTitel.Items[titel[k]].ToString()));
			}
			LblStatus.Text = titel.Length + " Titel gespeichert in " + zielordner;
		}

		private void leseFortschritt(long gelesen, long gesamt)
		{
			// Multiplying before the integer division keeps small fractions: 3,000,000 of
			// 40,000,000 gives 300,000,000 / 40,000,000 = 7 percent.
			PbFortschritt.Value = (int)(gelesen * 100 / gesamt);
			// Lets the window handle pending messages so the bar and status label repaint while
			// the read still runs.
			Application.DoEvents();
		}

		/// <summary>
		/// Schreibt einen Titel als WAV-Datei.
		/// </summary>
		/// <param name="pcm">PCM-Daten im CD-Format</param>
		/// <param name="zielOhneEndung">Zieldatei ohne Endung</param>
		protected virtual void titelSchreiben(byte[] pcm, string zielOhneEndung)
		{
			WaveWriter wav = new WaveWriter(zielOhneEndung + ".wav", cdFormat);
			wav.Write(pcm, 0, pcm.Length);
			wav.Close();
		}
	}
}
