/*
 * Starts a separate AppUpdater.exe for update checks. First it writes a settings file under the
 * user's roaming application data folder. The file holds the feed URL, this build's version and
 * the current process id, separated by pipes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace NicheTarget_Discovery
{
    public class Updater
    {
        /// <summary>
        /// Taken once, when the Updater is created.
        /// </summary>
        string procid = Process.GetCurrentProcess().Id.ToString();

        const string UPDATE_FILE = "jeetupdate.txt";
        const string URL = "https://updates.example/appcasts/keywordsjeet.xml";
        const string VERSION = "1.7";



        public Updater(string appPath)
        {
            AppPath = appPath;
        }


        public string AppPath { get; set; }

        public void CheckUpdate()
        {


            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "AppUpdater.exe";
            
            // Written before the updater starts, so the file is there when that process runs.
            CreateUpdateFile();

            Process.Start(startInfo);
        }

        private void CreateUpdateFile()
        {

            string userData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string updateFile = userData + @"\Teknikforce\" + UPDATE_FILE;

            // Only the folder needs creating; WriteAllText creates or replaces the file itself.
            if (!File.Exists(updateFile))
            {
                string dir = Path.GetDirectoryName(updateFile);

                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            }

            // Each check overwrites the file; with process id 4120 it ends in
            // "|VERSION=1.7|PROCID=4120".
            File.WriteAllText(updateFile, "URL=" + URL + "|VERSION=" + VERSION + "|PROCID=" + procid);

        }
    }
}
