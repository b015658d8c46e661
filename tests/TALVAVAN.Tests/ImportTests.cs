/*
 * Tests File > Import through ImportFile on a rig whose capture has been started. A text file of
 * LOGDATARECORD and RTDATARECORD lines holding pipe-separated records is imported, and so is an
 * .xlsx export from the data folder. Each test checks the three counts returned through out
 * parameters, then polls the callstats table because storage is asynchronous. A file that cannot
 * be read makes ImportFile return false and log the error.
 */
using System;
using System.Data;
using System.IO;
using GALVILIX;
using Xunit;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// File > Import: a log file's unstored records and a TELUS export go to the database.
    /// </summary>
    public class ImportTests
    {
        static string Data(string name)
        {
            // Test files sit in a data folder beside the test assembly; CodeBase is a URI, so it
            // is turned into a local path first.
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(ImportTests).Assembly.CodeBase).LocalPath), "data", name);
        }

        [Fact]
        public void LogFileRecordsAreStoredAgain()
        {
            Env.ClearTable();
            // The .txt ending is added to the temporary name, and the lines are written to that
            // new path.
            string file = Path.GetTempFileName() + ".txt";
            // As StoreRecord writes the records it could not store, each followed by the printout.
            File.WriteAllLines(file, new[] {
                "2026-12-14 10:00:09 LOGDATARECORD: 14-Dec-2026 10:00:09|6135550201|OTTAWA PSAP|P01|1234|14-Dec-2026 10:00:01|14-Dec-2026 10:00:07||14-Dec-2026 10:05:00|||||JOHN SMITH|123 MAIN ST",
                "2026-12-14 10:00:09 6135550201 RES  JOHN SMITH",
                "2026-12-14 10:01:09 RTDATARECORD: 14-Dec-2026 10:01:09|14-Dec-2026 10:01:05|6135550202|OTTAWA PSAP|P02|||1 KING ST",
                "2026-12-14 10:02:09 LOGDATARECORD: 14-Dec-2026 10:02:09|6135550203|OTTAWA PSAP|P03|1234|14-Dec-2026 10:02:01|||14-Dec-2026 10:02:05" });
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                int rt, log, telus;
                Assert.True(rig.Capture.ImportFile(false, file, out rt, out log, out telus));
                // The counts are Realtime, LOG and export rows: one RTDATARECORD line and two
                // LOGDATARECORD lines; the plain printout line counts as none.
                Assert.Equal(new[] { 1, 2, 0 }, new[] { rt, log, telus });

                Env.WaitUntil(() => Env.Query("SELECT * FROM callstats").Rows.Count == 3, "three rows");
                DataTable t = Env.Query("SELECT * FROM callstats WHERE ANI='6135550201'");
                // The answer time text in the record is stored as a datetime value.
                Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 7), t.Rows[0]["AnswerTime"]);
                Assert.Equal("JOHN SMITH", t.Rows[0]["Name"]);
            }
        }

        [Fact]
        public void TELUSExportRowsAreStored()
        {
            Env.ClearTable();
            using (CaptureRig rig = new CaptureRig())
            {
                rig.Capture.StartAll(false);
                int rt, log, telus;
                // The .xlsx export yields two rows and no log-file records.
                Assert.True(rig.Capture.ImportFile(false, Data("telus.xlsx"), out rt, out log, out telus));
                Assert.Equal(new[] { 0, 0, 2 }, new[] { rt, log, telus });

                Env.WaitUntil(() => Env.Query("SELECT * FROM callstats").Rows.Count == 2, "two rows");
                DataTable t = Env.Query("SELECT * FROM callstats WHERE ANI='6135550302'");
                Assert.Equal("PAUL ROY", t.Rows[0]["Name"]);
                Assert.Equal("TELUS", t.Rows[0]["LSPName"]);
                // Export rows carry no capture time, so that column is stored as NULL.
                Assert.Equal(DBNull.Value, t.Rows[0]["CaptureTime"]);
            }
        }

        [Fact]
        public void UnreadableFileIsRefusedAndLogged()
        {
            string file = Path.GetTempFileName() + ".xlsx";
            File.WriteAllText(file, "not a workbook");
            using (CaptureRig rig = new CaptureRig(odbc: false))
            {
                int rt, log, telus;
                // A file that is not a workbook is refused and its error logged; a path that does
                // not exist is refused too.
                Assert.False(rig.Capture.ImportFile(false, file, out rt, out log, out telus));
                Assert.True(rig.Logged("Error importing file " + file));
                Assert.False(rig.Capture.ImportFile(false, "/nonexistent/calls.txt", out rt, out log, out telus));
            }
        }
    }
}
