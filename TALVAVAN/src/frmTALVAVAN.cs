/*
 * Drives the main capture window: it builds the logger, settings, capture engine and service
 * connection, then shows captured printer data as raw text in three scrolling boxes and as parsed
 * fields in two panels. Parsed records arrive through one handler, whether they were captured in
 * this process or relayed from the Windows service over the connection, and are kept in two
 * bounded history lists that the First/Previous/Next/Last buttons browse and the Print buttons
 * print. Three operating modes come from settings: standalone capture in this process, a local
 * Windows service that this form installs, starts and polls, or a remote service reached only over
 * the connection. Menu handlers start, stop, pause, install and uninstall according to that mode,
 * while timers poll the service every 30 seconds and retry a lost connection every 5 seconds.
 * Search and report handlers refuse to open when storage is paused or no database is configured.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using GALVILIX;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Media;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TALVAVAN
{
    public partial class frmTALVAVAN : System.Windows.Forms.Form
    {
        // Import stuff needed to disable the close button on the system menu
        [DllImport("User32", EntryPoint = "GetSystemMenu")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, Boolean bRevert);
        /// <summary>
        /// Used in Load to gray the system menu's close command; since the by-command flag is zero,
        /// SC_CLOSE is read as a command id rather than a menu position.
        /// </summary>
        [DllImport("User32", EntryPoint = "EnableMenuItem")]
        static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);

        /// <summary>
        /// System menu command id for Close, the same command the title bar X button issues.
        /// </summary>
        const Int32 SC_CLOSE = 0xF060;
        /// <summary>
        /// EnableMenuItem flag that grays the item and disables it.
        /// </summary>
        const Int32 MF_GRAYED = 0x00000001;

        /// <summary>
        /// Child dialogs are created once with the form and reused; a form shown with ShowDialog is
        /// hidden rather than disposed when it closes, so each instance keeps its fields between
        /// openings.
        /// </summary>
        private frmOptions fOptions = new frmOptions();
        private frmAbout fAbout = new frmAbout();
        private frmSearch fSearch = new frmSearch();
        private frmStatistics fStatistics = new frmStatistics();

        /// <summary>
        /// Set by the three search handlers just before fSearch opens, so it holds whichever kind
        /// of search was requested last.
        /// </summary>
        public frmSearch.SearchType searchType;

        /// <summary>
        /// Loaded once in InitializeEnvironment when SoundOnBell is set, then played by
        /// UpdateOutputWindow whenever incoming text holds a bell character.
        /// </summary>
        public System.Media.SoundPlayer spAlarm = new System.Media.SoundPlayer();

        /// <summary>
        /// Handle to the Windows service by name. Its Status must be refreshed before it is read,
        /// and reading Status throws when the service is not registered, which several handlers
        /// below use as their not-installed test.
        /// </summary>
        ServiceController P911SC = new ServiceController("TALVAVANService");

        /// <summary>
        /// Created in InitializeEnvironment and null until then; the Resize handler tests for null
        /// so that it skips events raised during construction.
        /// </summary>
        public Settings PDCSettings;
        public Logger PDCLogger;
        public DataCapture PDCDataCapture;

        /// <summary>
        /// Checked at the start of Load for trial expiry.
        /// </summary>
        public PDCLicense PDCLicense = new PDCLicense();
        /// <summary>
        /// Prints the record shown in either panel, and the same instance is handed to every alarm
        /// window.
        /// </summary>
        private Printing PDCPrinting = new Printing();

        /// <summary>
        /// Used in both service modes; its opened and closed events drive the Connect menu item,
        /// the client status panel and the reconnect timer.
        /// </summary>
        private SmartConnection ServerConnection;

        /// <summary>
        /// History of parsed realtime records, each one a string array indexed by the numbers held
        /// in the panel TextBoxes' Tag. Every reader and writer in this form locks this same
        /// wrapper object, so a count check and the index that follows it see the same list.
        /// </summary>
        private ArrayList RTHistorySync = ArrayList.Synchronized(new ArrayList(200));
        /// <summary>
        /// Index of the record shown in the realtime panel, with -1 meaning nothing is shown yet.
        /// While it sits on the last index, each new record moves it along and is displayed;
        /// anywhere else, the user's browsing position is left alone.
        /// </summary>
        int RTCurrentPosition = -1;

        /// <summary>
        /// LOG counterpart of RTHistorySync, bounded by the same MaxHistory setting.
        /// </summary>
        private ArrayList LOGHistorySync = ArrayList.Synchronized(new ArrayList(200));
        /// <summary>
        /// LOG counterpart of RTCurrentPosition, following the same rules.
        /// </summary>
        int LOGCurrentPosition = -1;


        /// <summary>
        /// Builds the non-visual parts in dependency order: the logger first because settings and
        /// capture take it, then settings because capture reads them, then capture and the
        /// connection, then event wiring and the optional alarm sound. The constructor calls this
        /// after InitializeComponent, so the form handed to the logger, the capture engine and the
        /// connection already has its controls.
        /// </summary>
        private void InitializeEnvironment()
        {
            // Instantiate our logger function
            PDCLogger = new Logger(this);

            // Read settings from configuration file
            PDCSettings = new Settings("GARNOVO", "P911PrintCapture", PDCLogger);

            // Prepare DataCapture function
            PDCDataCapture = new DataCapture(PDCLogger, PDCSettings, this);

            // Its DataReceivedEvent is wired below to the same handler as local capture, so
            // records relayed from the service and records captured here follow one display path.
            ServerConnection = new SmartConnection(this);

            // Wire notification events

            // Logger function
            PDCLogger.LogMessageEvent += new Logger.LogMessageEventHandler(PDCLogger_LogMessage);

            // DataCapture function
            PDCDataCapture.DataCapturedEvent += new DataCapture.DataCapturedEventHandler(PDCDataCapture_DataCaptured);

            // SmartConnect Input Server 
            ServerConnection.DataReceivedEvent += new SmartConnection.DataReceivedEventHandler(PDCDataCapture_DataCaptured);
            // SmartConnect connection events
            ServerConnection.ConnectionClosedEvent += new SmartConnection.ConnectionClosedEventHandler(ServerConnection_ConnectionClosed);
            ServerConnection.ConnectionOpenedEvent += new SmartConnection.ConnectionOpenedEventHandler(ServerConnection_ConnectionOpened);

            // The sound is prepared only when SoundOnBell is on and a file is named; otherwise the
            // player stays unloaded.
            if (PDCSettings.SoundOnBell && PDCSettings.SoundFile != "")
            {
                try
                {
                    spAlarm.SoundLocation = PDCSettings.SoundFile;
                    // Load reads the file synchronously, so a missing or unreadable file fails
                    // here at startup rather than at the first bell.
                    spAlarm.Load();
                }
                catch (Exception ex)
                {
                    // couldn't load the sound, turn it off
                    PDCLogger.Log(string.Format("Error loading sound file {0}:", PDCSettings.SoundFile), ex.Message);
                    // Clearing the flag keeps UpdateOutputWindow from calling Play on the player
                    // that failed to load.
                    PDCSettings.SoundOnBell = false;
                }
            }
        }

        /// <summary>
        /// Raised when the service connection drops. It re-enables Connect and shows the
        /// disconnected state, refreshes the service panel in local-service mode, and in either
        /// service mode makes one immediate reconnect attempt before handing further retries to the
        /// 5-second reconnect timer.
        /// </summary>
        private void ServerConnection_ConnectionClosed(string Address)
        {
            mnuConnect.Enabled = true;

            // Panel 1 holds the client connection state; panel 0 holds the service state written
            // by tmrServiceStatus_Tick.
            stbStatusBar.Panels[1].Text = "Client: Not Connected";

            // Polls at once instead of waiting for the next 30-second tick, so the service panel
            // is refreshed together with the dropped connection.
            if (PDCSettings.LocalService)
            {
                // update service status bar
                tmrServiceStatus_Tick(null, null);
            }

            if (PDCSettings.UseService)
            {
                try
                {
                    ServerConnection.ConnectTo(PDCSettings.ServiceAddress, PDCSettings.ServicePort);
                    // Chained assignment: on success both the timer and the Connect item are
                    // turned off.
                    tmrReconnect.Enabled = mnuConnect.Enabled = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Unable to connect to TALVAVANService service at {0}:{1}\r\n{2}",
                        PDCSettings.ServiceAddress, PDCSettings.ServicePort, ex.Message),
                        "Error");
                    // On failure the reconnect timer starts, and its Tick retries every 5 seconds
                    // until ConnectTo succeeds.
                    tmrReconnect.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Raised when a connection succeeds, whether from ConnectTo here or from a timer retry; it
        /// stops further retries and disables Connect so a second connection is not opened from the
        /// menu.
        /// </summary>
        private void ServerConnection_ConnectionOpened(string Address)
        {
            mnuConnect.Enabled = false;
            stbStatusBar.Panels[1].Text = "Client: Connected";

            tmrReconnect.Enabled = false;
        }

        /// <summary>
        /// Single entry point for everything captured. Data is cast to DataMessage; raw types go to
        /// the matching output box, field types go to the history and panel and may raise an alarm
        /// window, and logging text from the service goes to the logging box with a prefix.
        /// Statistics can come with any message type and are forwarded after the switch.
        /// </summary>
        private void PDCDataCapture_DataCaptured(object Data)
        {
            // The cast throws if an event source passes anything other than a DataMessage.
            DataMessage DataMessage = (DataMessage)Data;

            switch (DataMessage.MessageType)
            {
                case DataMessage.MessageTypes.RTPrinterRaw:

                    // The pattern matches CR LF followed by one or more LFs, so "line\r\n\n\n"
                    // becomes "line\r\n\r\n": a run of bare line feeds after a line end collapses
                    // to one blank line that a TextBox can show. AppendCRLF is false because the
                    // raw printer text carries its own line ends.
                    UpdateOutputWindow(txtRTPrinterOutput, Regex.Replace(DataMessage.Data[0],"\r\n\n+","\r\n\r\n"), false);
                    break;

                case DataMessage.MessageTypes.RTPrinterFields:

                    // The array is passed by ref and the history keeps the same array, so the
                    // alarm check below reads exactly what was stored.
                    UpdateRTPrinterFields(ref DataMessage.Data);

                    // Handle alarm for abandoned attempts.
                    if (PDCSettings.RealtimeAlarmOnAbandonedAttempt && DataMessage.Data[(int)(DataCapture.RTPFields.RTPosition)] == "(abandoned call)")
                    {
                        // The realtime alarm fires when the Position field holds the text
                        // "(abandoned call)"; the LOG alarm below tests for a missing answer time
                        // instead.
                        try
                        {
                            // Each abandoned call gets its own window, so several calls produce
                            // several windows; each window is handed the shared printing helper,
                            // the message type and the record.
                            frmAlarm FrmAlarm = new frmAlarm(PDCPrinting, DataMessage.MessageType, DataMessage.Data, this);
                            FrmAlarm.Text = "Abandoned Attempt Alarm";
                            // TopMost keeps the alarm above other windows, and because Show is
                            // used rather than ShowDialog, capture keeps running while the alarm
                            // is open.
                            FrmAlarm.TopMost = true;
                            FrmAlarm.Show(); //avoid focus
                            // Clearing ActiveControl leaves no control focused inside the alarm.
                            FrmAlarm.ActiveControl = null;
                        }
                        catch (Exception ex)
                        {
                            // In standalone mode the error goes to the logging box; in service
                            // mode it is shown in a message box.
                            if (PDCSettings.UseService == false)
                                PDCLogger.Log("Error displaying Abandoned Attempt alarm window for Realtime printer data:", ex.Message);
                            else
                                MessageBox.Show("Error displaying Abandoned Attempt alarm window for Realtime printer data:\r\n" + ex.Message, "Error");
                        }
                    }
                    break;

                case DataMessage.MessageTypes.LOGPrinterRaw:

                    // Same blank-line normalisation as the realtime raw text.
                    UpdateOutputWindow(txtLOGPrinterOutput, Regex.Replace(DataMessage.Data[0], "\r\n\n+", "\r\n\r\n"), false);
                    break;

                case DataMessage.MessageTypes.LOGPrinterFields:

                    // Stored in LOGHistorySync, and shown if the panel is following the newest
                    // record.
                    UpdateLOGPrinterFields(ref DataMessage.Data);

                    // Handle alarm for abandoned attempts.
                    if (PDCSettings.LOGAlarmOnAbandonedAttempt  && DataMessage.Data[(int)(DataCapture.LOGFields.AnswerTime)] == null )
                    {
                        // A null AnswerTime element counts as an abandoned attempt; an empty
                        // string does not match this test.
                        try
                        {
                            frmAlarm FrmAlarm = new frmAlarm(PDCPrinting, DataMessage.MessageType, DataMessage.Data, this);
                            FrmAlarm.Text = "Abandoned Attempt Alarm";
                            FrmAlarm.TopMost = true;
                            FrmAlarm.Show(); //avoid focus
                            FrmAlarm.ActiveControl = null;
                        }
                        catch (Exception ex)
                        {
                            if (PDCSettings.UseService == false)
                                PDCLogger.Log("Error displaying Abandoned Attempt alarm window for LOG printer data:", ex.Message);
                            else
                                MessageBox.Show("Error displaying Abandoned Attempt alarm window for LOG printer data:\r\n" + ex.Message, "Error");
                        }
                    }
                 break;

                case DataMessage.MessageTypes.LoggingWindow:

                    // The prefix marks text relayed from the service, and AppendCRLF set to true
                    // puts each entry on its own line.
                    UpdateOutputWindow(txtLoggingOutput, "[Service] " + DataMessage.Data[0], true);
                    break;
            }

            // Statistics may accompany any message type; when present they go to the statistics
            // dialog whether or not it is showing.
            if (DataMessage.Statistics != null)
            {
                fStatistics.UpdateStatistics(ref DataMessage.Statistics);
            }
        }

        /// <summary>
        /// Messages from the local logger go to the same box as service logging, without a prefix,
        /// each on its own line.
        /// </summary>
        private void PDCLogger_LogMessage(string Message)
        {
            UpdateOutputWindow(txtLoggingOutput, Message, true);
        }

        /// <summary>
        /// Formats a ten-character phone string according to the PhoneFormat setting: with NewStyle
        /// "1234567890" becomes "123.456.7890", and with OldStyle it becomes "(123) 456-7890".
        /// Null, any other length, or any other format value comes back unchanged, so seven-digit
        /// or already formatted numbers pass straight through.
        /// </summary>
        public string FormatPhoneNumber(string Phone, Settings PDCSettings)
        {
            if (Phone == null)
                return Phone;

            // The length check alone guards the Substring calls below, which need at least ten
            // characters.
            if (Phone.Length != 10)
                return Phone;

            switch (PDCSettings.PhoneFormat)
            {
                case (PhoneFormats.NewStyle):
                    return string.Format("{0}.{1}.{2}", Phone.Substring(0, 3), Phone.Substring(3, 3), Phone.Substring(6, 4));

                case (PhoneFormats.OldStyle):
                    return string.Format("({0}) {1}-{2}", Phone.Substring(0, 3), Phone.Substring(3, 3), Phone.Substring(6, 4));

                default:
                    return Phone;
            }
        }

        /// <summary>
        /// Appends text to one of the three output boxes while keeping each box near 8192
        /// characters: when the new text would go past that limit, the oldest text is cut at a line
        /// boundary first. The user's selection is put back unless the caret was at the end, and
        /// bell characters in the new text can trigger beeps and the alarm sound.
        /// </summary>
        private void UpdateOutputWindow(TextBoxBase ctl, string Txt, bool AppendCRLF)
        {
            // Save the current selection so we can put it back once we've appended our new data
            int saveSelectionStart = ctl.SelectionStart;
            // Both values are saved before any trimming, so these offsets refer to the text as it
            // was before the update.
            int saveSelectionLength = ctl.SelectionLength;

            // Save the size of our output buffer before any updates
            int curBufferSize = ctl.TextLength;

            // Prevent repaints until we've finished our updates
            ctl.SuspendLayout();

            // Check if our new string will take us past the maximum buffer, if it does, remove the oldest string(s) to clear space
            if (ctl.TextLength + Txt.Length > 8192)
            {
                // At least as many characters go as arrive, but no more than the box holds.
                int removeAtLeast = Math.Min(Txt.Length, ctl.TextLength);

                // first try to clear a complete record i.e. starting with "(" and ending with "\r\n"
                int removeLastCharIndex = ctl.Text.IndexOf("\r\n(", removeAtLeast);

                // try to remove just from the start of the buffer to the first "\r\n"
                removeLastCharIndex = ctl.Text.IndexOf("\r\n", removeAtLeast);

                // Trimming prefers to cut at the start of a whole record ("\r\n(") and falls back
                // to any line break. Both searches begin at removeAtLeast, so at least as many
                // characters are removed as are about to be appended. Example: 8000 chars held,
                // 300 arriving, first "\r\n(" at index 420; 422 chars go, and the box ends at 7578
                // + 300 = 7878.
                if ((removeLastCharIndex = ctl.Text.IndexOf("\r\n(", removeAtLeast)) != -1 ||
                    (removeLastCharIndex = ctl.Text.IndexOf("\r\n", removeAtLeast)) != -1)
                {
                    // found what we are looking for, remove just that string plus the CRLF
                    removeLastCharIndex += 2;
                }
                else
                {
                    // Either a CR or LF occurred in Txt, or Txt was very large
                    // Just remove enough characters to directly accomodate Txt
                    removeLastCharIndex = removeAtLeast;
                }

                // Replacing Text clears the selection; AppendText below then moves the caret to
                // the end and scrolls there.
                ctl.Text = ctl.Text.Remove(0, removeLastCharIndex);
            }

            // Append our data and throw in one last CRLF as a marker.
            ctl.AppendText(Txt);
            // A line end is added only when the text lacks one, so a message that already ends in
            // CRLF is not followed by a blank line.
            if (AppendCRLF && !Txt.EndsWith("\r\n"))
            {
                ctl.AppendText("\r\n");
            }

            // Restore our selection
            if (saveSelectionStart != curBufferSize)
            {
                // Reached only when the caret was not at the end before the update; a caret that
                // was at the end stays where AppendText left it, so the box keeps scrolling with
                // new output. Example: 500 characters held with the caret at 500 and 40 arriving
                // means no restore, and the caret ends at 540.
                ctl.SelectionStart = saveSelectionStart;
                ctl.SelectionLength = saveSelectionLength;
            }

            // Should we beep?
            if (PDCSettings.BeepOnBell)
            {
                for (int i = Txt.IndexOf('\u0007', 0); i != -1; i = Txt.IndexOf('\u0007', i))
                {
                    Console.Beep();

                    // After the increment, i equals Txt.Length when the bell was the last
                    // character; IndexOf accepts that start and returns -1, which ends the loop.
                    if (++i > Txt.Length)
                        break;
                }
            }

            // Should we play a sound?
            if (PDCSettings.SoundOnBell && Txt.IndexOf('\u0007', 0) != -1)
            {
                 // Played once per call, however many bells the text holds.
                 spAlarm.Play();
            }

            // Pairs with the SuspendLayout at the start of the method.
            ctl.ResumeLayout();
        }

        /// <summary>
        /// Appends one parsed LOG record to the bounded history and shows it if the panel was
        /// following the newest record. Every TextBox in the panel whose Tag holds a number shows
        /// the record element at that index, and phone-type fields go through FormatPhoneNumber.
        /// The current and count boxes are rewritten on every call, even when the displayed record
        /// does not change.
        /// </summary>
        private void UpdateLOGPrinterFields(ref string[] LOGData)
        {
            // The lock is held across the whole update, so the navigation and print buttons never
            // see the list between the removal and the add.
            lock (LOGHistorySync)
            {
                // Append record to our history
                bool FIFORemoval = false;

                // Enforce a maximum number of records by removing the first record whenever this would go over
                if (LOGHistorySync.Count >= PDCSettings.MaxHistory)
                {
                    // A user browsing an older record stays on it as it moves down one place.
                    if (LOGCurrentPosition > 0 && LOGCurrentPosition < LOGHistorySync.Count - 1)
                        LOGCurrentPosition--;
                    // Example with MaxHistory 200: 200 records are held and the user is on index
                    // 50. The position drops to 49, index 0 is removed, and the new record lands
                    // at 199; because the position is not 199, the panel keeps its record and the
                    // counter reads 50 of 200.
                    LOGHistorySync.RemoveAt(0);
                    // Marks the trim so the follow check below does not advance the position; a
                    // user who was on the last index keeps that number, which after the trim and
                    // the add is the new record's index.
                    FIFORemoval = true;
                }

                // add our new record
                int itemIndex = LOGHistorySync.Add(LOGData);

                // Move to latest position if we've added at the end and have not removed the first element
                if (LOGCurrentPosition == itemIndex - 1 && FIFORemoval == false)
                    LOGCurrentPosition++;

                // True when following the newest record, including the very first record: the
                // position starts at -1, equals itemIndex 0 minus 1, and so becomes 0.
                if (LOGCurrentPosition == itemIndex)
                {
                    // Labels are skipped by the exact type test, and the current and count boxes
                    // are skipped by their empty Tag.
                    foreach (Control ctl in pnlLOGPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                // The Tag is an index into the record; for example txtANI holds
                                // "1" and txtESRD holds "12".
                                String strData = LOGData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.LOGFields.ANI):
                                    case ((int)DataCapture.LOGFields.ESRD):
                                    case ((int)DataCapture.LOGFields.LSPPhone):
                                        // The same list of phone fields is repeated in the four
                                        // LOG browsing handlers, so all five switches must change
                                        // together.
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }
                }

                // Update our succinct current and count boxes
                txtLOGCurrent.Text = (LOGCurrentPosition + 1).ToString();
                // The counter is one-based, so index 0 reads as 1 of N.
                txtLOGCount.Text = LOGHistorySync.Count.ToString();
            }
        }

        /// <summary>
        /// Realtime counterpart of UpdateLOGPrinterFields, with the same bounding rule, position
        /// rule and Tag-to-index mapping, plus more phone fields.
        /// </summary>
        private void UpdateRTPrinterFields(ref string[] RTData)
        {
            // Update our history with the latest data and update our display, if the current position is the latest (this is the default)

            lock (RTHistorySync)
            {
                // Append record to our history
                bool FIFORemoval = false;

                // Enforce a maximum number of records by removing the first record whenever this would go over
                if (RTHistorySync.Count >= PDCSettings.MaxHistory)
                {
                    // Same shift as the LOG history. Example with MaxHistory 5: 5 records are held
                    // and the user is on index 2; the position becomes 1, index 0 is removed, and
                    // the new record is added at 4.
                    if (RTCurrentPosition > 0 && RTCurrentPosition < RTHistorySync.Count - 1)
                        RTCurrentPosition--;
                    RTHistorySync.RemoveAt(0);
                    FIFORemoval = true;
                }

                // add our new record
                int itemIndex = RTHistorySync.Add(RTData);

                // Move to latest position if we've added at the end and have not removed the first element
                if (RTCurrentPosition == itemIndex - 1 && FIFORemoval == false)
                    RTCurrentPosition++;

                // The position also equals itemIndex after a trim when the user had been on the
                // last index, so following survives a full history.
                if (RTCurrentPosition == itemIndex)
                {
                    foreach (Control ctl in pnlRTPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                // Realtime Tags use their own numbering: here txtRTCallTime holds
                                // "1" and txtRTANI holds "2".
                                String strData = RTData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.RTPFields.ANI):
                                    case ((int)DataCapture.RTPFields.ESRD):
                                    case ((int)DataCapture.RTPFields.FirePhone):
                                    case ((int)DataCapture.RTPFields.PolicePhone):
                                    case ((int)DataCapture.RTPFields.EMSPhone):
                                    case ((int)DataCapture.RTPFields.LSPPhone):
                                        // This panel has six phone fields against three on the LOG
                                        // panel; the four realtime browsing handlers repeat this
                                        // list.
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }
                }

                // Update our succinct current and count boxes
                txtRTCurrent.Text = (RTCurrentPosition + 1).ToString();
                txtRTCount.Text = RTHistorySync.Count.ToString();
            }
        }

        /// <summary>
        /// InitializeComponent must run first: InitializeEnvironment hands this form to the logger,
        /// the capture engine and the connection, and the Resize handler ignores events until
        /// PDCSettings is set.
        /// </summary>
        public frmTALVAVAN()
        {
            InitializeComponent();

            // Do our initialization
            InitializeEnvironment();
        }
        /// <summary>
        /// In the normal or maximized state the tray icon is hidden and the output boxes are laid
        /// out again. When minimized with MinToTray set, the form is hidden and reachable only
        /// through the tray icon, whose double-click and Restore item both call
        /// ctxicoRestore_Click; without MinToTray it stays on the taskbar.
        /// </summary>
        private void TALVAVANForm_Resize(object sender, EventArgs e)
        {
            // If settings haven't yet been loaded (i.e., form is still loading up) do not process this event
            if (PDCSettings == null || !this.Visible)
                return;

            if (this.WindowState == FormWindowState.Normal ||
                this.WindowState == FormWindowState.Maximized)
            {
                icoTray.Visible = false;

                // ResizeWindows fits the output boxes to the new client area, and Refresh then
                // repaints at once.
                ResizeWindows();
                Refresh();
            }
            else
            {
                if (PDCSettings.MinToTray)
                {
                    icoTray.Visible = true;
                    Hide();
                }
                else
                {
                    icoTray.Visible = false;
                    this.Show();
                }
            }
        }
        /// <summary>
        /// Saves the geometry only after a drag or resize in the normal state, so a maximized or
        /// minimized size never replaces the remembered normal bounds. The Closing handler saves
        /// only WindowState, so these four values come from here alone.
        /// </summary>
        private void frmTALVAVAN_ResizeEnd(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                PDCSettings.Top = Top;
                PDCSettings.Left = Left;
                PDCSettings.Width = Width;
                PDCSettings.Height = Height;

                try
                {
                    // Written on every completed resize or move, not only at exit.
                    PDCSettings.SaveSettings();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error saving configuration settings\r\n" + ex.Message,
                        "Error");
                }
            }
        }
        private void TALVAVANForm_Move(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the five Display settings to the panels and boxes. Then, unless the window is
        /// maximized and only when a panel is visible, it adjusts the window height: with no output
        /// boxes it snaps to the panel-only target size, otherwise it only grows to the minimum
        /// height. A height change raises Resize, which lays out the boxes again.
        /// </summary>
        public void ResetWindows()
        {
            pnlLOGPrinter.Visible = PDCSettings.DisplayLOGPanel;
            pnlRTPrinter.Visible = PDCSettings.DisplayRealtimePanel;

            txtLOGPrinterOutput.Visible = PDCSettings.DisplayLOGWindow;
            txtRTPrinterOutput.Visible = PDCSettings.DisplayRealtimeWindow;
            txtLoggingOutput.Visible = PDCSettings.DisplayLoggingWindow;

            if (this.WindowState != FormWindowState.Maximized)
            {
                if (pnlLOGPrinter.Visible || pnlRTPrinter.Visible)
                {
                    // Target size
                    int targetWindowWidth = 1032;
                    // The same width Load enforces as a minimum.
                    int minWindowHeight = MinWindowHeight();

                    // Need this after resizing window
                    int targetWindowHeight = TargetWindowHeight();

                    // Example with both panels and no output boxes: TargetWindowHeight gives 341 +
                    // 279 + 80 = 700, so the window becomes 1032 wide and 700 high.
                    if (!txtLOGPrinterOutput.Visible && !txtRTPrinterOutput.Visible && !txtLoggingOutput.Visible)
                    {
                        Height = targetWindowHeight;
                        Width = targetWindowWidth;
                    }
                    else
                    {
                        // With any output box showing, the window is only enlarged, never shrunk,
                        // so a taller window the user chose is kept.
                        if (Height < minWindowHeight)
                            Height = minWindowHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Lays the form out vertically. Visible panels are stacked at the top in the
        /// LOGWindowOnTop order, the visible output boxes share the remaining height equally with
        /// 4-pixel gaps, and the status bar sits at the bottom. Hidden controls still get
        /// positions, but a visibility factor of 0 keeps them from taking up space. Panels are
        /// centered horizontally when the client area is wider than they are.
        /// </summary>
        public void ResizeWindows()
        {
            int WindowPadding = 4;

            // Convert.ToInt32 turns a bool into 0 or 1, so these values act as multipliers that
            // drop hidden controls from the sums.
            int LOGPanelVisible = Math.Abs(Convert.ToInt32(pnlLOGPrinter.Visible));
            int RTPanelVisible = Math.Abs(Convert.ToInt32(pnlRTPrinter.Visible));
            int LOGOutputVisible = Math.Abs(Convert.ToInt32(txtLOGPrinterOutput.Visible));
            int RTOutputVisible = Math.Abs(Convert.ToInt32(txtRTPrinterOutput.Visible));
            int LoggingOutputVisible = Math.Abs(Convert.ToInt32(txtLoggingOutput.Visible));
            // Verify we have something visible to display
            int visibleWindowCount = LOGOutputVisible + RTOutputVisible + LoggingOutputVisible;

            // Uses the panels' current heights, 341 for LOG and 279 for realtime as laid out in
            // the designer.
            int visiblePanelHeight = RTPanelVisible * pnlRTPrinter.Height +
                LOGPanelVisible * pnlLOGPrinter.Height;

            // One more gap than there are boxes: a gap above each box plus one below the last.
            int newVisibleWindowCount = visibleWindowCount + 1;

            SuspendLayout();

            // Example: client height 891, status bar 20, both panels showing (620 in all) and
            // three boxes give (891 - 620 - 4*4 - 20) / 3 = 235 / 3 = 78 pixels per box, with
            // integer division dropping the remainder.
            if (visibleWindowCount > 0)
            {
                // Hidden panels contribute 0 to visiblePanelHeight, so the boxes start right under
                // whichever panels are shown.
                int newHeight = (ClientRectangle.Height - visiblePanelHeight - newVisibleWindowCount * WindowPadding - stbStatusBar.Height) / visibleWindowCount;

                // The panel placed second sits below the first one only if the first is visible;
                // the logging box always goes last, after whichever printer boxes show.
                if (PDCSettings.LOGWindowOnTop)
                {
                    pnlLOGPrinter.Top = 0;
                    pnlRTPrinter.Top = LOGPanelVisible * pnlLOGPrinter.Height;

                    txtLOGPrinterOutput.Top = visiblePanelHeight + WindowPadding;
                    // Continuing the example with LOG on top: the LOG box starts at 620 + 4 = 624
                    // and the realtime box at 624 + (78 + 4) = 706.
                    txtRTPrinterOutput.Top = visiblePanelHeight + WindowPadding + LOGOutputVisible * (newHeight + WindowPadding);
                }
                else
                {
                    pnlRTPrinter.Top = 0;
                    pnlLOGPrinter.Top = RTPanelVisible * pnlRTPrinter.Height;

                    txtRTPrinterOutput.Top = visiblePanelHeight + WindowPadding;
                    txtLOGPrinterOutput.Top = visiblePanelHeight + WindowPadding + RTOutputVisible * (newHeight + WindowPadding);
                }

                // All three boxes get this height even when hidden, so a box shown later starts at
                // the shared size.
                txtRTPrinterOutput.Height = newHeight;
                txtLOGPrinterOutput.Height = newHeight;
                txtLoggingOutput.Height = newHeight;

                // The width leaves 4 pixels on each side, so a client width of 1016 gives 1008,
                // the designer width.
                txtRTPrinterOutput.Width = ClientRectangle.Width - 2 * WindowPadding;
                txtLOGPrinterOutput.Width = ClientRectangle.Width - 2 * WindowPadding;
                txtLoggingOutput.Width = ClientRectangle.Width - 2 * WindowPadding;

                // In the example this places the logging box at 624 + 82 + 82 = 788, ending at
                // 866, just above the status bar at 871.
                txtLoggingOutput.Top = visiblePanelHeight + WindowPadding + LOGOutputVisible * (newHeight + WindowPadding) + RTOutputVisible * (newHeight + WindowPadding);
            }
            else
            {
                int newHeight;
                // No output boxes: the panels are spread out with equal gaps. Example: (891 - 20 -
                // 620 - 6) / 3 = 81 with both panels showing, so with LOG on top the LOG panel
                // starts at 81 and the realtime panel at 2*81 + 341 = 503.
                newHeight = (this.ClientRectangle.Height - stbStatusBar.Height - visiblePanelHeight - 6) / (1 + LOGPanelVisible + RTPanelVisible);

                // A window too short for the panels gives zero or less here, and then the panels
                // are simply stacked from the top.
                if (newHeight > 0)
                {
                    // Both output boxes are not visible.
                    if (PDCSettings.LOGWindowOnTop)
                    {
                        if (pnlLOGPrinter.Visible)
                        {
                            pnlLOGPrinter.Top = newHeight;
                            pnlRTPrinter.Top = 2 * newHeight + pnlLOGPrinter.Height;
                        }
                        else
                        {
                            pnlRTPrinter.Top = newHeight;
                        }
                    }
                    else
                    {
                        if (pnlRTPrinter.Visible)
                        {
                            pnlRTPrinter.Top = newHeight;
                            pnlLOGPrinter.Top = 2 * newHeight + pnlRTPrinter.Height;
                        }
                        else
                        {
                            pnlLOGPrinter.Top = newHeight;
                        }
                    }
                }
                else
                {
                    // ResetWindows should have ensured there is enough window space to show both windows
                    // Below is a contingency condition that will most likely never be executed.

                    if (PDCSettings.LOGWindowOnTop)
                    {
                        pnlLOGPrinter.Top = 0;
                        pnlRTPrinter.Top = LOGPanelVisible * pnlLOGPrinter.Height;
                    }
                    else
                    {
                        pnlRTPrinter.Top = 0;
                        pnlLOGPrinter.Top = RTPanelVisible * pnlRTPrinter.Height;
                    }
                }
            }

            // Example: a client width of 1200 and a panel width of 1016 give Left = 92 for both
            // panels; at 1016 or narrower, both sit at 0.
            if (pnlLOGPrinter.Width >= ClientRectangle.Width)
                pnlLOGPrinter.Left = pnlRTPrinter.Left = 0;
            else
                pnlLOGPrinter.Left = pnlRTPrinter.Left = (ClientRectangle.Width - pnlLOGPrinter.Width) / 2;

            // false resumes without forcing a layout pass, since every position was set directly
            // above.
            ResumeLayout(false);
        }

        /// <summary>
        /// Height the window should have for the current display settings: the heights of the
        /// visible panels, plus 50 per visible output box, plus 80 when any panel shows. It reads
        /// the settings rather than Visible. Example: the LOG panel and the logging box alone give
        /// 341 + 50 + 80 = 471.
        /// </summary>
        private int TargetWindowHeight()
        {
            int RTPanelVisible = Math.Abs(Convert.ToInt32(PDCSettings.DisplayRealtimePanel));
            int LOGPanelVisible = Math.Abs(Convert.ToInt32(PDCSettings.DisplayLOGPanel));
            int RTOutputVisible = Math.Abs(Convert.ToInt32(PDCSettings.DisplayRealtimeWindow));
            int LOGOutputVisible = Math.Abs(Convert.ToInt32(PDCSettings.DisplayLOGWindow));
            int LoggingOutputVisible = Math.Abs(Convert.ToInt32(PDCSettings.DisplayLoggingWindow));

            int visibleHeight =
                RTPanelVisible * pnlRTPrinter.Height +
                LOGPanelVisible * pnlLOGPrinter.Height +
                RTOutputVisible * 50 +
                LOGOutputVisible * 50 +
                LoggingOutputVisible * 50;

            if (PDCSettings.DisplayLOGPanel || PDCSettings.DisplayRealtimePanel)
                visibleHeight += 80;

            return visibleHeight;
        }

        /// <summary>
        /// Same sum as TargetWindowHeight, with 500 used when nothing at all is set to display.
        /// Example: all five shown gives 341 + 279 + 80 + 150 = 850.
        /// </summary>
        private int MinWindowHeight()
        {
            int minWindowHeight = 0;

            if (PDCSettings.DisplayLOGPanel) minWindowHeight += pnlLOGPrinter.Height;
            if (PDCSettings.DisplayRealtimePanel) minWindowHeight += pnlRTPrinter.Height;

            if (PDCSettings.DisplayLOGPanel || PDCSettings.DisplayRealtimePanel)
                minWindowHeight += 80;

            if (PDCSettings.DisplayLOGWindow) minWindowHeight += 50;
            if (PDCSettings.DisplayRealtimeWindow) minWindowHeight += 50;
            if (PDCSettings.DisplayLoggingWindow) minWindowHeight += 50;

            // This fallback lets a window with every display setting off still open at a usable
            // height.
            if (minWindowHeight == 0)
                minWindowHeight = 500;

            return minWindowHeight;
        }

        /// <summary>
        /// Startup sequence: the trial check (an expired copy closes here), the display settings,
        /// the saved geometry clamped to the minimum size, the window state, the saved fonts and
        /// colours, the lock-down for non-administrators if configured, and finally the start of
        /// capture through mnuStart_Click.
        /// </summary>
        private void TALVAVANForm_Load(object sender, System.EventArgs e)
        {
            int minWindowHeight;
            int minWindowWidth = 1032;

            // Trial copies only: an expired copy closes during Load, and a current one logs its
            // remaining days in standalone mode.
            if (PDCLicense.IsTrial)
            {
                if (PDCLicense.IsExpired)
                {
                    string msg =
                        "This copy of TALVAVAN expired on " + PDCLicense.ExpiryDate.ToShortDateString() +
                        "\n\rPlease contact Jordan Blake at sales@vendor.example to purchase the production version.";

                    if (PDCSettings.UseService == false)
                        PDCLogger.Log(msg);

                    // The message box is shown in every mode, while the logger line above is
                    // written only in standalone mode.
                    MessageBox.Show(msg, "Trial version expired");
                    // Close runs the Closing handler, which saves settings and stops capture. The
                    // return keeps the rest of Load from running. Mono finishes creating a form
                    // closed in its Load, which fails on the form's menu, so the menu goes first.
                    Menu = null;
                    Close();
                    Application.Exit();
                    return;
                }
                else
                {
                    if (PDCSettings.UseService == false)
                        PDCLogger.Log(string.Format("TALVAVAN trial version, expires on {0} ({1} days)",
                            PDCLicense.ExpiryDate.ToShortDateString(), PDCLicense.ExpiryDays));
                }
            }

            // Layout stays suspended while visibility, size and fonts change, and resumes near the
            // end, before ActiveControl is cleared.
            this.SuspendLayout();

            if (PDCSettings.UseService == false)
                PDCLogger.Log("Program starting.");

            pnlLOGPrinter.Visible = PDCSettings.DisplayLOGPanel;
            pnlRTPrinter.Visible = PDCSettings.DisplayRealtimePanel;

            txtLOGPrinterOutput.Visible = PDCSettings.DisplayLOGWindow;
            txtRTPrinterOutput.Visible = PDCSettings.DisplayRealtimeWindow;
            txtLoggingOutput.Visible = PDCSettings.DisplayLoggingWindow;

            // All four values at zero are taken to mean no saved geometry: the designer position
            // and width are kept, and the height is computed from the display settings.
            if (PDCSettings.Height == 0 && PDCSettings.Width == 0 &&
                PDCSettings.Top == 0 && PDCSettings.Left == 0)
            {
                PDCSettings.Height = TargetWindowHeight();
                PDCSettings.Width = Width;
                PDCSettings.Top = Top;
                PDCSettings.Left = Left;
                PDCSettings.State = WindowState;
            }

            // Example: a saved height of 400 with both panels and the logging box shown meets a
            // minimum of 341 + 279 + 80 + 50 = 750, so 750 is used.
            minWindowHeight = MinWindowHeight();

            if (PDCSettings.Height < minWindowHeight)
                PDCSettings.Height = minWindowHeight;

            // A width below 1032 is raised to 1032, whatever the display settings are.
            if (PDCSettings.Width < minWindowWidth)
                PDCSettings.Width = minWindowWidth;

            this.Height = PDCSettings.Height;
            this.Width = PDCSettings.Width;
            this.Top = PDCSettings.Top;
            this.Left = PDCSettings.Left;

            // Starting minimized is honoured only for administrators, or when changes by
            // non-administrators are allowed; a locked-down non-administrator always gets the
            // saved state instead.
            if (PDCSettings.StartMinimized &&
                (PDCSettings.IsAdministrator || !PDCSettings.DisableNonAdminChanges))
            {

                // If minimized already, then need to set to normal first or .NET will not run anything.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                // Restores the state saved by the Closing handler.
                WindowState = PDCSettings.State;
            }

            // Load selected fonts/colors

            if (PDCSettings.Panels_Font != null)
            {
                // Only TextBoxes in the two panels take the saved font and colour, and labels keep
                // the designer font; a null font means nothing was saved, so the designer defaults
                // stay.
                foreach (Control ctl in pnlRTPrinter.Controls)
                {
                    if (ctl.GetType() == typeof(TextBox))
                    {
                        ctl.Font = PDCSettings.Panels_Font;
                        ctl.ForeColor = PDCSettings.Panels_Color;
                    }
                }
                foreach (Control ctl in pnlLOGPrinter.Controls)
                {
                    if (ctl.GetType() == typeof(TextBox))
                    {
                        ctl.Font = PDCSettings.Panels_Font;
                        ctl.ForeColor = PDCSettings.Panels_Color;
                    }
                }
            }

            if (PDCSettings.LOGPrinterOutput_Font != null)
            {
                // Each output box has its own optional font and colour, and the colour is applied
                // only together with a font.
                txtLOGPrinterOutput.Font = PDCSettings.LOGPrinterOutput_Font;
                txtLOGPrinterOutput.ForeColor = PDCSettings.LOGPrinterOutput_Color;
            }

            if (PDCSettings.RTPrinterOutput_Font != null)
            {
                txtRTPrinterOutput.Font = PDCSettings.RTPrinterOutput_Font;
                txtRTPrinterOutput.ForeColor = PDCSettings.RTPrinterOutput_Color;
            }

            if (PDCSettings.LoggingOutput_Font != null)
            {
                txtLoggingOutput.Font = PDCSettings.LoggingOutput_Font;
                txtLoggingOutput.ForeColor = PDCSettings.LoggingOutput_Color;
            }
           

            // Check if we should disable changes for non-administrator users
            if (PDCSettings.DisableNonAdminChanges && !PDCSettings.IsAdministrator)
            {
                // Disabling File removes Start, Stop, Options, Exit and the rest of that menu; the
                // tray menu's Exit item, wired to mnuExit_Click, is a separate item and is not
                // affected.
                mnuFile.Enabled = false;

                // Disable minimize and maximize buttons since these are needed to restore the application from the tray
                this.MinimizeBox = false;
                this.MaximizeBox = false;

                // Disable the "X" button on the form
                EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE, MF_GRAYED);
            }

            // Start data capture
            mnuStart_Click(sender, e);

            // mnuStart_Click was called above with Load's sender and event arguments, and it picks
            // standalone, local-service or remote-service start from the settings, so message
            // boxes from a failed start can appear during Load.
            this.ResumeLayout();

            // Leaves no control focused, so no read-only field shows a caret at startup.
            this.ActiveControl = null;
        }

        /// <summary>
        /// Saves the window state, and in standalone mode stops capture, flushes pending records to
        /// the log file and logs the end. It runs on every close path: the Exit menu, the tray Exit
        /// item, the title bar, and the trial-expiry close in Load. e.Cancel is never set, so a
        /// close cannot be vetoed here.
        /// </summary>
        private void TALVAVANForm_Closing(object sender, CancelEventArgs e)
        {
            // Mono's Application.Exit (called below) raises Closing again on every open form,
            // where .NET's ignores a call made while closing, so this handler runs once.
            Closing -= new CancelEventHandler(TALVAVANForm_Closing);

            // The bounds are saved by the ResizeEnd handler instead, so a window closed while
            // maximized keeps its earlier normal bounds.
            PDCSettings.State = WindowState; // Note: not using Top,Width,Height,Left here

            try
            {
                PDCSettings.SaveSettings();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error saving configuration settings\r\n" + ex.Message,
                    "Error");
            }

            if (PDCSettings.UseService == false)
            {
                // Capture stops first and pending records are written afterwards; in service mode
                // this form does not stop the service when it closes.
                PDCDataCapture.StopAll();
                PDCDataCapture.FlushRecordsToLogfile();

                PDCLogger.Log("Program ending.");
            }

            // Exit ends the message loop even when the close started from somewhere other than
            // mnuExit_Click.
            Application.Exit();
        }

        /// <summary>
        /// Jumps to index 0, and does nothing when the list is empty or the first record is already
        /// shown. Leaving the last index stops the panel from following new records until Last, or
        /// Next on the second-to-last record, brings it back.
        /// </summary>
        private void btnLOGFirst_Click(object sender, System.EventArgs e)
        {
            lock (LOGHistorySync)
            {
                if (LOGHistorySync.Count > 0 && LOGCurrentPosition > 0)
                {
                    LOGCurrentPosition = 0;
                    // Cast back from the untyped ArrayList; every entry is a string array added by
                    // UpdateLOGPrinterFields.
                    string[] LOGData = (string[])(LOGHistorySync[LOGCurrentPosition]);
                    foreach (Control ctl in pnlLOGPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                // Same Tag-to-index display as UpdateLOGPrinterFields.
                                String strData = LOGData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.LOGFields.ANI):
                                    case ((int)DataCapture.LOGFields.ESRD):
                                    case ((int)DataCapture.LOGFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtLOGCurrent.Text = (LOGCurrentPosition + 1).ToString();
                    // The count is rewritten too, since records may have arrived since the last
                    // redraw.
                    txtLOGCount.Text = LOGHistorySync.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Steps back one record, ignoring the click at index 0 or when nothing is held. Example:
        /// on 5 of 12, one click shows 4 of 12.
        /// </summary>
        private void btnLOGPrevious_Click(object sender, System.EventArgs e)
        {
            lock (LOGHistorySync)
            {
                if (LOGHistorySync.Count > 0 && LOGCurrentPosition > 0)
                {
                    LOGCurrentPosition--;
                    string[] LOGData = (string[])(LOGHistorySync[LOGCurrentPosition]);
                    foreach (Control ctl in pnlLOGPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = LOGData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.LOGFields.ANI):
                                    case ((int)DataCapture.LOGFields.ESRD):
                                    case ((int)DataCapture.LOGFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtLOGCurrent.Text = (LOGCurrentPosition + 1).ToString();
                    txtLOGCount.Text = LOGHistorySync.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Steps forward one record. Reaching the last index puts the panel back into follow mode,
        /// so later records are shown as they arrive.
        /// </summary>
        private void btnLOGNext_Click(object sender, System.EventArgs e)
        {
            lock (LOGHistorySync)
            {
                int LOGRecordCount = LOGHistorySync.Count;
                // The count is read once inside the lock, so the bound check and the index agree.
                // Example: with 12 held and the position at 10, 10 < 11, so the position becomes
                // 11 and the counter reads 12 of 12.
                if (LOGRecordCount > 0 && LOGCurrentPosition < LOGRecordCount - 1)
                {
                    LOGCurrentPosition++;
                    string[] LOGData = (string[])(LOGHistorySync[LOGCurrentPosition]);
                    foreach (Control ctl in pnlLOGPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = LOGData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.LOGFields.ANI):
                                    case ((int)DataCapture.LOGFields.ESRD):
                                    case ((int)DataCapture.LOGFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtLOGCurrent.Text = (LOGCurrentPosition + 1).ToString();
                    txtLOGCount.Text = LOGHistorySync.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Jumps to the newest record and resumes following, and is ignored when that record is
        /// already shown.
        /// </summary>
        private void btnLOGLast_Click(object sender, System.EventArgs e)
        {
            lock (LOGHistorySync)
            {
                int LOGRecordCount = LOGHistorySync.Count;
                if (LOGRecordCount > 0 && LOGCurrentPosition < LOGRecordCount - 1)
                {
                    // Example: with 12 held and the panel on 3 of 12, the position becomes 11 and
                    // the counter reads 12 of 12.
                    LOGCurrentPosition = LOGRecordCount - 1;
                    string[] LOGData = (string[])(LOGHistorySync[LOGCurrentPosition]);
                    foreach (Control ctl in pnlLOGPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = LOGData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.LOGFields.ANI):
                                    case ((int)DataCapture.LOGFields.ESRD):
                                    case ((int)DataCapture.LOGFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtLOGCurrent.Text = (LOGCurrentPosition + 1).ToString();
                    txtLOGCount.Text = LOGHistorySync.Count.ToString();
                }
            }
        }
        /// <summary>
        /// Realtime counterpart of btnLOGFirst_Click, with the six-field phone list.
        /// </summary>
        private void btnRTFirst_Click(object sender, System.EventArgs e)
        {
            lock (RTHistorySync)
            {
                if (RTHistorySync.Count > 0 && RTCurrentPosition > 0)
                {
                    RTCurrentPosition = 0;
                    // Index 0 is the oldest record still held after any MaxHistory trimming.
                    string[] RTData = (string[])(RTHistorySync[RTCurrentPosition]);
                    foreach (Control ctl in pnlRTPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = RTData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.RTPFields.ANI):
                                    case ((int)DataCapture.RTPFields.ESRD):
                                    case ((int)DataCapture.RTPFields.FirePhone):
                                    case ((int)DataCapture.RTPFields.PolicePhone):
                                    case ((int)DataCapture.RTPFields.EMSPhone):
                                    case ((int)DataCapture.RTPFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtRTCurrent.Text = (RTCurrentPosition + 1).ToString();
                    txtRTCount.Text = RTHistorySync.Count.ToString();
                }
            }
        }
        /// <summary>
        /// Realtime counterpart of btnLOGPrevious_Click.
        /// </summary>
        private void btnRTPrevious_Click(object sender, System.EventArgs e)
        {
            lock (RTHistorySync)
            {
                if (RTHistorySync.Count > 0 && RTCurrentPosition > 0)
                {
                    RTCurrentPosition--;
                    string[] RTData = (string[])(RTHistorySync[RTCurrentPosition]);
                    foreach (Control ctl in pnlRTPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = RTData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.RTPFields.ANI):
                                    case ((int)DataCapture.RTPFields.ESRD):
                                    case ((int)DataCapture.RTPFields.FirePhone):
                                    case ((int)DataCapture.RTPFields.PolicePhone):
                                    case ((int)DataCapture.RTPFields.EMSPhone):
                                    case ((int)DataCapture.RTPFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtRTCurrent.Text = (RTCurrentPosition + 1).ToString();
                    txtRTCount.Text = (RTHistorySync.Count).ToString();
                }
            }
        }

        /// <summary>
        /// Realtime counterpart of btnLOGNext_Click; reaching the last index resumes following.
        /// </summary>
        private void btnRTNext_Click(object sender, System.EventArgs e)
        {
            lock (RTHistorySync)
            {
                int RTRecordCount = RTHistorySync.Count;
                if (RTRecordCount > 0 && RTCurrentPosition < RTRecordCount - 1)
                {
                    RTCurrentPosition++;
                    string[] RTData = (string[])(RTHistorySync[RTCurrentPosition]);
                    foreach (Control ctl in pnlRTPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = RTData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.RTPFields.ANI):
                                    case ((int)DataCapture.RTPFields.ESRD):
                                    case ((int)DataCapture.RTPFields.FirePhone):
                                    case ((int)DataCapture.RTPFields.PolicePhone):
                                    case ((int)DataCapture.RTPFields.EMSPhone):
                                    case ((int)DataCapture.RTPFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtRTCurrent.Text = (RTCurrentPosition + 1).ToString();
                    txtRTCount.Text = RTHistorySync.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Realtime counterpart of btnLOGLast_Click.
        /// </summary>
        private void btnRTLast_Click(object sender, System.EventArgs e)
        {
            lock (RTHistorySync)
            {
                int RTRecordCount = RTHistorySync.Count;
                if (RTRecordCount > 0 && RTCurrentPosition < RTRecordCount - 1)
                {
                    // Example: with 40 held and the position at 7, it becomes 39 and shows as 40
                    // of 40.
                    RTCurrentPosition = RTRecordCount - 1;
                    string[] RTData = (string[])(RTHistorySync[RTCurrentPosition]);
                    foreach (Control ctl in pnlRTPrinter.Controls)
                    {
                        if (ctl.GetType() == typeof(TextBox))
                        {
                            if (ctl.Tag != null && ctl.Tag.ToString() != "")
                            {
                                String strData = RTData[Convert.ToInt32(ctl.Tag)];
                                switch (Convert.ToInt32(ctl.Tag))
                                {
                                    // Add new specific id's if we ever have additional phone number formats
                                    case ((int)DataCapture.RTPFields.ANI):
                                    case ((int)DataCapture.RTPFields.ESRD):
                                    case ((int)DataCapture.RTPFields.FirePhone):
                                    case ((int)DataCapture.RTPFields.PolicePhone):
                                    case ((int)DataCapture.RTPFields.EMSPhone):
                                    case ((int)DataCapture.RTPFields.LSPPhone):
                                        ctl.Text = FormatPhoneNumber(strData, PDCSettings);
                                        break;
                                    default:
                                        ctl.Text = strData;
                                        break;
                                }
                            }
                        }
                    }

                    // Update our succinct current and count boxes
                    txtRTCurrent.Text = (RTCurrentPosition + 1).ToString();
                    txtRTCount.Text = RTHistorySync.Count.ToString();
                }
            }
        }
        /// <summary>
        /// Close runs TALVAVANForm_Closing, which calls Application.Exit itself; the tray Exit item
        /// also lands here.
        /// </summary>
        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            Close();
            Application.Exit();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            // As owner this form keeps the dialog above it, and ShowDialog blocks until the dialog
            // closes.
            fAbout.Owner = this;
            fAbout.ShowDialog(this);
        }

       private void mnuOptions_Click(object sender, System.EventArgs e)
        {
            // The same options instance is shown every time, so its fields carry over between
            // openings.
            fOptions.Owner = this;
            fOptions.ShowDialog(this);
        }

        #region Windows service commands
        /// <summary>
        /// Stops and uninstalls the service if it has been installed
        /// </summary>
        private void StopAndUninstallService()
        {
            // The wait cursor covers the stop wait of up to 10 seconds and the uninstall.
            Cursor oldcursor = Cursor;
            Cursor = Cursors.WaitCursor;

            // Polling is turned off because there will be no service to poll.
            tmrServiceStatus.Enabled = false;

            try
            {
                // Refresh comes before Status, because ServiceController keeps the last status it
                // read.
                P911SC.Refresh();

                if (P911SC.Status == ServiceControllerStatus.Running)
                {
                    try
                    {
                        P911SC.Stop();
                        // TimeSpan(100000000) is 100,000,000 ticks of 100 ns, which is 10 seconds;
                        // if the service has not stopped by then, WaitForStatus throws a timeout
                        // that the catch below reports, and the uninstall is still attempted.
                        P911SC.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(100000000));
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Unable to stop TALVAVANService service\n" + ex.Message, "Error");
                    }
                }

                // Uninstall runs whether or not the stop succeeded, and its own errors are shown
                // in a message box inside UninstallService.
                UninstallService();
            }
            catch
            {
                // TALVAVANService MUST already be uninstalled. Exception will have been caused by service
                // not being found in Service Manager.
            }

            // Afterwards the menus read for standalone use: plain Start and Stop labels, with
            // Install and Uninstall disabled.
            stbStatusBar.Panels[0].Text = "";
            mnuStart.Text = "&Start";
            mnuStop.Text = "Sto&p";
            mnuInstall.Enabled = false;
            mnuUninstall.Enabled = false;

            Cursor = oldcursor;
        }

        /// <summary>
        /// Start for all three modes. Local service: make sure the service is installed, start it
        /// if it is stopped, set the menus from its status, connect, and begin 30-second polling.
        /// Remote service: remove any local service and connect. Standalone: remove any local
        /// service, raise this process to high priority and start capture here. It is public and is
        /// also called at the end of Load.
        /// </summary>
        public void mnuStart_Click(object sender, System.EventArgs e)
        {
            if (PDCSettings.UseService)
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                // Normal priority in the service modes; standalone mode, which captures in this
                // process, uses High below.
                p.PriorityClass = System.Diagnostics.ProcessPriorityClass.Normal;

                // The disconnected text is shown before any attempt, so a failed connection leaves
                // the right text.
                if (!ServerConnection.IsConnected)
                {
                    stbStatusBar.Panels[1].Text = "Client: Not Connected";
                }

                mnuStart.Text = "&Start Service";
                mnuStop.Text = "Sto&p Service";

                if (PDCSettings.LocalService)
                {
                    try
                    {
                        // Reading Status throws InvalidOperationException when the service is not
                        // registered, which triggers the install below.
                        P911SC.Refresh();
                        ServiceControllerStatus status = P911SC.Status;
                    }
                    catch (System.InvalidOperationException)
                    {
                        InstallService();
                        // A failed install leaves the service unregistered, and its Status below
                        // would throw: the status timer shows it as not installed and offers Install.
                        try
                        {
                            P911SC.Refresh();
                            ServiceControllerStatus status = P911SC.Status;
                        }
                        catch (System.InvalidOperationException)
                        {
                            tmrServiceStatus_Tick(null, null);
                            tmrServiceStatus.Enabled = true;
                            // Database connection strings are still set up on this early return,
                            // as on the normal path.
                            PDCDataCapture.SetupdbConnectionStrings();
                            return;
                        }
                    }

                    // Reached only with the service registered, so Install is disabled and
                    // Uninstall enabled.
                    mnuInstall.Enabled = false;
                    mnuUninstall.Enabled = true;

                    // Only a stopped service is started; one that is running, paused or in a
                    // pending state is left as it is.
                    if (P911SC.Status == ServiceControllerStatus.Stopped)
                    {
                        try
                        {
                            P911SC.Start();
                            // Waits 10 seconds. On a timeout or a start failure, the message
                            // includes the inner exception when there is one, and the menu switch
                            // below then reflects whatever status resulted.
                            P911SC.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(100000000));
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("Unable to start TALVAVANService service\n" + ex.Message +
                                (ex.InnerException != null ? "\n" + ex.InnerException.Message : ""), "Error");
                        }
                    }

                    // Menus follow the actual status, which may still be Stopped if the start
                    // failed; pending states land in the default branch, where Stop is enabled and
                    // Pause/Resume is left unchanged.
                    switch (P911SC.Status)
                    {
                        case ServiceControllerStatus.Stopped:
                            mnuStart.Enabled = true;
                            mnuStop.Enabled = false;
                            mnuPauseResume.Enabled = false;
                            break;
                        case ServiceControllerStatus.Running:
                            mnuStart.Enabled = false;
                            mnuStop.Enabled = true;
                            mnuPauseResume.Enabled = true;
                            mnuPauseResume.Text = "Pause";
                            break;
                        case ServiceControllerStatus.Paused:
                            mnuStart.Enabled = false;
                            mnuStop.Enabled = true;
                            mnuPauseResume.Enabled = true;
                            mnuPauseResume.Text = "Resume";
                            break;
                        default:
                            mnuStart.Enabled = false;
                            mnuStop.Enabled = true;
                            break;
                    }

                    // No connection attempt is made while the service is stopped.
                    if (P911SC.Status == ServiceControllerStatus.Running ||
                        P911SC.Status == ServiceControllerStatus.Paused)
                    {
                        if (!ServerConnection.IsConnected)
                        {
                            try
                            {
                                ServerConnection.ConnectTo(PDCSettings.ServiceAddress, PDCSettings.ServicePort);
                                tmrReconnect.Enabled = false;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("Unable to connect to TALVAVANService service at {0}:{1}\r\n{2}",
                                    PDCSettings.ServiceAddress, PDCSettings.ServicePort, ex.Message),
                                    "Error");
                                // On failure, retries pass to the 5-second reconnect timer.
                                tmrReconnect.Enabled = true;
                            }
                        }
                    }

                    // An immediate poll fills the service panel, and the timer then repeats it
                    // every 30 seconds.
                    tmrServiceStatus_Tick(null, null);
                    tmrServiceStatus.Enabled = true;
                }
                else
                {
                    // Remote mode stops and removes any service registered on this machine before
                    // connecting.
                    StopAndUninstallService();

                    // The service's Start, Stop and Pause are not offered from this form in remote
                    // mode.
                    mnuStart.Enabled = false;
                    mnuStop.Enabled = false;
                    mnuPauseResume.Enabled = false;

                    if (!ServerConnection.IsConnected)
                    {
                        try
                        {
                            ServerConnection.ConnectTo(PDCSettings.ServiceAddress, PDCSettings.ServicePort);
                            tmrReconnect.Enabled = mnuConnect.Enabled = false;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format("Unable to connect to TALVAVANService service at {0}:{1}\r\n{2}",
                                PDCSettings.ServiceAddress, PDCSettings.ServicePort, ex.Message),
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // Unlike the local path, a failure here also re-enables Connect, so
                            // the user can retry by hand alongside the timer.
                            tmrReconnect.Enabled = mnuConnect.Enabled = true;
                        }
                    }
                }

                // Set up in both service modes once the start logic has run.
                PDCDataCapture.SetupdbConnectionStrings();
            }
            else
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                // High priority in standalone mode, where this process does the capture itself.
                p.PriorityClass = System.Diagnostics.ProcessPriorityClass.High;

                // Any registered service is stopped and removed before capture starts here.
                StopAndUninstallService();

                PDCDataCapture.StartAll(true);

                // Connect stays disabled in standalone mode, and Pause/Resume toggles local
                // storage.
                mnuStart.Enabled = false;
                mnuStop.Enabled = true;
                mnuConnect.Enabled = false;
                mnuPauseResume.Enabled = true;
                mnuPauseResume.Text = "Pause";
            }
        }

        /// <summary>
        /// Stop for all modes. Local capture is always stopped, then a registered service that is
        /// running or paused is stopped with the usual 10-second wait. Afterwards standalone mode
        /// clears the status bar and stops polling, local-service mode polls at once and keeps
        /// polling, and remote mode drops the connection.
        /// </summary>
        public void mnuStop_Click(object sender, System.EventArgs e)
        {
            // Stop our data capture regardless.

            PDCDataCapture.StopAll();

            mnuStart.Enabled = true;
            mnuStop.Enabled = false;
            mnuPauseResume.Enabled = false;

            try
            {
                P911SC.Refresh();
                // Reading Status throws if the service is not registered, which jumps to the outer
                // catch and skips the stop.
                ServiceControllerStatus status = P911SC.Status;

                try
                {
                    // A service in a pending state is not stopped here.
                    if (status == ServiceControllerStatus.Running ||
                        status == ServiceControllerStatus.Paused)
                    {
                        P911SC.Stop();
                        P911SC.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(100000000));
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Unable to stop TALVAVANService service\n" + ex.Message, "Error");
                }
            }
            catch
            {
                // TALVAVANService MUST already be uninstalled. Exception will have been caused by service
                // not being found in Service Manager.
            }

            if (PDCSettings.UseService == false)
            {
                // Standalone mode has no service to poll.
                tmrServiceStatus.Enabled = false;

                stbStatusBar.Panels[0].Text = "";
                stbStatusBar.Panels[1].Text = "";
            }
            else
            {
                // Local mode polls at once so the menus reflect the stop.
                if (PDCSettings.LocalService)
                {
                    // Force it to poll the current status
                    tmrServiceStatus_Tick(null, null);
                    tmrServiceStatus.Enabled = true;
                }
                else
                {
                    // End connection
                    if (ServerConnection.IsConnected)
                        ServerConnection.Disconnect();
                }

                stbStatusBar.Panels[0].Text = "";
            }
        }

        #endregion

        /// <summary>
        /// The tray double-click and the tray Restore item both land here. The form is shown first,
        /// and setting Normal then raises Resize, which hides the tray icon and lays the form out
        /// again.
        /// </summary>
        private void ctxicoRestore_Click(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Manual connect, ignored when already connected. On failure the reconnect timer is
        /// enabled before the message box appears, so retries go on while the box is open.
        /// </summary>
        private void mnuConnect_Click(object sender, EventArgs e)
        {
            if (!ServerConnection.IsConnected)
            {
                try
                {
                    ServerConnection.ConnectTo(PDCSettings.ServiceAddress, PDCSettings.ServicePort);
                    tmrReconnect.Enabled = false;
                }
                catch (Exception ex)
                {
                    if (!tmrReconnect.Enabled)
                    {
                        tmrReconnect.Enabled = true;
                    }
                    MessageBox.Show(string.Format("Unable to connect to TALVAVANService service at {0}:{1}\r\n{2}",
                        PDCSettings.ServiceAddress, PDCSettings.ServicePort, ex.Message),
                        "Error");
                }
            }
        }

        /// <summary>
        /// Polls the service status and sets the status panel and menus. The timer calls it every
        /// 30 seconds, and other handlers call it directly with null arguments when they need an
        /// immediate refresh. An unregistered service shows "Service: Not installed" with only
        /// Install enabled; outside service mode the timer turns itself off and clears both panels.
        /// </summary>
        private void tmrServiceStatus_Tick(object sender, EventArgs e)
        {
            if (PDCSettings.UseService)
            {
                P911SC.Refresh();
                ServiceControllerStatus status;

                try
                {
                    // Any failure to read Status is treated as the service not being installed.
                    status = P911SC.Status;
                }
                catch
                {
                    stbStatusBar.Panels[0].Text = "Service: Not installed";
                    mnuStart.Enabled = false;
                    mnuStop.Enabled = false;
                    mnuInstall.Enabled = true;
                    mnuUninstall.Enabled = false;
                    mnuConnect.Enabled = false;
                    mnuPauseResume.Enabled = false;
                    return;
                }

                // Status names come from the enum, giving for example "Service: Running" or
                // "Service: StopPending".
                stbStatusBar.Panels[0].Text = "Service: " + status.ToString();
                mnuUninstall.Enabled = true;
                mnuInstall.Enabled = false;

                // Start is offered once a stop is pending or complete; ContinuePending,
                // PausePending and other states leave the menus as they were. Here Pause/Resume
                // gets only its label, never its enabled state.
                switch (status)
                {
                    case ServiceControllerStatus.Running:
                        mnuStart.Enabled = false;
                        mnuStop.Enabled = true;
                        mnuPauseResume.Text = "Pause";
                        break;
                    case ServiceControllerStatus.Paused:
                        mnuStart.Enabled = false;
                        mnuStop.Enabled = true;
                        mnuPauseResume.Text = "Resume";
                        break;
                    case ServiceControllerStatus.StartPending:
                        mnuStart.Enabled = false;
                        mnuStop.Enabled = true;
                        break;
                    case ServiceControllerStatus.Stopped:
                        mnuStart.Enabled = true;
                        mnuStop.Enabled = false;
                        break;
                    case ServiceControllerStatus.StopPending:
                        mnuStart.Enabled = true;
                        mnuStop.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                tmrServiceStatus.Enabled = false;
                stbStatusBar.Panels[0].Text = "";
                stbStatusBar.Panels[1].Text = "";
            }
        }

        /// <summary>
        /// Registers TALVAVANService.exe from the application folder. Installers[1] of
        /// ProjectInstaller must be the ServiceInstaller.
        /// </summary>
        private void InstallService()
        {
            // .NET installation settings
            System.Configuration.Install.TransactedInstaller ti = new TransactedInstaller();
            ProjectInstaller myPI = new ProjectInstaller();
            // The /assemblypath argument tells the installer which executable to register:
            // TALVAVANService.exe in this program's startup folder D gives
            // "/assemblypath=D\TALVAVANService.exe".
            String path = String.Format("/assemblypath={0}\\{1}", Application.StartupPath, "TALVAVANService.exe");
            String[] cmdline = { path };

            System.Configuration.Install.InstallContext Context = new System.Configuration.Install.InstallContext("", cmdline);

            Cursor myCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // A different installer at index 1 makes this cast throw, and it happens before the
            // try block around the install.
            ServiceInstaller si = (ServiceInstaller)myPI.Installers[1];
            // Dependencies come from a comma-separated setting, so "A,B" gives two names; any
            // spaces are kept as part of the names.
            si.ServicesDependedOn = PDCSettings.ServicesDependendedOn.Split(new char[] { ',' });

            ti.Installers.Add(myPI);
            ti.Context = Context;
            try
            {
                // TransactedInstaller rolls back every step if any one fails, so a failed install
                // leaves nothing registered; the empty Hashtable receives the saved state.
                ti.Install(new Hashtable());

                // On success the status is polled at once and polling starts.
                tmrServiceStatus_Tick(null, null);
                tmrServiceStatus.Enabled = true;
                PDCLogger.Log("TALVAVANService successfully installed.");
            }
            catch (Exception e)
            {
                // The cursor is restored before the message box, and restored again after the try.
                Cursor = myCursor;
                MessageBox.Show("Windows service install error:\n" + e.Message, "Error");
            }

            Cursor = myCursor;
        }
        /// <summary>
        /// Same installer setup as InstallService, without the dependency list or wait cursor, and
        /// Uninstall receives null as its saved state. On success the immediate poll shows the
        /// service as not installed, and polling stops.
        /// </summary>
        private void UninstallService()
        {
            // .NET installation settings

            System.Configuration.Install.TransactedInstaller ti = new TransactedInstaller();
            ProjectInstaller myPI = new ProjectInstaller();
            String path = String.Format("/assemblypath={0}\\{1}", Application.StartupPath, "TALVAVANService.exe");
            String[] cmdline = { path };

            System.Configuration.Install.InstallContext Context = new System.Configuration.Install.InstallContext("", cmdline);

            ti.Installers.Add(myPI);
            ti.Context = Context;
            try
            {
                ti.Uninstall(null);                
                tmrServiceStatus_Tick(null, null);
                tmrServiceStatus.Enabled = false;
                PDCLogger.Log("TALVAVANService successfully uninstalled.");
            }
            catch (Exception e)
            {
                MessageBox.Show("Windows service uninstall error:\n" + e.Message, "Error");
            }
        }
        private void mnuInstall_Click(object sender, EventArgs e)
        {
            // The menus are updated through the poll inside InstallService when the install
            // succeeds.
            InstallService();
        }

        private void mnuUninstall_Click(object sender, EventArgs e)
        {
            // We have to make sure we stop the service first
            mnuStop_Click(null, null);
            // mnuStop_Click has also stopped any local capture and updated the menus; the
            // uninstall runs whether or not that stop succeeded.
            UninstallService();
        }

        /// <summary>
        /// Opens the search dialog in call detail mode after two checks: storage must not be paused
        /// (the local capture flag in standalone mode, otherwise the service's Paused or
        /// PausePending status), and some database must be configured. The LOG and realtime search
        /// handlers below repeat the same checks with a different searchType.
        /// </summary>
        private void mnuCallDetailReport_Click(object sender, EventArgs e)
        {
            bool dbPaused = false;

            if (PDCSettings.UseService == false)
            {
                dbPaused = PDCDataCapture.Paused;
            }
            else
            {
                // Refresh comes before reading Status; a service that is not registered counts as
                // not paused.
                P911SC.Refresh();

                try
                {
                    dbPaused = (P911SC.Status == ServiceControllerStatus.Paused ||
                        P911SC.Status == ServiceControllerStatus.PausePending);
                }
                catch
                {
                    dbPaused = false;
                }
            }

            if (dbPaused)
            {
                MessageBox.Show("Unable to access reports when database is paused", "Database Paused");
                return;

            }

            // Reports are blocked only when SQL Server is incomplete and neither Access nor ODBC
            // is set. Example: server set but database empty, with Access and ODBC empty, is
            // blocked; server and database both set is allowed whatever the others hold.
            if ((PDCSettings.SQLDatabase == "" || PDCSettings.SQLServer == "") &&
                (PDCSettings.MSAccessDatabase == "" && PDCSettings.ODBCDSN == ""))
            {
                MessageBox.Show("Unable to access reports; no databases have been defined", "Database Undefined");
                return;
            }

            // Get what we want to search for (if anything) and against what database (MS Access or SQL Server)
            searchType = frmSearch.SearchType.CallDetail;

            // searchType has just been set, before the dialog opens, and keeps that value
            // afterwards.
            fSearch.Owner = this;
            fSearch.ShowDialog(this);
        }
        /// <summary>
        /// LOG search, also reached from the Report menu's LOG Printer Search item, which the
        /// designer wires to this handler.
        /// </summary>
        private void btnLOGSearch_Click(object sender, EventArgs e)
        {
            bool dbPaused = false;

            if (PDCSettings.UseService == false)
            {
                dbPaused = PDCDataCapture.Paused;
            }
            else
            {
                P911SC.Refresh();

                try
                {
                    dbPaused = (P911SC.Status == ServiceControllerStatus.Paused ||
                        P911SC.Status == ServiceControllerStatus.PausePending);
                }
                catch
                {
                    dbPaused = false;
                }
            }

            if (dbPaused)
            {
                MessageBox.Show("Unable to access reports when database is paused", "Database Paused");
                return;

            }

            // Same database check as the call detail report.
            if ((PDCSettings.SQLDatabase == "" || PDCSettings.SQLServer == "") &&
                (PDCSettings.MSAccessDatabase == "" && PDCSettings.ODBCDSN == ""))
            {
                MessageBox.Show("Unable to access reports; no databases have been defined", "Database Undefined");
                return;
            }

            // Get what we want to search for (if anything) and against what database (MS Access or SQL Server)
            searchType = frmSearch.SearchType.LOGPrinter;

            fSearch.Owner = this;
            fSearch.ShowDialog(this);
        }
        /// <summary>
        /// Realtime search; the Report menu's Realtime Printer Search item is wired here too.
        /// </summary>
        private void btnRTSearch_Click(object sender, EventArgs e)
        {
            bool dbPaused = false;

            if (PDCSettings.UseService == false)
            {
                dbPaused = PDCDataCapture.Paused;
            }
            else
            {
                P911SC.Refresh();

                try
                {
                    dbPaused = (P911SC.Status == ServiceControllerStatus.Paused ||
                        P911SC.Status == ServiceControllerStatus.PausePending);
                }
                catch
                {
                    dbPaused = false;
                }
            }

            if (dbPaused)
            {
                MessageBox.Show("Unable to access reports when database is paused", "Database Paused");
                return;

            }

            if ((PDCSettings.SQLDatabase == "" || PDCSettings.SQLServer == "") &&
                (PDCSettings.MSAccessDatabase == "" && PDCSettings.ODBCDSN == ""))
            {
                MessageBox.Show("Unable to access reports; no databases have been defined", "Database Undefined");
                return;
            }

            // Get what we want to search for (if anything) and against what database (MS Access or SQL Server)
            searchType = frmSearch.SearchType.RealtimePrinter;

            fSearch.Owner = this;
            fSearch.ShowDialog(this);
        }

        private void mnuStatistics_Click(object sender, EventArgs e)
        {
            // The same instance that PDCDataCapture_DataCaptured passes statistics to.
            fStatistics.Owner = this;
            fStatistics.ShowDialog(this);
        }

        /// <summary>
        /// Standalone mode flips the Trace setting in memory and logs the new state; service mode
        /// sends the ToggleTrace custom command, so the service's setting changes rather than this
        /// form's.
        /// </summary>
        private void mnuTrace_Click(object sender, EventArgs e)
        {
            if (PDCSettings.UseService == false)
            {
                PDCSettings.Trace = !PDCSettings.Trace;

                if (PDCSettings.Trace)
                    PDCLogger.Log("Trace on.");
                else

                    PDCLogger.Log("Trace off.");
            }
            else
            {
                try
                {

                    // ExecuteCommand throws when the command cannot be delivered, for example when
                    // the service is not installed, and the catch below reports it.
                    P911SC.ExecuteCommand((int)(StateObject.TALVAVANServiceCommands.ToggleTrace));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to communicate with TALVAVANService service\n" + ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Toggles storage. In standalone mode it flips the local capture's Paused flag; in service
        /// mode it moves the service between Running and Paused with 10-second waits. The search
        /// handlers refuse to open while storage is paused either way.
        /// </summary>
        private void mnuPauseResume_Click(object sender, EventArgs e)
        {
            if (PDCSettings.UseService == false)
            {
                if (PDCDataCapture.Paused == false)
                {
                    // Pause
                    PDCDataCapture.Pause();
                    mnuPauseResume.Text = "Resume";

                    PDCLogger.Log("Data storage paused.");

                }
                else
                {
                    // Resume
                    PDCDataCapture.Resume();
                    mnuPauseResume.Text = "Pause";

                    PDCLogger.Log("Data storage resumed.");
                }
            }
            else
            {
                P911SC.Refresh();
                ServiceControllerStatus status;

                try
                {
                    status = P911SC.Status;
                }
                catch
                {
                    // Same not-installed handling as tmrServiceStatus_Tick.
                    stbStatusBar.Panels[0].Text = "Service: Not installed";
                    mnuStart.Enabled = false;
                    mnuStop.Enabled = false;
                    mnuInstall.Enabled = true;
                    mnuUninstall.Enabled = false;
                    mnuConnect.Enabled = false;
                    mnuPauseResume.Enabled = false;
                    return;
                }

                mnuPauseResume.Enabled = true;
                stbStatusBar.Panels[0].Text = "Service: " + status.ToString();
                mnuUninstall.Enabled = true;
                mnuInstall.Enabled = false;

                // Only Running is paused and only Paused is continued; pending states skip
                // straight to the final poll.
                if (status == ServiceControllerStatus.Running)
                {
                    try
                    {
                        P911SC.Pause();
                        P911SC.WaitForStatus(ServiceControllerStatus.Paused, new TimeSpan(100000000));
                        // The label changes only after the wait succeeds, so a timeout leaves
                        // Pause showing.
                        mnuPauseResume.Text = "Resume";
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Unable to pause TALVAVANService service\n" + ex.Message, "Error");
                    }
                }
                else
                {
                    if (status == ServiceControllerStatus.Paused)
                    {
                        try
                        {
                            P911SC.Continue();
                            P911SC.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(100000000));
                            mnuPauseResume.Text = "Pause";
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("Unable to continue TALVAVANService service\n" + ex.Message, "Error");
                        }
                    }
                }

                // The final poll sets the status panel and menus from the resulting status.
                tmrServiceStatus_Tick(null, null);
            }
        }
        private void TALVAVANForm_Shown(object sender, EventArgs e)
        {
            // Hides a form that Load left minimized when MinToTray is set, so it leaves the
            // taskbar from the first showing.
            if (this.WindowState == FormWindowState.Minimized && PDCSettings.MinToTray)
                Hide();
        }

        /// <summary>
        /// Runs every 5 seconds while enabled and turns itself off once connected or when service
        /// mode is off. Failed attempts are swallowed, so retries continue without any message
        /// boxes.
        /// </summary>
        private void tmrReconnect_Tick(object sender, EventArgs e)
        {
            if (!ServerConnection.IsConnected && PDCSettings.UseService)
            {
                try
                {
                    ServerConnection.ConnectTo(PDCSettings.ServiceAddress, PDCSettings.ServicePort);
                    tmrReconnect.Enabled = false;

                    if (PDCSettings.LocalService)
                    {
                        // Local mode also refreshes the service panel right after reconnecting.
                        tmrServiceStatus_Tick(null, null);
                    }
                }
                catch
                {
                }
            }
            else
            {
                tmrReconnect.Enabled = false;
            }
        }
        /// <summary>
        /// Imports a saved capture file. Standalone mode needs at least one open database
        /// connection and imports in this process. Service mode works only with a local service: it
        /// saves the file name into the settings and sends the Import custom command.
        /// </summary>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            if (PDCSettings.UseService == false)
            {
                //... make sure we're connected somewhere to store this!
                if (PDCDataCapture.ConnectionOledb == null &&
                    PDCDataCapture.ConnectionOdbc == null &&
                    PDCDataCapture.ConnectionSQL == null)
                {
                    MessageBox.Show("No databases have been set up to import into", "Error");
                    return;
                }
            }
            else
            {
                if (PDCSettings.LocalService == false)
                {
                    MessageBox.Show("Can only import a file when running as a local Windows Service", "Error");
                    return;
                }
            }

            // Get our input file
            if (string.IsNullOrEmpty(ofdFindImportFile.InitialDirectory))
                ofdFindImportFile.InitialDirectory = Application.StartupPath;
            
            // The dialog's filter offers .txt log files and spreadsheet export files (.xls,
            // .xlsx); a cancel does nothing.
            if (ofdFindImportFile.ShowDialog() == DialogResult.OK)
            {
                string importFilename = ofdFindImportFile.FileName;

                if (PDCSettings.UseService)
                {
                    // Store filename in PDCSettings and notify the service

                    try
                    {
                        // The path is saved before the command is sent, and a failure to save
                        // skips the command and is reported by the outer catch.
                        PDCSettings.ImportFile = importFilename;
                        PDCSettings.SaveSettings();

                        try
                        {
                            P911SC.ExecuteCommand((int)(StateObject.TALVAVANServiceCommands.Import));
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("Unable to communicate with TALVAVANService service\n" + ex.Message, "Error");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(string.Format("Error storing import filename in configuration settings file\r\n{0}",
                            ex.Message), "Error");
                    }
                }
                else
                {
                    int RealtimeCount;
                    int LOGCount;
                    int TelusCount;

                    // Import file will handle all our data capture calls once we have read it in properly
                    try
                    {
                        // ImportFile returns a count for each record kind through the out
                        // parameters; a false result shows no summary, and exceptions appear in a
                        // message box with the file name.
                        if (PDCDataCapture.ImportFile(true, importFilename, out RealtimeCount, out LOGCount, out TelusCount) == true)
                        {
                            MessageBox.Show(
                                string.Format("File {0} imported.\r\n{1} Realtime printer records, {2} LOG printer records, {3} TELUS import records\r\nCheck log file for storage errors.",
                                importFilename, RealtimeCount, LOGCount, TelusCount), "Import Complete");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(string.Format("Error importing file {0}\r\n{1}", importFilename, ex.Message),
                            "Error");
                    }
                }
            }
        }

        /// <summary>
        /// Prints the LOG record the panel currently shows, and does nothing when the history is
        /// empty. The record is taken under the lock and printed outside it, so printing does not
        /// hold up incoming records.
        /// </summary>
        private void btnLOGPrint_Click(object sender, EventArgs e)
        {
            string[] LOGData = null;

            lock (LOGHistorySync)
            {
                if (LOGHistorySync.Count != 0)
                {
                    // Whenever a record is held the position is at least 0, because the first add
                    // moves it from -1 to 0.
                    LOGData = (string[])(LOGHistorySync[LOGCurrentPosition]);
                }
            }

            if (LOGData != null)
                PDCPrinting.PrintLOG(LOGData);
        }

        /// <summary>
        /// Realtime counterpart of btnLOGPrint_Click, using RTCurrentPosition.
        /// </summary>
        private void btnRTPrint_Click(object sender, EventArgs e)
        {
            string[] RTData = null;

            lock (RTHistorySync)
            {
                if (RTHistorySync.Count != 0)
                {
                    RTData = (string[])(RTHistorySync[RTCurrentPosition]);
                }
            }

            if (RTData != null)
                PDCPrinting.PrintRT(RTData);
        }

        private void mnuPrintSettings_Click(object sender, EventArgs e)
        {
            // Settings live in the shared Printing instance, the same one the panel print buttons
            // use and the alarm windows receive.
            PDCPrinting.PrintSettings();
        }
    }
}
