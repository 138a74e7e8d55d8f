/*
 * Application entry point that enables visual styles, sets default text rendering, and runs Form1
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace PT32USB
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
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
