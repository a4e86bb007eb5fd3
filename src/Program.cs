/*
 * Starts the WinForms program: it applies the culture from settings, takes a named mutex so a
 * second copy stops, runs the main form, and after an unhandled exception shows it and restarts
 * the program.
 */
namespace DustToolTest
{
    using System;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    using System.Threading;


    using System.Globalization;

    internal static class Program
    {
        /// <summary>
        /// Named, so all processes using this name share it; whichever holds it is the running
        /// copy.
        /// </summary>
        private static Mutex mutex = new Mutex(false, "Zenvetro-DustTool");


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            bool bRestart = false;

            // language
            var ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            // Sets the culture used by threads that have none set; an unknown name in settings
            // makes GetCultureInfo throw before any window opens.
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;

           // Waits up to two seconds, so a copy that is exiting, such as one being restarted, can
           // still release the mutex.
           if (!mutex.WaitOne(TimeSpan.FromSeconds(2), false))
            {
                MessageBox.Show("Application already running", "", MessageBoxButtons.OK);
                return;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainWindowForm());
            }
            catch (Exception e)
            {
                Console.WriteLine("Application exception: " + e); // ERROR
                MessageBox.Show("Exception: " + e.Message + "\n\n" + e);
                bRestart = true;
            }
            finally
            {
                // Released before Restart so the new process can take the mutex within its
                // two-second wait.
                mutex.ReleaseMutex();

                if (bRestart == true)
                {
                    // try relaunching
                    bRestart = false;
                    Application.Restart();
                }
            }
        }
    }
}
