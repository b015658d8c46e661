using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
            // Under Mono only the current process is named after the program: another copy is
            // named after the runtime's file (mono-sgen, the main module's file), so there a copy
            // is a process of that name that has loaded this program's file (TALVAVAN.exe).
            bool Mono = Type.GetType("Mono.Runtime") != null;
            Process Current = Process.GetCurrentProcess();
            foreach (Process p in Process.GetProcessesByName(Mono ? Path.GetFileNameWithoutExtension(Current.MainModule.FileName) : Current.ProcessName))
            {
                // The current process also matches the name search, so it has to be skipped.
                if (p.Id != Current.Id && (!Mono || p.Modules.Cast<ProcessModule>().Any(m => m.ModuleName == Current.MainModule.ModuleName)))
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
