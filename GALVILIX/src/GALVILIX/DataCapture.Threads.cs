/*
 * Runs the worker threads of the capture pipeline. Realtime printer text arrives through
 * RTPCommIO, which reads an overlapped serial port prepared by SetupSerialPort, or through
 * RTPSockIO, which serves one TCP client at a time. Both append to a local buffer and call
 * ProcessData, which cuts whole records out with the WholePrintMatch patterns and pushes them onto
 * RecordQueueSync. ProcessRecord parses each record into a field array, publishes it and pushes a
 * StorageQueueEntry onto StorageQueueSync, and StoreRecord writes that entry to up to three
 * database connections. Each queue is guarded by locking the queue object itself, with
 * Monitor.Pulse in the producer and Monitor.Wait in the consumer, and each thread that ends while
 * m_bShutDown and its own stop flag are both clear starts a replacement of itself from its finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using System.Linq;
using System.Collections;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace GALVILIX
{
    public partial class DataCapture
    {

        #region data storage management
        // Looks for new records in the SQLStorage queue and adds them to the database
        //
        private void StoreRecord()
        {
            // Consumer of StorageQueueSync. Each entry is offered to the SQL Server, OLE DB and
            // ODBC connections in that order. A connection is skipped when its connection string
            // is empty or when the entry's Stored flag for it is already set. The loop is left
            // only by return or exception, so the finally block always decides whether a
            // replacement thread is started.
            try
            {
                do
                {
                    // Wait for records to arrive
                    //
                    StorageQueueEntry StorageQueueEntryPtr;
                    // Becomes true when at least one target was tried and did not store the entry;
                    // that triggers the requeue-and-stop path further down.
                    bool bKeepTrying = false;

                    while (true) // gets out with return
                    {
                        // Keep getting records until queue is empty, then wait for more
                        lock (StorageQueueSync)
                        {
                            // The dequeue and the depth update happen under the same lock that
                            // ProcessRecord takes to enqueue, so the count written matches the
                            // queue at that moment.
                            if (StorageQueueSync.Count > 0)
                            {
                                StorageQueueEntryPtr = (StorageQueueEntry)StorageQueueSync.Dequeue();
                                // This slot mirrors the storage queue depth. It is published to
                                // listeners when the queue drains.
                                Statistics[(int)StatisticsFields.StorageQueue] = StorageQueueSync.Count;
                            }
                            else
                            {
                                Statistics[(int)StatisticsFields.StorageQueue] = 0;
                                StorageQueueEntryPtr = null;
                                // Statistics are pushed to listeners each time this consumer
                                // drains the queue, with the depth slot set to zero just above.
                                OnDataCaptured(new DataMessage(Statistics));

                                // Block 'til queue gets new data
                                Monitor.Wait(StorageQueueSync);
                                // Monitor.Wait releases the lock while blocked and takes it back
                                // before returning. After a pulse the flags are checked first, so
                                // a stop request ends the thread without touching the queue, and
                                // the finally block then starts no new thread because a flag is
                                // set.
                                if (m_bShutDown || m_bStopRecordStorage) return;
                            }
                        }

                        // A null entry means the thread woke from Wait; the loop goes round and
                        // looks at the queue again.
                        if (StorageQueueEntryPtr != null)
                        {
                            // Reset for each entry so one entry's failure does not carry over to
                            // the next.
                            bKeepTrying = false;

                            // Write to SQL database
                            if (SQLcon.ConnectionString != "" && !StorageQueueEntryPtr.SQLStored)
                            {
                                // Retry starts true and stays true if the connection is already
                                // open; it turns false only when the reopen attempt fails. A false
                                // Retry marks the target as unreachable, so it does not count
                                // toward requeueing.
                                StorageQueueEntryPtr.SQLRetry = true;
                                if (SQLcon.State != System.Data.ConnectionState.Open) {
                                    // Make sure DB is open
                                    PDCLogger.Log("[StoreRecord] SQL database connection not open, attempting to open ...", null, false, true);
                                StorageQueueEntryPtr.SQLRetry = OpenSQLServerDatabase(true);
                                }

                                // The store call takes the entry by ref, and its Stored and Retry
                                // flags as left afterwards drive the requeue and fallback
                                // decisions below.
                                if(StorageQueueEntryPtr.SQLRetry) {
                                    switch (StorageQueueEntryPtr.Type)
                                    {
                                        case DataMessage.MessageTypes.LOGPrinterRaw:
                                            SQLStoreLOG(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.RTPrinterRaw:
                                            SQLStoreRTP(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.TELUSImport:
                                            SQLStoreImport(ref StorageQueueEntryPtr);
                                            break;
                                        default:
                                            // A type other than the three listed goes straight to
                                            // the next loop pass, skipping the remaining targets
                                            // and the requeue and fallback checks for this entry.
                                            continue;
                                    }
                                }
                                // Worked case: the connection is open, SQLStoreLOG leaves
                                // SQLStored false and SQLRetry true, so bKeepTrying becomes true.
                                // Had the reopen failed, SQLRetry would be false and this line
                                // would add nothing.
                                bKeepTrying |= (!StorageQueueEntryPtr.SQLStored && StorageQueueEntryPtr.SQLRetry);
                            }

                            // Write to OLE DB (Access) database
                            if (OLEDBcon != null && OLEDBcon.ConnectionString != "" && !StorageQueueEntryPtr.OLEDBStored)
                            {
                                // Same open-then-store pattern as the SQL block, with an added
                                // null test on OLEDBcon before its connection string is read.
                                StorageQueueEntryPtr.OLEDBRetry = true;
                                if (OLEDBcon.State != System.Data.ConnectionState.Open)
                                {
                                    // Make sure DB is open
                                    PDCLogger.Log("[StoreRecord] OLEDB database connection not open, attempting to open ...", null, false, true);
                                    StorageQueueEntryPtr.OLEDBRetry = OpenOleDbDatabase(true);
                                }

                                if(StorageQueueEntryPtr.OLEDBRetry) {
                                    switch (StorageQueueEntryPtr.Type)
                                    {
                                        case DataMessage.MessageTypes.LOGPrinterRaw:
                                            OLEDBStoreLOG(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.RTPrinterRaw:
                                            OLEDBStoreRTP(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.TELUSImport:
                                            OLEDBStoreImport(ref StorageQueueEntryPtr);
                                            break;
                                        default:
                                            continue;
                                    }
                                }
                                // OR-ed into the same flag, so a failure on any one target is
                                // enough to requeue the entry.
                                bKeepTrying |= (!StorageQueueEntryPtr.OLEDBStored && StorageQueueEntryPtr.OLEDBRetry);
                            }

                            // Write to ODBC database
                            if (ODBCcon.ConnectionString != "" && !StorageQueueEntryPtr.ODBCStored)
                            {
                                // Same pattern for ODBC. Because the Stored flags persist on the
                                // entry, a requeued entry later skips whichever targets already
                                // took it.
                                StorageQueueEntryPtr.ODBCRetry = true;
                                if (ODBCcon.State != System.Data.ConnectionState.Open)
                                {
                                    // Make sure DB is open
                                    PDCLogger.Log("[StoreRecord] ODBC database connection not open, attempting to open ...", null, false, true);
                                    StorageQueueEntryPtr.ODBCRetry = OpenODBCDatabase(true);
                                }

                                if(StorageQueueEntryPtr.ODBCRetry) {
                                    switch (StorageQueueEntryPtr.Type)
                                    {
                                        case DataMessage.MessageTypes.LOGPrinterRaw:
                                            ODBCStoreLOG(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.RTPrinterRaw:
                                            ODBCStoreRTP(ref StorageQueueEntryPtr);
                                            break;
                                        case DataMessage.MessageTypes.TELUSImport:
                                            ODBCStoreImport(ref StorageQueueEntryPtr);
                                            break;
                                        default:
                                            continue;
                                    }
                                }
                                bKeepTrying |= (!StorageQueueEntryPtr.ODBCStored && StorageQueueEntryPtr.ODBCRetry);
                            }

                            // Any failures: Requeue entry and restart database storage thread
                            if (bKeepTrying)
                            {
                                // The entry goes back at the tail, behind any newer entries,
                                // keeping its Stored flags so only the failed targets are tried
                                // again. No pulse is sent because this thread returns right after.
                                lock (StorageQueueSync)
                                {
                                    StorageQueueSync.Enqueue(StorageQueueEntryPtr);
                                }

                                // Setting this flag before returning stops the finally block from
                                // restarting the thread at once; storage resumes through the
                                // restart timer set below.
                                m_bStopRecordStorage = true;

                                // A connection is closed only where that target was attempted and
                                // failed; a target that stored the entry or was skipped keeps its
                                // connection.
                                if (OLEDBcon != null && OLEDBcon.ConnectionString != "" && !StorageQueueEntryPtr.OLEDBStored && StorageQueueEntryPtr.OLEDBRetry) try { OLEDBcon.Close(); }
                                    catch { }

                                if (ODBCcon.ConnectionString != "" && !StorageQueueEntryPtr.ODBCStored && StorageQueueEntryPtr.ODBCRetry) try { ODBCcon.Close(); }
                                    catch { }

                                if (SQLcon.ConnectionString != "" && !StorageQueueEntryPtr.SQLStored && StorageQueueEntryPtr.SQLRetry) try { SQLcon.Close(); }
                                    catch { }

                                m_bDatabasesOpened = false;

                                PDCLogger.Log( "Retrying database connection ...");

                                restartTimer.Change(5000, 60000);  // Queue restart after 5 seconds, then every minute

                                return;  // Thread terminates!
                            }

                            // Not stored to anywhere?  Then it must have failed everywhere but told to stop
                            if (!StorageQueueEntryPtr.OLEDBStored && !StorageQueueEntryPtr.OLEDBRetry &&
                                !StorageQueueEntryPtr.ODBCStored && !StorageQueueEntryPtr.ODBCRetry &&
                                !StorageQueueEntryPtr.SQLStored && !StorageQueueEntryPtr.SQLRetry)
                            {
                                // Reached when all three Stored flags and all three Retry flags
                                // are false: no target took the entry and none is to be retried,
                                // so the printer record is written to the log file along with its
                                // raw Record text. Types other than the two printer types fall
                                // through with nothing written.
                                switch (StorageQueueEntryPtr.Type)
                                {
                                    case DataMessage.MessageTypes.LOGPrinterRaw:
                                        // string.Join writes null fields as empty text, so fields
                                        // "a", null, "b" are logged as "a||b".
                                        PDCLogger.Log("LOGDATARECORD: " + string.Join("|", StorageQueueEntryPtr.Data), StorageQueueEntryPtr.Record, true);
                                        break;
                                    case DataMessage.MessageTypes.RTPrinterRaw:
                                        PDCLogger.Log("RTDATARECORD: " + string.Join("|", StorageQueueEntryPtr.Data), StorageQueueEntryPtr.Record, true);
                                        break;
                                }
                            }
                        }
                    }
                } while (false);
            }
            catch (ThreadAbortException eThreadAbortException)
            {
                // Do nothing.  The record has been removed (dequeued) from the queue, it's just not
                //   submitted to the database.  So, just go away.

                return;

            }
            catch (Exception eException)
            {
                // The current entry was already dequeued, so it is lost. This thread ends, and the
                // finally block starts a new one unless a stop flag is set.
                PDCLogger.Log("Unexpected exception in StoreRecord thread", eException.Message, false, true);

                return;

            }
            finally
            {
                // Continue on if application is not terminating or unless requested otherwise by a restart timer expiration.
                if (!m_bShutDown && !m_bStopRecordStorage)
                {
                    PDCLogger.Log( "Restarting StoreRecord thread", true);

                    try
                    {
                        // A new Thread object is needed because a finished thread cannot be
                        // started again. IsBackground keeps it from holding the process open at
                        // exit.
                        threadStoreRecord = new Thread(StoreRecord);
                        threadStoreRecord.Name = "threadStoreRecord";
                        threadStoreRecord.IsBackground = true;
                        threadStoreRecord.Start();
                    }
                    catch (Exception eException)
                    {
                        // A failure to start is only logged here.
                        PDCLogger.Log( "Error starting storage processing thread: ", eException.Message, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Drains StorageQueueSync under its lock and writes the parsed fields of each LOG or RT
        /// printer entry, joined with '|', to the log file. Entries of any other type are removed
        /// without being written. Holding the lock keeps StoreRecord from dequeuing during the
        /// drain, but an entry StoreRecord already holds is not part of this flush.
        /// </summary>
        public void FlushRecordsToLogfile() {
            // Store any unsaved db records to the log file so no data lost
            StorageQueueEntry StorageQueueEntryPtr = null;

            lock (StorageQueueSync)
            {
                while (StorageQueueSync.Count > 0)
                {
                    StorageQueueEntryPtr = (StorageQueueEntry)StorageQueueSync.Dequeue();
                    switch (StorageQueueEntryPtr.Type)
                    {
                        case DataMessage.MessageTypes.LOGPrinterRaw:
                            // Null second argument: unlike the fallback in StoreRecord, only the
                            // joined fields are logged here, not the raw record text.
                            PDCLogger.Log("LOGDATARECORD: " + string.Join("|", StorageQueueEntryPtr.Data), null, true);
                            break;
                        case DataMessage.MessageTypes.RTPrinterRaw:
                            PDCLogger.Log("RTDATARECORD: " + string.Join("|", StorageQueueEntryPtr.Data), null, true);
                            break;
                    }
                }
            }

        }
        #endregion
        #region termination record processing
        // Looks for new records in the data processing queue and parses them into their component parts
        // for storage in the database.
        // 
        // This could all be done in the CommIOxxx threads but, to minimize disruption to the I/O
        // processing streams, this processing is done asynchronously in this separate thread.
        //
        private void ProcessRecord()
        {
            // Consumer of RecordQueueSync and producer for StorageQueueSync. Each raw record is
            // matched against the LOG or RT pattern list, and its named groups are copied into a
            // string array indexed by LOGFields or RTPFields. The array is published to listeners,
            // then queued for StoreRecord as a StorageQueueEntry carrying the array, the raw text
            // and the index of the matching pattern.
            RecordQueueEntry RecordQueueEntryPtr = null;
            StorageQueueEntry StorageQueueEntryPtr = null;
            StringBuilder MessageBuffer = new StringBuilder(512);
            Match MatchPtr = null;
            DateTime RTCallTime;
            int i;

            try
            {
                do
                {

                    // Wait for records to arrive
                    //
                    while (true)  // gets out with return
                    {
                        // The flags are checked before each dequeue, so a stop request is honoured
                        // before the next record is taken, and that record stays queued.
                        if (m_bShutDown || m_bStopRecordProcessing) return;

                        // Keep getting records until queue is empty, then wait for more
                        lock (RecordQueueSync)
                        {
                            // Same lock-and-wait scheme as StoreRecord; ProcessData pulses
                            // RecordQueueSync after each enqueue.
                            if (RecordQueueSync.Count > 0)
                            {
                                RecordQueueEntryPtr = (RecordQueueEntry)RecordQueueSync.Dequeue();
                                Statistics[(int)StatisticsFields.RecordQueue] = RecordQueueSync.Count;
                            }
                            else
                            {
                                Statistics[(int)StatisticsFields.RecordQueue] = 0;
                                RecordQueueEntryPtr = null;
                                OnDataCaptured(new DataMessage(Statistics));

                                // Block 'til queue gets new data
                                Monitor.Wait(RecordQueueSync);
                                // A wake from Wait with no stop flag leaves RecordQueueEntryPtr
                                // null and loops back, checking the flags and then the queue
                                // again.
                                if (m_bShutDown || m_bStopRecordProcessing) return;
                            }
                        }

                        if (RecordQueueEntryPtr != null)
                        {
                            // Cleared for each record so an unparseable record does not resend the
                            // previous record's storage entry.
                            StorageQueueEntryPtr = null;

                            // Process normal messages
                            switch (RecordQueueEntryPtr.Type)
                            {
                                case DataMessage.MessageTypes.LOGPrinterRaw:

                                    // Got a LOG printer message
                                    MatchPtr = LOGPrintMatch[LastLOGMatchIndex].Match(RecordQueueEntryPtr.DataRecord);
                                    // The pattern that matched last time is tried first, and only
                                    // on failure are the others tried in index order. Example with
                                    // three patterns and LastLOGMatchIndex 1: pattern 1 fails,
                                    // then 0 and 2 are tried, and if 2 matches it becomes the
                                    // first choice for the next record.
                                    if (!MatchPtr.Success) for (i = 0; i <= LOGPrintMatch.GetUpperBound(0); i++)
                                        {
                                            if (i != LastLOGMatchIndex)
                                            {
                                                MatchPtr = LOGPrintMatch[i].Match(RecordQueueEntryPtr.DataRecord);
                                                if (MatchPtr.Success)
                                                {
                                                    LastLOGMatchIndex = i;
                                                    break;
                                                }
                                            }
                                        }

                                    // When no pattern matches, MatchPtr holds the last failed
                                    // attempt, so Success is false.
                                    if (MatchPtr.Success)
                                    {
                                        // Parse LOG with LOG regex to get the fields we want and make 'em data message
                                        string[] sRCER = new string[Enum.GetValues(typeof(LOGFields)).GetLength(0)];

                                        // A non-blank RCER group selects the alternate layout, and
                                        // ParseRCER fills eleven call fields from RCER and RCER2
                                        // through ref array slots. Otherwise those same eleven
                                        // fields come straight from named groups.
                                        if (MatchPtr.Groups["RCER"].Value.TrimEnd() .Length > 0)
                                        {
                                            // Got RCER data, parse accordingly
                                            if (!ParseRCER(MatchPtr.Groups["RCER"].Value, MatchPtr.Groups["RCER2"].Value,
                                                ref sRCER[(int)LOGFields.ANI], ref sRCER[(int)LOGFields.PSAPName], ref sRCER[(int)LOGFields.Position], ref sRCER[(int)LOGFields.Login],
                                                ref sRCER[(int)LOGFields.TransferPSAPName], ref sRCER[(int)LOGFields.TransferDN],
                                                ref sRCER[(int)LOGFields.OfferTime], ref sRCER[(int)LOGFields.AnswerTime], ref sRCER[(int)LOGFields.TransferTime], ref sRCER[(int)LOGFields.DisconnectTime], ref sRCER[(int)LOGFields.TransferAnswerTime]))
                                            {
                                                // This break leaves the switch, not a loop. A record
                                                // that ParseRCER rejects is not published, counted
                                                // or queued for storage, and control goes on to the
                                                // statistics update after the switch.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Got non-RCER data
                                            sRCER[(int)LOGFields.ANI] = MatchPtr.Groups["ANI"].Value;
                                            // Position, Login and the transfer fields are trimmed;
                                            // ANI, PSAPName and the five times are copied exactly
                                            // as matched.
                                            sRCER[(int)LOGFields.PSAPName] = MatchPtr.Groups["PSAPName"].Value;
                                            sRCER[(int)LOGFields.Position] = MatchPtr.Groups["Position"].Value.Trim();
                                            sRCER[(int)LOGFields.Login] = MatchPtr.Groups["Login"].Value.Trim();
                                            sRCER[(int)LOGFields.TransferPSAPName] = MatchPtr.Groups["TransferPSAPName"].Value.Trim();
                                            sRCER[(int)LOGFields.TransferDN] = MatchPtr.Groups["TransferDN"].Value.Trim();
                                            sRCER[(int)LOGFields.OfferTime] = MatchPtr.Groups["OfferTime"].Value;
                                            sRCER[(int)LOGFields.AnswerTime] = MatchPtr.Groups["AnswerTime"].Value;
                                            sRCER[(int)LOGFields.TransferTime] = MatchPtr.Groups["TransferTime"].Value;
                                            sRCER[(int)LOGFields.DisconnectTime] = MatchPtr.Groups["DisconnectTime"].Value;
                                            sRCER[(int)LOGFields.TransferAnswerTime] = MatchPtr.Groups["TransferAnswerTime"].Value;
                                        }

                                        // Some things are always the same for either RCER or non-RCER
                                        sRCER[(int)LOGFields.CaptureTime] = RecordQueueEntryPtr.CaptureTime.ToString(DateFormat);
                                        sRCER[(int)LOGFields.ServiceClass] = MatchPtr.Groups["ServiceClass"].Value;
                                        // Brackets, dashes and spaces are stripped from the
                                        // number, so "(555) 123-4567" becomes "5551234567".
                                        sRCER[(int)LOGFields.ESRD] = MatchPtr.Groups["ESRD"].Value.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        // TrimEnd only: leading spaces in Name and Address are
                                        // kept and trailing padding is dropped.
                                        sRCER[(int)LOGFields.Name] = MatchPtr.Groups["Name"].Value.TrimEnd();
                                        sRCER[(int)LOGFields.Address] = MatchPtr.Groups["Address"].Value.TrimEnd();
                                        sRCER[(int)LOGFields.ESZ] = MatchPtr.Groups["ESZ"].Value.Trim();
                                        sRCER[(int)LOGFields.Community] = MatchPtr.Groups["Community"].Value.Trim();
                                        sRCER[(int)LOGFields.Municipality] = MatchPtr.Groups["Municipality"].Value.Trim();
                                        sRCER[(int)LOGFields.PostalCode] = MatchPtr.Groups["PostalCode"].Value.Trim();
                                        // The two comment groups are joined with one space, and
                                        // the next line trims the result. Example: "abc  " and ""
                                        // give "abc " and then "abc"; two empty groups give " "
                                        // and then "", which the null pass below turns into null.
                                        sRCER[(int)LOGFields.ServiceAddressComments] = MatchPtr.Groups["ServiceAddressComments"].Value.TrimEnd() + " " + MatchPtr.Groups["ServiceAddressComments2"].Value.TrimEnd();
                                        sRCER[(int)LOGFields.ServiceAddressComments] = sRCER[(int)LOGFields.ServiceAddressComments].Trim();
                                        sRCER[(int)LOGFields.LSPName] = MatchPtr.Groups["LSPName"].Value.Trim();
                                        sRCER[(int)LOGFields.LSPPhone] = MatchPtr.Groups["LSPPhone"].Value.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        sRCER[(int)LOGFields.Latitude] = MatchPtr.Groups["Latitude"].Value.Trim();
                                        sRCER[(int)LOGFields.Longitude] = MatchPtr.Groups["Longitude"].Value.Trim();
                                        sRCER[(int)LOGFields.Uncertainty] = MatchPtr.Groups["Uncertainty"].Value.Trim();
                                        sRCER[(int)LOGFields.Confidence] = MatchPtr.Groups["Confidence"].Value.Trim();
                                        sRCER[(int)LOGFields.ResultCode] = MatchPtr.Groups["ResultCode"].Value.Trim();
                                        sRCER[(int)LOGFields.ResultText] = MatchPtr.Groups["ResultText"].Value.Trim();

                                        // Empty strings become null, so a named group that took no
                                        // part in the match (its Value is empty) and a field
                                        // trimmed to nothing both arrive as null. Slots never
                                        // assigned are already null.
                                        for (i = 0; i < sRCER.GetLength(0); i++) if (sRCER[i] != null) if (sRCER[i] == "") sRCER[i] = null;

                                        // Listeners receive the same array object that is then
                                        // placed in the storage entry.
                                        OnDataCaptured(new DataMessage(DataMessage.MessageTypes.LOGPrinterFields, sRCER));
                                        Increment_Statistics((int)StatisticsFields.LOGRecordParsed);

                                        // LastLOGMatchIndex now names the pattern that parsed this
                                        // record and is stored with it.
                                        StorageQueueEntryPtr = new StorageQueueEntry(RecordQueueEntryPtr.Type, sRCER, RecordQueueEntryPtr.DataRecord, LastLOGMatchIndex);
                                    }
                                    else
                                    {
                                        // Log unparseable records for later pattern analysis and debugging
                                        PDCLogger.Log("Unable to parse LOG printer record", RecordQueueEntryPtr.DataRecord);
                                        // The record is logged with its raw text and counted, and
                                        // no storage entry is made for it.
                                        Increment_Statistics((int)StatisticsFields.LOGRecordUnparseable);
                                    }

                                    break;

                                case DataMessage.MessageTypes.RTPrinterRaw:

                                    // Got an RT printer message
                                    MatchPtr = RTPrintMatch[LastRTMatchIndex].Match(RecordQueueEntryPtr.DataRecord);
                                    // Same last-hit-first search as for LOG records, over
                                    // RTPrintMatch with its own LastRTMatchIndex.
                                    if (!MatchPtr.Success) for (i = 0; i <= RTPrintMatch.GetUpperBound(0); i++)
                                        {
                                            if (i != LastRTMatchIndex)
                                            {
                                                MatchPtr = RTPrintMatch[i].Match(RecordQueueEntryPtr.DataRecord);
                                                if (MatchPtr.Success)
                                                {
                                                    LastRTMatchIndex = i;
                                                    break;
                                                }
                                            }
                                        }

                                    // A call time that does not read as a date makes the record
                                    // unparseable, as a layout that does not match does.
                                    if (MatchPtr.Success && DateTime.TryParse(MatchPtr.Groups["RTCallTime"].Value.Trim(), out RTCallTime))
                                    {
                                        // Successful match, record and make data message
                                        string[] sRTP = new string[Enum.GetValues(typeof(RTPFields)).GetLength(0)];

                                        // CaptureTime was set when the record was queued
                                        // (DateTime.UtcNow in ProcessData) and is formatted with
                                        // DateFormat.
                                        sRTP[(int)RTPFields.RTCaptureTime] = RecordQueueEntryPtr.CaptureTime.ToString(DateFormat);
                                        sRTP[(int)RTPFields.ANI] = MatchPtr.Groups["ANI"].Value.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        sRTP[(int)RTPFields.ServiceClass] = MatchPtr.Groups["ServiceClass"].Value;
                                        sRTP[(int)RTPFields.ESRD] = MatchPtr.Groups["ESRD"].Value.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        // Name, Address and ESZ are kept untrimmed here, unlike in
                                        // the LOG branch.
                                        sRTP[(int)RTPFields.Name] = MatchPtr.Groups["Name"].Value;
                                        sRTP[(int)RTPFields.Address] = MatchPtr.Groups["Address"].Value;
                                        sRTP[(int)RTPFields.ESZ] = MatchPtr.Groups["ESZ"].Value;
                                        sRTP[(int)RTPFields.Community] = MatchPtr.Groups["Community"].Value.Trim();
                                        sRTP[(int)RTPFields.Municipality] = MatchPtr.Groups["Municipality"].Value.Trim();
                                        sRTP[(int)RTPFields.PostalCode] = MatchPtr.Groups["PostalCode"].Value.Trim();
                                        sRTP[(int)RTPFields.FireAgency] = MatchPtr.Groups["FireAgency"].Value.Trim();
                                        sRTP[(int)RTPFields.FirePhone] = MatchPtr.Groups["FirePhone"].Value.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        sRTP[(int)RTPFields.PoliceAgency] = MatchPtr.Groups["PoliceAgency"].Value.Trim();
                                        sRTP[(int)RTPFields.PolicePhone] = MatchPtr.Groups["PolicePhone"].Value.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                                        sRTP[(int)RTPFields.EMSAgency] = MatchPtr.Groups["EMSAgency"].Value.Trim();
                                        sRTP[(int)RTPFields.EMSPhone] = MatchPtr.Groups["EMSPhone"].Value.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");

                                        // Uses the value TryParse produced above, rewritten in
                                        // DateFormat so stored call times share one layout
                                        // whatever form the printer used.
                                        sRTP[(int)RTPFields.RTCallTime] = RTCallTime.ToString(DateFormat);
                                        sRTP[(int)RTPFields.PSAPName] = MatchPtr.Groups["PSAPName"].Value.Trim();
                                        sRTP[(int)RTPFields.RTPosition] = MatchPtr.Groups["RTPosition"].Value.Trim();
                                        sRTP[(int)RTPFields.ServiceAddressComments] = MatchPtr.Groups["ServiceAddressComments"].Value.TrimEnd() + " " + MatchPtr.Groups["ServiceAddressComments2"].Value.TrimEnd();
                                        sRTP[(int)RTPFields.ServiceAddressComments] = sRTP[(int)RTPFields.ServiceAddressComments].Trim();
                                        sRTP[(int)RTPFields.LSPName] = MatchPtr.Groups["LSPName"].Value.Trim();
                                        sRTP[(int)RTPFields.LSPPhone] = MatchPtr.Groups["LSPPhone"].Value.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");

                                        // Same empty-to-null pass as for LOG records.
                                        for (i = 0; i < sRTP.GetLength(0); i++)
                                            if (sRTP[i] != null) if (sRTP[i] == "") sRTP[i] = null;

                                        OnDataCaptured(new DataMessage(DataMessage.MessageTypes.RTPrinterFields, sRTP));
                                        Increment_Statistics((int)StatisticsFields.RTRecordParsed);

                                        // The entry records the RT pattern index that parsed this
                                        // record.
                                        StorageQueueEntryPtr = new StorageQueueEntry(RecordQueueEntryPtr.Type, sRTP, RecordQueueEntryPtr.DataRecord, LastRTMatchIndex);
                                    }
                                    else
                                    {
                                        // Log unparseable records for later pattern analysis and debugging
                                        PDCLogger.Log("Unable to parse Realtime printer record", RecordQueueEntryPtr.DataRecord);
                                        Increment_Statistics((int)StatisticsFields.RTRecordUnparseable);
                                    }

                                    break;
                            }

                            // The storage depth is published after every record, including records
                            // that were unparseable or rejected.
                            Statistics[(int)StatisticsFields.StorageQueue] = StorageQueueSync.Count;
                            OnDataCaptured(new DataMessage(Statistics));

                            // And update DB
                            if (StorageQueueEntryPtr != null)
                            {
                                // Enqueue and Pulse happen under the storage lock, so a
                                // StoreRecord thread blocked in Monitor.Wait wakes and finds this
                                // entry. A pulse with no waiter is lost, and StoreRecord copes
                                // because it checks the count before waiting.
                                lock (StorageQueueSync)
                                {
                                    StorageQueueSync.Enqueue(StorageQueueEntryPtr);
                                    Monitor.Pulse(StorageQueueSync);
                                }
                            }

                        }
                    }
                } while (false);
            }
            catch (ThreadAbortException eThreadAbortException)
            {
                // Do nothing.  The record has been removed (dequeued) from the queue, it's just not
                //   submitted to the database.  So, just go away.

                return;

            }
            catch (Exception eException)
            {
                // The record being processed is lost; the finally block starts a replacement
                // unless a stop flag is set.
                PDCLogger.Log("Unexpected exception in ProcessRecord thread", eException.Message, false, true );

                return;

            }
            finally
            {
                // Continue on if application is not terminating or unless requested otherwise by a restart timer expiration.
                if (!m_bShutDown && !m_bStopRecordProcessing)
                {
                    PDCLogger.Log("Restarting ProcessRecord thread", true);

                    try
                    {
                        // The replacement thread runs at the default priority, as does
                        // StoreRecord's, while the I/O threads below run at Highest.
                        threadProcessRecord = new Thread(ProcessRecord);
                        threadProcessRecord.Name = "threadProcessRecord";
                        threadProcessRecord.IsBackground = true;
                        threadProcessRecord.Start();
                    }
                    catch (Exception eException)
                    {
                        PDCLogger.Log("Error starting record processing thread: ", eException.Message, false, true);
                    }
                }
            }

        }
        #endregion
        #region serial I/O processing
        /// <summary>
        /// Sets up serial port on specified settings
        /// </summary>
        /// <param name="hCommPort"></param>Handle for new port
        /// <param name="PortName"></param>Device name for serial port (e.g. "COM1")
        /// <param name="PortSpeed"></param>Port work rate defined as BPS
        /// <param name="Parity"></param>Port "none, even, odd, mark, space" parity defined.  1 digit used to send command (N=none, E=even, O=odd, M=mark, S=space)
        /// <param name="DataBits"></param>Port "5, 6, 7, 8" databits in character definition
        /// <param name="StopBits"></param>Port "1, 2" stop bits
        /// <param name="FlowControl"></param>Port "Hardware, Xon/Xoff, None" flow control
        /// <returns></returns>
        public bool SetupSerialPort(ref IntPtr hCommPort, string PortName, int PortSpeed, string Parity, int DataBits, string StopBits, string FlowControl)
        {
            // Opens the named port for overlapped I/O and configures it in a fixed order: close
            // any previous handle, then CreateFile, SetupComm, GetCommState, BuildCommDCB,
            // SetCommState and SetCommMask. Each Win32 failure becomes an ApplicationException
            // wrapping a Win32Exception, which captures the last Win32 error when it is
            // constructed. The catch below logs the failure and returns false.
            try
            {
                // A handle of 0 or INVALID_HANDLE_VALUE means nothing is open. Any other value is
                // closed first so the exclusive CreateFile below can open the same port again.
                if ((hCommPort.ToInt32() != 0) & (hCommPort.ToInt32() != INVALID_HANDLE_VALUE))
                {
                    // Port already open. Shut it down before reopening
                    if (!CloseHandle(hCommPort))
                    {
                        Win32Exception wException = new Win32Exception();
                        throw new ApplicationException("Error closing serial port", wException);
                    }

                    // Invalidate handle after closing
                    hCommPort = (IntPtr)0;
                }

                // An empty name turns the port off: any previous handle is already closed,
                // hCommPort stays 0, and the method reports success.
                if (PortName == "")
                {
                    return true;
                }

                // Get handle to serial port
                hCommPort = CreateFile(PortName, GENERIC_READ | GENERIC_WRITE, 0/*Exclusive*/, 0, OPEN_EXISTING, FILE_FLAG_OVERLAPPED, 0);
                // Share mode 0 opens the port exclusively. FILE_FLAG_OVERLAPPED is required by the
                // overlapped WaitCommEvent and ReadFile calls in RTPCommIO.
                if (hCommPort.ToInt32() == INVALID_HANDLE_VALUE)
                {
                    throw new ApplicationException("Error opening serial port " + PortName, new Win32Exception());
                }

                // Force driver buffer size to spec (16k)
                const int COMM_BUFSIZE = 16384;
                // Asks for a 16384-byte input queue; 0 for the output queue leaves that size to
                // the driver.
                if (SetupComm(hCommPort, COMM_BUFSIZE, 0) == 0)
                {
                    throw new ApplicationException("Error setting buffer size for serial port " + PortName, new Win32Exception());
                }

                // Retrieve the current settings
                DCB dcbSerialParams;
                // The current DCB is read first so that any field BuildCommDCB does not set keeps
                // its present value.
                if (GetCommState(hCommPort, out dcbSerialParams) == 0)
                {
                    throw new ApplicationException("Error retrieving device data for serial port " + PortName, new Win32Exception());
                }

                // Handle parameters
                string devConfig = string.Format("baud={0} parity={1} data={2} stop={3}", PortSpeed, Parity, DataBits, StopBits);
                // Flow-control keywords follow the baud, parity, data and stop text in the
                // mode-string syntax BuildCommDCB parses. For example, 9600, "N", 8, "1" and
                // "RTS/CTS" give "baud=9600 parity=N data=8 stop=1 xon=off rts=on octs=on odsr=off
                // dtr=off". A value not listed adds nothing after the stop setting.
                switch (FlowControl)
                {
                    // An empty setting is treated the same as "None".
                    case "":
                        devConfig += " xon=off odsr=off octs=off dtr=off rts=off";
                        break;
                    case "None":
                        devConfig += " xon=off odsr=off octs=off dtr=off rts=off";
                        break;
                    case "XON/XOFF":
                        devConfig += " xon=on odsr=off octs=off dtr=off rts=off";
                        break;
                    case "RTS/CTS":
                        devConfig += " xon=off rts=on octs=on odsr=off dtr=off";
                        break;
                    case "DTR/DSR":
                        devConfig += " xon=off rts=off octs=off odsr=on dtr=on";
                        break;
                }

                // Transform settings to DCB
                if (BuildCommDCB(devConfig, ref dcbSerialParams) == 0)
                {
                    throw new ApplicationException("Error formatting device characteristics for serial port " + PortName, new Win32Exception());
                }

                // Apply our DCB to new handle
                dcbSerialParams.EofChar = 0;
                // EvtChar 10, together with the EV_RXFLAG mask set below, makes a pending
                // WaitCommEvent complete when a line feed is received. EofChar 0 clears the
                // end-of-file character.
                dcbSerialParams.EvtChar = 10;  // <LF>

                if (SetCommState(hCommPort, ref dcbSerialParams) == 0)
                {
                    throw new ApplicationException("Error setting device characteristics for serial port " + PortName, new Win32Exception());
                }

                // Set event mask
                if (SetCommMask(hCommPort, (int)EventMasks.EV_RXFLAG | EV_ERR) == 0)
                {
                    // EV_ERR also completes the wait on line errors, which RTPCommIO then reads
                    // through ClearCommError.
                    throw new ApplicationException("Error setting event mask for serial port " + PortName, new Win32Exception());
                }
            }
            catch (ApplicationException eApplicationException)
            {
                // Every ApplicationException thrown above wraps a Win32Exception, so
                // InnerException is set and its message carries the system error text.
                PDCLogger.Log( eApplicationException.Message, eApplicationException.InnerException.Message, false, true );
                return false;
            }
            catch (Exception eException)
            {
                PDCLogger.Log( "Unexpected error in SetUpSerialPort", eException.Message, false, true );
                return false;
            }

            return true;
        }
        #endregion
        #region data processing
        // Search a data buffer for regex matches and do appropriate processing
        //
        protected void ProcessData(ref StringBuilder StrBufPtr, DataMessage.MessageTypes MessageType)
        {
            // Cuts complete records out of a printer buffer. The whole buffer is matched against
            // each WholePrintMatch pattern and the first success is used. Text before the match is
            // discarded, the buffer is cut through the end of the match, the match is queued as a
            // RecordQueueEntry, and the search repeats on what is left. Text after the last match
            // stays in the buffer for the next call, so a record split across reads is completed
            // once the rest arrives.
            int MatchCount;
            Match MatchPtr = null;
            int j;

            MatchCount = 0;
            // There is no last-hit memory here, unlike ProcessRecord: pattern 0 is always tried
            // first. A lower-numbered pattern that matches further into the buffer therefore wins
            // over a higher one that matches at its start.
            for (j = 0; j <= WholePrintMatch.GetUpperBound(0); j++)
            {
                MatchPtr = WholePrintMatch[j].Match(StrBufPtr.ToString());
                if (MatchPtr.Success) break;
            }

            while (MatchPtr.Success)
            {
                // Dump any unprocessed data
                if (MatchPtr.Index != 0)
                {
                    // Only line feeds are ignored when deciding whether skipped text is logged;
                    // any other character, carriage returns included, causes it to be logged and
                    // counted as discarded.
                    if (StrBufPtr.ToString(0, MatchPtr.Index).Trim('\n').Length != 0)
                    {
                        PDCLogger.Log( "Removed unprocessed characters from printer buffer:", StrBufPtr.ToString(0, MatchPtr.Index));
                        Increment_Statistics((int)(MessageType == DataMessage.MessageTypes.LOGPrinterRaw ? StatisticsFields.LOGTextDiscarded : StatisticsFields.RTTextDiscarded));
                    }
                }

                // Remove matched data from buffer
                StrBufPtr.Remove(0, MatchPtr.Index + MatchPtr.Length);

                // Send matched data to display
                if (!PDCSettings.DisplayAsReceived)
                    OnDataCaptured(new DataMessage(MessageType, MatchPtr.Value));

                // Queue data record for storage/further processing
                RecordQueueEntry RecordQueueEntryPtr = new RecordQueueEntry(MessageType, DateTime.UtcNow, MatchPtr.Value);
                // Enqueue and Pulse under the record lock wake ProcessRecord if it is blocked in
                // Monitor.Wait.
                lock (RecordQueueSync)
                {
                    RecordQueueSync.Enqueue(RecordQueueEntryPtr);
                    Monitor.Pulse(RecordQueueSync);
                }

                // Look for next match
                MatchCount += 1;
                // The buffer is converted to a string again after each removal, so each pass
                // searches only the text left after the previous record.
                for (j = 0; j <= WholePrintMatch.GetUpperBound(0); j++)
                {
                    MatchPtr = WholePrintMatch[j].Match(StrBufPtr.ToString());
                    if (MatchPtr.Success) break;
                }
            }

            // Junk is dumped only when this call found no record and more than 2048 characters
            // remain. Example: 3000 characters with no match are counted once, sent to listeners
            // with the statistics, logged and cleared. If 2500 characters are left after one
            // record was cut out in this same call, they are kept for now.
            if (StrBufPtr.Length > 2048 && MatchCount == 0)
            {
                // No more matches and we've built up a lot of junk.  We may have missed the termination string.
                Increment_Statistics((int)(MessageType == DataMessage.MessageTypes.LOGPrinterRaw ? StatisticsFields.LOGTextDiscarded : StatisticsFields.RTTextDiscarded));

                OnDataCaptured(new DataMessage(MessageType, StrBufPtr.ToString(), Statistics));

                PDCLogger.Log("No valid printer record found after 2048 characters; dumping buffer", StrBufPtr.ToString());

                // Setting Length to 0 empties the caller's builder, since the caller passes in the
                // same StringBuilder object.
                StrBufPtr.Length = 0;
            }
        }
        #endregion
        #region Serial port I/O processing
        /// <summary>
        /// Handles I/O on serial port
        /// </summary>
        protected void RTPCommIO()
        {
            // Reads the Realtime printer serial port in a loop. Each pass starts an overlapped
            // WaitCommEvent, blocks on the port event or the wake-up event, fetches the result,
            // clears and reports line errors, then reads everything queued in the driver into
            // RTStrBuf and hands it to ProcessData. The wait relies on the line-feed event
            // character and event mask that SetupSerialPort sets on hRTCommPort.
            int iRetVal;
            // One OVERLAPPED serves both the comm-event wait and the reads, all signalling
            // hRTCommPortEvt. Their uses follow one another, because each read is waited on before
            // the next call is made.
            OVERLAPPED povlpRTCommWait = new OVERLAPPED();
            EventMasks CommEvent;
            COMSTAT stat;
            CommErrorMasks ce;
            StringBuilder messageBuilder = new StringBuilder(256);
            // Index 0 is the port event and index 1 the wake-up event; WaitAny returns the index
            // of the handle that was signalled.
            WaitHandle[] wh = new WaitHandle[2] { hRTCommPortEvt, hWakeUpEvt };
            int dwBytesTransferred;
            StringBuilder TempStrBuf = new StringBuilder(16 * 1024);  // Local buffer
            // RTStrBuf lives as long as this thread, so an incomplete record carries over between
            // reads but not into a restarted thread.
            StringBuilder RTStrBuf = new StringBuilder(32767);  // Printer buffer

            povlpRTCommWait.hEvent = hRTCommPortEvt.SafeWaitHandle.DangerousGetHandle();

            try  // Finally checks for restart needed
            {

                do
                {
                    // Wait for incoming printer data
                    if (WaitCommEvent(hRTCommPort, out CommEvent, ref povlpRTCommWait) == 0)
                    {
                        Win32Exception eException = new Win32Exception();
                        // ERROR_IO_PENDING is the normal result of an overlapped wait; the event
                        // is signalled when the wait completes.
                        if (eException.NativeErrorCode != ERROR_IO_PENDING)
                        {
                            throw new ApplicationException("Error waiting for Realtime printer serial port event", eException);
                        }
                    }

                    // Need to shut down?
                    if (m_bShutDown || m_bStopRTPrinter) return;

                    // Block until data ready
                    do
                    {
                        // The wake-up event lets another thread interrupt this wait so the flags
                        // get checked; if neither flag is set, the wait on the same handles
                        // resumes.
                        iRetVal = WaitHandle.WaitAny(wh);

                        // Need to shut down?
                        if (m_bShutDown || m_bStopRTPrinter) return;
                    }
                    while (iRetVal != 0);   // Get out when port event detected

                    // Clear CommError and see how many bytes available to read
                    if (GetOverlappedResult(hRTCommPort, ref povlpRTCommWait, out dwBytesTransferred, 0) == 0)
                    {
                        // The last argument is 0 (no wait): the event has already fired, so the
                        // result is read without blocking.
                        throw new ApplicationException("Error retrieving Realtime printer serial port overlapped I/O result", new Win32Exception());
                    }

                    // Handle comm errors, if any
                    if (ClearCommError(hRTCommPort, out ce, out stat) == 0)
                    {
                        // ClearCommError returns the pending error bits in ce and fills stat,
                        // whose cbInQue is the number of bytes waiting in the driver's input
                        // queue.
                        throw new ApplicationException("Error clearing Realtime printer serial port event", new Win32Exception());
                    }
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
                            // Drops the trailing ", ", so RXOVER plus FRAME is logged as "Receive
                            // Queue overflow, Receive Framing error". If only unlisted error bits
                            // are set, nothing is logged but the error count below still goes up.
                            messageBuilder.Length -= 2;
                            PDCLogger.Log("Realtime printer serial port comm error: " + messageBuilder.ToString(), true);
                        }

                        Increment_Statistics((int)StatisticsFields.RTCommError);
                    }
                    // Drains the input queue. Each pass reads exactly cbInQue bytes, then
                    // ClearCommError refreshes stat so bytes that arrived during the read are
                    // picked up on the next pass.
                    while (stat.cbInQue > 0)
                        {
                            // Read available data into buffer
                            if (ReadFile(hRTCommPort, TempStrBuf, stat.cbInQue, out dwBytesTransferred, ref povlpRTCommWait) == 0)
                            {
                                Win32Exception eException = new Win32Exception();
                                // A pending read is waited on with INFINITE, and only on the port
                                // event, so the wake-up event is not watched while a read is in
                                // progress.
                                if (eException.NativeErrorCode != ERROR_IO_PENDING)
                                {
                                    throw new ApplicationException("Error reading Realtime printer serial port", eException);
                                }
                                else
                                {
                                    // Block until ReadFile completes
                                    if (WaitForSingleObject(povlpRTCommWait.hEvent, INFINITE) != WAIT_OBJECT_0)
                                    {
                                        throw new ApplicationException("Error waiting for Realtime printer serial port I/O to complete", new Win32Exception());
                                    }

                                    // Read completed, see how many bytes written
                                    if (GetOverlappedResult(hRTCommPort, ref povlpRTCommWait, out dwBytesTransferred, 0) == 0)
                                    {
                                        throw new ApplicationException("Error retrieving Realtime printer serial port overlapped I/O result", new Win32Exception());
                                    }
                                }
                            }
                            // Trims the builder to the number of characters the read actually
                            // delivered.
                            TempStrBuf.Length = dwBytesTransferred;

                            // Counts reads, not bytes.
                            Increment_Statistics((int)StatisticsFields.RTDataReceived);

                            // Clear CommError and continue
                            if (ClearCommError(hRTCommPort, out ce, out stat) == 0)
                            {
                                throw new ApplicationException("Error clearing Realtime printer serial port error", new Win32Exception());
                            }
                            RTStrBuf.Append(TempStrBuf);

                            // With DisplayAsReceived set, the raw chunk is shown as it arrives;
                            // otherwise ProcessData shows each whole record once it has matched.
                            if (PDCSettings.DisplayAsReceived)
                                OnDataCaptured(new DataMessage(DataMessage.MessageTypes.RTPrinterRaw, TempStrBuf.ToString()));

                            // ProcessData runs after every chunk, so a record is queued as soon as
                            // its closing text arrives.
                            ProcessData(ref RTStrBuf, DataMessage.MessageTypes.RTPrinterRaw);
                        }
                } while (!m_bShutDown && !m_bStopRTPrinter);
            }
            catch (ApplicationException eApplicationException)
            {
                // The error is logged and this thread ends; the finally block starts a fresh
                // thread on the same hRTCommPort unless a stop flag is set.
                PDCLogger.Log( eApplicationException.Message, eApplicationException.InnerException.Message, false, true );
                return;
            }
            catch (ThreadAbortException eThreadAbortException)
            {
                // Thread aborting is normal behavior if we're shutting down or just cycling
                return;
            }
            catch (Exception eException)
            {
                PDCLogger.Log( "Unexpected exception in RTPCommIO thread", eException.Message, false, true );
                return;
            }
            finally
            {
                // Continue on if application is not terminating or unless requested otherwise by a restart timer expiration.
                if (!m_bShutDown && !m_bStopRTPrinter)
                {
                    PDCLogger.Log( "Restarting RTPCommIO thread", true);

                    try
                    {
                        // The replacement thread gets Highest priority, so reading the port takes
                        // precedence over the parsing and storage threads.
                        threadRTPCommIO = new Thread(RTPCommIO);
                        threadRTPCommIO.Name = "threadRTPCommIO";
                        threadRTPCommIO.Priority = ThreadPriority.Highest;
                        threadRTPCommIO.IsBackground = true;
                        threadRTPCommIO.Start();
                    }
                    catch (Exception eException)
                    {
                        PDCLogger.Log( "Error starting Realtime printer I/O thread: ", eException.Message, false, true);
                    }
                }
            }
        }
        #endregion
        #region network IP socket processing
        // Wait for incoming connections and read data from sockets
        //
        protected void RTPSockIO()
        {
            // Serves one TCP client at a time on the configured Realtime printer port: bind and
            // listen, accept a connection, read until the client closes, close it, and accept the
            // next. Each blocking step is an asynchronous Begin call whose wait handle is waited
            // on together with hWakeUpEvt, so a shutdown or stop request is seen while an accept
            // or receive is still pending. IPAddress.Any binds every IPv4 interface.
            IPEndPoint LocalEndPoint = new IPEndPoint(IPAddress.Any, PDCSettings.RTTCPIPPort);
            Socket serverSocket = new Socket(LocalEndPoint.Address.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            IAsyncResult iaResult;
            Socket clientSocket = null;
            EndPoint RemoteEndPoint;
            IAsyncResult asyncSocketOperation;
            // Each receive takes at most 8193 bytes.
            byte[] socketBuffer = new byte[8 * 1024 + 1];
            int bytesReceived;
            SocketError receiveError;
            int iRetVal = 0;
            // RTStrBuf is declared outside the connection loop, so text left over from one
            // connection is prefixed to the next connection's data within the same thread.
            StringBuilder RTStrBuf = new StringBuilder(16 * 1024);  // Printer buffer

            try  // Finally checks for restart needed
            {

                try
                {
                    // Setup listening socket
                    serverSocket.Bind(LocalEndPoint);
                    // A backlog of 0 asks for the smallest queue of pending connections; the loop
                    // below serves clients one at a time.
                    serverSocket.Listen(0);
                }
                catch (SocketException eSocketException)
                {
                    PDCLogger.Log( string.Format("Socket error listening on port {0} in RTPSockIO thread", PDCSettings.RTTCPIPPort), eSocketException.Message, false, true );
                    // Setting the stop flag keeps the finally block from starting a thread that
                    // would fail to bind again straight away; the listening socket is still closed
                    // there.
                    m_bStopRTPrinter = true;

                    return;
                }

                do
                {
                    // Wait for incoming connection
                    iaResult = serverSocket.BeginAccept(null, null);

                    // Wait 'til connection or kill app
                    WaitHandle[] wh = new WaitHandle[2] { iaResult.AsyncWaitHandle, hWakeUpEvt };

                    do
                    {
                        // Index 0 is the accept completing and index 1 the wake-up event; a
                        // wake-up with no stop flag set goes back to waiting on the same accept.
                        iRetVal = WaitHandle.WaitAny(wh);

                        // Need to shut down?
                        if (m_bShutDown || m_bStopRTPrinter) return;
                    }
                    while (iRetVal != 0);

                    // Data arrived, process accordingly
                    clientSocket = serverSocket.EndAccept(iaResult);
                    RemoteEndPoint = clientSocket.RemoteEndPoint;

                    PDCLogger.Log("RTPSockIO incoming connection from " + RemoteEndPoint.ToString());

                    do  // Read while remote connection open
                    {
                        // Read all available bytes
                        asyncSocketOperation = clientSocket.BeginReceive(socketBuffer, 0, socketBuffer.GetLength(0), System.Net.Sockets.SocketFlags.None, null, 0);

                        // Wait 'til data or kill app
                        wh = new WaitHandle[2] { asyncSocketOperation.AsyncWaitHandle, hWakeUpEvt };

                        do
                        {
                            iRetVal = WaitHandle.WaitAny(wh);

                            // Need to shut down?
                            if (m_bShutDown || m_bStopRTPrinter) return;
                        }
                        while (iRetVal != 0);

                        // EndReceive returning 0 means the remote side closed the connection, in an
                        // orderly way or by a reset (receiveError), and the next one is awaited.
                        bytesReceived = clientSocket.EndReceive(asyncSocketOperation, out receiveError);

                        // Remote close?
                        if (bytesReceived == 0) break;

                        Increment_Statistics((int)StatisticsFields.RTDataReceived);

                        // Encoding.ASCII turns any byte above 127 into '?'.
                        RTStrBuf.Append(Encoding.ASCII.GetString(socketBuffer, 0, bytesReceived));

                        if (PDCSettings.DisplayAsReceived)
                            OnDataCaptured(new DataMessage(DataMessage.MessageTypes.RTPrinterRaw, Encoding.ASCII.GetString(socketBuffer, 0, bytesReceived)));

                        // Runs after every receive, so records split across TCP segments are
                        // completed as the rest arrives.
                        ProcessData(ref RTStrBuf, DataMessage.MessageTypes.RTPrinterRaw);

                    } while (true);

                    PDCLogger.Log( "Remote connection was closed in RTPSockIO thread");

                    // The client is closed before the next accept; the listening socket stays open
                    // across connections.
                    clientSocket.Close();
                } while (true);
            }
            catch (SocketException eSocketException)
            {
                PDCLogger.Log( "Socket exception in RTPSockIO thread", eSocketException.Message, false, true );
                // The stop flag is set, so the finally block closes the sockets and starts no
                // replacement.
                m_bStopRTPrinter = true;
                return;
            }
            catch (Exception eException)
            {
                // The stop flag is left clear, so a new listener thread is started after the
                // sockets are closed.
                PDCLogger.Log( "Unexpected exception in RTPSockIO thread", eException.Message, false, true );
                return;
            }
            finally
            {
                // Clean up connections
                if (clientSocket != null) clientSocket.Close();
                // The listening socket is closed before the replacement thread binds the same
                // port.
                if (serverSocket != null) serverSocket.Close();

                // Continue on if application is not terminating or unless requested otherwise by a restart timer expiration.
                if (!m_bShutDown && !m_bStopRTPrinter)
                {
                    PDCLogger.Log("Restarting RTPSockIO thread", true);

                    try
                    {
                        threadRTPSockIO = new Thread(RTPSockIO);
                        threadRTPSockIO.Name = "threadRTPSockIO";
                        threadRTPSockIO.Priority = ThreadPriority.Highest;
                        threadRTPSockIO.IsBackground = true;
                        threadRTPSockIO.Start();
                    }
                    catch (Exception eException)
                    {
                        PDCLogger.Log( "Error starting Realtime printer socket I/O thread: ", eException.Message, false, true);
                    }
                }
            }
        }
        #endregion
    }
}
