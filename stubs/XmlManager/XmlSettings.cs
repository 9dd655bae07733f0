// Ersatz für XmlManager.XmlSettings: liest und schreibt die Elemente des Abschnitts
// "Startverhalten" einer XML-Einstellungsdatei (System.Xml).
using System;
using System.IO;
using System.Xml;

namespace XmlManager
{
	/// <summary>
	/// Einstellungen in einer XML-Datei. Jeder Aufruf liest die Datei neu, damit mehrere
	/// Objekte auf dieselbe Datei sich nicht gegenseitig Werte überschreiben.
	/// </summary>
	public class XmlSettings
	{
		private string file;

		/// <param name="file">Dateiname, relativ zum aktuellen Ordner oder absolut</param>
		public XmlSettings(string file)
		{
			this.file = file;
		}

		/// <summary>
		/// Text des Elements, z. B. "Startverhalten/Musikordner"; null, wenn es fehlt.
		/// </summary>
		public string getElementValue(string path)
		{
			XmlNode node = load().SelectSingleNode("//" + path);
			if(node == null)
				return null;
			return node.InnerText;
		}

		/// <summary>
		/// Ob das Element name unter parent vorhanden ist.
		/// </summary>
		public bool isExisting(string parent, string name)
		{
			return load().SelectSingleNode("//" + parent + "/" + name) != null;
		}

		/// <summary>
		/// Setzt das Element name unter Startverhalten (legt es an, wenn es fehlt) und speichert.
		/// </summary>
		public void writeElementValue(string name, string value)
		{
			XmlDocument doc = load();
			XmlNode section = doc.SelectSingleNode("//Startverhalten");
			XmlNode node = section.SelectSingleNode(name);
			if(node == null)
			{
				node = doc.CreateElement(name);
				section.AppendChild(node);
			}
			node.InnerText = value;
			doc.Save(file);
		}

		private XmlDocument load()
		{
			XmlDocument doc = new XmlDocument();
			using(FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
			{
				doc.Load(fs);
			}
			return doc;
		}
	}
}
