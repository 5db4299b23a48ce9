/*
 * Runs a configured database query inside a space-planning session and writes the first column of
 * each returned row, one per line, to a file whose folder and name come from app settings. If the
 * query throws, the error text goes to that file instead. Main selects the config file before Run
 * reads any setting.
 */
using JDA.Intactix.Automation;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;

namespace CreateLivePlanos
{
    [Serializable]
    public class CreateLivePlanos : Script
    {
        public static void Main()
        {
            // This must come before any ConfigurationManager read, because the settings below come
            // from this file.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", "PdfBatchExecutables.config");
            new CreateLivePlanos().Run(true);
        }

        public override void Run(bool isSilentMode = true)
        {
            string saveDirectory = ConfigurationManager.AppSettings["CreateLivePlanos_Directory"].ToString();
            string fileName = ConfigurationManager.AppSettings["CreateLivePlanos_FileName"].ToString();
            // For example, the directory "out" and the file name "live.txt" give "out/live.txt".
            string savePath = saveDirectory + '/' + fileName;

            if (!Directory.Exists(saveDirectory))
            {
                Directory.CreateDirectory(saveDirectory);
            }

            using (SpacePlanning CHESS = new SpacePlanning(false, false, false, false, "Run"))
            {
                CHESS.SelectDatabase(null);

                DataTable results = new DataTable();

                try
                {
                    string getPlanogramQueryName = ConfigurationManager.AppSettings["CreateLivePlanos_QueryName"].ToString();
                    results = Database.ExecuteQuery(getPlanogramQueryName, true, new string[0]);
                }
                catch (Exception Ex)
                {
                    // Results stays the empty table here, so the row check below skips writing and
                    // this error text stays in the file.
                    File.WriteAllLines(savePath, new string[] { "Could not retrieve planogram list from the database: " + Ex.ToString() });
                }

                // When there are no rows, nothing is written, so a file left from an earlier run
                // stays unchanged.
                if (results != null && results.Rows.Count > 0)
                {
                    // Only column 0 is kept, and a DBNull value becomes an empty line.
                    IEnumerable<string> fileContent = results.Rows.Cast<DataRow>().Select(r => r.ItemArray[0].ToString());
                    File.WriteAllLines(savePath, fileContent);
                }
            }
        }
    }
}
