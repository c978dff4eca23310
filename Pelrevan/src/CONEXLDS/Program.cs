/*
 * Starts the program: turns on visual styles, then runs a LaunchApplet form as the main window
 * until it closes. Any exception from startup or the message loop is caught and discarded, so the
 * process ends quietly.
 */
using System;
using System.Windows.Forms;

namespace CONEXLDS
{
    static class Program
    {
        //global application name in form caption
        internal const string m_kstrAppCaption = "CONEX-LDS";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                // This must run before any window is created, or it throws
                // InvalidOperationException.
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                var objLaunchAppletEXE = new LaunchAppletEXE.LaunchApplet();
                System.Windows.Forms.Application.Run(objLaunchAppletEXE);
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
    }
}
