/*
 * Lists, for each entry of the genre list passed to the constructor, how many rows of the Titel
 * table have that genre, then the total row counts of Titel and CDTitel. All counting happens once
 * in the Load handler, and every count goes through zaehle, which opens a new Datenbank on
 * DBMP3.mdb in the program's start folder and reads the single value the query returns. A list
 * with n genres costs n + 2 queries.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MP3Fader
{
	/// <summary>
	/// Statistik: Anzahl der Titel je Genre, aller Titel und der Titel im CD-Archiv.
	/// </summary>
	public class FrmStatistik : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stored by the constructor and read only in the Load handler, so the entries present when
		/// the form is shown are the ones counted.
		/// </summary>
		private ArrayList genres;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView LvStatistik;
		private System.Windows.Forms.ColumnHeader ChGenre;
		private System.Windows.Forms.ColumnHeader ChAnzahl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblGesamt;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LblCDGesamt;
		private System.Windows.Forms.Button BtnClose;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="genres">Genres des Musikordners (AlGenre)</param>
		public FrmStatistik(ArrayList genres)
		{
			InitializeComponent();
			this.genres = genres;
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
			this.LvStatistik = new System.Windows.Forms.ListView();
			this.ChGenre = new System.Windows.Forms.ColumnHeader();
			this.ChAnzahl = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.LblGesamt = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LblCDGesamt = new System.Windows.Forms.Label();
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
			this.panel1.Size = new System.Drawing.Size(328, 40);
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
			this.label2.Text = "Statistik";
			// 
			// LvStatistik
			// 
			this.LvStatistik.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LvStatistik.BackColor = System.Drawing.Color.WhiteSmoke;
			this.LvStatistik.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.ChGenre,
																						  this.ChAnzahl});
			this.LvStatistik.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LvStatistik.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LvStatistik.FullRowSelect = true;
			this.LvStatistik.GridLines = true;
			this.LvStatistik.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LvStatistik.Location = new System.Drawing.Point(8, 64);
			this.LvStatistik.Name = "LvStatistik";
			this.LvStatistik.Size = new System.Drawing.Size(312, 216);
			this.LvStatistik.TabIndex = 1;
			this.LvStatistik.View = System.Windows.Forms.View.Details;
			// 
			// ChGenre
			// 
			this.ChGenre.Text = "Genre";
			this.ChGenre.Width = 200;
			// 
			// ChAnzahl
			// 
			this.ChAnzahl.Text = "Anzahl Titel";
			this.ChAnzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ChAnzahl.Width = 90;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 288);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Titel im Musikordner gesamt:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblGesamt
			// 
			this.LblGesamt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LblGesamt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblGesamt.ForeColor = System.Drawing.Color.DarkGreen;
			this.LblGesamt.Location = new System.Drawing.Point(192, 288);
			this.LblGesamt.Name = "LblGesamt";
			this.LblGesamt.Size = new System.Drawing.Size(64, 16);
			this.LblGesamt.TabIndex = 3;
			this.LblGesamt.Text = "0";
			this.LblGesamt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 308);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Titel im CD-Archiv gesamt:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblCDGesamt
			// 
			this.LblCDGesamt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LblCDGesamt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblCDGesamt.ForeColor = System.Drawing.Color.DarkGreen;
			this.LblCDGesamt.Location = new System.Drawing.Point(192, 308);
			this.LblCDGesamt.Name = "LblCDGesamt";
			this.LblCDGesamt.Size = new System.Drawing.Size(64, 16);
			this.LblCDGesamt.TabIndex = 5;
			this.LblCDGesamt.Text = "0";
			this.LblCDGesamt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BtnClose
			// 
			this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnClose.BackColor = System.Drawing.SystemColors.Control;
			this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClose.Location = new System.Drawing.Point(248, 336);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(72, 24);
			this.BtnClose.TabIndex = 0;
			this.BtnClose.Text = "OK";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// FrmStatistik
			// 
			this.AcceptButton = this.BtnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.BtnClose;
			this.ClientSize = new System.Drawing.Size(328, 368);
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.LblCDGesamt);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.LblGesamt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LvStatistik);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmStatistik";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Statistik";
			this.Load += new System.EventHandler(this.FrmStatistik_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Zählt die Titel je Genre, alle Titel und die Titel des CD-Archivs.
		/// </summary>
		private void FrmStatistik_Load(object sender, System.EventArgs e)
		{
			for(int i = 0; i < genres.Count; i++)
			{
				// The list text stays exactly as given, so the placeholder entries are still shown
				// under their own names.
				string genre = genres[i].ToString();
				// Titel ohne Genre stehen mit leerem Genre in der Tabelle (wie in fillTree)
				string sqlGenre = genre;
				// Only these three spellings are matched exactly. For example, " " is shown as " "
				// but counted with Genre = ''; any other text is passed through unchanged.
				if(sqlGenre == "Ohne Genre" || sqlGenre == " " || sqlGenre == "  ")
					sqlGenre = "";
				// The genre travels as the @genre parameter, so quotes or other special characters
				// in it are not part of the SQL text.
				int anzahl = zaehle("SELECT COUNT(*) FROM Titel WHERE Genre=@genre", sqlGenre);
				ListViewItem item = new ListViewItem(genre);
				item.SubItems.Add(anzahl.ToString());
				LvStatistik.Items.Add(item);
			}
			// Passing null for the genre makes zaehle pass no parameter name either.
			LblGesamt.Text = zaehle("SELECT COUNT(*) FROM Titel", null).ToString();
			LblCDGesamt.Text = zaehle("SELECT COUNT(*) FROM CDTitel", null).ToString();
		}

		/// <summary>
		/// Führt eine COUNT-Abfrage aus.
		/// </summary>
		/// <param name="sql">Abfrage</param>
		/// <param name="genre">Wert für @genre, null wenn die Abfrage keinen hat</param>
		/// <returns>Anzahl</returns>
		private int zaehle(string sql, string genre)
		{
			DataSet ds = new DataSet();
			// The parameter name is given only when a value exists, so both totals run with no
			// parameter.
			new Datenbank(Application.StartupPath + @"\DBMP3.mdb").ExecuteQuery(ref ds, sql, genre == null ? null : "@genre", genre);
			// A COUNT(*) query yields one row with one column, which is why row 0, column 0 holds
			// the number. Convert.ToInt32 accepts whatever numeric type the provider returns.
			return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}

		/// <summary>
		/// Schließt die Statistik
		/// </summary>
		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
