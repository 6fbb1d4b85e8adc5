/*
 * Starts the admin window on a single-threaded apartment thread. A named mutex allows only one
 * instance in the session and stays held for the life of the process.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace SFAAdmin
{
    static class Program
    {
        static Mutex mutex = new Mutex(false, "SFA_Admin");

        [STAThread]
        static void Main()
        {
            // WaitOne(0) tests the mutex without waiting. False means another process holds it, so
            // this one shows a message and exits before any window is created.
            if (!mutex.WaitOne(0))
            {
                MessageBox.Show("SFA Admin has been already started!", "SFA Admin", MessageBoxButtons.OK);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Admin());
        }
    }
}
