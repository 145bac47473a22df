using System;
using System.Windows.Forms;

namespace AnlRConnectTestApp
{
    static class Program
    {
        /// <summary>
        /// Starts the main form, which connects to the host library.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
