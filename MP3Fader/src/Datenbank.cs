using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace MP3Fader
{
	/// <summary>
	/// Zentrale Datenbank Klasse mit Durchsuchen und Hinzufügen + Database_Connection string
	/// </summary>
	public class Datenbank
	{
		/// <summary>
		/// Stays empty until a path is given through the constructor or setDatenbankname, so
		/// queries before that fail with -1.
		/// </summary>
		private string _oleVerbindung="";
		public Datenbank(){}
		public Datenbank(string Datenbank)
		{
			// The path is appended unchanged and must point to a Jet database file.
			_oleVerbindung="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Datenbank;
		}
		public void setDatenbankname(string Datenbankname)
		{
			_oleVerbindung="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Datenbankname;
		}
		/// <summary>
		/// Returns the number of affected rows, or -1 on failure, showing the error text in a
		/// message box first. parameter: Paare aus Name und Text (z. B. "@name", "a.mp3") für
		/// die Parameter in sql.
		/// </summary>
		public int ExecuteNonQuery(string sql, params string[] parameter)
		{	
			OleDbConnection OleConnection = null;
			try
			{
				OleConnection = new OleDbConnection(_oleVerbindung); 
				OleDbCommand Cmd = new OleDbCommand(sql,OleConnection);
				for(int i=0; i+1<parameter.Length; i+=2)
					Cmd.Parameters.Add(parameter[i], SqlDbType.VarChar).Value = parameter[i+1];
				OleConnection.Open();	
				int counter=Cmd.ExecuteNonQuery();
				return (counter);
			}
			catch (SqlException )
			{
				return(-1);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return(-1);
			}
			finally
			{
				// auch nach einem Fehler, sonst bleibt die Datenbankdatei offen
				if(OleConnection != null)
					OleConnection.Close();
			}
		}
		/// <summary>
		/// Fills the table "Tabelle" in the given DataSet and returns that table's row count, or -1
		/// after any failure.
		/// </summary>
		public int ExecuteQuery(ref DataSet ds, string sql)
		{
			return ExecuteQuery(ref ds, sql, null, null);
		}
		/// <summary>
		/// Wie ExecuteQuery(ds, sql), dazu ein Text für den Parameter name (z. B. "@name") in sql;
		/// name null: ohne Parameter.
		/// </summary>
		public int ExecuteQuery(ref DataSet ds, string sql, string name, string wert)
		{	
			OleDbConnection OleConnection = null;
			try
			{
				OleConnection = new OleDbConnection(_oleVerbindung); 
				OleDbCommand Cmd = new OleDbCommand(sql,OleConnection);
				if(name != null)
					Cmd.Parameters.Add(name, SqlDbType.VarChar).Value = wert;
				OleConnection.Open();	
				OleDbDataAdapter da = new OleDbDataAdapter(Cmd); 
				da.Fill(ds,"Tabelle");
				return (ds.Tables["Tabelle"].Rows.Count);
			}
			catch (SqlException )
			{
				return(-1);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return(-1);
			}
			finally
			{
				// auch nach einem Fehler, sonst bleibt die Datenbankdatei offen
				if(OleConnection != null)
					OleConnection.Close();
			}
		}		
	}
}
