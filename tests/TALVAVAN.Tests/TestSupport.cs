using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GALVILIX;
using Xunit;

// The tests share the settings file, the database and the printer ports.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALVAVAN.Tests
{
    /// <summary>
    /// Machine facts the tests use: the ODBC DSN that .ci/run sets up, free ports, the database.
    /// </summary>
    public static class Env
    {
        public static readonly string Dsn = Environment.GetEnvironmentVariable("TALVAVAN_TEST_DSN") ?? "TALVAVAN";

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Connects to a printer port (retrying while its thread starts) and sends the text.
        /// </summary>
        public static void Send(int port, string text)
        {
            WaitUntil(() =>
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", port))
                    {
                        byte[] b = Encoding.ASCII.GetBytes(text);
                        c.GetStream().Write(b, 0, b.Length);
                    }
                    return true;
                }
                catch (SocketException) { return false; }
            }, "printer port " + port + " to accept");
        }

        public static void WaitUntil(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Timed out waiting for " + what);
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static DataTable Query(string sql)
        {
            using (OdbcConnection c = new OdbcConnection("DSN=" + Dsn))
            using (OdbcDataAdapter da = new OdbcDataAdapter(sql, c))
            {
                DataTable t = new DataTable();
                da.Fill(t);
                return t;
            }
        }

        public static void ClearTable()
        {
            using (OdbcConnection c = new OdbcConnection("DSN=" + Dsn))
            using (OdbcCommand cmd = new OdbcCommand("DELETE FROM callstats", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Today's log file of the Logger (beside the test assembly).
        /// </summary>
        public static string LogFile
        {
            get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "LogFile " + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"); }
        }

        public static string LogText
        {
            get { return File.Exists(LogFile) ? File.ReadAllText(LogFile) : ""; }
        }
    }

    /// <summary>
    /// Printer output in the RT-1500 layout (ten-digit numbers, LOG records ending in an RCER
    /// line).
    /// </summary>
    public static class Records
    {
        /// <summary>
        /// The RCER line: each field at its fixed column (DataCapture.RCERFields).
        /// </summary>
        public static string Rcer(DateTime day, string ani, string psap, string position, string login,
            string offer, string answer, string transfer, string disconnect, string transferDN = "", string transferPSAP = "", string transferAnswer = "")
        {
            int[][] cols = { new[] { 0, 8 }, new[] { 9, 10 }, new[] { 20, 16 }, new[] { 37, 5 }, new[] { 43, 5 }, new[] { 49, 8 }, new[] { 58, 8 },
                new[] { 67, 8 }, new[] { 76, 8 }, new[] { 85, 10 }, new[] { 96, 16 }, new[] { 113, 8 } };
            string[] values = { day.ToString("yy/MM/dd"), ani, psap, position, login, offer, answer, transfer, disconnect, transferDN, transferPSAP, transferAnswer };
            StringBuilder line = new StringBuilder(new string(' ', 132));
            for (int i = 0; i < cols.Length; i++)
            {
                string v = values[i].PadRight(cols[i][1]).Substring(0, cols[i][1]);
                line.Remove(cols[i][0], cols[i][1]).Insert(cols[i][0], v);
            }
            return line.ToString().TrimEnd();
        }

        public static string LOG(string ani, string rcer, string name = "JOHN SMITH")
        {
            return ani + " RES  ESRD: 6135559999 " + name + "\r\n" +
                "123 MAIN ST\r\n" +
                "ESZ: 00123 OTTAWA K1A 0B1\r\n" +
                "LAT: 45.4215 LONG: -75.6972\r\n" +
                "ACC: 50 CONF: 90\r\n" +
                "RESULT: 0 LOCATED\r\n" +
                "SA COMMENT: BACK DOOR\r\n" +
                "BELL CANADA 8005551234\r\n" +
                rcer + "\r\n\n";
        }

        public static string RT(string ani, DateTime callTime, string position = "P01", string psap = "OTTAWA PSAP")
        {
            return ani + " RES  ESRD: 6135559999 JOHN SMITH\r\n" +
                "123 MAIN ST\r\n" +
                "ESZ: 00123 OTTAWA K1A 0B1\r\n" +
                "OTTAWA FIRE 6135550001\r\n" +
                "OTTAWA POLICE 6135550002\r\n" +
                "OTTAWA EMS 6135550003\r\n" +
                callTime.ToString("yyyy/MM/dd HH:mm:ss") + " " + psap.PadRight(16).Substring(0, 16) + " " + position + "\r\n" +
                "SA COMMENT: BACK DOOR\r\n" +
                "BELL CANADA 8005551234\r\n\n";
        }
    }

    /// <summary>
    /// A DataCapture joined as the service joins it: a Logger without a form, the shared
    /// settings, the capture event; both printers on TCP/IP ports of this machine. Settings
    /// are changed in memory only.
    /// </summary>
    public class CaptureRig : IDisposable
    {
        public readonly Logger Logger = new Logger((System.Diagnostics.EventLog)null);
        public readonly Settings Settings;
        public readonly DataCapture Capture;
        public readonly List<DataMessage> Messages = new List<DataMessage>();
        public readonly List<string> Log = new List<string>();
        public readonly int LOGPort = Env.FreePort(), RTPort = Env.FreePort();

        public CaptureRig(bool odbc = true)
        {
            Logger.LogMessageEvent += m => { lock (Log) Log.Add(m); };
            Settings = new Settings("GARNOVO", "P911PrintCapture", Logger);
            Settings.LOGPortName = Settings.RTPortName = "";
            Settings.LOGUseTCPIP = Settings.RTUseTCPIP = true;
            Settings.LOGTCPIPPort = LOGPort;
            Settings.RTTCPIPPort = RTPort;
            Settings.DisplayAsReceived = false;
            Settings.SQLServer = Settings.SQLDatabase = Settings.MSAccessDatabase = "";
            Settings.SMTPServer = "";
            Settings.TableName = "callstats";
            Settings.ODBCDSN = odbc ? Env.Dsn : "";
            Settings.ODBCUsername = Settings.ODBCPassword = "";
            Capture = new DataCapture(Logger, Settings);
            Capture.DataCapturedEvent += d => { lock (Messages) Messages.Add((DataMessage)d); };
        }

        public DataMessage[] Fields(DataMessage.MessageTypes type)
        {
            lock (Messages) return Messages.Where(m => m.MessageType == type).ToArray();
        }

        public string[] WaitForFields(DataMessage.MessageTypes type, int count = 1)
        {
            Env.WaitUntil(() => Fields(type).Length >= count, type.ToString());
            return Fields(type)[count - 1].Data;
        }

        public bool Logged(string text)
        {
            lock (Log) return Log.Any(l => l.Contains(text));
        }

        public int[] Statistics
        {
            get { lock (Messages) return Messages.Last(m => m.Statistics != null).Statistics; }
        }

        public void Dispose()
        {
            Capture.StopAll();
        }
    }
    /// <summary>
    /// While it lives, closes each message box the code under test opens (they are modal and
    /// would wait for a click), keeping "caption: text" of each.
    /// </summary>
    public class MessageBoxWatcher : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public MessageBoxWatcher()
        {
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                {
                    // Mono's message box window keeps its text in msgbox_text.
                    System.Reflection.FieldInfo text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (text != null)
                    {
                        lock (Texts) Texts.Add(f.Text + ": " + text.GetValue(f));
                        f.Close();
                    }
                }
            };
            timer.Start();
        }

        public bool Shown(string text)
        {
            lock (Texts) return Texts.Any(t => t.Contains(text));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
    /// <summary>
    /// The program's main window, built as Main builds it but not shown (its Load holds the
    /// trial check); its handle exists so the logger and capture can marshal to it. Capture and
    /// storage are off unless a test sets them.
    /// </summary>
    public static class MainWindow
    {
        public static frmTALVAVAN Create()
        {
            frmTALVAVAN main = new frmTALVAVAN();
            IntPtr handle = main.Handle;
            Settings s = main.PDCSettings;
            s.UseService = false;
            s.LOGPortName = s.RTPortName = "";
            s.LOGUseTCPIP = s.RTUseTCPIP = false;
            s.SQLServer = s.SQLDatabase = s.MSAccessDatabase = s.ODBCDSN = "";
            s.SMTPServer = "";
            s.TableName = "callstats";
            return main;
        }

        /// <summary>
        /// Calls a window's event handler as its control would; what it throws is thrown here.
        /// </summary>
        public static void Click(object target, string handler)
        {
            try
            {
                target.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// What the report stand-in prints to standard output while print runs.
        /// </summary>
        public static string Printed(Action print)
        {
            System.IO.TextWriter stdout = Console.Out;
            System.IO.StringWriter printed = new System.IO.StringWriter();
            Console.SetOut(printed);
            try { print(); }
            finally { Console.SetOut(stdout); }
            return printed.ToString();
        }

        /// <summary>
        /// Runs a handler that opens a modal window of type T, hands the window to inspect once
        /// it is up, and closes it if inspect did not. What inspect throws is thrown here, after
        /// the window has closed. Returns whether the window opened.
        /// </summary>
        public static bool OnModal<T>(Action open, Action<T> inspect) where T : System.Windows.Forms.Form
        {
            bool done = false;
            Exception error = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    T f = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    if (f == null || done)
                        return;
                    done = true;
                    timer.Stop();
                    try { inspect(f); }
                    catch (Exception ex) { error = ex; }
                    if (f.Visible) f.Close();
                };
                timer.Start();
                open();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return done;
        }
    }

    /// <summary>
    /// Puts the shared settings file back as it was when the test began.
    /// </summary>
    public class SettingsFileGuard : IDisposable
    {
        public static readonly string FileName = new Settings("GARNOVO", "P911PrintCapture", new Logger((System.Diagnostics.EventLog)null)).FileName;
        private readonly byte[] saved = File.Exists(FileName) ? File.ReadAllBytes(FileName) : null;

        public void Dispose()
        {
            if (saved != null)
                File.WriteAllBytes(FileName, saved);
            else if (File.Exists(FileName))
                File.Delete(FileName);
        }
    }
}
