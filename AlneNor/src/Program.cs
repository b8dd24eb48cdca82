/*
 * Starts the application. It hooks assembly resolution for the licensing library, sets up visual
 * styles and message-box captions, exits with code 1 if the environment check fails, and otherwise
 * runs the main form. The resolver looks for the library in a Licensing folder beside the program
 * first, then under the common program files folder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace AlneNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The resolver must be hooked before anything touches Meldato.Licensing, since the
            // runtime asks for that assembly only when a method using it is first compiled.
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(AppDomain_AssemblyResolve);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The four captions are assigned from resources before Register is called.
            MessageBoxManager.OK = AlneNorRes.msg_box_ok;
            MessageBoxManager.Yes = AlneNorRes.msg_box_yes;
            MessageBoxManager.Cancel = AlneNorRes.msg_box_cancel;
            MessageBoxManager.No = AlneNorRes.msg_box_no;
            MessageBoxManager.Register();
            if (Meldato.Licensing.ValidateEnvironment() == false)
                System.Environment.Exit(1);
            Application.Run(new AlneNorForm());
        }

        private static System.Reflection.Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("Meldato.Licensing"))
            {
                string licensingFolder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"Licensing\Meldato.Licensing.dll");
                if (!File.Exists(licensingFolder))
                    licensingFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"Meldato\Licensing\Meldato.Licensing.dll");
                // If neither path exists, a warning is shown and exit is requested, but null is
                // still returned, so the load of the library fails.
                if (File.Exists(licensingFolder))
                {
                    Assembly myAssembly = Assembly.LoadFrom(licensingFolder);
                    return myAssembly;
                }
                else
                {
                    MessageBox.Show(AlneNorRes.str_error_no_licensing_module, AlneNorRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            }
            // Requests for any other assembly are left unresolved.
            return null;
        }
    }
}
