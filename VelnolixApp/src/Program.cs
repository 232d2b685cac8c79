using System;
using System.Windows.Forms;

namespace Velnolix
{
    static class Program
    {
        /// <summary>
        /// Loads the index, shows the main window and saves the index, the monitored folders and
        /// the error log when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FileReader fr = FileReader.GetInstance();
            fr.Load();
            Application.Run(new MainForm());
            fr.WriteIndex();
            fr.WriteMonitor();
            fr.WriteErrors();
        }
    }
}
