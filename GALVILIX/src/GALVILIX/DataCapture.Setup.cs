/*
 * Holds the shared state for capturing printer output and storing it in a database. That state
 * includes serial handles and events, two synchronized queues, one dataset and one set of command
 * objects per database provider, the regular expressions that recognise and parse each print
 * layout, and fixed-width field slices. The constructor only stores the logger, settings and form.
 * StartProcessing and StopProcessing start and stop the two background worker threads, and
 * StopProcessing pulses both queues so a waiting worker wakes and sees its stop flag.
 * StartLOGPrinter and StartRTPrinter each start one I/O thread in serial or socket mode, and
 * SetupdbConnectionStrings builds or clears the three connection strings from the settings.
 */
namespace GALVILIX
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Odbc;
    using System.Data.OleDb;
    using System.Media;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using System.IO.Ports;
    using System.Text.RegularExpressions;

    //Main class
    public partial class DataCapture
    {
        //Declare variables used throughout
        private IntPtr hLOGCommPort = new IntPtr(INVALID_HANDLE_VALUE);
        /// <summary>
        /// Both port handles start as INVALID_HANDLE_VALUE, so the first StartLOGPrinter or
        /// StartRTPrinter call in serial mode sees an invalid handle and opens the port through
        /// SetupSerialPort.
        /// </summary>
        private IntPtr hRTCommPort = new IntPtr(INVALID_HANDLE_VALUE);

        /// <summary>
        /// All three events are created non-signalled; being manual-reset, each stays signalled
        /// once set until something resets it.
        /// </summary>
        private ManualResetEvent hLOGCommPortEvt = new ManualResetEvent(false);
        private ManualResetEvent hRTCommPortEvt = new ManualResetEvent(false);
        private ManualResetEvent hWakeUpEvt = new ManualResetEvent(false);

        /// <summary>
        /// Queue.Synchronized makes single calls such as Enqueue and Dequeue thread-safe. The same
        /// wrapper objects also serve as the monitors that StopProcessing locks and pulses, so any
        /// waiter must use these exact instances.
        /// </summary>
        private Queue RecordQueueSync = Queue.Synchronized(new Queue());
        private Queue StorageQueueSync = Queue.Synchronized(new Queue());

        /// <summary>
        /// One dataset per provider (SQL Server, OLE DB, ODBC), paired with the matching adapter
        /// and commands declared below.
        /// </summary>
        private DataSet SQLds = new DataSet();
        private DataSet OLEDBds = new DataSet();
        private DataSet ODBCds = new DataSet();

        /// <summary>
        /// Each pattern describes the smallest block of text accepted as one complete print, in the
        /// order LOG, TAR, RT-1500. The LOG form needs a line starting "(NNN) NNN-NNNN" followed by
        /// at least three more CRLF lines and then at least one bare LF. The TAR form needs one
        /// CRLF line with at least 20 pipe-terminated fields. The RT-1500 form needs a line
        /// starting with ten digits, at least five more lines, then LF.
        /// </summary>
        private Regex[] WholePrintMatch = {
        //  LOG minimum print match     
            new Regex(@"(?:\(\d{3}\) *\d{3}-\d{4}.+\r\n)(?:.*\r\n){3,}\n+",
                RegexOptions.Compiled),
        //  TAR minimum print match     
            new Regex(@"(?:[^\|\r\n]*\|){20,}[^\|\r\n]*\r\n",
                RegexOptions.Compiled),
        //  RT-1500 minimum print match     
            new Regex( @"\d{10}.+\r\n(?:.*\r\n){5,}\n+",
                RegexOptions.Compiled)
        };


        /// <summary>
        /// Five alternative LOG layouts: spaced "(NNN) NNN-NNNN" numbers; unspaced numbers with SA
        /// COMMENT, a second RCER line and an LSP line; a 28-field pipe-delimited line (27 pipes,
        /// which meets the TAR minimum of 20); optional spacing with a Community group; and bare
        /// ten-digit numbers. The last layout strips bell characters after Name, accepts optional
        /// LAT/LONG, ACC/CONF and RESULT lines, and lets RCER continue onto a second line after a
        /// trailing '+'. PostalCode accepts letter-digit-letter space digit-letter-digit or the
        /// literals NPC and NPC L.
        /// </summary>
        private Regex[] LOGPrintMatch = {
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\) (?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) (?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?(?<Name>.*)\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?<RCER>.+)(?:\r\n)+\n+",
                RegexOptions.Compiled),
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\)(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\)(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?.*\r\n(?<Name>.*)\r\n(?<Address>.*)\r\nSA COMMENT: *(?<ServiceAddressComments>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.{0,30}?) {0,1}\r\n(?<RCER>.+)\r\n(?<RCER2>.*)\r\n(?<LSPName>.{0,15}) *(?<LSPPhone>\((?<LSPNPA>.{3})\) *(?<LSPNXX>.{3})-(?<LSPLNE>.{0,4}))(?:\r\n)+\n+",
                RegexOptions.Compiled),
            new Regex(@"(?<ANI>[^\|]*)\|(?<ServiceClass>[^\|]*)\|(?<ESRD>[^\|]*)\|(?<Name>[^\|]*)\|(?<Address>[^\|]*)\|(?<ESZ>[^\|]*)\|(?<Community>[^\|]*)\|(?<Municipality>[^\|]*)\|(?<PostalCode>[^\|]*)\|(?<LSPName>[^\|]*)\|(?<LSPPhone>[^\|]*)\|(?<PSAPName>[^\|]*)\|(?<Position>[^\|]*)\|(?<Login>[^\|]*)\|(?<OfferTime>[^\|]*)\|(?<AnswerTime>[^\|]*)\|(?<TransferTime>[^\|]*)\|(?<DisconnectTime>[^\|]*)\|(?<TransferDN>[^\|]*)\|(?<TransferPSAPName>[^\|]*)\|(?<TransferAnswerTime>[^\|]*)\|(?<ServiceAddressComments>[^\|]*)\|(?<Latitude>[^\|]*)\|(?<Longitude>[^\|]*)\|(?<Uncertainty>[^\|]*)\|(?<Confidence>[^\|]*)\|(?<ResultCode>[^\|]*)\|(?<ResultText>[^\|]*)(?:\r\n)+",
                RegexOptions.Compiled
            ),
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\) *(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) *(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?(?<Name>[^\r\n]*)\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?<RCER>.+)(?:\r\n)+\n+",
                RegexOptions.Compiled),
            new Regex(@"(?<ANI>\d{10}) +(?<ServiceClass>\S{1,4}) +(?:ESRD: {0,1}(?<ESRD>\d{10}) {0,1})?(?<Name>[^\r\n\a]*)(?:\a)*\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.*?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?:LAT: *(?<Latitude>.*?)? *LONG: *(?<Longitude>.*)?\r\n)?(?:ACC: *(?<Uncertainty>\d*)? *CONF: *(?<Confidence>\d*)?\r\n)?(?:RESULT: *(?<ResultCode>\d*)? *(?<ResultText>.*)?\r\n)?SA COMMENT: *(?<ServiceAddressComments>.*)\r\n(?: {10}: *(?<ServiceAddressComments2>.*)\r\n)?(?:(?<LSPName>.*)? (?<LSPPhone>\d{10})?)?\r\n(?<RCER>[^\+\r\n]*(?:\+\r\n[^\r\n]*)?(?:\r\n))\n+",
                RegexOptions.Compiled
            )
        };

        /// <summary>
        /// Five alternative realtime layouts, each carrying fire, police and EMS agency lines with
        /// phones, then a call-time line "yyyy/MM/dd HH:mm:ss" followed by exactly 16 characters of
        /// PSAP name and a position. The pipe-delimited variant has 21 fields and 20 pipes, exactly
        /// the TAR minimum. The ten-digit variant lets an agency line lack a phone by reusing the
        /// same group name in both branches of an alternation, which .NET regex permits.
        /// </summary>
        private Regex[] RTPrintMatch = {
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\) (?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) (?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?(?<Name>.*)\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?<FireAgency>.+)(?<FirePhone>\((?<FIRENPA>.{3})\) (?<FIRENXX>.{3})-(?<FIRELNE>.*))\r\n(?<PoliceAgency>.+)(?<PolicePhone>\((?<POLICENPA>.{3})\) (?<POLICENXX>.{3})-(?<POLICELNE>.*))\r\n(?<EMSAgency>.+)(?<EMSPhone>\((?<EMSNPA>.{3})\) (?<EMSNXX>.{3})-(?<EMSLNE>.*))\r\n(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) (?<TIME>\d{2}:\d{2}:\d{2})) (?<PSAPName>.{16}) (?<RTPosition>.+)\r\nComment: *(?<ServiceAddressComments>.*)\r\n {7}: *(?<ServiceAddressComments2>.*)\r\n(?<LSPName>.*)(?<LSPPhone>\((?<LSPNPA>.+)\) (?<LSPNXX>.*)-(?<LSPLNE>.*))(?:\r\n)+\n+",
                RegexOptions.Compiled
            ),
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\)(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\)(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?.*\r\n(?<Name>.*)\r\n(?<Address>.*)\r\nSA COMMENT: *(?<ServiceAddressComments>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.{0,30}?) {0,1}\r\n *(?<FireAgency>.+)(?<FirePhone>\((?<FIRENPA>.{3})\) *(?<FIRENXX>.{3})-(?<FIRELNE>.*))\r\n *(?<PoliceAgency>.+)(?<PolicePhone>\((?<POLICENPA>.{3})\) *(?<POLICENXX>.{3})-(?<POLICELNE>.*))\r\n *(?<EMSAgency>.+)(?<EMSPhone>\((?<EMSNPA>.{3})\) *(?<EMSNXX>.{3})-(?<EMSLNE>.*))\r\n(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) (?<TIME>\d{2}:\d{2}:\d{2})) (?<PSAPName>.{16}) (?<RTPosition>.+)\r\n(?<LSPName>.*)(?<LSPPhone>\((?<LSPNPA>.+)\) *(?<LSPNXX>.*)-(?<LSPLNE>.*))(?:\r\n)+\n+",
                RegexOptions.Compiled
            ),
            new Regex(@"(?<ANI>[^\|]*)\|(?<ServiceClass>[^\|]*)\|(?<ESRD>[^\|]*)\|(?<Name>[^\|]*)\|(?<Address>[^\|]*)\|(?<ESZ>[^\|]*)\|(?<Community>[^\|]*)\|(?<Municipality>[^\|]*)\|(?<PostalCode>[^\|]*)\|(?<FireAgency>[^\|]*)\|(?<FirePhone>[^\|]*)\|(?<PoliceAgency>[^\|]*)\|(?<PolicePhone>[^\|]*)\|(?<EMSAgency>[^\|]*)\|(?<EMSPhone>[^\|]*)\|(?<RTCallTime>[^\|]*)\|(?<PSAPName>[^\|]*)\|(?<RTPosition>[^\|]*)\|(?<LSPName>[^\|]*)\|(?<LSPPhone>[^\|]*)\|(?<ServiceAddressComments>[^\|]*)\r\n",
                RegexOptions.Compiled
            ),
            new Regex(@"(?<ANI>\((?<ANINPA>\d{3})\) *(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) +(?<ServiceClass>\S{1,4}) *(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) *(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?(?<Name>[^\r\n]*)\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?<FireAgency>.*?) +(?<FirePhone>\((?<FIRENPA>.{3})\) (?<FIRENXX>.{3})-(?<FIRELNE>.*))\r\n(?<PoliceAgency>.*?) +(?<PolicePhone>\((?<POLICENPA>.{3})\) (?<POLICENXX>.{3})-(?<POLICELNE>.*))\r\n(?<EMSAgency>.*?) +(?<EMSPhone>\((?<EMSNPA>.{3})\) (?<EMSNXX>.{3})-(?<EMSLNE>.*))\r\n(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) (?<TIME>\d{2}:\d{2}:\d{2})) (?<PSAPName>.{16}) (?<RTPosition>.+)\r\nComment: *(?<ServiceAddressComments>.*)\r\n {7}: *(?<ServiceAddressComments2>.*)\r\n(?<LSPName>.*)(?<LSPPhone>\((?<LSPNPA>.+)\) (?<LSPNXX>.*)-(?<LSPLNE>.*))(?:\r\n)+\n+",
                RegexOptions.Compiled
            ),
            new Regex(@"(?<ANI>\d{10}) +(?<ServiceClass>\S{1,4}) +(?:ESRD: {0,1}(?<ESRD>\d{10}) {0,1})?(?<Name>[^\r\n\a]*)(?:\a)*\r\n(?<Address>.*)\r\nESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Community>.{0,30}) {0,1}(?<Municipality>.*?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n(?:(?<FireAgency>.*?) +(?<FirePhone>\d{10})|(?<FireAgency>.*))\r\n(?:(?<PoliceAgency>.*?) +(?<PolicePhone>\d{10})|(?<PoliceAgency>.*))\r\n(?:(?<EMSAgency>.*?) +(?<EMSPhone>\d{10})|(?<EMSAgency>.*))\r\n(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) (?<TIME>\d{2}:\d{2}:\d{2})) (?<PSAPName>.{16}) (?<RTPosition>.+)\r\nSA COMMENT: *(?<ServiceAddressComments>.*)\r\n(?: {10}: *(?<ServiceAddressComments2>.*)\r\n)?(?:(?<LSPName>.*) (?<LSPPhone>\d{10})|(?<LSPName>.*))(?:\r\n)+\n+",
                RegexOptions.Compiled
            )
        };

        // Fields that can be updated using the logx levels of ptr
        private LOGFields[] LOGUpdateFields = {
            LOGFields.CaptureTime,
            LOGFields.Position,
            LOGFields.Login,
            LOGFields.OfferTime,
            LOGFields.AnswerTime,
            LOGFields.TransferTime,
            LOGFields.DisconnectTime,
            LOGFields.TransferDN,
            LOGFields.TransferPSAPName,
            LOGFields.TransferAnswerTime,
            LOGFields.Latitude,
            LOGFields.Longitude,
            LOGFields.Uncertainty,
            LOGFields.Confidence,
            LOGFields.ResultCode,
            LOGFields.ResultText
        };

        //Fields that can be updated using the rtx levels of ptr
        private RTPFields[] RTPUpdateFields = {
            RTPFields.RTCaptureTime,
            RTPFields.RTCallTime,
            RTPFields.RTPosition,
            RTPFields.PSAPName,
            RTPFields.FireAgency,
            RTPFields.FirePhone,
            RTPFields.PoliceAgency,
            RTPFields.PolicePhone,
            RTPFields.EMSAgency,
            RTPFields.EMSPhone,
            RTPFields.ServiceAddressComments,
            RTPFields.LSPName,
            RTPFields.LSPPhone
        };

        // Database statistics to be updated
        private int[] Statistics = new int[Enum.GetValues(typeof(StatisticsFields)).Length];

        /// <summary>
        /// SQL Server objects: a general command and adapter, plus separate insert and update
        /// commands for LOG and RTP records and an insert command for imports.
        /// </summary>
        private SqlConnection SQLcon = new SqlConnection();
        private SqlCommand SQLcmd = new SqlCommand();
        private SqlDataAdapter SQLda = new SqlDataAdapter();
        private SqlCommand SQLInsertLOG = new SqlCommand();
        private SqlCommand SQLInsertRTP = new SqlCommand();
        private SqlCommand SQLUpdateLOG = new SqlCommand();
        private SqlCommand SQLUpdateRTP = new SqlCommand();
        private SqlCommand SQLInsertImport = new SqlCommand();

        /// <summary>
        /// The OLE DB set mirrors the SQL Server set one for one, but each object is obtained
        /// through NewOleDb instead of a plain constructor.
        /// </summary>
        private OleDbConnection OLEDBcon = NewOleDb<OleDbConnection>();
        private OleDbCommand OLEDBcmd = NewOleDb<OleDbCommand>();
        private OleDbDataAdapter OLEDBda = NewOleDb<OleDbDataAdapter>();
        private OleDbCommand OLEDBInsertLOG = NewOleDb<OleDbCommand>();
        private OleDbCommand OLEDBInsertRTP = NewOleDb<OleDbCommand>();
        private OleDbCommand OLEDBUpdateLOG = NewOleDb<OleDbCommand>();
        private OleDbCommand OLEDBUpdateRTP = NewOleDb<OleDbCommand>();
        private OleDbCommand OLEDBInsertImport = NewOleDb<OleDbCommand>();

        /// <summary>
        /// The ODBC set mirrors the SQL Server set one for one.
        /// </summary>
        private OdbcConnection ODBCcon = new OdbcConnection();
        private OdbcCommand ODBCcmd = new OdbcCommand();
        private OdbcDataAdapter ODBCda = new OdbcDataAdapter();
        private OdbcCommand ODBCInsertLOG = new OdbcCommand();
        private OdbcCommand ODBCInsertRTP = new OdbcCommand();
        private OdbcCommand ODBCUpdateLOG = new OdbcCommand();
        private OdbcCommand ODBCUpdateRTP = new OdbcCommand();
        private OdbcCommand ODBCInsertImport = new OdbcCommand();

        /// <summary>
        /// Each first number equals the previous pair's sum plus one (0+8+1=9, 9+10+1=20,
        /// 20+16+1=37). Read as offset and width, the 13 slices therefore tile one line with a
        /// single separator column between them, the last ending at column 122+10=132.
        /// </summary>
        private RCERField[] RCERFields = {
            new RCERField(0, 8),
            new RCERField(9, 10),
            new RCERField(20, 16),
            new RCERField(37, 5),
            new RCERField(43, 5),
            new RCERField(49, 8),
            new RCERField(58, 8),
            new RCERField(67, 8),
            new RCERField(76, 8),
            new RCERField(85, 10),
            new RCERField(96, 16),
            new RCERField(113, 8),
            new RCERField(122, 10)
        };

        //Constructor
        public DataCapture(Logger cPDCLogger, Settings cPDCSettings, System.Windows.Forms.Form SyncObj)
        {
            // The one-argument Timer constructor leaves the timer disabled, so RestartDatabase
            // runs only after something calls restartTimer.Change with a due time.
            PDCLogger = cPDCLogger;
            PDCSettings = cPDCSettings;
            m_SyncObj = SyncObj;
            restartTimer = new System.Threading.Timer(new TimerCallback(RestartDatabase));
        }

        /// <summary>
        /// Both stop flags are cleared before any thread starts, so a thread created after an
        /// earlier StopProcessing does not see a stale true flag and exit at once. A thread is
        /// created only when none exists or the previous one has died, so repeated calls never run
        /// two copies. Start failures are logged and not rethrown, so one thread can fail while the
        /// other still starts.
        /// </summary>
        public void StartProcessing()
        {
            // Start the two processing threads
            m_bStopRecordProcessing = false;
            m_bStopRecordStorage = false;
            if ((threadStoreRecord == null) || (threadStoreRecord.IsAlive == false))
            {
                try
                {
                    threadStoreRecord = new System.Threading.Thread(new System.Threading.ThreadStart(StoreRecord));
                    threadStoreRecord.Name = "threadStoreRecord";
                    // As a background thread it will not keep the process alive at exit.
                    threadStoreRecord.IsBackground = true;
                    threadStoreRecord.Start();
                }
                catch (System.Exception ex)
                {
                    PDCLogger.Log("Error starting storage processing thread: ", ex.Message, false, true);
                }
            }
            if ((threadProcessRecord == null) || (threadProcessRecord.IsAlive == false))
            {
                try
                {
                    threadProcessRecord = new System.Threading.Thread(new System.Threading.ThreadStart(ProcessRecord));
                    threadProcessRecord.Name = "threadProcessRecord";
                    threadProcessRecord.IsBackground = true;
                    threadProcessRecord.Start();
                }
                catch (System.Exception ex)
                {
                    PDCLogger.Log("Error starting record processing thread: ", ex.Message, false, true);
                }
            }
        }

        /// <summary>
        /// Stopping is cooperative first and forced second. Both flags are set, each queue is
        /// pulsed, and each thread gets 5 seconds to exit before Abort plus another 5-second join.
        /// The processing thread is handled before the storage thread, so the wait can reach about
        /// 20 seconds, with the form showing a wait cursor meanwhile.
        /// </summary>
        public void StopProcessing()
        {
            System.Windows.Forms.Cursor savedCursor = default(System.Windows.Forms.Cursor);
            if ((m_SyncObj != null))
            {
                savedCursor = m_SyncObj.Cursor;
                m_SyncObj.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
            //Stop the two processing threads
            m_bStopRecordStorage = true;
            m_bStopRecordProcessing = true;

            // Monitor.Pulse must be called while holding the lock on the same object, or it throws
            // SynchronizationLockException. The pulse wakes one thread waiting on that queue so it
            // can read the stop flag.
            lock (RecordQueueSync)
            {
                Monitor.Pulse(RecordQueueSync);
            }
            lock (StorageQueueSync)
            {
                Monitor.Pulse(StorageQueueSync);
            }
            if ((threadProcessRecord != null) && (threadProcessRecord.IsAlive == true))
            {
                threadProcessRecord.Join(5000);
            }
            // The IsAlive test is repeated after the join so Abort is used only on a thread that
            // ignored the flag for the full 5 seconds.
            if ((threadProcessRecord != null) && (threadProcessRecord.IsAlive == true))
            {
                threadProcessRecord.Abort();
                threadProcessRecord.Join(5000);
            }
            if ((threadStoreRecord != null) && (threadStoreRecord.IsAlive == true))
            {
                threadStoreRecord.Join(5000);
            }
            if ((threadStoreRecord != null) && (threadStoreRecord.IsAlive == true))
            {
                threadStoreRecord.Abort();
                threadStoreRecord.Join(5000);
            }
            // savedCursor stays null when no form was supplied, so the cursor is restored only
            // when it was changed above.
            if (savedCursor != null)
                m_SyncObj.Cursor = savedCursor;
        }

        /// <summary>
        /// Returns at once when there is neither a serial port name nor TCP/IP mode, leaving the
        /// stop flag untouched. In serial mode the port is opened only when its handle is 0 or
        /// invalid, and the I/O thread is started only if the handle is now valid and no live
        /// thread exists. Socket mode needs no handle and checks only for a live thread.
        /// </summary>
        public void StartLOGPrinter()
        {
            if ((PDCSettings.LOGPortName == "") && (PDCSettings.LOGUseTCPIP == false))
                return;

            //Clear stop event flag in case it was set to kill the thread
            m_bStopLOGPrinter = false;

            // Start the transparent printer processing thread
            // Convert.ToInt32 turns the boolean setting into 0 or 1, which picks serial mode or
            // socket mode.
            switch (Convert.ToInt32(PDCSettings.LOGUseTCPIP))
            {
                //SerialPort Mode
                case 0:
                    // A handle of 0 is treated the same as INVALID_HANDLE_VALUE, because either
                    // means no port is open.
                    if ((hLOGCommPort.ToInt32() == 0) || (hLOGCommPort.ToInt32() == INVALID_HANDLE_VALUE))
                    {
                        SetupSerialPort(ref hLOGCommPort, PDCSettings.LOGPortName, PDCSettings.LOGPortSpeed, PDCSettings.LOGParity, PDCSettings.LOGDataBits, PDCSettings.LOGStopBits, PDCSettings.LOGFlowControl);
                    }
                    // Re-checking after SetupSerialPort means a port that failed to open gives a
                    // silent return rather than a thread reading an invalid handle.
                    if ((hLOGCommPort.ToInt32() == 0) || (hLOGCommPort.ToInt32() == INVALID_HANDLE_VALUE) || ((threadLOGCommIO != null) && (threadLOGCommIO.IsAlive == true)))
                        return;
                    try
                    {
                        threadLOGCommIO = new Thread(new ThreadStart(LOGCommIO));
                        threadLOGCommIO.Name = "threadLOGCommIO";
                        // Highest priority lets the reader thread be scheduled ahead of the
                        // processing threads while printer data arrives.
                        threadLOGCommIO.Priority = ThreadPriority.Highest;
                        threadLOGCommIO.IsBackground = true;
                        threadLOGCommIO.Start();
                    }
                    catch (Exception Ex)
                    {
                        PDCLogger.Log("Error starting LOG printer I/O thread: ", Ex.Message, false, true);
                    }
                    return;
                //Socket Mode
                case 1:
                    if ((threadLOGSockIO != null) && (threadLOGSockIO.IsAlive == true))
                        return;
                    try
                    {
                        threadLOGSockIO = new Thread(new ThreadStart(LOGSockIO));
                        threadLOGSockIO.Name = "threadLOGSockIO";
                        threadLOGSockIO.Priority = ThreadPriority.Highest;
                        threadLOGSockIO.IsBackground = true;
                        threadLOGSockIO.Start();
                    }
                    catch (Exception Ex)
                    {
                        PDCLogger.Log("Error starting LOG printer socket I/O thread: ", Ex.Message, false, true);
                    }
                    return;
            }
        }

        /// <summary>
        /// Follows the same steps as StartLOGPrinter, using the RT settings, the hRTCommPort handle
        /// and the RTP thread fields.
        /// </summary>
        public void StartRTPrinter()
        {
            if ((PDCSettings.RTPortName == "") && (PDCSettings.RTUseTCPIP == false))
                return;

            //Clear stop event flag in case it was set to kill the thread
            m_bStopRTPrinter = false;

            // Start the realtime printer processing thread
            switch (Convert.ToInt32(PDCSettings.RTUseTCPIP))
            {
                //SerialPort Mode
                case 0:
                    if ((hRTCommPort.ToInt32() == 0) || (hRTCommPort.ToInt32() == INVALID_HANDLE_VALUE))
                    {
                        SetupSerialPort(ref hRTCommPort, PDCSettings.RTPortName, PDCSettings.RTPortSpeed, PDCSettings.RTParity, PDCSettings.RTDataBits, PDCSettings.RTStopBits, PDCSettings.RTFlowControl);
                    }
                    if ((hRTCommPort.ToInt32() == 0) || (hRTCommPort.ToInt32() == INVALID_HANDLE_VALUE) || ((threadRTPCommIO != null) && (threadRTPCommIO.IsAlive == true)))
                        return;
                    try
                    {
                        threadRTPCommIO = new Thread(new ThreadStart(RTPCommIO));
                        threadRTPCommIO.Name = "threadRTPCommIO";
                        threadRTPCommIO.Priority = ThreadPriority.Highest;
                        threadRTPCommIO.IsBackground = true;
                        threadRTPCommIO.Start();
                    }
                    catch (Exception Ex)
                    {
                        PDCLogger.Log("Error starting Realtime printer I/O thread: ", Ex.Message, false, true);
                    }
                    return;
                //Socket Mode
                case 1:
                    if ((threadRTPSockIO != null) && (threadRTPSockIO.IsAlive == true))
                        return;
                    try
                    {
                        threadRTPSockIO = new Thread(new ThreadStart(RTPSockIO));
                        threadRTPSockIO.Name = "threadRTPSockIO";
                        threadRTPSockIO.Priority = ThreadPriority.Highest;
                        threadRTPSockIO.IsBackground = true;
                        threadRTPSockIO.Start();
                    }
                    catch (Exception Ex)
                    {
                        PDCLogger.Log("Error starting Realtime printer socket I/O thread: ", Ex.Message, false, true);
                    }
                    return;
            }
        }

        /// <summary>
        /// Each provider is set up on its own. When its settings are present the connection string
        /// is built; otherwise the connection is closed, with any exception from Close swallowed,
        /// and its string is set to empty. Closing comes first because a connection string cannot
        /// be changed while the connection is open.
        /// </summary>
        public void SetupdbConnectionStrings()
        {

            // A file name such as "x.ACCDB" selects the ACE 12.0 provider because the suffix test
            // ignores case, while "x.mdb" or any other name falls back to Jet 4.0.
            if ((OLEDBcon != null) && (PDCSettings.MSAccessDatabase != ""))
            {
                // Files ending in ".accdb", in any case, use the ACE provider, and every other
                // name uses Jet 4.0.
                if ((PDCSettings.MSAccessDatabase.EndsWith(".accdb", StringComparison.OrdinalIgnoreCase)))
                {
                    OLEDBcon.ConnectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}", PDCSettings.MSAccessDatabase);
                }
                else
                {
                    OLEDBcon.ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", PDCSettings.MSAccessDatabase);
                }
            }
            else
            {
                try
                {
                    OLEDBcon.Close();
                }
                catch
                {
                }
                if (OLEDBcon != null) OLEDBcon.ConnectionString = "";
            }

            // Both server and database are required. Example: server S, database D and empty
            // credentials give "Data Source=S;Initial Catalog=D;Integrated Security=SSPI". A
            // non-empty username or password instead appends "User ID=...;Password=...", even when
            // the other one is empty.
            if ((PDCSettings.SQLServer != "") && (PDCSettings.SQLDatabase != ""))
            {
                string connectionString = string.Format("Data Source={0};Initial Catalog={1};", PDCSettings.SQLServer, PDCSettings.SQLDatabase);
                connectionString += ((PDCSettings.SQLUsername != "") || (PDCSettings.SQLPassword != "")) ?
                    string.Format("User ID={0};Password={1}", PDCSettings.SQLUsername, PDCSettings.SQLPassword) :
                    "Integrated Security=SSPI";
                SQLcon.ConnectionString = connectionString;
            }
            else
            {
                try
                {
                    SQLcon.Close();
                }
                catch
                {
                }
                SQLcon.ConnectionString = "";
            }

            // Only the DSN is required. Example: DSN X with user u and no password gives
            // "DSN=X;Uid=u;Pwd=", and with both credentials empty it stays "DSN=X".
            if (PDCSettings.ODBCDSN != "")
            {
                string connectionString = string.Format("DSN={0}", PDCSettings.ODBCDSN);
                if ((PDCSettings.ODBCUsername != "") || (PDCSettings.ODBCPassword != ""))
                {
                    connectionString += string.Format(";Uid={0};Pwd={1}", PDCSettings.ODBCUsername, PDCSettings.ODBCPassword);
                }
                ODBCcon.ConnectionString = connectionString;
            }
            else
            {
                try
                {
                    ODBCcon.Close();
                }
                catch
                {
                }
                ODBCcon.ConnectionString = "";
            }
        }
    }
}
