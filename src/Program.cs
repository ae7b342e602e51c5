using System;
using System.Windows.Forms;

namespace DC200
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. Form1 reads its own command line argument
        /// (IP,line,address).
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
