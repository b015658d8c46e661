/*
 * Runs the capture engine's life cycle and the LOG printer input. StartAll fills the connection
 * strings, opens the databases, then starts processing and both printers. StopAll raises the stop
 * flags, signals hWakeUpEvt so blocked waits return, and joins or aborts the I/O threads. It then
 * closes the serial handles, stops processing and closes the databases. Pause and Resume release
 * and reopen the databases around the storage thread, and the restart timer retries failed
 * databases through RestartDatabase. The LOG printer threads read from a serial port or a TCP
 * socket into a buffer handed to ProcessData, and restart themselves unless a stop flag is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GALVILIX
{
    public partial class DataCapture
    {
        /// <summary>
        /// Set by Pause and cleared by StartAll and Resume; RestartDatabase reads it so that no
        /// retry reopens a database during a pause.
        /// </summary>
        private bool m_bPaused;

        /// <summary>
        /// These expose the live connections, which are closed while paused or stopped, so their
        /// State may be Closed.
        /// </summary>
        public SqlConnection ConnectionSQL { get { return SQLcon; } }
        public OdbcConnection ConnectionOdbc { get { return ODBCcon; } }
        /// <summary>
        /// May be null; OpenClosedDatabases and CloseDatabases both check for that before touching
        /// it.
        /// </summary>
        public OleDbConnection ConnectionOledb { get { return OLEDBcon; } }

        /// <summary>
        /// Mono has no OLE DB: its OLE DB classes throw on every use, their finalizers too. There
        /// no OLE DB object is made (null) and no Access database is used.
        /// </summary>
        public static T NewOleDb<T>() where T : class, new()
        {
            // Mono.Runtime is a type only the Mono runtime defines, so a null lookup means another
            // runtime and a real instance is made. The new() constraint lets T be any OLE DB class
            // with a parameterless constructor.
            return (Type.GetType("Mono.Runtime") == null) ? new T() : null;
        }

        /// <summary>
        /// True while data storage is paused; the databases are released meanwhile.
        /// </summary>
        public bool Paused { get { return m_bPaused; } }

        #region start and stop
        /// <summary>
        /// Opens the configured databases, then starts the processing threads and both printers.
        /// </summary>
        public void StartAll(bool ShowMessageBox)
        {
            // A start also ends a pause, as the menus show after Start.
            m_bShutDown = false;
            m_bPaused = false;
            // Clears the wake-up signal StopAll left set; a signaled event would make the I/O
            // threads' WaitAny calls return index 1 without waiting for data.
            hWakeUpEvt.Reset();

            // The strings are filled first because OpenClosedDatabases skips any connection whose
            // string is empty.
            SetupdbConnectionStrings();
            OpenDatabases(ShowMessageBox);

            StartProcessing();
            StartLOGPrinter();
            StartRTPrinter();
        }

        /// <summary>
        /// Ends the printer threads, which closes their ports, then the processing threads, and
        /// releases the databases.
        /// </summary>
        public void StopAll()
        {
            // The flags are set before the Set below, so each thread that wakes from WaitAny finds
            // a stop flag and returns instead of waiting again.
            m_bShutDown = true;
            m_bStopLOGPrinter = true;
            m_bStopRTPrinter = true;
            // Change(Infinite, Infinite) disables the timer so RestartDatabase does not reopen
            // databases during shutdown.
            restartTimer.Change(Timeout.Infinite, Timeout.Infinite);
            hWakeUpEvt.Set();

            // Each live thread gets five seconds to leave its loop and is aborted only if it has
            // not; null entries are skipped.
            foreach (Thread t in new Thread[] { threadLOGSockIO, threadRTPSockIO, threadLOGCommIO, threadRTPCommIO })
            {
                if ((t != null) && t.IsAlive && !t.Join(5000))
                    t.Abort();
            }
            // A handle is closed only when it is neither zero nor INVALID_HANDLE_VALUE. It is
            // reset only when CloseHandle succeeds, so a second StopAll does not close it again.
            if ((hLOGCommPort.ToInt32() != 0) && (hLOGCommPort.ToInt32() != INVALID_HANDLE_VALUE) && CloseHandle(hLOGCommPort))
                hLOGCommPort = new IntPtr(INVALID_HANDLE_VALUE);
            if ((hRTCommPort.ToInt32() != 0) && (hRTCommPort.ToInt32() != INVALID_HANDLE_VALUE) && CloseHandle(hRTCommPort))
                hRTCommPort = new IntPtr(INVALID_HANDLE_VALUE);

            // Processing stops only after the I/O threads have ended, and the databases close
            // last.
            StopProcessing();
            CloseDatabases();
        }

        /// <summary>
        /// Pauses data storage: capture and parsing go on, records wait in the storage queue and
        /// the databases are released.
        /// </summary>
        public void Pause()
        {
            // Set first so a RestartDatabase callback that starts after this point returns without
            // reopening anything.
            m_bPaused = true;
            restartTimer.Change(Timeout.Infinite, Timeout.Infinite);
            // The flag plus the Pulse wakes the storage thread from its wait on StorageQueueSync
            // so it sees the flag and ends; capture and parsing threads keep running.
            m_bStopRecordStorage = true;
            // Monitor.Pulse must be called while holding the lock on StorageQueueSync, or it
            // throws SynchronizationLockException.
            lock (StorageQueueSync) Monitor.Pulse(StorageQueueSync);
            if ((threadStoreRecord != null) && threadStoreRecord.IsAlive && !threadStoreRecord.Join(5000))
                threadStoreRecord.Abort();
            // The databases close only after the storage thread has ended or been aborted.
            CloseDatabases();
        }

        /// <summary>
        /// Reopens the databases and stores the records that waited.
        /// </summary>
        public void Resume()
        {
            m_bPaused = false;
            // The result of each open is not checked here; processing restarts only when StopAll
            // has not run, so a Resume after StopAll starts no threads.
            OpenDatabases(false);
            if (!m_bShutDown)
                StartProcessing();
        }

        /// <summary>
        /// StartAll and Resume both use these three steps; RestartDatabase repeats only the open
        /// and BuildCommands steps.
        /// </summary>
        private void OpenDatabases(bool ShowMessageBox)
        {
            OpenClosedDatabases(ShowMessageBox);
            UpgradeDatabases();
            BuildCommands();
        }

        /// <summary>
        /// Opens each configured database that is not open; false when one of them fails.
        /// </summary>
        private bool OpenClosedDatabases(bool ShowMessageBox)
        {
            // The non-short-circuit | gives every configured database an open attempt even after
            // an earlier one fails; an empty string or an already open connection counts as
            // success. Example: if SQL Server fails and ODBC is closed, ODBC is still opened and
            // the method returns false.
            return !((SQLcon.ConnectionString != "" && SQLcon.State != ConnectionState.Open && !OpenSQLServerDatabase(ShowMessageBox)) |
                (OLEDBcon != null && OLEDBcon.ConnectionString != "" && OLEDBcon.State != ConnectionState.Open && !OpenOleDbDatabase(ShowMessageBox)) |
                (ODBCcon.ConnectionString != "" && ODBCcon.State != ConnectionState.Open && !OpenODBCDatabase(ShowMessageBox)));
        }

        private void CloseDatabases()
        {
            // Errors closing SQL Server and ODBC are swallowed, so one failed close does not stop
            // the next.
            try { SQLcon.Close(); } catch { }
            if (OLEDBcon != null) OLEDBcon.Close();
            try { ODBCcon.Close(); } catch { }
        }

        /// <summary>
        /// The restart timer's callback: reopens the databases that failed, rebuilds the commands
        /// and restarts the storage thread. While a database still fails the timer fires again.
        /// </summary>
        private void RestartDatabase(object State)
        {
            // A pause or shutdown cancels the retries; StartAll and Resume open the databases
            // themselves through OpenDatabases.
            if (m_bShutDown || m_bPaused)
            {
                restartTimer.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }
            // On failure the timer is left as it was and only a message is logged.
            if (!OpenClosedDatabases(false))
            {
                PDCLogger.Log("Retrying database connection ...");
                return;
            }
            // The timer is stopped before the threads start, so a later tick cannot run this
            // restart a second time.
            restartTimer.Change(Timeout.Infinite, Timeout.Infinite);
            BuildCommands();
            StartProcessing();
        }
        #endregion

        #region events and statistics
        /// <summary>
        /// Raises DataCapturedEvent, on the form's thread when a form was given. The threads call
        /// this while holding a queue lock that StopProcessing takes on the form's thread, so the
        /// event is posted (BeginInvoke) rather than waited for.
        /// </summary>
        protected void OnDataCaptured(DataMessage Message)
        {
            if (DataCapturedEvent != null)
            {
                // Through m_SyncObj's BeginInvoke the handler runs later on the form's thread;
                // without m_SyncObj it runs at once on the calling I/O thread.
                if (m_SyncObj != null)
                    m_SyncObj.BeginInvoke(DataCapturedEvent, Message);
                else
                    DataCapturedEvent(Message);
            }
        }

        private void Increment_Statistics(int Index)
        {
            Increment_Statistics(Index, 1);
        }

        /// <summary>
        /// Interlocked.Add makes each update atomic, since several threads add to Statistics at the
        /// same time.
        /// </summary>
        private void Increment_Statistics(int Index, int Count)
        {
            Interlocked.Add(ref Statistics[Index], Count);
        }
        #endregion

        /// <summary>
        /// Sends the text through the SMTP server named in the settings, when one is set.
        /// </summary>
        private void EMail(string Message)
        {
            // Both a server and a recipient are needed; with either one empty, nothing is sent.
            if (PDCSettings.SMTPServer == "" || PDCSettings.EMailTo == "")
                return;
            try
            {
                using (SmtpClient client = new SmtpClient(PDCSettings.SMTPServer, PDCSettings.SMTPPort))
                {
                    // The sender falls back to the recipient when EMailFrom is empty, and the
                    // subject carries the machine name.
                    client.Send(PDCSettings.EMailFrom != "" ? PDCSettings.EMailFrom : PDCSettings.EMailTo, PDCSettings.EMailTo,
                        "TALVAVAN database error on " + Environment.MachineName, Message);
                }
            }
            catch (Exception ex)
            {
                // Send failures are logged, not thrown, so a mail problem does not break the
                // caller.
                PDCLogger.Log("Error sending e-mail to " + PDCSettings.EMailTo, ex.Message);
            }
        }

        #region LOG printer I/O
        /// <summary>
        /// Handles I/O on the LOG printer's serial port; the twin of RTPCommIO.
        /// </summary>
        protected void LOGCommIO()
        {
            int iRetVal;
            // One OVERLAPPED, whose event is hLOGCommPortEvt, serves both WaitCommEvent and
            // ReadFile; each operation completes before the next one is started.
            OVERLAPPED povlpLOGCommWait = new OVERLAPPED();
            EventMasks CommEvent;
            COMSTAT stat;
            CommErrorMasks ce;
            StringBuilder messageBuilder = new StringBuilder(256);
            // Index 0 is the port's event and index 1 the wake-up event that StopAll sets.
            WaitHandle[] wh = new WaitHandle[2] { hLOGCommPortEvt, hWakeUpEvt };
            int dwBytesTransferred;
            // Holds one ReadFile's bytes; its Length is cut to the count read before it is
            // appended.
            StringBuilder TempStrBuf = new StringBuilder(16 * 1024);  // Local buffer
            StringBuilder LOGStrBuf = new StringBuilder(32767);  // Printer buffer

            // The native OVERLAPPED needs the raw handle of the event the port signals when an
            // operation completes.
            povlpLOGCommWait.hEvent = hLOGCommPortEvt.SafeWaitHandle.DangerousGetHandle();

            try  // Finally checks for restart needed
            {
                do
                {
                    // Wait for incoming printer data
                    if (WaitCommEvent(hLOGCommPort, out CommEvent, ref povlpLOGCommWait) == 0)
                    {
                        Win32Exception eException = new Win32Exception();
                        // ERROR_IO_PENDING means the wait was queued and will complete through the
                        // event. Any other error ends this thread, and the finally block starts a
                        // new one.
                        if (eException.NativeErrorCode != ERROR_IO_PENDING)
                            throw new ApplicationException("Error waiting for LOG printer serial port event", eException);
                    }

                    if (m_bShutDown || m_bStopLOGPrinter) return;

                    // Block until data ready
                    do
                    {
                        // Loops until the port event at index 0 fires; a wake-up with no stop flag
                        // set just waits again.
                        iRetVal = WaitHandle.WaitAny(wh);
                        if (m_bShutDown || m_bStopLOGPrinter) return;
                    }
                    while (iRetVal != 0);

                    // The final 0 (no wait) is enough because the event has already been signaled.
                    if (GetOverlappedResult(hLOGCommPort, ref povlpLOGCommWait, out dwBytesTransferred, 0) == 0)
                        throw new ApplicationException("Error retrieving LOG printer serial port overlapped I/O result", new Win32Exception());

                    // Handle comm errors, if any
                    if (ClearCommError(hLOGCommPort, out ce, out stat) == 0)
                        throw new ApplicationException("Error clearing LOG printer serial port event", new Win32Exception());
                    // ce now holds the error bits ClearCommError returned, and stat.cbInQue the
                    // count of bytes waiting in the receive queue.
                    if ((int)ce != 0)
                    {
                        messageBuilder.Length = 0;
                        if ((ce & CommErrorMasks.CE_RXOVER) != 0) messageBuilder.Append("Receive Queue overflow, ");
                        if ((ce & CommErrorMasks.CE_OVERRUN) != 0) messageBuilder.Append("Receive Overrun Error, ");
                        if ((ce & CommErrorMasks.CE_RXPARITY) != 0) messageBuilder.Append("Receive Parity Error, ");
                        if ((ce & CommErrorMasks.CE_FRAME) != 0) messageBuilder.Append("Receive Framing error, ");
                        if ((ce & CommErrorMasks.CE_BREAK) != 0) messageBuilder.Append("Break Detected, ");
                        if (messageBuilder.Length > 0)
                        {
                            // Drops the trailing ", ". Example: CE_FRAME and CE_BREAK give
                            // "Receive Framing error, Break Detected".
                            messageBuilder.Length -= 2;
                            PDCLogger.Log("LOG printer serial port comm error: " + messageBuilder.ToString(), true);
                        }

                        // Counted once per report, even when only bits outside the five named ones
                        // were set and nothing was logged.
                        Increment_Statistics((int)StatisticsFields.LOGCommError);
                    }
                    // Drains the queue: each pass reads what cbInQue reported, and the
                    // ClearCommError after the read refreshes stat so that bytes arriving
                    // meanwhile are read in the next pass.
                    while (stat.cbInQue > 0)
                    {
                        // Read available data into buffer
                        if (ReadFile(hLOGCommPort, TempStrBuf, stat.cbInQue, out dwBytesTransferred, ref povlpLOGCommWait) == 0)
                        {
                            // A pending read completes through the same event. WaitForSingleObject
                            // does not watch the wake-up event, so a stop request is seen only
                            // after the read finishes.
                            Win32Exception eException = new Win32Exception();
                            if (eException.NativeErrorCode != ERROR_IO_PENDING)
                                throw new ApplicationException("Error reading LOG printer serial port", eException);

                            // Block until ReadFile completes
                            if (WaitForSingleObject(povlpLOGCommWait.hEvent, INFINITE) != WAIT_OBJECT_0)
                                throw new ApplicationException("Error waiting for LOG printer serial port I/O to complete", new Win32Exception());
                            if (GetOverlappedResult(hLOGCommPort, ref povlpLOGCommWait, out dwBytesTransferred, 0) == 0)
                                throw new ApplicationException("Error retrieving LOG printer serial port overlapped I/O result", new Win32Exception());
                        }
                        // Trims the builder to the count actually read, so only this read's bytes
                        // are appended.
                        TempStrBuf.Length = dwBytesTransferred;

                        // Counts reads, not bytes.
                        Increment_Statistics((int)StatisticsFields.LOGDataReceived);

                        if (ClearCommError(hLOGCommPort, out ce, out stat) == 0)
                            throw new ApplicationException("Error clearing LOG printer serial port error", new Win32Exception());
                        LOGStrBuf.Append(TempStrBuf);

                        // The raw chunk is shown as it arrives, before any record is complete.
                        if (PDCSettings.DisplayAsReceived)
                            OnDataCaptured(new DataMessage(DataMessage.MessageTypes.LOGPrinterRaw, TempStrBuf.ToString()));

                        // LOGStrBuf is passed by reference, so ProcessData may consume or replace
                        // the buffer that grows across reads.
                        ProcessData(ref LOGStrBuf, DataMessage.MessageTypes.LOGPrinterRaw);
                    }
                } while (!m_bShutDown && !m_bStopLOGPrinter);
            }
            catch (ApplicationException eApplicationException)
            {
                // Each ApplicationException thrown above wraps a Win32Exception, whose Message
                // carries the system error text.
                PDCLogger.Log(eApplicationException.Message, eApplicationException.InnerException.Message, false, true);
                return;
            }
            catch (ThreadAbortException)
            {
                // An abort comes from StopAll, which has already set m_bShutDown, so the finally
                // block does not restart the thread.
                return;
            }
            catch (Exception eException)
            {
                PDCLogger.Log("Unexpected exception in LOGCommIO thread", eException.Message, false, true);
                return;
            }
            finally
            {
                // The finally block runs on every exit, including the early returns. Unless a stop
                // was requested, a fresh thread replaces this one and the field is pointed at it,
                // so StopAll joins the new thread.
                if (!m_bShutDown && !m_bStopLOGPrinter)
                {
                    PDCLogger.Log("Restarting LOGCommIO thread", true);

                    try
                    {
                        threadLOGCommIO = new Thread(LOGCommIO);
                        threadLOGCommIO.Name = "threadLOGCommIO";
                        threadLOGCommIO.Priority = ThreadPriority.Highest;
                        threadLOGCommIO.IsBackground = true;
                        threadLOGCommIO.Start();
                    }
                    catch (Exception eException)
                    {
                        PDCLogger.Log("Error starting LOG printer I/O thread: ", eException.Message, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Waits for a connection on LOGTCPIPPort and reads the LOG printer's data from it; the
        /// twin of RTPSockIO.
        /// </summary>
        protected void LOGSockIO()
        {
            // Listens on every local IPv4 address at the configured port.
            IPEndPoint LocalEndPoint = new IPEndPoint(IPAddress.Any, PDCSettings.LOGTCPIPPort);
            Socket serverSocket = new Socket(LocalEndPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            IAsyncResult iaResult;
            Socket clientSocket = null;
            IAsyncResult asyncSocketOperation;
            byte[] socketBuffer = new byte[8 * 1024 + 1];
            int bytesReceived;
            SocketError receiveError;
            int iRetVal = 0;
            StringBuilder LOGStrBuf = new StringBuilder(16 * 1024);  // Printer buffer

            try  // Finally checks for restart needed
            {
                try
                {
                    serverSocket.Bind(LocalEndPoint);
                    // One client is served at a time: the connection is read until it closes
                    // before the next accept.
                    serverSocket.Listen(0);
                }
                catch (SocketException eSocketException)
                {
                    PDCLogger.Log(string.Format("Socket error listening on port {0} in LOGSockIO thread", PDCSettings.LOGTCPIPPort), eSocketException.Message, false, true);
                    // Setting the stop flag keeps the finally block from starting a thread that
                    // would fail to bind again.
                    m_bStopLOGPrinter = true;
                    return;
                }

                do
                {
                    // Wait 'til connection or kill app
                    iaResult = serverSocket.BeginAccept(null, null);
                    WaitHandle[] wh = new WaitHandle[2] { iaResult.AsyncWaitHandle, hWakeUpEvt };
                    do
                    {
                        iRetVal = WaitHandle.WaitAny(wh);
                        if (m_bShutDown || m_bStopLOGPrinter) return;
                    }
                    while (iRetVal != 0);

                    // EndAccept runs only after the accept's handle fired, so it does not block.
                    clientSocket = serverSocket.EndAccept(iaResult);
                    PDCLogger.Log("LOGSockIO incoming connection from " + clientSocket.RemoteEndPoint.ToString());

                    do  // Read while remote connection open
                    {
                        asyncSocketOperation = clientSocket.BeginReceive(socketBuffer, 0, socketBuffer.GetLength(0), SocketFlags.None, null, 0);
                        wh = new WaitHandle[2] { asyncSocketOperation.AsyncWaitHandle, hWakeUpEvt };
                        do
                        {
                            iRetVal = WaitHandle.WaitAny(wh);
                            if (m_bShutDown || m_bStopLOGPrinter) return;
                        }
                        while (iRetVal != 0);

                        bytesReceived = clientSocket.EndReceive(asyncSocketOperation, out receiveError);
                        // A receive of 0 bytes means the remote side closed; the client socket is
                        // closed and the outer loop accepts the next connection.
                        if (bytesReceived == 0) break;

                        Increment_Statistics((int)StatisticsFields.LOGDataReceived);

                        // Encoding.ASCII turns each byte above 127 into '?'.
                        LOGStrBuf.Append(Encoding.ASCII.GetString(socketBuffer, 0, bytesReceived));

                        if (PDCSettings.DisplayAsReceived)
                            OnDataCaptured(new DataMessage(DataMessage.MessageTypes.LOGPrinterRaw, Encoding.ASCII.GetString(socketBuffer, 0, bytesReceived)));

                        ProcessData(ref LOGStrBuf, DataMessage.MessageTypes.LOGPrinterRaw);
                    } while (true);

                    PDCLogger.Log("Remote connection was closed in LOGSockIO thread");

                    clientSocket.Close();
                } while (true);
            }
            catch (SocketException eSocketException)
            {
                PDCLogger.Log("Socket exception in LOGSockIO thread", eSocketException.Message, false, true);
                // As with a bind failure, the stop flag keeps the finally block from restarting
                // the thread.
                m_bStopLOGPrinter = true;
                return;
            }
            catch (Exception eException)
            {
                PDCLogger.Log("Unexpected exception in LOGSockIO thread", eException.Message, false, true);
                return;
            }
            finally
            {
                // Both sockets are closed on every exit, so a restarted thread can bind the port
                // again.
                if (clientSocket != null) clientSocket.Close();
                if (serverSocket != null) serverSocket.Close();

                if (!m_bShutDown && !m_bStopLOGPrinter)
                {
                    PDCLogger.Log("Restarting LOGSockIO thread", true);

                    try
                    {
                        threadLOGSockIO = new Thread(LOGSockIO);
                        threadLOGSockIO.Name = "threadLOGSockIO";
                        threadLOGSockIO.Priority = ThreadPriority.Highest;
                        threadLOGSockIO.IsBackground = true;
                        threadLOGSockIO.Start();
                    }
                    catch (Exception eException)
                    {
                        PDCLogger.Log("Error starting LOG printer socket I/O thread: ", eException.Message, false, true);
                    }
                }
            }
        }
        #endregion
    }
}
