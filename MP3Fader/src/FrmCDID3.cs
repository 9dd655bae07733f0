/*
 * Shows one title from the CD archive in a read-only dialog. The constructor only stores the title
 * name, and the Load handler uses it to query CDTitel in DBMP3.mdb beside the executable, filling
 * every text box from the first returned row. Sample rate, bitrate and size get units added on the
 * way. BtnOk is both accept and cancel button, so Enter and Escape both close the dialog with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Zeigt die Daten eines Titels aus dem CD-Archiv an. Titel aus dem CD-Archiv können
	/// nicht verändert werden, daher sind alle Felder schreibgeschützt.
	/// </summary>
	public class FrmCDID3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Key for the Load query, matched against CDTitel.Name; set once in the constructor and
		/// never changed.
		/// </summary>
		private string name;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox TbInterpret;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TbTitel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox TbAlbumtitel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox TbJahr;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox TbGenre;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox TbKommentar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TbName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TbOrt;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox TbCDName;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox TbDauer;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox TbKanalmodus;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox TbSamplerate;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox TbBitrate;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox TbGroesse;
		private System.Windows.Forms.Label LblHinweis;
		private System.Windows.Forms.Button BtnOk;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="frmPar">Hauptfenster</param>
		/// <param name="name">Name des Titels (CDTitel.Name)</param>
		public FrmCDID3(FrmMain frmPar, string name)
		{
			InitializeComponent();
			// Only stored here; the database is not read until the Load event, so the name must be
			// set before the form is shown.
			this.name = name;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TbInterpret = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.TbTitel = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.TbAlbumtitel = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.TbJahr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TbGenre = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.TbKommentar = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TbName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TbOrt = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.TbCDName = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.TbDauer = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.TbKanalmodus = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.TbSamplerate = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TbBitrate = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.TbGroesse = new System.Windows.Forms.TextBox();
			this.LblHinweis = new System.Windows.Forms.Label();
			this.BtnOk = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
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
			this.panel1.Size = new System.Drawing.Size(714, 40);
			this.panel1.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "ID3-Informationen (CD-Archiv)";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.TbInterpret);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.TbTitel);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.TbAlbumtitel);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.TbJahr);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.TbGenre);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.TbKommentar);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 64);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 232);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "ID3-Info";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.TbName);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.TbOrt);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.TbCDName);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(360, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 104);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Datei-Info";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.TbDauer);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.TbKanalmodus);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.TbSamplerate);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.TbBitrate);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.TbGroesse);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(360, 176);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(344, 152);
			this.groupBox3.TabIndex = 13;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Audio-Info";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(16, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "Interpret:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbInterpret
			// 
			this.TbInterpret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbInterpret.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbInterpret.Location = new System.Drawing.Point(88, 24);
			this.TbInterpret.Name = "TbInterpret";
			this.TbInterpret.ReadOnly = true;
			this.TbInterpret.Size = new System.Drawing.Size(232, 21);
			this.TbInterpret.TabIndex = 0;
			this.TbInterpret.Text = "";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(16, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 21;
			this.label5.Text = "Titel:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbTitel
			// 
			this.TbTitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbTitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbTitel.Location = new System.Drawing.Point(88, 48);
			this.TbTitel.Name = "TbTitel";
			this.TbTitel.ReadOnly = true;
			this.TbTitel.Size = new System.Drawing.Size(232, 21);
			this.TbTitel.TabIndex = 1;
			this.TbTitel.Text = "";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 76);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 22;
			this.label6.Text = "Albumtitel:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbAlbumtitel
			// 
			this.TbAlbumtitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbAlbumtitel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbAlbumtitel.Location = new System.Drawing.Point(88, 72);
			this.TbAlbumtitel.Name = "TbAlbumtitel";
			this.TbAlbumtitel.ReadOnly = true;
			this.TbAlbumtitel.Size = new System.Drawing.Size(232, 21);
			this.TbAlbumtitel.TabIndex = 2;
			this.TbAlbumtitel.Text = "";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(16, 100);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 23;
			this.label7.Text = "Jahr:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbJahr
			// 
			this.TbJahr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbJahr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbJahr.Location = new System.Drawing.Point(88, 96);
			this.TbJahr.Name = "TbJahr";
			this.TbJahr.ReadOnly = true;
			this.TbJahr.Size = new System.Drawing.Size(232, 21);
			this.TbJahr.TabIndex = 3;
			this.TbJahr.Text = "";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(16, 124);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 24;
			this.label8.Text = "Genre:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbGenre
			// 
			this.TbGenre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbGenre.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbGenre.Location = new System.Drawing.Point(88, 120);
			this.TbGenre.Name = "TbGenre";
			this.TbGenre.ReadOnly = true;
			this.TbGenre.Size = new System.Drawing.Size(232, 21);
			this.TbGenre.TabIndex = 4;
			this.TbGenre.Text = "";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(16, 148);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 25;
			this.label9.Text = "Kommentar:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbKommentar
			// 
			this.TbKommentar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbKommentar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbKommentar.Location = new System.Drawing.Point(88, 144);
			this.TbKommentar.Multiline = true;
			this.TbKommentar.Name = "TbKommentar";
			this.TbKommentar.ReadOnly = true;
			this.TbKommentar.Size = new System.Drawing.Size(232, 72);
			this.TbKommentar.TabIndex = 5;
			this.TbKommentar.Text = "";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 26;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbName
			// 
			this.TbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbName.Location = new System.Drawing.Point(88, 24);
			this.TbName.Name = "TbName";
			this.TbName.ReadOnly = true;
			this.TbName.Size = new System.Drawing.Size(232, 21);
			this.TbName.TabIndex = 6;
			this.TbName.Text = "";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 27;
			this.label3.Text = "Ort:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbOrt
			// 
			this.TbOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbOrt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbOrt.Location = new System.Drawing.Point(88, 48);
			this.TbOrt.Name = "TbOrt";
			this.TbOrt.ReadOnly = true;
			this.TbOrt.Size = new System.Drawing.Size(232, 21);
			this.TbOrt.TabIndex = 7;
			this.TbOrt.Text = "";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(16, 76);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 28;
			this.label10.Text = "CD:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbCDName
			// 
			this.TbCDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbCDName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbCDName.Location = new System.Drawing.Point(88, 72);
			this.TbCDName.Name = "TbCDName";
			this.TbCDName.ReadOnly = true;
			this.TbCDName.Size = new System.Drawing.Size(232, 21);
			this.TbCDName.TabIndex = 8;
			this.TbCDName.Text = "";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(16, 28);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 29;
			this.label11.Text = "Dauer:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbDauer
			// 
			this.TbDauer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbDauer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbDauer.Location = new System.Drawing.Point(88, 24);
			this.TbDauer.Name = "TbDauer";
			this.TbDauer.ReadOnly = true;
			this.TbDauer.Size = new System.Drawing.Size(232, 21);
			this.TbDauer.TabIndex = 9;
			this.TbDauer.Text = "";
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(16, 52);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 16);
			this.label12.TabIndex = 30;
			this.label12.Text = "Kanalmodus:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbKanalmodus
			// 
			this.TbKanalmodus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbKanalmodus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbKanalmodus.Location = new System.Drawing.Point(88, 48);
			this.TbKanalmodus.Name = "TbKanalmodus";
			this.TbKanalmodus.ReadOnly = true;
			this.TbKanalmodus.Size = new System.Drawing.Size(232, 21);
			this.TbKanalmodus.TabIndex = 10;
			this.TbKanalmodus.Text = "";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(16, 76);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 16);
			this.label13.TabIndex = 31;
			this.label13.Text = "Samplerate:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbSamplerate
			// 
			this.TbSamplerate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbSamplerate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbSamplerate.Location = new System.Drawing.Point(88, 72);
			this.TbSamplerate.Name = "TbSamplerate";
			this.TbSamplerate.ReadOnly = true;
			this.TbSamplerate.Size = new System.Drawing.Size(232, 21);
			this.TbSamplerate.TabIndex = 11;
			this.TbSamplerate.Text = "";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(16, 100);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 16);
			this.label14.TabIndex = 32;
			this.label14.Text = "Bitrate:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbBitrate
			// 
			this.TbBitrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbBitrate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbBitrate.Location = new System.Drawing.Point(88, 96);
			this.TbBitrate.Name = "TbBitrate";
			this.TbBitrate.ReadOnly = true;
			this.TbBitrate.Size = new System.Drawing.Size(232, 21);
			this.TbBitrate.TabIndex = 12;
			this.TbBitrate.Text = "";
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(16, 124);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 16);
			this.label15.TabIndex = 33;
			this.label15.Text = "Größe:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbGroesse
			// 
			this.TbGroesse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbGroesse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TbGroesse.Location = new System.Drawing.Point(88, 120);
			this.TbGroesse.Name = "TbGroesse";
			this.TbGroesse.ReadOnly = true;
			this.TbGroesse.Size = new System.Drawing.Size(232, 21);
			this.TbGroesse.TabIndex = 13;
			this.TbGroesse.Text = "";
			// 
			// LblHinweis
			// 
			this.LblHinweis.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblHinweis.ForeColor = System.Drawing.Color.Crimson;
			this.LblHinweis.Location = new System.Drawing.Point(8, 304);
			this.LblHinweis.Name = "LblHinweis";
			this.LblHinweis.Size = new System.Drawing.Size(344, 32);
			this.LblHinweis.TabIndex = 14;
			this.LblHinweis.Text = "Dateiinformationen von Titeln aus dem CD-Archiv können nicht geändert werden.";
			// 
			// BtnOk
			// 
			this.BtnOk.BackColor = System.Drawing.SystemColors.Control;
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOk.ForeColor = System.Drawing.Color.Black;
			this.BtnOk.Location = new System.Drawing.Point(632, 340);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(72, 23);
			this.BtnOk.TabIndex = 0;
			this.BtnOk.Text = "OK";
			// 
			// FrmCDID3
			// 
			this.AcceptButton = this.BtnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnOk;
			this.ClientSize = new System.Drawing.Size(714, 372);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.LblHinweis);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmCDID3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ID3 - Informationen";
			this.Load += new System.EventHandler(this.FrmCDID3_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Liest den Titel aus CDTitel und zeigt ihn an.
		/// </summary>
		private void FrmCDID3_Load(object sender, System.EventArgs e)
		{
			DataSet ds = new DataSet();
			// The name goes in as the @name parameter rather than being spliced into the SQL text.
			// The row count returned by the call is not used, and the code below reads row 0 of
			// table 0 directly.
			new Datenbank(Application.StartupPath + @"\DBMP3.mdb").ExecuteQuery(ref ds, "SELECT * FROM CDTitel WHERE Name=@name", "@name", this.name);

			// Spalten von CDTitel: 0 Name, 1 Pfad, 2 Genre, 3 einfuegeDatum, 4 Titel, 5 Interpret,
			// 6 Albumtitel, 7 Jahr, 8 Samplerate, 9 Bitrate, 10 KanalModus, 11 Dauer, 12 CDName,
			// 13 FSize, 14 Kommentar
			DataRow row = ds.Tables[0].Rows[0];
			string genre = row[2].ToString();
			// Only an empty genre, a single blank or exactly three blanks become "Ohne Genre".
			// Other blank-only values, such as two blanks, are shown as they are.
			if(genre == "" || genre == " " || genre == "   ")
				genre = "Ohne Genre";
			this.TbName.Text = row[0].ToString();
			this.TbOrt.Text = row[1].ToString();
			this.TbGenre.Text = genre;
			this.TbTitel.Text = row[4].ToString();
			this.TbInterpret.Text = row[5].ToString();
			this.TbAlbumtitel.Text = row[6].ToString();
			this.TbJahr.Text = row[7].ToString();
			// Integer division drops the fraction, so 44100 becomes "44 kHz" and 22050 becomes "22
			// kHz".
			this.TbSamplerate.Text = Convert.ToString(Convert.ToInt32(row[8])/1000) + " kHz";
			// Appended to the raw column value; 128 shows as "128 kBit/s".
			this.TbBitrate.Text = row[9] + " kBit/s";
			this.TbKanalmodus.Text = row[10].ToString();
			this.TbDauer.Text = row[11].ToString();
			this.TbCDName.Text = row[12].ToString();
			// FSize is shown as stored with " KB" appended; no unit conversion happens here.
			this.TbGroesse.Text = row[13] + " KB";
			this.TbKommentar.Text = row[14].ToString();
		}
	}
}
