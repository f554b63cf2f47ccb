using System;
using System.Windows.Forms;

namespace TalvoRio
{
    /// <summary>
    /// The entry point of TalvoRio.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Starts the program: turns visual styles on and runs the main window until it closes.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
