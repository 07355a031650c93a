/*
 * Runs every SQL statement of the data layer against SQLite, opening a fresh connection per call
 * from ConnectionConfigSingelton.Instance.ConnectionString and disposing it when the call returns.
 * Values travel as positional parameters @p0, @p1 and so on, in the order given, bound by Command.
 * Query maps rows onto objects by column name, Count reads a single number, Execute runs
 * statements without results, and Save turns an entity and its State into one of these statements.
 * ConnectionString and CommandTimeOut must be set before the first call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Wellavik.Data.Entity.Base;

namespace Wellavik.Data.Repository
{
    /// <summary>
    /// Zugriff auf die SQLite-Datenbank, die ConnectionConfigSingelton nennt. Die Werte einer
    /// Abfrage werden als Parameter @p0, @p1, … übergeben.
    /// </summary>
    public static class DBGeneralRepository
    {
        /// <summary>
        /// Set after the first SQLitePCL.Batteries.Init, so the native SQLite provider is
        /// initialized once per process.
        /// </summary>
        private static bool _batteriesInit;

        private static SqliteConnection Open()
        {
            if (!_batteriesInit)
            {
                SQLitePCL.Batteries.Init();
                _batteriesInit = true;
            }
            var connection = new SqliteConnection(ConnectionConfigSingelton.Instance.ConnectionString);
            connection.Open();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] werte)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = ConnectionConfigSingelton.Instance.CommandTimeOut;
            for (int i = 0; i < werte.Length; i++)
            {
                // The parameter name follows the value's index, so werte[2] becomes @p2; a null
                // value is bound as DBNull.Value, i.e. SQL NULL.
                command.Parameters.AddWithValue("@p" + i, werte[i] ?? DBNull.Value);
            }
            return command;
        }

        internal static int Execute(string sql, params object[] werte)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, werte))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Der erste Wert der ersten Zeile als Zahl; 0 wenn er fehlt.
        /// </summary>
        internal static int Count(string sql, params object[] werte)
        {
            using (var connection = Open())
            using (var command = Command(connection, sql, werte))
            {
                object wert = command.ExecuteScalar();
                // ExecuteScalar gives null when no row comes back and DBNull when the value is
                // NULL, as SUM over no rows is; both become 0. SQLite integers arrive as long,
                // hence Convert.ToInt32.
                return wert == null || wert is DBNull ? 0 : Convert.ToInt32(wert);
            }
        }

        /// <summary>
        /// Jede Zeile wird ein T; jede Spalte setzt die gleichnamige Eigenschaft.
        /// </summary>
        internal static List<T> Query<T>(string sql, params object[] werte) where T : new()
        {
            var liste = new List<T>();
            using (var connection = Open())
            using (var command = Command(connection, sql, werte))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var eintrag = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Lookup is by exact column name, so a column without a matching public
                        // property (e.g. StichId in SELECT * FROM Serie) is ignored, and a NULL
                        // column leaves the property at its default.
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                        {
                            // SQLite returns integers as long; ChangeType converts to the property
                            // type, e.g. long 1 to int 1 or to bool true.
                            property.SetValue(eintrag, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                        }
                    }
                    liste.Add(eintrag);
                }
            }
            return liste;
        }

        /// <summary>
        /// null when the query returns no row; with several rows the first in result order wins.
        /// </summary>
        internal static T First<T>(string sql, params object[] werte) where T : new() => Query<T>(sql, werte).FirstOrDefault();

        /// <summary>
        /// Fügt ein, ändert oder löscht den Eintrag nach seinem State; die erste Eigenschaft ist
        /// der Schlüssel.
        /// </summary>
        internal static void Save(EntityBase entity, string tableName)
        {
            // GetProperties also returns the inherited State, which is no column and is dropped
            // here. Afterwards index i of properties, werte and spalten refers to the same column
            // and to parameter @pi, and index 0 must be the key.
            PropertyInfo[] properties = entity.GetType().GetProperties().Where(p => p.Name != nameof(EntityBase.State)).ToArray();
            object[] werte = properties.Select(p => p.GetValue(entity)).ToArray();
            string[] spalten = properties.Select(p => p.Name).ToArray();
            // All alias names of DataActions share the values 0, 1 and 2, so these three cases
            // cover them; any other State value runs no statement.
            switch (entity.State)
            {
                case DataActions.New:
                    // For columns VereinId, VereinName and Ort this gives INSERT INTO Verein
                    // (VereinId, VereinName, Ort) VALUES (@p0, @p1, @p2). The key is inserted as
                    // given, so it must be set beforehand, e.g. from GetNewKey.
                    Execute("INSERT INTO " + tableName + " (" + string.Join(", ", spalten) + ") VALUES (" + string.Join(", ", spalten.Select((s, i) => "@p" + i)) + ")", werte);
                    break;
                case DataActions.Update:
                    // Skip(1) drops "key = @p0" from the SET list, so the key only appears in
                    // WHERE; all values are still passed, keeping @p1 onward aligned, e.g. UPDATE
                    // Verein SET VereinName = @p1, Ort = @p2 WHERE VereinId = @p0.
                    Execute("UPDATE " + tableName + " SET " + string.Join(", ", spalten.Select((s, i) => s + " = @p" + i).Skip(1)) + " WHERE " + spalten[0] + " = @p0", werte);
                    break;
                case DataActions.Delete:
                    // Only the key value is bound, as @p0.
                    Execute("DELETE FROM " + tableName + " WHERE " + spalten[0] + " = @p0", werte[0]);
                    break;
            }
        }

        /// <summary>
        /// Der höchste Schlüssel + 1; 1 bei einer leeren Tabelle.
        /// </summary>
        public static int GetNewKey(string columnKeyName, string tableName)
        {
            // On an empty table MAX gives NULL, IFNULL turns it into 0 and the result is 1; with
            // highest key 7 the result is 8. Both names go into the SQL text unchanged.
            return Count("SELECT IFNULL(MAX(" + columnKeyName + "), 0) + 1 FROM " + tableName);
        }

        public static bool IsNumeric(string text)
        {
            // "42" and "-7" give true; "4.2", "" and null give false.
            return int.TryParse(text, out _);
        }

        /// <summary>
        /// Legt die Datenbank aus Schema.sql an, wenn die Datei fehlt.
        /// </summary>
        public static void CreateDatabase()
        {
            // An existing file, even an empty one, is left as it is and no schema is run.
            if (File.Exists(ConnectionConfigSingelton.Instance.DBFileInfo.FullName))
            {
                return;
            }
            // The schema is an embedded resource of this assembly; the whole script goes to
            // Execute as one command text.
            using (var stream = typeof(DBGeneralRepository).Assembly.GetManifestResourceStream("Wellavik.Data.Schema.sql"))
            using (var reader = new StreamReader(stream))
            {
                Execute(reader.ReadToEnd());
            }
        }
    }
}
