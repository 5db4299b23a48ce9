// Stand-in for the host program and its automation library: the database is the SQLite file
// of the config's connection string, and a named query is a view in it.
using Microsoft.Data.Sqlite;
using System;
using System.Configuration;
using System.Data;

namespace JDA.Intactix.Automation
{
    public abstract class Script
    {
        public abstract void Run(bool isSilentMode = true);
    }

    public class SpacePlanning : IDisposable
    {
        public SpacePlanning(bool first, bool second, bool third, bool fourth, string caller)
        {
        }

        public void SelectDatabase(string databaseName)
        {
            Database.ConnectionString = ConfigurationManager.ConnectionStrings[0].ConnectionString;
        }

        public void Dispose()
        {
        }
    }

    public static class Database
    {
        internal static string ConnectionString;

        public static DataTable ExecuteQuery(string queryName, bool option, string[] parameters)
        {
            using (SqliteConnection connection = new SqliteConnection(ConnectionString))
            using (SqliteCommand command = new SqliteCommand("SELECT * FROM \"" + queryName.Replace("\"", "\"\"") + "\"", connection))
            {
                connection.Open();
                DataTable results = new DataTable();
                results.Load(command.ExecuteReader());
                return results;
            }
        }
    }
}
