/*
 * Drives the search window of a real frmTALVAVAN through reflection: private click handlers are
 * run through Click, and private controls are read and set by field name. The modal search window
 * is handled through MainWindow.OnModal. Each test starts from an empty callstats table, points
 * the main window's in-memory settings at the test DSN and stores records through a CaptureRig
 * started in the constructor. Find reads back the rows the report viewer was given.
 * MessageBoxWatcher records the message boxes shown, so refusals can be checked after the window
 * closes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using GALVILIX;
using Xunit;
using static TALVAVAN.Tests.MainWindow;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// The search window of the main window (LOG, Realtime and call detail searches) over records
    /// captured and stored in MariaDB through ODBC, and printing of the record a panel shows.
    /// </summary>
    public class SearchTests : IDisposable
    {
        static readonly DateTime Call = new DateTime(2026, 12, 15, 10, 0, 5);
        /// <summary>
        /// Flags for the window's non-public instance fields and handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own window, rig and
        /// watcher.
        /// </summary>
        readonly frmTALVAVAN main = new frmTALVAVAN();
        readonly CaptureRig rig = new CaptureRig();
        readonly MessageBoxWatcher boxes = new MessageBoxWatcher();

        /// <summary>
        /// The main window set to search the test database (settings in memory only); records
        /// are captured and stored by the rig.
        /// </summary>
        public SearchTests()
        {
            Env.ClearTable();
            Settings s = main.PDCSettings;
            s.UseService = false;
            // Blanking the SQL Server and Access settings leaves the ODBC DSN as the only
            // database.
            s.SQLServer = s.SQLDatabase = s.MSAccessDatabase = "";
            s.ODBCDSN = Env.Dsn;
            s.ODBCUsername = s.ODBCPassword = "";
            s.TableName = "callstats";
            // Rebuilds the connection strings from the settings just changed, before any search
            // uses them.
            main.PDCDataCapture.SetupdbConnectionStrings();
            rig.Capture.StartAll(false);
        }

        public void Dispose()
        {
            rig.Dispose();
            boxes.Dispose();
            main.Dispose();
        }

        static DateTime At(string time)
        {
            // Call's date plus a clock time: "10:02:07" gives that day at 10:02:07, the form
            // stored times come back in.
            return Call.Date.Add(TimeSpan.Parse(time));
        }

        static object Field(object o, string name)
        {
            // GetField returns null for an unknown name, so a misspelt control name fails here
            // with NullReferenceException.
            return o.GetType().GetField(name, Private).GetValue(o);
        }

        static void Type(frmSearch f, string control, string text)
        {
            ((Control)Field(f, control)).Text = text;
        }

        static string Text(Form f, string control)
        {
            return ((Control)Field(f, control)).Text;
        }

        static object[] Items(Form f, string comboBox)
        {
            return ((ComboBox)Field(f, comboBox)).Items.Cast<object>().ToArray();
        }

        /// <summary>
        /// Clicks Search and gives a copy of the rows the viewer then shows (null: no report).
        /// </summary>
        static DataTable Find(frmSearch f)
        {
            Click(f, "btnSearch_Click");
            // The viewer's ReportSource is the report built by the search, or null when none was
            // built.
            ReportDocument report = (ReportDocument)((CrystalDecisions.Windows.Forms.CrystalReportViewer)Field(f, "crystalReportViewer1")).ReportSource;
            // A copy keeps the returned rows from changing when a later search sets a new data
            // source.
            return report == null ? null : report.DataSourceTable.Copy();
        }

        /// <summary>
        /// Clicks a button of the main window that opens the (modal) search window; once it is up,
        /// acts on it, then clicks its Cancel. Returns whether it opened.
        /// </summary>
        bool Search(string opener, Action<frmSearch> act)
        {
            // The first action opens the modal window; the second runs once it is shown.
            return MainWindow.OnModal<frmSearch>(() => Click(main, opener), f =>
            {
                act(f);
                // Cancel closes the window, so the modal call returns and the test goes on.
                Click(f, "btnCancel_Click");
            });
        }

        /// <summary>
        /// Sends a record and waits until it is stored.
        /// </summary>
        void Store(int port, string record)
        {
            // Counts the rows before sending, so the wait ends only when this record has been
            // added.
            int rows = Env.Query("SELECT * FROM callstats").Rows.Count;
            Env.Send(port, record);
            Env.WaitUntil(() => Env.Query("SELECT * FROM callstats").Rows.Count > rows, "the record stored");
        }

        void StoreLOG(string ani, string psap, string offer, string answer, string transfer, string transferPSAP = "", string transferAnswer = "")
        {
            // With "NO XFR" no transfer DN is printed; any other transfer time gets a fixed
            // transfer DN.
            Store(rig.LOGPort, Records.LOG(ani, Records.Rcer(Call, ani, psap, "P07", "1234", offer, answer, transfer, "10:09:00",
                transfer == "NO XFR" ? "" : "6135550999", transferPSAP, transferAnswer)));
        }

        [Fact]
        public void LOGSearchByANIShowsThatCallAndAWildcardShowsEveryMatch()
        {
            StoreLOG("6135550201", "OTTAWA PSAP", "10:00:01", "10:00:07", "NO XFR");
            StoreLOG("6135550202", "OTTAWA PSAP", "10:02:01", "10:02:07", "NO XFR");
            StoreLOG("6135550301", "OTTAWA PSAP", "10:03:01", "10:03:07", "NO XFR");

            Assert.True(Search("btnLOGSearch_Click", f =>
            {
                // The PSAP list holds distinct stored names: three calls from one PSAP give one
                // entry.
                Assert.Equal(new object[] { "OTTAWA PSAP" }, Items(f, "cmbPSAPName"));
                Type(f, "txtANI", "6135550202");
                DataTable t = Find(f);
                Assert.Equal(new[] { "6135550202" }, t.Rows.Cast<DataRow>().Select(r => r["ANI"]));
                Assert.Equal(At("10:02:07"), t.Rows[0]["AnswerTime"]);

                // "%" is the SQL LIKE wildcard: it matches the two ANIs sharing that prefix but
                // not the third.
                Type(f, "txtANI", "61355502%");
                t = Find(f);
                // Sorted because the order of the report rows is not part of the check.
                Assert.Equal(new[] { "6135550201", "6135550202" }, t.Rows.Cast<DataRow>().Select(r => (string)r["ANI"]).OrderBy(a => a));

                // Clear empties the criteria boxes.
                Click(f, "btnClear_Click");
                Assert.Equal("", Text(f, "txtANI"));
            }));
        }

        [Fact]
        public void RealtimeSearchByPSAPNameShowsThatPSAPsCalls()
        {
            Store(rig.RTPort, Records.RT("6135550211", Call, "P01", "OTTAWA PSAP"));
            Store(rig.RTPort, Records.RT("6135550212", Call.AddMinutes(1), "P02", "KANATA PSAP"));

            Assert.True(Search("btnRTSearch_Click", f =>
            {
                // Both stored PSAP names are listed, in sorted order.
                Assert.Equal(new object[] { "KANATA PSAP", "OTTAWA PSAP" }, Items(f, "cmbRTPSAPName"));
                Type(f, "cmbRTPSAPName", "KANATA PSAP");
                DataTable t = Find(f);
                Assert.Equal(new[] { "6135550212" }, t.Rows.Cast<DataRow>().Select(r => r["ANI"]));
                // The found row also carries the fire agency taken from the printout.
                Assert.Equal("OTTAWA FIRE", t.Rows[0]["FireAgency"]);
            }));
        }

        [Fact]
        public void CallDetailReportShowsATransferredCallWithItsNextLeg()
        {
            // The first leg is transferred at 10:01:00 to the second PSAP, which answers at
            // 10:01:05.
            StoreLOG("6135550221", "OTTAWA PSAP", "10:00:01", "10:00:07", "10:01:00", "GATINEAU PSAP", "10:01:05");
            // The second leg is that PSAP's own record of the same ANI, offered at the transfer
            // time.
            StoreLOG("6135550221", "GATINEAU PSAP", "10:01:00", "10:01:05", "NO XFR");

            Assert.True(Search("mnuCallDetailReport_Click", f =>
            {
                Type(f, "txtCDANI", "6135550221");
                Type(f, "cmbCDTransferPSAPName1", "GATINEAU PSAP");
                DataTable t = Find(f);
                Assert.Equal(1, t.Rows.Count);
                Assert.Equal("OTTAWA PSAP", t.Rows[0]["PSAPName"]);
                // The next leg's columns carry the S01_ prefix; with no third leg the S02_ columns
                // are NULL.
                Assert.Equal("GATINEAU PSAP", t.Rows[0]["S01_PSAPName"]);
                Assert.Equal(At("10:01:00"), t.Rows[0]["S01_OfferTime"]);
                Assert.Equal(DBNull.Value, t.Rows[0]["S02_PSAPName"]);
            }));
        }

        [Fact]
        public void SearchThatMatchesNothingSaysSo()
        {
            Assert.True(Search("btnLOGSearch_Click", f =>
            {
                Type(f, "txtANI", "6135550000");
                // With no match the viewer gets no report, and a message box says so.
                Assert.Null(Find(f));
            }));
            Assert.True(boxes.Shown("LOG Print Search: No records found"));
        }

        [Fact]
        public void TimeThatDoesNotParseIsRefused()
        {
            Assert.True(Search("btnRTSearch_Click", f =>
            {
                // Text that does not parse as a time is refused before any query is run.
                Type(f, "txtRTCallTimeLower", "yesterday");
                Assert.Null(Find(f));
            }));
            Assert.True(boxes.Shown("Realtime Print Search: Invalid Offer Time"));
        }

        [Fact]
        public void SearchIsRefusedWhileStorageIsPausedOrWithNoDatabase()
        {
            // With no DSN no database is defined, so the search window never opens and Search
            // returns false.
            main.PDCSettings.ODBCDSN = "";
            Assert.False(Search("mnuCallDetailReport_Click", f => { }));
            Assert.True(boxes.Shown("Database Undefined: Unable to access reports; no databases have been defined"));

            main.PDCSettings.ODBCDSN = Env.Dsn;
            // A paused capture closes its connection, so searches are refused as well.
            main.PDCDataCapture.Pause();
            Assert.False(Search("btnLOGSearch_Click", f => { }));
            Assert.True(boxes.Shown("Database Paused: Unable to access reports when database is paused"));
        }

        [Fact]
        public void PanelPrintPrintsTheShownRecord()
        {
            // Sent without waiting for storage: printing uses the record the panel shows, not the
            // table.
            Env.Send(rig.LOGPort, Records.LOG("6135550231", Records.Rcer(Call, "6135550231", "OTTAWA PSAP", "P07", "1234", "10:00:01", "10:00:07", "NO XFR", "10:09:00")));
            Env.Send(rig.RTPort, Records.RT("6135550232", Call, "P03", "KANATA PSAP"));
            // The panels show the records as they show those the service relays.
            MethodInfo show = typeof(frmTALVAVAN).GetMethod("PDCDataCapture_DataCaptured", Private);
            foreach (DataMessage.MessageTypes type in new[] { DataMessage.MessageTypes.LOGPrinterFields, DataMessage.MessageTypes.RTPrinterFields })
            {
                rig.WaitForFields(type);
                show.Invoke(main, new object[] { rig.Fields(type)[0] });
            }

            // Printing writes each report row as text to standard output, which Printed gathers.
            string printed = Printed(() =>
            {
                Click(main, "btnLOGPrint_Click");
                Click(main, "btnRTPrint_Click");
            });
            string[] lines = printed.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Each print gives one row, so two clicks give two lines.
            Assert.Equal(2, lines.Length);
            // The leading "|" shows a field comes before the ANI in the printed row.
            Assert.Contains("|6135550231|OTTAWA PSAP|P07|1234|15-Dec-2026 10:00:01|", lines[0]);
            Assert.Contains("|6135550232|KANATA PSAP|P03|6135559999|JOHN SMITH|", lines[1]);
        }
    }
}
