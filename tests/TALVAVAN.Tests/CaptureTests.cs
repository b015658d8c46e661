/*
 * Tests the capture engine end to end. Each test builds a CaptureRig, either without a database
 * (odbc: false) or with one, and starts it with StartAll(false). It then pushes raw printer text
 * to the rig's TCP ports through Env.Send and polls with Env.WaitUntil for the parsed message
 * arrays, statistics counters, log lines or database rows that result. Polling is needed because
 * reading, parsing and storage run on capture threads, not on the test thread. SmtpListener plays
 * the mail server that receives the database-error message, recording every command line and the
 * message body. Rigs are disposed by using blocks, and StopAll is expected to close the listening
 * ports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GALVILIX;
using Xunit;
using LOGFields = GALVILIX.DataCapture.LOGFields;
using RTPFields = GALVILIX.DataCapture.RTPFields;
using Stat = GALVILIX.DataCapture.StatisticsFields;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// Capture from the two printers over TCP/IP, parsing into the record slots, pause and
    /// resume of storage, the e-mail on a database error, and the log file that the threads share.
    /// </summary>
    public class CaptureTests
    {
        /// <summary>
        /// Fixed call moment used to build the records; date fields are expected back as its date
        /// joined to the clock times printed in each record.
        /// </summary>
        static readonly DateTime Call = new DateTime(2026, 12, 14, 10, 0, 5);

        [Fact]
        public void LOGPrinterRecordIsParsedIntoItsSlots()
        {
            // Without a database only capture, parsing and the statistics counters take part, so
            // no table needs clearing.
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                rig.Capture.StartAll(false);
                // This record carries a transfer leg (transfer DN, transfer PSAP and its answer
                // time), so the transfer slots are filled as well as the call slots.
                Env.Send(rig.LOGPort, Records.LOG("6135550100",
                    Records.Rcer(Call, "6135550100", "OTTAWA PSAP", "P01", "1234", "10:00:01", "10:00:07", "10:01:00", "10:05:00", "6135550200", "KANATA PSAP", "10:01:03")));

                // The raw printout and the parsed fields arrive as separate message types, and
                // each is awaited on its own.
                string[] raw = rig.WaitForFields(DataMessage.MessageTypes.LOGPrinterRaw);
                string[] f = rig.WaitForFields(DataMessage.MessageTypes.LOGPrinterFields);

                // Slot 0 of the raw message holds the text as received, so it still begins with
                // the ANI and the "RES" header.
                Assert.StartsWith("6135550100 RES", raw[0]);
                // The parsed array has 29 slots, each read here through a LOGFields value cast to
                // int.
                Assert.Equal(29, f.Length);
                Assert.Equal("6135550100", f[(int)LOGFields.ANI]);
                Assert.Equal("OTTAWA PSAP", f[(int)LOGFields.PSAPName]);
                Assert.Equal("P01", f[(int)LOGFields.Position]);
                Assert.Equal("1234", f[(int)LOGFields.Login]);
                // A printed clock time such as 10:00:01 comes back prefixed with the date of Call
                // in day, month-name, year form.
                Assert.Equal("14-Dec-2026 10:00:01", f[(int)LOGFields.OfferTime]);
                Assert.Equal("14-Dec-2026 10:00:07", f[(int)LOGFields.AnswerTime]);
                Assert.Equal("14-Dec-2026 10:05:00", f[(int)LOGFields.DisconnectTime]);
                Assert.Equal("6135550200", f[(int)LOGFields.TransferDN]);
                Assert.Equal("KANATA PSAP", f[(int)LOGFields.TransferPSAPName]);
                // ESRD, name, address, latitude and LSP phone are not among the Rcer arguments, so
                // they come from the text Records.LOG puts around the record; the numbers are kept
                // as bare digits.
                Assert.Equal("6135559999", f[(int)LOGFields.ESRD]);
                Assert.Equal("JOHN SMITH", f[(int)LOGFields.Name]);
                Assert.Equal("123 MAIN ST", f[(int)LOGFields.Address]);
                Assert.Equal("45.4215", f[(int)LOGFields.Latitude]);
                Assert.Equal("8005551234", f[(int)LOGFields.LSPPhone]);
                // Counters change on the capture threads, so they are polled; DataReceived only
                // has to reach 1 because one send can arrive as several reads.
                Env.WaitUntil(() => rig.Statistics[(int)Stat.LOGRecordParsed] == 1 && rig.Statistics[(int)Stat.LOGDataReceived] >= 1, "statistics");

                rig.Capture.StopAll();
                // After StopAll nothing listens on the port, so a connect attempt is refused.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", rig.LOGPort));

                // Start works again after Stop.
                rig.Capture.StartAll(false);
                // "NO XFR" in the transfer column gives a record with no transfer leg.
                Env.Send(rig.LOGPort, Records.LOG("6135550111", Records.Rcer(Call, "6135550111", "OTTAWA PSAP", "P01", "1234", "10:00:01", "10:00:07", "NO XFR", "10:05:00")));
                // Asks for the second LOG fields message, since the one from before StopAll is
                // still held by the rig.
                Assert.Equal("6135550111", rig.WaitForFields(DataMessage.MessageTypes.LOGPrinterFields, 2)[(int)LOGFields.ANI]);
            }
        }

        [Fact]
        public void RealtimePrinterRecordIsParsedIntoItsSlots()
        {
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                rig.Capture.StartAll(false);
                // Records.RT builds a complete Realtime printout for the given ANI and call time.
                Env.Send(rig.RTPort, Records.RT("6135550100", Call));

                string[] f = rig.WaitForFields(DataMessage.MessageTypes.RTPrinterFields);

                // A Realtime fields array has 22 slots, indexed by RTPFields.
                Assert.Equal(22, f.Length);
                Assert.Equal("6135550100", f[(int)RTPFields.ANI]);
                Assert.Equal("14-Dec-2026 10:00:05", f[(int)RTPFields.RTCallTime]);
                Assert.Equal("OTTAWA PSAP", f[(int)RTPFields.PSAPName]);
                Assert.Equal("P01", f[(int)RTPFields.RTPosition]);
                Assert.Equal("OTTAWA FIRE", f[(int)RTPFields.FireAgency]);
                Assert.Equal("6135550001", f[(int)RTPFields.FirePhone]);
                Assert.Equal("6135550003", f[(int)RTPFields.EMSPhone]);
                // Capture time depends on when the record was taken, so only its presence is
                // checked.
                Assert.NotNull(f[(int)RTPFields.RTCaptureTime]);
                Env.WaitUntil(() => rig.Statistics[(int)Stat.RTRecordParsed] == 1 && rig.Statistics[(int)Stat.RTDataReceived] >= 1, "statistics");

                rig.Capture.StopAll();
                // The Realtime port must be closed by StopAll just as the LOG port is.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", rig.RTPort));
            }
        }
        [Fact]
        public void ParsedRecordsFillTheMainWindowPanels()
        {
            // Direct mode: the main window's own DataCapture, its panels' TextBox Tags index the records.
            frmTALVAVAN main = MainWindow.Create();
            // Both printers use TCP/IP on free ports, so the window's own DataCapture listens
            // where the test sends.
            main.PDCSettings.LOGUseTCPIP = main.PDCSettings.RTUseTCPIP = true;
            main.PDCSettings.LOGTCPIPPort = Env.FreePort();
            main.PDCSettings.RTTCPIPPort = Env.FreePort();
            // With OldStyle the panels show ten digits as "(613) 555-0100" while the parsed record
            // holds bare digits.
            main.PDCSettings.PhoneFormat = PhoneFormats.OldStyle;
            try
            {
                // Starts the window's own capture rather than a rig's, so its handlers fill the
                // panels.
                main.PDCDataCapture.StartAll(false);
                Env.Send(main.PDCSettings.LOGTCPIPPort, Records.LOG("6135550100",
                    Records.Rcer(Call, "6135550100", "OTTAWA PSAP", "P01", "1234", "10:00:01", "10:00:07", "NO XFR", "10:05:00")));
                Env.Send(main.PDCSettings.RTTCPIPPort, Records.RT("6135550100", Call));

                // Panels are filled after the messages reach the window, so both ANI boxes are
                // polled before anything is read.
                Env.WaitUntil(() => main.txtANI.Text != "" && main.txtRTANI.Text != "", "the panels");
                Assert.Equal("(613) 555-0100", main.txtANI.Text);
                Assert.Equal("14-Dec-2026 10:00:07", main.txtAnswerTime.Text);
                Assert.Equal("OTTAWA PSAP", main.txtPSAPName.Text);
                Assert.Equal("45.4215", main.txtLatitude.Text);
                Assert.Equal("(613) 555-0100", main.txtRTANI.Text);
                Assert.Equal("14-Dec-2026 10:00:05", main.txtRTCallTime.Text);
                Assert.Equal("P01", main.txtRTPosition.Text);
                Assert.Equal("(613) 555-0001", main.txtRTFirePhone.Text);
                // One LOG record was sent, so the LOG count box shows 1.
                Assert.Equal("1", main.txtLOGCount.Text);
                // The printer output box keeps the raw printout, header line included.
                Assert.Contains("6135550100 RES", main.txtLOGPrinterOutput.Text);
            }
            finally
            {
                // StopAll runs even when an assertion fails, so the ports are released for later
                // tests.
                main.PDCDataCapture.StopAll();
            }
        }

        [Fact]
        public void BracketedPhoneLayoutsKeepTheirAddress()
        {
            // The first LOG and the first Realtime layout: numbers printed as "(613) 555-0142".
            string head = "(613) 555-0142 RES  ESRD: (613) 555-9999 JOHN SMITH\r\n45 ELGIN ST\r\nESZ: 00123 OTTAWA K1A 0B1\r\n";
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                rig.Capture.StartAll(false);
                // The LOG record takes the bracketed header instead of the one Records.LOG adds.
                Env.Send(rig.LOGPort, head + Records.Rcer(Call, "6135550142", "OTTAWA PSAP", "P01", "1234", "10:00:01", "10:00:07", "NO XFR", "10:05:00") + "\r\n\n");
                Env.Send(rig.RTPort, head + "OTTAWA FIRE (613) 555-0001\r\nOTTAWA POLICE (613) 555-0002\r\nOTTAWA EMS (613) 555-0003\r\n" +
                    Call.ToString("yyyy/MM/dd HH:mm:ss") + " OTTAWA PSAP      P01\r\nComment: BACK DOOR\r\n       : \r\nBELL CANADA (800) 555-1234\r\n\n");

                string[] log = rig.WaitForFields(DataMessage.MessageTypes.LOGPrinterFields);
                string[] rt = rig.WaitForFields(DataMessage.MessageTypes.RTPrinterFields);
                // ESRD printed as "(613) 555-9999" is stored as its ten bare digits, 6135559999.
                Assert.Equal("6135559999", log[(int)LOGFields.ESRD]);
                // The line right after the bracketed header must still land in Address, not be
                // taken as part of the header.
                Assert.Equal("45 ELGIN ST", log[(int)LOGFields.Address]);
                // The Realtime ANI is likewise taken from its bracketed form and kept as digits.
                Assert.Equal("6135550142", rt[(int)RTPFields.ANI]);
                Assert.Equal("45 ELGIN ST", rt[(int)RTPFields.Address]);
            }
        }

        [Fact]
        public void LinesLoggedByTwoThreadsAtOnceAllReachTheFile()
        {
            // The main window's Logger raises its event on the window's thread (this one).
            frmTALVAVAN main = MainWindow.Create();
            // A unique marker per run, so only this test's lines are counted in the log file the
            // tests share.
            string run = Guid.NewGuid().ToString("N");
            // Two threads, named LOG and RT, each log 50 lines through the same Logger at the same
            // time.
            Thread[] threads = new[] { "LOG", "RT" }.Select(name => new Thread(() =>
            {
                for (int i = 0; i < 50; i++)
                    main.PDCLogger.Log(run + " " + name + " " + i);
            })).ToArray();
            foreach (Thread t in threads)
                t.Start();
            // Waits until both threads have finished before the file is read.
            Env.WaitUntil(() => threads.All(t => !t.IsAlive), "the logging threads");

            string[] lines = File.ReadAllLines(Env.LogFile).Where(l => l.Contains(run)).ToArray();
            // 50 lines from each thread give 100, so no line was lost or merged with another.
            Assert.Equal(100, lines.Length);
            // Substring(20) drops the time-stamp prefix (10-character date, space, 8-character
            // time, space: 10+1+8+1 = 20); the RT lines must come out as 0 to 49 in order.
            Assert.Equal(Enumerable.Range(0, 50).Select(i => run + " RT " + i), lines.Where(l => l.Contains(" RT ")).Select(l => l.Substring(20)));
            // Every line also reaches the window's logging box.
            Assert.Equal(100, main.txtLoggingOutput.Lines.Count(l => l.Contains(run)));
        }

        [Fact]
        public void PauseHoldsRecordsBackAndResumeStoresThem()
        {
            // Starts from an empty table, so any row seen later came from this test.
            Env.ClearTable();
            // The default rig opens the database, so storage takes part.
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // Pausing closes the ODBC connection while capture keeps listening.
                rig.Capture.Pause();
                Assert.True(rig.Capture.Paused);
                Assert.Equal(ConnectionState.Closed, rig.Capture.ConnectionOdbc.State);

                Env.Send(rig.RTPort, Records.RT("6135550110", Call));
                // Capture and parsing go on; storage waits.
                rig.WaitForFields(DataMessage.MessageTypes.RTPrinterFields);
                // Gives storage a second in which it must not write; the parsed record is held,
                // not stored.
                Thread.Sleep(1000);
                Assert.Equal(0, Env.Query("SELECT * FROM callstats").Rows.Count);

                // On Resume the held-back record is stored; the row is polled for because storage
                // is asynchronous.
                rig.Capture.Resume();
                Assert.False(rig.Capture.Paused);
                Env.WaitUntil(() => Env.Query("SELECT * FROM callstats WHERE ANI='6135550110'").Rows.Count == 1, "the stored record");
            }
        }

        [Fact]
        public void UnparseableRecordIsLoggedAndCounted()
        {
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                rig.Capture.StartAll(false);
                // A header followed by five filler lines has none of the record's fields, so the
                // LOG parser must reject it.
                Env.Send(rig.LOGPort, "6135550100 NOT A RECORD\r\nA\r\nB\r\nC\r\nD\r\nE\r\n\n");

                // A parse failure is logged and counted, not thrown out of the capture thread.
                Env.WaitUntil(() => rig.Logged("Unable to parse LOG printer record"), "the log line");
                Env.WaitUntil(() => rig.Statistics[(int)Stat.LOGRecordUnparseable] == 1, "the count");
                // An unparseable record publishes no fields message.
                Assert.Empty(rig.Fields(DataMessage.MessageTypes.LOGPrinterFields));

                // A Realtime record whose call time is no date is unparseable too.
                Env.Send(rig.RTPort, Records.RT("6135550112", Call).Replace("2026/12/14", "2026/02/30"));
                // After the replacement the call time names a day that does not exist, so the
                // Realtime parser rejects the record.
                Env.WaitUntil(() => rig.Logged("Unable to parse Realtime printer record"), "the Realtime log line");
                Env.WaitUntil(() => rig.Statistics[(int)Stat.RTRecordUnparseable] == 1, "the Realtime count");
                // The failure must stay inside parsing and not reach the ProcessRecord thread as
                // an exception.
                Assert.False(rig.Logged("Unexpected exception in ProcessRecord thread"));
            }
        }

        [Fact]
        public void RealtimeCaptureGoesOnAfterThePrinterResetsItsConnection()
        {
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                rig.Capture.StartAll(false);
                // The printer drops its connection with a reset part way through a record.
                Env.WaitUntil(() =>
                {
                    // The lambda is retried until the connection succeeds, returning false on
                    // SocketException while the port is not yet open.
                    try
                    {
                        // A raw Socket is used so its linger option can be set before Close.
                        Socket c = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        c.Connect("127.0.0.1", rig.RTPort);
                        // Only the start of a record is sent, so the reset arrives part way
                        // through.
                        c.Send(Encoding.ASCII.GetBytes("6135550113 RES"));
                        Thread.Sleep(200);
                        // Linger on with a zero timeout makes Close reset the connection instead
                        // of ending it normally.
                        c.LingerState = new LingerOption(true, 0);
                        c.Close();
                        return true;
                    }
                    catch (SocketException) { return false; }
                }, "the printer port");
                // The Realtime socket thread logs the dropped connection.
                Env.WaitUntil(() => rig.Logged("Remote connection was closed in RTPSockIO thread"), "the closed connection");

                // A new connection after the reset is accepted and parsed, so the listener
                // outlived the reset.
                Env.Send(rig.RTPort, Records.RT("6135550114", Call));
                Assert.Equal("6135550114", rig.WaitForFields(DataMessage.MessageTypes.RTPrinterFields)[(int)RTPFields.ANI]);
            }
        }

        [Fact]
        public void DatabaseOpenErrorIsMailedThroughTheSMTPServer()
        {
            using (SmtpListener smtp = new SmtpListener())
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                // A DSN that does not exist makes the database open fail during StartAll.
                rig.Settings.ODBCDSN = "NOSUCHDSN";
                // Mail goes to the loopback listener on its OS-chosen port.
                rig.Settings.SMTPServer = "127.0.0.1";
                rig.Settings.SMTPPort = smtp.Port;
                rig.Settings.EMailFrom = "talvavan@example.org";
                rig.Settings.EMailTo = "support@example.org";

                rig.Capture.StartAll(false);

                // The mail is sent from a capture thread, so the test polls for the message body.
                Env.WaitUntil(() => smtp.Message != null, "the e-mail");
                // The EMailTo setting must come out as the RCPT TO command.
                Assert.Contains("RCPT TO:<support@example.org>", smtp.Commands);
                Assert.Contains("Error opening ODBC data source NOSUCHDSN", smtp.Message);
            }
        }
    }

    /// <summary>
    /// An SMTP server on loopback that takes one message.
    /// </summary>
    public class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port; the Port property reads back the one chosen.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Filled by the serving thread and read by the test; each add is done under a lock on the
        /// list.
        /// </summary>
        public readonly List<string> Commands = new List<string>();
        /// <summary>
        /// Volatile so the test thread sees the body as soon as the serving thread sets it.
        /// </summary>
        public volatile string Message;

        public SmtpListener()
        {
            // Listening starts before the thread does, so Port is valid and connections queue at
            // once.
            listener.Start();
            // A background thread does not keep the test process alive if no client ever connects.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Serves one client only, then returns; a second connection is never accepted.
        /// </summary>
        private void Serve()
        {
            try
            {
                using (TcpClient c = listener.AcceptTcpClient())
                using (StreamReader r = new StreamReader(c.GetStream()))
                using (StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The client waits for this 220 greeting before its first command.
                    w.WriteLine("220 localhost");
                    string line;
                    while ((line = r.ReadLine()) != null)
                    {
                        lock (Commands) Commands.Add(line);
                        // After DATA the body lines are read up to the lone "." that ends the
                        // message.
                        if (line.StartsWith("DATA"))
                        {
                            w.WriteLine("354 go ahead");
                            StringBuilder data = new StringBuilder();
                            while ((line = r.ReadLine()) != null && line != ".")
                                data.AppendLine(line);
                            w.WriteLine("250 queued");
                            // The body is published only once complete, so a waiting test never
                            // sees part of it.
                            Message = data.ToString();
                        }
                        else if (line.StartsWith("QUIT"))
                        {
                            // QUIT ends the session and the serving thread.
                            w.WriteLine("221 bye");
                            return;
                        }
                        else
                            w.WriteLine("250 ok");
                    }
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            // Stopping the listener makes a pending AcceptTcpClient throw, which Serve catches and
            // ignores.
            listener.Stop();
        }
    }
}
