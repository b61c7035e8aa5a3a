using System;
using System.Windows.Forms;
using System.Threading;

namespace RetailGalleryIII
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // eat the arguments they pass
            foreach (string arg in args)
            {
                // Upper-casing makes the switches case-insensitive.
                string valUpper = arg.ToUpper();

                // should we start up in testing mode?
                if (valUpper == "/TEST")
                {
                    Global.IsTesting = true;
                }

                // should we start up in testing upgrade mode?
                if (valUpper == "/TESTUPGRADE")
                {
                    Global.IsTestingUpgrade = true;
                }
            }

            // explicitly enable only one instance of this app
            bool createdNew = false;
            // Passing true asks for initial ownership, but a thread only owns the mutex when
            // createdNew comes back true; the check below relies on that, since ReleaseMutex in
            // the finally would throw on a mutex this thread does not own.
            Mutex mutex = new Mutex(true, "AuraGalleryIII_Mutex", out createdNew);
           
            if (!createdNew)
            {
                MessageBox.Show("This application is already running.", "Aura Image Gallery III");
                return;
            }

            // also enable only one instance of the old aura full screen gallery app
            bool createdNewOldGallery = false;
            // The old gallery's mutex is taken here too, so the old version cannot start while
            // this one runs.
            Mutex oldGalleryMutex = new Mutex(true, "AuraGalleryII_Mutex", out createdNewOldGallery);
            if (!createdNewOldGallery)
            {
                MessageBox.Show("An older version of this application is already running.", "Aura Image Gallery III");
                return;
            }

            // Both mutexes are owned from here on, so the finally releases them on normal exit and
            // after a fatal error alike.
            try
            {
                // The window code marshals through Invoke itself. Without a window context on this
                // thread, Mono's web client finishes a server call on its own threads instead of
                // posting it to this one, which is blocked waiting for that call.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                MessageBox.Show("Fatal error: " + ex.GetType().ToString() + " " + ex.Message + "\n" + ex.StackTrace, "Error");
            }
            finally
            {
                mutex.ReleaseMutex();
                oldGalleryMutex.ReleaseMutex();
            }
        }
    }
}
