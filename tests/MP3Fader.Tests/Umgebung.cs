using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Alle Tests teilen die Datenbank neben dem Programm (Application.StartupPath) und das
// Arbeitsverzeichnis: sie laufen nacheinander auf einem Thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MP3Fader.Tests
{
	/// <summary>
	/// Frische Umgebung für einen Test: eigenes Arbeitsverzeichnis mit Einstellungen.xml und Kopien
	/// der Test-MP3s, eine neue DBMP3.mdb aus DBMP3.sql und ein Zeitgeber, der modale Dialoge
	/// (MessageBox, Datei- und Ordnerauswahl, eigene Formulare) in der vorgegebenen Reihenfolge
	/// beantwortet.
	/// </summary>
	public class Umgebung : IDisposable
	{
		public static readonly string ProgrammOrdner = Application.StartupPath;
		public readonly string Ordner;
		public readonly string Musik;
		public readonly Datenbank Db;
		public FrmMain Main;
		readonly List<FrmMain> gestartet = new List<FrmMain>();
		/// <summary>Titel (Fenstertext) der Dialoge, für die keine Antwort vorgesehen war.</summary>
		public readonly List<string> Unerwartet = new List<string>();
		/// <summary>Höhe des Knopfs "Durchsuchen" im FrmLoadMusikordner des ersten Starts.</summary>
		public int DurchsuchenHoehe;

		readonly Queue<Func<Form, bool>> antworten = new Queue<Func<Form, bool>>();
		readonly System.Windows.Forms.Timer zeitgeber = new System.Windows.Forms.Timer();
		readonly string altesVerzeichnis = Environment.CurrentDirectory;
		/// <summary>Das Testergebnis-Verzeichnis mit den Dateien, die das Programm mitbringt.</summary>
		public static readonly string Ausgabe = AppDomain.CurrentDomain.BaseDirectory;
		static readonly string volumes = File.ReadAllText(Path.Combine(Ausgabe, "Sources", "Einstellungen.txt"));

		/// <summary>
		/// Das Programm sucht DBMP3.mdb und Sources neben der laufenden exe (Application.StartupPath);
		/// unter dotnet test ist das der Ordner des Testhosts. Dorthin kommen die Dateien, die
		/// neben MP3Fader.exe liegen würden.
		/// </summary>
		static Umgebung()
		{
			// Ausnahmen in Ereignishandlern kämen sonst in Monos Standarddialog und beendeten die Anwendung
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) {
				aktuelle.Unerwartet.Add(e.Exception.ToString());
			};
			// Monos Dateidialog beginnt im zuletzt benutzten Ordner (~/.mono/mwf_config), sonst auf dem
			// Desktop; fehlen beide (gelöschter Testordner, kein ~/Desktop), meldet er das beim Bestätigen
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetTempPath());
			if (Path.GetFullPath(Ausgabe).TrimEnd('/') == Path.GetFullPath(ProgrammOrdner).TrimEnd('/'))
				return;
			foreach (string datei in Directory.GetFiles(Path.Combine(Ausgabe, "Sources"))) {
				Directory.CreateDirectory(Path.Combine(ProgrammOrdner, "Sources"));
				File.Copy(datei, Path.Combine(ProgrammOrdner, "Sources", Path.GetFileName(datei)), true);
			}
		}

		static Umgebung aktuelle;

		public Umgebung(params string[] einstellungen)
		{
			aktuelle = this;
			Ordner = Path.Combine(Path.GetTempPath(), "mp3fader-test-" + Guid.NewGuid().ToString("N"));
			Musik = Path.Combine(Ordner, "Musik");
			Directory.CreateDirectory(Musik);
			zeitgeber.Interval = 50;
			zeitgeber.Tick += new EventHandler(antworte);
			zeitgeber.Start();
			File.Copy(Path.Combine(Ausgabe, "Einstellungen.xml"), Path.Combine(Ordner, "Einstellungen.xml"));
			Environment.CurrentDirectory = Ordner;
			for (int i = 0; i + 1 < einstellungen.Length; i += 2)
				new XmlManager.XmlSettings("Einstellungen.xml").writeElementValue(einstellungen[i], einstellungen[i + 1]);
			File.WriteAllText(Path.Combine(ProgrammOrdner, "Sources", "Einstellungen.txt"), volumes);

			string dbDatei = Path.Combine(ProgrammOrdner, "DBMP3.mdb");
			// eine leere Datei ist eine leere SQLite-Datenbank
			File.WriteAllBytes(dbDatei, new byte[0]);
			Db = new Datenbank(dbDatei);
			foreach (string anweisung in File.ReadAllText(Path.Combine(Ausgabe, "DBMP3.sql")).Split(';'))
				if (anweisung.Trim().Length > 0)
					Db.ExecuteNonQuery(anweisung);

			Environment.SetEnvironmentVariable("MP3FADER_CD", null);
		}

		/// <summary>Kein unerwarteter Dialog und keine Ausnahme in einem Handler.</summary>
		public void KeineFehler()
		{
			Assert.True(Unerwartet.Count == 0, string.Join("\n", Unerwartet.ToArray()));
		}

		/// <summary>Legt eine Kopie einer Test-MP3 an (Unterordner erlaubt) und gibt ihren Pfad zurück.</summary>
		public string Mp3(string daten, string ziel)
		{
			string pfad = Path.Combine(Musik, ziel);
			Directory.CreateDirectory(Path.GetDirectoryName(pfad));
			File.Copy(Path.Combine(Ausgabe, "Data", daten), pfad, true);
			return pfad;
		}

		/// <summary>Die nächste Antwort auf einen modalen Dialog; true, wenn der Dialog damit erledigt ist.</summary>
		public void Dann(Func<Form, bool> antwort)
		{
			antworten.Enqueue(antwort);
		}

		/// <summary>Beantwortet die nächste MessageBox mit dem Knopf, merkt sich ihren Text.</summary>
		public void Meldung(DialogResult knopf, List<string> texte = null)
		{
			Dann(f => {
				if (texte != null)
					texte.Add(MeldungText(f));
				f.DialogResult = knopf;
				return true;
			});
		}

		/// <summary>Wählt im nächsten Ordnerdialog den Ordner und bestätigt.</summary>
		public void OrdnerWahl(string pfad)
		{
			Dann(f => {
				((FolderBrowserDialog)Feld(f, "owner")).SelectedPath = pfad;
				f.DialogResult = DialogResult.OK;
				return true;
			});
		}

		/// <summary>Gibt im nächsten Datei-Öffnen/Speichern-Dialog den Namen ein und bestätigt.</summary>
		public void DateiWahl(string pfad)
		{
			Dann(f => {
				object dialog = Feld(f, "owner");
				((Control)Feld(dialog, "fileNameComboBox", typeof(FileDialog))).Text = pfad;
				RufeIn(typeof(FileDialog), dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
				return true;
			});
		}

		/// <summary>Bedient das nächste Formular vom Typ T (Felder setzen, Knopf drücken).</summary>
		public void Formular<T>(Action<T> bedienen) where T : Form
		{
			Dann(f => {
				bedienen((T)f);
				return true;
			});
		}

		void antworte(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms) {
				if (!f.Modal || !f.Visible || f.Tag == this)
					continue;
				// markiert, damit ein Dialog, der während seiner Antwort weiterläuft, nur eine bekommt
				f.Tag = this;
				if (antworten.Count > 0)
					antworten.Dequeue()(f);
				else {
					Unerwartet.Add(f.Text + ": " + MeldungText(f));
					f.DialogResult = DialogResult.Cancel;
				}
				return;
			}
		}

		/// <summary>Der Text einer MessageBox (bei anderen Formularen der Fenstertext).</summary>
		public static string MeldungText(Form f)
		{
			FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text != null ? (string)text.GetValue(f) : f.Text;
		}

		/// <summary>Startet das Hauptfenster (FrmMain_Load läuft dabei).</summary>
		public FrmMain Starte()
		{
			Main = new FrmMain();
			gestartet.Add(Main);
			Main.Show();
			Pumpe();
			return Main;
		}

		/// <summary>Erster Start: Willkommen, dann den Musikordner Musik wählen und einlesen.</summary>
		public FrmMain StarteErstmals()
		{
			Formular<FrmWillkommen>(f => f.DialogResult = DialogResult.OK);
			Formular<FrmLoadMusikordner>(f => {
				((TextBox)Feld(f, "TbMusikordner")).Text = Musik;
				DurchsuchenHoehe = ((Button)Feld(f, "BtnDurchsuchen")).Height;
				Klick(f, "BtnOK_Click");
			});
			FrmMain main = Starte();
			KeineFehler();
			return main;
		}

		/// <summary>Späterer Start, der den Musikordner neu einliest (LoadMOrd y); beimHinweis läuft im Demo-Hinweis.</summary>
		public FrmMain StarteMitMusikordner(string musikordner, Action beimHinweis = null)
		{
			XmlManager.XmlSettings s = new XmlManager.XmlSettings("Einstellungen.xml");
			s.writeElementValue("ShowWillkommen", "n");
			s.writeElementValue("Musikordner", musikordner);
			s.writeElementValue("LoadMOrd", "y");
			Formular<FrmDemoHinweis>(f => {
				if (beimHinweis != null)
					beimHinweis();
				f.DialogResult = DialogResult.OK;
			});
			FrmMain main = Starte();
			KeineFehler();
			return main;
		}

		/// <summary>Lässt die Nachrichtenschleife laufen, bis die Bedingung gilt (höchstens ms).</summary>
		public static bool Warte(Func<bool> bis, int ms = 5000)
		{
			DateTime ende = DateTime.Now.AddMilliseconds(ms);
			while (!bis()) {
				if (DateTime.Now > ende)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		public static void Pumpe(int ms = 100)
		{
			Warte(() => false, ms);
		}

		/// <summary>Ruft eine (auch private) Methode auf, z. B. einen Ereignishandler.</summary>
		public static object Rufe(object ziel, string name, params object[] args)
		{
			return RufeIn(typ: ziel.GetType(), ziel: ziel, name: name, args: args);
		}

		/// <summary>Wie Rufe, die Methode wird ab dem Typ typ gesucht (z. B. in einer Basisklasse).</summary>
		public static object RufeIn(Type typ, object ziel, string name, params object[] args)
		{
			for (Type t = typ; t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (m != null)
					try {
						return m.Invoke(ziel, args);
					} catch (TargetInvocationException e) {
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
			}
			throw new MissingMethodException(typ.Name, name);
		}

		/// <summary>Ruft einen Click-Handler auf: Rufe(f, "BtnOK_Click", null, EventArgs.Empty).</summary>
		public static void Klick(object ziel, string handler)
		{
			Rufe(ziel, handler, null, EventArgs.Empty);
		}

		/// <summary>Liest ein (auch privates) Feld.</summary>
		public static object Feld(object ziel, string name)
		{
			return Feld(ziel, name, ziel.GetType());
		}

		public static object Feld(object ziel, string name, Type typ)
		{
			for (Type t = typ; t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (f != null)
					return f.GetValue(ziel);
			}
			throw new MissingFieldException(typ.Name, name);
		}

		public static void SetzeFeld(object ziel, string name, object wert)
		{
			for (Type t = ziel.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null) {
					f.SetValue(ziel, wert);
					return;
				}
			}
			throw new MissingFieldException(ziel.GetType().Name, name);
		}

		/// <summary>Zeilen einer Abfrage über die Datenbank-Klasse des Programms.</summary>
		public DataRowCollection Abfrage(string sql)
		{
			DataSet ds = new DataSet();
			Db.ExecuteQuery(ref ds, sql);
			return ds.Tables[0].Rows;
		}

		public string Einstellung(string name)
		{
			return new XmlManager.XmlSettings("Einstellungen.xml").getElementValue("Startverhalten/" + name);
		}

		public void Dispose()
		{
			zeitgeber.Stop();
			zeitgeber.Dispose();
			// die Player laufen sonst weiter und melden ihr Titelende in einem späteren Test
			foreach (FrmMain m in gestartet) {
				if (m.audioFileL != null)
					m.audioFileL.Stop();
				if (m.audioFileR != null)
					m.audioFileR.Stop();
			}
			foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
				f.Dispose();
			Pumpe(50);
			Environment.CurrentDirectory = altesVerzeichnis;
			Environment.SetEnvironmentVariable("MP3FADER_CD", null);
			try {
				Directory.Delete(Ordner, true);
			} catch (IOException) {
			}
		}
	}
}
