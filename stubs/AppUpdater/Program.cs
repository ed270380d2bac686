// Stand-in for the maker's AppUpdater.exe, which can't be had. It reads the update file that
// Updater.CheckUpdate writes and prints its URL, VERSION and PROCID fields, one to a line.
using System;
using System.IO;

namespace AppUpdater
{
    public static class Program
    {
        public static void Main()
        {
            string updateFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Teknikforce", "jeetupdate.txt");
            foreach (string field in File.ReadAllText(updateFile).Split('|'))
                Console.WriteLine(field);
        }
    }
}
