using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace MultiLayoutTool
{
    /// <summary>
    /// Start-up entry point that allows one running copy per session and can start in layout-export
    /// mode.
    /// </summary>
    static class Program
    {
        private static string msgboxTitle = "Dratavia Multipoint Layout Tool";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Boolean createdNew;
            bool isDumpLayouts = false;

            // Only the first argument is checked, case-insensitively and as a substring, so any
            // argument containing "dumplayoutstohtml" turns on export mode.
            if (args.Length >= 1 && args[0].ToLower().Contains("dumplayoutstohtml"))
            {
                isDumpLayouts = true;
            }

            // The named mutex is created already owned; if another copy holds it, createdNew comes
            // back false.
            Mutex mutex = new Mutex(true,"Multipoint Layout Tool", out createdNew);
            // Mono keeps named mutexes inside one process, so there a lock on a file in the temp
            // folder, held until the program ends, tells a second copy.
            System.IO.FileStream lockFile = null;
            if (Type.GetType("Mono.Runtime") != null)
            {
                lockFile = new System.IO.FileStream(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Multipoint Layout Tool.lock"), System.IO.FileMode.OpenOrCreate);
                try
                {
                    lockFile.Lock(0, 1);
                }
                catch (System.IO.IOException)
                {
                    createdNew = false;
                }
            }

            if (!createdNew)
            {
                MessageBox.Show("Application is already running...", msgboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm(isDumpLayouts));
            // Keeps the mutex reachable until the form closes so it is not collected early and the
            // single-copy check stays in force.
            GC.KeepAlive(mutex);
            GC.KeepAlive(lockFile);
            
        }
    }
}
