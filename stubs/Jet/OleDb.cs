// Ersatz für System.Data.OleDb mit dem Jet-Provider (Microsoft.Jet.OLEDB.4.0), den es unter
// Mono nicht gibt: OleDbConnection, OleDbCommand, OleDbDataAdapter und die Parameterliste, nur
// mit den Teilen, die MP3Fader aufruft. Gibt alles an SQLite weiter (Mono.Data.Sqlite); die
// Datei ist die "Data Source" der Jet-Verbindungszeichenfolge (DBMP3.mdb ist eine SQLite-Datei).
// Das Jet-SQL der Aufrufer wird in SQLite-SQL übersetzt, siehe OleDbCommand.nachSqlite.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Verbindung zu der Datei, die Data Source der Jet-Zeichenfolge nennt.
	/// </summary>
	public class OleDbConnection
	{
		internal SqliteConnection sqlite;

		/// <param name="connectionString">z. B. "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\MP3\DBMP3.mdb"</param>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;
			object datei;
			jet.TryGetValue("Data Source", out datei);

			DbConnectionStringBuilder ziel = new DbConnectionStringBuilder();
			// Windows-Pfade (StartupPath + "\\DBMP3.mdb") werden zu Unix-Pfaden.
			ziel["Data Source"] = datei == null ? "" : datei.ToString().Replace('\\', '/');
			// Wie Jet: eine fehlende Datenbankdatei ist ein Fehler, es wird keine leere angelegt.
			ziel["FailIfMissing"] = "True";
			sqlite = new SqliteConnection(ziel.ConnectionString);
		}

		public void Open()
		{
			sqlite.Open();
		}

		public void Close()
		{
			sqlite.Close();
		}
	}

	/// <summary>
	/// Ein SQL-Befehl in Jet-Schreibweise auf einer OleDbConnection.
	/// </summary>
	public class OleDbCommand
	{
		internal SqliteCommand sqlite;
		private OleDbParameterCollection parameters;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			sqlite = new SqliteCommand(nachSqlite(cmdText), connection.sqlite);
			parameters = new OleDbParameterCollection(sqlite.Parameters);
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		public int ExecuteNonQuery()
		{
			return sqlite.ExecuteNonQuery();
		}

		/// <summary>
		/// Übersetzt das Jet-SQL, das die Aufrufer schreiben: "DELETE * FROM" wird "DELETE FROM";
		/// Zeichenketten in doppelten Anführungszeichen ("" darin für ein ") werden zu solchen in
		/// einfachen (' darin wird ''), denn SQLite liest "..." als Spaltennamen. Zeichenketten in
		/// einfachen Anführungszeichen bleiben, wie sie sind. Alles andere (LIKE mit %, @Parameter)
		/// versteht SQLite schon so.
		/// </summary>
		internal static string nachSqlite(string jetSql)
		{
			string sql = Regex.Replace(jetSql, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
			StringBuilder sb = new StringBuilder(sql.Length);
			int i = 0;
			while(i < sql.Length)
			{
				char c = sql[i];
				if(c == '\'')
				{
					// '...' unverändert übernehmen, '' darin gehört dazu
					int start = i++;
					while(i < sql.Length)
					{
						if(sql[i] == '\'')
						{
							if(i + 1 < sql.Length && sql[i + 1] == '\'')
								i += 2;
							else
							{
								i++;
								break;
							}
						}
						else
							i++;
					}
					sb.Append(sql, start, i - start);
				}
				else if(c == '"')
				{
					// "..." → '...'
					sb.Append('\'');
					i++;
					while(i < sql.Length)
					{
						if(sql[i] == '"')
						{
							if(i + 1 < sql.Length && sql[i + 1] == '"')
							{
								sb.Append('"');
								i += 2;
							}
							else
							{
								i++;
								break;
							}
						}
						else
						{
							if(sql[i] == '\'')
								sb.Append('\'');
							sb.Append(sql[i]);
							i++;
						}
					}
					sb.Append('\'');
				}
				else
				{
					sb.Append(c);
					i++;
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Die Parameter eines Befehls; @Name im SQL wird über den Namen gebunden.
	/// </summary>
	public class OleDbParameterCollection
	{
		private SqliteParameterCollection sqlite;

		internal OleDbParameterCollection(SqliteParameterCollection sqlite)
		{
			this.sqlite = sqlite;
		}

		/// <summary>
		/// Legt den Parameter name an; der Typ gilt beim Binden des Wertes (VarChar: als Text,
		/// Int: als Zahl).
		/// </summary>
		public OleDbParameter Add(string name, SqlDbType type)
		{
			DbType dbType = new SqlParameter(name, type).DbType;
			return new OleDbParameter(sqlite.Add(name, dbType));
		}
	}

	public class OleDbParameter
	{
		private SqliteParameter sqlite;

		internal OleDbParameter(SqliteParameter sqlite)
		{
			this.sqlite = sqlite;
		}

		public object Value
		{
			get { return sqlite.Value; }
			set { sqlite.Value = value; }
		}
	}

	/// <summary>
	/// Füllt ein DataSet mit dem Ergebnis eines OleDbCommand.
	/// </summary>
	public class OleDbDataAdapter
	{
		private SqliteDataAdapter sqlite;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			sqlite = new SqliteDataAdapter(selectCommand.sqlite);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return sqlite.Fill(dataSet, srcTable);
		}
	}
}
