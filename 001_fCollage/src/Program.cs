using System;
using System.Windows.Forms;
using fCollage.UI;

namespace fCollage
{
    static class Program
    {
        /// <summary>
        /// Runs in the working folder: refs/ keeps the layouts and the window settings, Values/
        /// the sample values files.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
