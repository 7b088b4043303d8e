/*
 * Entry point that turns on visual styles and runs Form1 on a single-threaded apartment thread
 * until it closes.
 */
namespace OPCServer_Simulator
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread()]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
