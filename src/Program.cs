using System;
using System.Windows.Forms;


namespace DALDAVEL
{
    /// <summary>
    /// Entry point for the meter tool; the message loop runs on a single-apartment thread so the
    /// Windows Forms controls and clipboard work.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
