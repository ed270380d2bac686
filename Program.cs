/*
 * Starts the program, storing the main window in Globals.Main, where HarvestWait reaches it, then
 * runs its message loop.
 */
using System;
using System.Windows.Forms;
namespace NicheTarget_Discovery
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Globals.Main = new Main();
            Application.Run(Globals.Main);
        }
    }
}
