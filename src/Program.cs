/*
 * Entry point: enables visual styles, sets the text-rendering default before any window exists,
 * then runs Form1.
 */
using System;
using System.Windows.Forms;

namespace TextMagic
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
