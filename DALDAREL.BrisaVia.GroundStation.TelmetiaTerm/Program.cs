/*
 * Application entry point: enables visual styles, sets the default text rendering and runs
 * MainForm on a single-threaded apartment thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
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
