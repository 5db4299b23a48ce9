/*
 * Runs the program against a SQLite file in a fresh temporary directory for each test, seeding or
 * changing it with SQL and then reading the planogram list file it writes.
 */
using Microsoft.Data.Sqlite;
using System;
using System.IO;
using Xunit;

namespace CreateLivePlanos
{
    public class CreateLivePlanosTests
    {
        private static readonly string SampleDatabase = File.ReadAllText(AppContext.BaseDirectory + "space.sql");

        public CreateLivePlanosTests()
        {
            SqliteConnection.ClearAllPools();
            // Each test gets its own empty directory, so the relative space.db and the LivePlanos
            // output start out absent.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        }

        private static string[] Start(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=space.db"))
            {
                connection.Open();
                new SqliteCommand(sql, connection).ExecuteNonQuery();
            }
            CreateLivePlanos.Main();
            return File.ReadAllLines("LivePlanos/LivePlanos.txt");
        }

        [Fact]
        public void WritesFirstColumnOfEachLivePlanogram()
        {
            Assert.Equal(new[] { "Dairy", "Snacks" }, Start(SampleDatabase));
        }

        [Fact]
        public void KeepsFileWithoutRowsAndWritesErrorWithoutView()
        {
            // Both calls share one directory: the update leaves the view without rows, and the
            // file from the first run must stay unchanged.
            Assert.Equal(Start(SampleDatabase), Start("UPDATE planograms SET status = 'draft';"));
            Assert.StartsWith("Could not retrieve planogram list", Start("DROP VIEW LivePlanograms;")[0]);
        }
    }
}
