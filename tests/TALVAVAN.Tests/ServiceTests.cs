/*
 * Drives the service path end to end: a DataCapture fed on loopback printer ports hands each
 * record to a ClientUpdate relay, and a hidden frmTALVAVAN, connected through its menu handler,
 * must show the records in its panels. The tests also cover the client skipping a foreign
 * serialized type, a service that keeps running when its client port is taken, and the custom
 * commands for trace and import. Private members are reached through reflection helpers, and every
 * wait polls through Env.WaitUntil, which pumps Windows messages so the form's controls keep
 * updating.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GALVILIX;
using Xunit;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// The service side: what a capture hands to ClientUpdate reaches the program's window
    /// through its SmartConnection, the client reconnects after the service drops, and the
    /// service's custom commands.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Reads a private instance field of the object's runtime type; an unknown name gives a
        /// null FieldInfo and so a NullReferenceException.
        /// </summary>
        static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a private instance method. A call such as Call(form, "h", null, EventArgs.Empty)
        /// packs both values into args, giving the two arguments of an event handler.
        /// </summary>
        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Text of the panel's TextBox that shows the record field with this index.
        /// </summary>
        static string Box(frmTALVAVAN form, string panel, int field)
        {
            // The panel's text boxes carry the field index as a string Tag; Single throws if no
            // box, or more than one, has that index.
            return ((Panel)Get(form, panel)).Controls.OfType<TextBox>().Single(t => (string)t.Tag == field.ToString()).Text;
        }

        [Fact]
        public void RelayedRecordsFillThePanelsAndTheClientReconnects()
        {
            // The watcher is created first so its timer closes the message box that the failed
            // reconnect opens; otherwise the modal box would block the test thread.
            using (MessageBoxWatcher boxes = new MessageBoxWatcher())
            using (CaptureRig rig = new CaptureRig(odbc: false))
            using (frmTALVAVAN form = new frmTALVAVAN())
            {
                // The capture joined to the relay as the service joins them.
                ClientUpdate update = new ClientUpdate(rig.Logger);
                // FreePort releases the port before returning, so StartUpdate can bind it.
                int port = Env.FreePort();
                update.StartUpdate(port);
                // Every record the capture parses is forwarded to all clients of the relay.
                rig.Capture.DataCapturedEvent += d => update.SendToClients((DataMessage)d);
                rig.Capture.StartAll(false);
                // Sending no bytes only proves the relay accepts connections, because Send retries
                // until the connect succeeds.
                Env.Send(port, "");

                // Reading Handle creates the window handle, which the logger and the connection
                // need in order to marshal to the window.
                IntPtr handle = form.Handle;
                form.PDCSettings.UseService = true;
                form.PDCSettings.LocalService = false;
                form.PDCSettings.ServiceAddress = "127.0.0.1";
                form.PDCSettings.ServicePort = port;
                // NewStyle is what turns the raw 6135550301 into the 613.555.0301 checked below.
                form.PDCSettings.PhoneFormat = PhoneFormats.NewStyle;
                // Panels[1] is the status bar panel that shows the client state.
                StatusBarPanel client = ((StatusBar)Get(form, "stbStatusBar")).Panels[1];
                TextBox logging = (TextBox)Get(form, "txtLoggingOutput");
                // The handler is called directly; the status must read Connected as soon as it
                // returns.
                Call(form, "mnuConnect_Click", null, EventArgs.Empty);
                Assert.Equal("Client: Connected", client.Text);

                // Once the service has taken the client into its list, its log lines arrive.
                Env.WaitUntil(() => { update.SendToClients(new DataMessage(DataMessage.MessageTypes.LoggingWindow, "ping")); return logging.Text.Contains("[Service] ping"); }, "a log line");
                // The LOG record goes to the LOG port and the Realtime record to the RT port, each
                // with its own number, so each panel can be matched to its record.
                Env.Send(rig.LOGPort, Records.LOG("6135550301", Records.Rcer(DateTime.Today, "6135550301", "OTTAWA PSAP", "P07", "1234", "10:00:01", "10:00:07", "NO XFR", "10:05:00")));
                Env.Send(rig.RTPort, Records.RT("6135550302", DateTime.Today.AddHours(10), "P08"));
                Env.WaitUntil(() => Box(form, "pnlLOGPrinter", (int)DataCapture.LOGFields.ANI) == "613.555.0301", "the LOG panel");
                Env.WaitUntil(() => Box(form, "pnlRTPrinter", (int)DataCapture.RTPFields.ANI) == "613.555.0302", "the Realtime panel");
                Assert.Equal("P07", Box(form, "pnlLOGPrinter", (int)DataCapture.LOGFields.Position));
                // The fire phone comes from the "OTTAWA FIRE 6135550001" line of Records.RT, shown
                // as 613.555.0001.
                Assert.Equal("613.555.0001", Box(form, "pnlRTPrinter", (int)DataCapture.RTPFields.FirePhone));
                // The raw printer text is echoed as well; "6135550301 RES" is the first line of
                // Records.LOG.
                Assert.Contains("6135550301 RES", ((TextBox)Get(form, "txtLOGPrinterOutput")).Text);

                // The service drops: the immediate reconnect fails, the 5 s timer retries.
                update.StopUpdate();
                // The expected text names the address and port the form was given, so a box from
                // some other failure would not match.
                Env.WaitUntil(() => boxes.Shown("Unable to connect to TALVAVANService service at 127.0.0.1:" + port), "the message box");
                Assert.Equal("Client: Not Connected", client.Text);
                // The relay restarts on the same port the form still points at.
                update.StartUpdate(port);
                Env.WaitUntil(() => client.Text == "Client: Connected", "the reconnect");

                // UseService is turned off before the final stop, so the status is expected to
                // settle on Not Connected rather than return to Connected.
                form.PDCSettings.UseService = false;
                update.StopUpdate();
                Env.WaitUntil(() => client.Text == "Client: Not Connected", "the disconnect");
            }
        }

        [Fact]
        public void ClientRefusesAnotherTypeAndReadsTheMessageAfterIt()
        {
            // Port 0 lets the system pick a free port; its number is read back from LocalEndpoint.
            TcpListener service = new TcpListener(IPAddress.Loopback, 0);
            // The listener is started before the click, so the client's connection waits in the
            // backlog until AcceptTcpClient takes it.
            service.Start();
            using (MessageBoxWatcher boxes = new MessageBoxWatcher())
            using (frmTALVAVAN form = new frmTALVAVAN())
            {
                IntPtr handle = form.Handle;
                form.PDCSettings.UseService = true;
                form.PDCSettings.LocalService = false;
                form.PDCSettings.ServiceAddress = "127.0.0.1";
                form.PDCSettings.ServicePort = ((IPEndPoint)service.LocalEndpoint).Port;
                Call(form, "mnuConnect_Click", null, EventArgs.Empty);
                using (TcpClient peer = service.AcceptTcpClient())
                {
                    // Framed as the service frames its messages: the length, then the object.
                    BinaryWriter w = new BinaryWriter(peer.GetStream());
                    // A type the service never sends comes first, then a real message. The client
                    // must get past the first to show the second.
                    foreach (object o in new object[] { new NotAMessage(), new DataMessage(DataMessage.MessageTypes.LoggingWindow, "after") })
                    {
                        // Each object is serialized on its own so that its length is known before
                        // the bytes are written.
                        MemoryStream ms = new MemoryStream();
                        new BinaryFormatter().Serialize(ms, o);
                        // BinaryWriter writes the length as a 4-byte little-endian int.
                        w.Write((int)ms.Length);
                        w.Write(ms.ToArray());
                    }
                    TextBox logging = (TextBox)Get(form, "txtLoggingOutput");
                    // Seeing "after" proves the client read on past the whole frame of the foreign
                    // object.
                    Env.WaitUntil(() => logging.Text.Contains("[Service] after"), "the message after");
                    // Made stays false only if the client never deserialized the foreign object,
                    // since its OnDeserialized callback would have set it.
                    Assert.False(NotAMessage.Made);
                    // The service is turned off before the peer socket closes at the end of the
                    // using block.
                    form.PDCSettings.UseService = false;
                }
            }
            // Stopped last, after the form and the peer have been disposed.
            service.Stop();
        }

        [Fact]
        public void ServiceWhoseClientPortIsInUseKeepsRunning()
        {
            // The guard restores the settings file that SaveSettings below overwrites.
            using (new SettingsFileGuard())
            {
                // This listener holds the port the service is about to use for clients.
                TcpListener other = new TcpListener(IPAddress.Any, 0);
                other.Start();
                Settings settings = new Settings("GARNOVO", "P911PrintCapture", new Logger((System.Diagnostics.EventLog)null));
                settings.ServicePort = ((IPEndPoint)other.LocalEndpoint).Port;
                settings.ServicesDependendedOn = "";
                // Saved to the shared file because the service runs as a separate process and
                // reads its settings from there.
                settings.SaveSettings();
                // Under mono-service the service logs beside mono-service.exe, with the framework.
                string log = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "LogFile " + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                // Only text written after this length is searched, so a "Client listener stopped."
                // line left from an earlier run cannot satisfy the wait. A missing log file counts
                // as 0.
                int logged = File.Exists(log) ? File.ReadAllText(log).Length : 0;
                // A unique lock file per run, so a stale PID cannot be read.
                string lockFile = Path.Combine(Path.GetTempPath(), "TALVAVANService-" + Guid.NewGuid() + ".lock");
                // WaitForExit waits only for the mono-service launcher; the service process itself
                // is found through the PID it writes into the lock file.
                Process.Start(new ProcessStartInfo("mono-service", "-l:" + lockFile + " TALVAVANService.exe") { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false }).WaitForExit();
                Process service = null;
                try
                {
                    Env.WaitUntil(() => File.Exists(lockFile) && File.ReadAllText(lockFile).Trim() != "", "the service to start");
                    service = Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim()));
                    // The service logs that its client listener stopped because the port is taken.
                    Env.WaitUntil(() => File.Exists(log) && File.ReadAllText(log).Substring(logged).Contains("Client listener stopped."), "its client listener to stop");
                    // A further second gives a crash that follows the listener error time to
                    // happen before HasExited is checked.
                    Thread.Sleep(1000);
                    Assert.False(service.HasExited);
                }
                finally
                {
                    // The process is stopped only if it is still running, and this happens even
                    // when an assertion failed.
                    if (service != null && !service.HasExited)
                        Process.Start("kill", service.Id.ToString()).WaitForExit();
                    other.Stop();
                    File.Delete(lockFile);
                }
            }
        }

        /// <summary>
        /// A type the service never sends; tells whether a client made one from the stream.
        /// </summary>
        [Serializable]
        public class NotAMessage
        {
            /// <summary>
            /// Static and never reset, so it reports whether any instance was deserialized in this
            /// test process.
            /// </summary>
            public static bool Made;

            /// <summary>
            /// BinaryFormatter runs this callback after it rebuilds an instance from a stream.
            /// </summary>
            [OnDeserialized]
            void Deserialized(StreamingContext context) { Made = true; }
        }

        [Fact]
        public void CustomCommandsToggleTraceAndImportTheFileNamedInTheSettings()
        {
            // The table is emptied so that the count at the end covers only the imported rows.
            Env.ClearTable();
            string file = Path.Combine(Path.GetTempPath(), "ServiceImport " + Guid.NewGuid() + ".txt");
            // 29 is the number of LOG record fields the import expects. Unset elements stay null,
            // which string.Join writes as empty fields.
            string[] a = new string[29], b = new string[29];
            a[(int)DataCapture.LOGFields.CaptureTime] = b[(int)DataCapture.LOGFields.CaptureTime] = "14-Dec-2026 10:00:00";
            a[(int)DataCapture.LOGFields.AnswerTime] = b[(int)DataCapture.LOGFields.AnswerTime] = "14-Dec-2026 10:00:07";
            a[(int)DataCapture.LOGFields.ANI] = "6135550311";
            b[(int)DataCapture.LOGFields.ANI] = "6135550312";
            // Two lines carry the "LOGDATARECORD: " marker the capture writes for records it could
            // not store; the middle line has no marker and must be skipped. The log asserts
            // exactly 2 LOG records.
            File.WriteAllLines(file, new[] { "2026-12-14 10:00:00 LOGDATARECORD: " + string.Join("|", a), "2026-12-14 10:00:01 other line", "2026-12-14 10:00:02 LOGDATARECORD: " + string.Join("|", b) });

            using (CaptureRig rig = new CaptureRig())
            {
                // SaveSettings below rewrites the shared file, so its bytes are kept here and
                // written back in finally. If there was no file, the new one is deleted.
                byte[] saved = File.Exists(rig.Settings.FileName) ? File.ReadAllBytes(rig.Settings.FileName) : null;
                try
                {
                    // The service's command handler gets the settings and capture OnStart makes.
                    TALVAVANService.TALVAVANService service = new TALVAVANService.TALVAVANService();
                    List<string> log = new List<string>();
                    ((Logger)Get(service, "PDCLogger")).LogMessageEvent += m => { lock (log) log.Add(m); };
                    service.GetType().GetField("PDCSettings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, rig.Settings);
                    service.GetType().GetField("PDCDataCapture", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, rig.Capture);
                    rig.Capture.StartAll(false);

                    // Command 128 is expected to turn Trace on and log "Trace on.".
                    Call(service, "OnCustomCommand", 128);
                    Assert.True(rig.Settings.Trace);
                    Assert.Contains(log, l => l.EndsWith(" Trace on."));

                    // The file name is saved and then cleared in memory. A successful import
                    // therefore shows that command 129 reads the name from the settings file, not
                    // from the object in memory.
                    rig.Settings.ImportFile = file;
                    rig.Settings.SaveSettings();
                    rig.Settings.ImportFile = "";
                    Call(service, "OnCustomCommand", 129);
                    // The lock keeps the logger's thread from adding to the list while the
                    // assertions enumerate it.
                    lock (log)
                    {
                        Assert.Contains(log, l => l.EndsWith(" File " + file + " imported."));
                        // The expected counts: 2 LOG records from the marked lines, and none of
                        // the other kinds.
                        Assert.Contains(log, l => l.EndsWith(" 0 Realtime printer records, 2 LOG printer records, 0 TELUS import records"));
                    }
                    // Storage happens asynchronously, so the test polls until both numbers have a
                    // row with an answer time.
                    Env.WaitUntil(() => Env.Query("SELECT * FROM callstats WHERE ANI IN ('6135550311','6135550312') AND AnswerTime IS NOT NULL").Rows.Count == 2, "the imported records");
                }
                finally
                {
                    if (saved != null)
                        File.WriteAllBytes(rig.Settings.FileName, saved);
                    else
                        File.Delete(rig.Settings.FileName);
                    // The import file is removed whether the test passed or failed.
                    File.Delete(file);
                }
            }
        }
    }
}
