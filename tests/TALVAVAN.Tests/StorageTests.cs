/*
 * Sends Realtime and LOG printer text to a CaptureRig's ports and reads the callstats table
 * through ODBC to check how records become rows. Records of one call are merged into one row in
 * either order when the number matches and the timing fits; otherwise they stay in separate rows.
 * Records the database cannot take are retried after a dropped connection, or end up in the log
 * file when the table is gone or the capture closes. Each test clears the table and waits on
 * polled queries, because storage happens on the capture's own threads.
 */
using System;
using System.Data;
using System.Data.Odbc;
using GALVILIX;
using Xunit;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// Records captured by DataCapture and stored in MariaDB through ODBC: the pairing of a
    /// call's LOG and Realtime records, and what happens to records that cannot be stored.
    /// </summary>
    public class StorageTests
    {
        /// <summary>
        /// The Realtime call time, 10:00:05. LOG times are written as clock strings on the same
        /// day, so an answer of "10:00:07" is Call plus 2 s.
        /// </summary>
        static readonly DateTime Call = new DateTime(2026, 12, 14, 10, 0, 5);

        /// <summary>
        /// Offer is fixed at 10:00:01, and disconnect defaults to 10:05:00.
        /// </summary>
        static string LOGRecord(string ani, string answer, string disconnect = "10:05:00")
        {
            return Records.LOG(ani, Records.Rcer(Call, ani, "OTTAWA PSAP", "P01", "1234", "10:00:01", answer, "NO XFR", disconnect));
        }

        static DataTable Rows(string ani)
        {
            // Ordering by RecordNo makes Rows[0] the earlier stored record.
            return Env.Query("SELECT * FROM callstats WHERE ANI='" + ani + "' ORDER BY RecordNo");
        }

        /// <summary>
        /// The server drops every connection of the program's database user.
        /// </summary>
        static void KillProgramConnections()
        {
            // CONNECTION_ID() is excluded so that the query does not kill its own connection.
            foreach (DataRow r in Env.Query("SELECT ID FROM information_schema.PROCESSLIST WHERE USER='talvavan' AND ID<>CONNECTION_ID()").Rows)
                Env.Query("KILL " + r[0]);
        }

        /// <summary>
        /// The lambda saves each query result in t, so the table that satisfied the condition is
        /// returned without another query.
        /// </summary>
        static DataTable WaitForRows(string ani, Func<DataTable, bool> done)
        {
            DataTable t = null;
            Env.WaitUntil(() => done(t = Rows(ani)), "rows of " + ani);
            return t;
        }

        [Fact]
        public void RealtimeThenLOGOfOneCallEndInOneRow()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                Env.Send(rig.RTPort, Records.RT("6135550101", Call));
                // Waiting for the Realtime row first makes sure the LOG record arrives second.
                WaitForRows("6135550101", r => r.Rows.Count == 1);
                Env.Send(rig.LOGPort, LOGRecord("6135550101", "10:00:07"));

                // A filled CaptureTime in the only row shows that the LOG record was merged into
                // the Realtime row.
                DataTable t = WaitForRows("6135550101", r => r.Rows.Count == 1 && r.Rows[0]["CaptureTime"] != DBNull.Value);
                Assert.Equal(Call, t.Rows[0]["RTCallTime"]);
                // LOG answer 10:00:07 minus Call 10:00:05 gives 2 s.
                Assert.Equal(Call.AddSeconds(2), t.Rows[0]["AnswerTime"]);
                Assert.Equal("P01", t.Rows[0]["RTPosition"]);
                Assert.Equal("1234", t.Rows[0]["Login"]);
            }
        }

        [Fact]
        public void LOGThenRealtimeOfOneCallEndInOneRow()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                Env.Send(rig.LOGPort, LOGRecord("6135550102", "10:00:20"));
                WaitForRows("6135550102", r => r.Rows.Count == 1);
                // 15 s apart: inside the 30 s window.
                Env.Send(rig.RTPort, Records.RT("6135550102", Call));

                DataTable t = WaitForRows("6135550102", r => r.Rows.Count == 1 && r.Rows[0]["RTCaptureTime"] != DBNull.Value);
                Assert.Equal(Call, t.Rows[0]["RTCallTime"]);
                // The fire agency comes only from the Realtime record's "OTTAWA FIRE" line, so
                // seeing it proves the Realtime data landed in the LOG row.
                Assert.Equal("OTTAWA FIRE", t.Rows[0]["FireAgency"]);
                // Answer 10:00:20 is Call plus 15 s.
                Assert.Equal(Call.AddSeconds(15), t.Rows[0]["AnswerTime"]);
            }
        }

        [Fact]
        public void RecordsOfDifferentCallsAreRowsOfTheirOwn()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                Env.Send(rig.LOGPort, LOGRecord("6135550103", "10:00:07"));
                WaitForRows("6135550103", r => r.Rows.Count == 1);
                // Same number, but 40 s after the answer: outside the window.
                Env.Send(rig.RTPort, Records.RT("6135550103", Call.AddSeconds(42)));
                // Another number at the same time.
                Env.Send(rig.RTPort, Records.RT("6135550104", Call));

                // Waiting for the other number first gives the capture time to handle both
                // Realtime records before 6135550103 is checked.
                WaitForRows("6135550104", r => r.Rows.Count == 1);
                // Call plus 42 s is 10:00:47, which is 40 s after the answer at 10:00:07, so a
                // second row is expected.
                DataTable t103 = WaitForRows("6135550103", t => t.Rows.Count == 2);
                // Rows[0] is the LOG-only row and Rows[1] the Realtime-only row.
                Assert.Equal(DBNull.Value, t103.Rows[0]["RTCaptureTime"]);
                Assert.Equal(DBNull.Value, t103.Rows[1]["CaptureTime"]);
            }
        }

        [Fact]
        public void CandidateFarFromTheLearnedOffsetIsNotPaired()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // The first pair teaches an offset of 2 s (LOG answer minus Realtime call time).
                Env.Send(rig.RTPort, Records.RT("6135550109", Call));
                WaitForRows("6135550109", r => r.Rows.Count == 1);
                Env.Send(rig.LOGPort, LOGRecord("6135550109", "10:00:07"));
                WaitForRows("6135550109", r => r.Rows.Count == 1 && r.Rows[0]["CaptureTime"] != DBNull.Value);

                // 25 s apart is inside the window but 23 s off the learned offset.
                Env.Send(rig.RTPort, Records.RT("6135550109", Call.AddMinutes(10)));
                // The second Realtime record, at 10:10:05, gets a row of its own before the LOG
                // record is sent.
                WaitForRows("6135550109", r => r.Rows.Count == 2);
                // Answer 10:10:30 is 25 s after 10:10:05. That is 23 s away from the learned 2 s
                // offset.
                Env.Send(rig.LOGPort, Records.LOG("6135550109", Records.Rcer(Call, "6135550109", "OTTAWA PSAP", "P01", "1234", "10:10:01", "10:10:30", "NO XFR", "10:15:00")));

                DataTable t = WaitForRows("6135550109", r => r.Rows.Count == 3);
                // Neither record of the second call was merged: the Realtime row has no LOG
                // capture time, and the LOG row has no Realtime capture time.
                Assert.Equal(DBNull.Value, t.Rows[1]["CaptureTime"]);
                Assert.Equal(DBNull.Value, t.Rows[2]["RTCaptureTime"]);
            }
        }

        [Fact]
        public void AbandonedCallPairsOnTheDisconnectTime()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                Env.Send(rig.RTPort, Records.RT("6135550105", Call, "(abandoned call)"));
                WaitForRows("6135550105", r => r.Rows.Count == 1);
                // There is no answer, and the disconnect at 10:00:05 equals the Realtime call
                // time, which is the value the pairing has to use.
                Env.Send(rig.LOGPort, LOGRecord("6135550105", "NO ANSW", "10:00:05"));

                DataTable t = WaitForRows("6135550105", r => r.Rows.Count == 1 && r.Rows[0]["CaptureTime"] != DBNull.Value);
                Assert.Equal(DBNull.Value, t.Rows[0]["AnswerTime"]);
                // The disconnect time is stored as Call itself.
                Assert.Equal(Call, t.Rows[0]["DisconnectTime"]);
                // The position text of an abandoned call is kept as it is.
                Assert.Equal("(abandoned call)", t.Rows[0]["RTPosition"]);
            }
        }

        [Fact]
        public void RecordIsRequeuedWhenTheConnectionIsLostAndStoredOnceItIsBack()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // The server drops the program's connection.
                KillProgramConnections();

                Env.Send(rig.LOGPort, LOGRecord("6135550106", "10:00:07"));

                // The retry is logged first, and then the same record appears, stored once.
                Env.WaitUntil(() => rig.Logged("Retrying database connection"), "the retry");
                WaitForRows("6135550106", r => r.Rows.Count == 1);
            }
        }

        [Fact]
        public void RecordStoredNowhereGoesToTheLogFile()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // With the table renamed, every insert fails and the record has nowhere to go but
                // the log file.
                Env.Query("RENAME TABLE callstats TO callstats_away");
                try
                {
                    Env.Send(rig.LOGPort, LOGRecord("6135550107", "10:00:07"));
                    Env.WaitUntil(() => Env.LogText.Contains("|6135550107|"), "the record in the log file");
                    // The record's line must carry the "LOGDATARECORD: " prefix within the 40
                    // characters before its first "|6135550107|".
                    Assert.Contains("LOGDATARECORD: ", Env.LogText.Substring(Env.LogText.IndexOf("|6135550107|") - 40, 40));
                }
                finally
                {
                    // The table is put back even on failure, because later tests use it.
                    Env.Query("RENAME TABLE callstats_away TO callstats");
                }
            }
        }

        [Fact]
        public void TableAwayWhenTheRestartTimerRebuildsTheCommandsSendsTheRecordToTheLogFile()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // Both failures at once: the reconnect works, but rebuilding the commands then
                // finds no table.
                KillProgramConnections();
                Env.Query("RENAME TABLE callstats TO callstats_away");
                // Only log text added from here on is searched, so earlier runs cannot match.
                int logged = Env.LogText.Length;
                try
                {
                    Env.Send(rig.LOGPort, LOGRecord("6135550115", "10:00:07"));
                    Env.WaitUntil(() => rig.Logged("Retrying database connection"), "the retry");
                    // The reopened database has no table to read the schema of.
                    Env.WaitUntil(() => rig.Logged("ODBC error retrieving schema of database callstats table"), "the schema error");
                    Env.WaitUntil(() => { string added = Env.LogText.Substring(logged); return added.Contains("LOGDATARECORD: ") && added.Contains("|6135550115|"); }, "the record in the log file");
                }
                finally
                {
                    Env.Query("RENAME TABLE callstats_away TO callstats");
                }
            }
        }

        [Fact]
        public void RecordsStillQueuedAtCloseGoToTheLogFile()
        {
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                // Paused before the record arrives, so it is still queued when StopAll runs; the
                // table is not cleared because nothing is stored.
                rig.Capture.Pause();
                Env.Send(rig.RTPort, Records.RT("6135550108", Call));
                // Waiting for the parsed fields ensures the record was read before the capture
                // stops.
                rig.WaitForFields(DataMessage.MessageTypes.RTPrinterFields);

                // As the program closes: stop, then flush the queue.
                rig.Capture.StopAll();
                rig.Capture.FlushRecordsToLogfile();

                // Realtime records are written with their own RTDATARECORD prefix.
                Assert.Contains("RTDATARECORD: ", Env.LogText);
                Assert.Contains("|6135550108|", Env.LogText);
            }
        }
    }
}
