/*
 * Starts the import tool's Windows Forms UI and shows any startup exception in a message box. When
 * the -DebugConsole argument is present, a console window is opened first. The settings XML path
 * is built from the entry assembly's directory. If that file is missing, an error is traced and a
 * fixed absolute path is used instead. Tracing goes through the shared Static.Trace source.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dorrinex.ModelSystem.Windows.Diagnostics;
using Common.App.Anl.ImportTool;

namespace Common.App.Anl.ImportToolExe
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            try
            {
                Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private static void Start()
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            foreach (string s in Environment.GetCommandLineArgs())
            {
                // The match is exact and case-sensitive, and break keeps a repeated flag from
                // opening a second console.
                if (s.Equals("-DebugConsole"))
                {
                    DebugConsole mDebugConsole = new DebugConsole { Dock = DockStyle.Fill };
                    Form frm = new Form { Controls = { mDebugConsole }, Text = "DebugConsole", WindowState = FormWindowState.Maximized, ShowIcon = false };
                    // Show is non-modal, so the console stays open beside the main form that
                    // Application.Run starts later.
                    frm.Show();
                    break;
                }
            }

            FileInfo iFI = new FileInfo(Assembly.GetEntryAssembly().Location);
            Static.Trace.TraceInformation("Getting Fileinfo: " + Assembly.GetEntryAssembly().Location);

            // When there is no directory, no main form is run and the program simply returns.
            if (iFI.Directory != null)
            {
                Static.Trace.TraceInformation("Recieved Fileinfo: " + iFI.Directory.FullName);
                string settingsfile = iFI.Directory + "\\import\\anl\\ImportTool\\AnlDataFields.xml";
                MainForm mainForm;

                if (File.Exists(settingsfile))
                {
                    mainForm = new MainForm(settingsfile);
                }
                else
                {
                    Static.Trace.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, settingsfile + " not found");
                    mainForm = new MainForm("d:\\c\\bin\\import\\anl\\ImportTool\\AnlDataFields.xml");
                }

                Application.Run(mainForm);
            }
        }
    }

    internal class Static
    {
        /// <summary>
        /// One trace source named after this assembly, shared by all startup messages.
        /// </summary>
        internal static Dorrinex.Diagnostics.TraceSource Trace = new Dorrinex.Diagnostics.TraceSource(Assembly.GetExecutingAssembly().GetName().Name);
    }
}
