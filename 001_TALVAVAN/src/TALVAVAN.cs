using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TALVAVAN
{
    static class TALVAVAN
    {
        [DllImport("User32")]
        static extern bool OpenIcon(IntPtr hWnd);
        [DllImport("User32")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [STAThread]
        static void Main()
        {
            foreach (Process p in Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName))
            {
                // The current process also matches the name search, so it has to be skipped.
                if (p.Id != Process.GetCurrentProcess().Id)
                {
                    if (p.MainWindowHandle != IntPtr.Zero)
                    {
                        // OpenIcon restores a minimized window first; SetForegroundWindow alone
                        // would not un-minimize it.
                        OpenIcon(p.MainWindowHandle);
                        SetForegroundWindow(p.MainWindowHandle);
                    }
                    // Returns whenever another process has the same name, even if that copy has no
                    // main window handle yet, so a second window never opens.
                    return;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmTALVAVAN());
        }

        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // Assumes the thrown object is an Exception.
            Exception e = (Exception)args.ExceptionObject;
            string errorMessage = "Unhandled exception: " + e.Message;

            if (e.InnerException != null)
            {
                errorMessage += "\r\n" + e.InnerException.Message;
            }

            MessageBox.Show(errorMessage, "Error");
        }
    }
}
