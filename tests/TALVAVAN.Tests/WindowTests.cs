/*
 * Tests drive the main window by passing DataMessages straight into its private data-captured
 * handler through reflection and by calling its private click handlers, then check the alarm,
 * statistics, options and about windows that result. Each test starts from a fresh main window
 * from MainWindow.Create and changes PDCSettings before sending the messages that depend on them.
 * Records are string arrays sized to their field enum and indexed by enum value, so any field a
 * test leaves unset stays null.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALVILIX;
using Xunit;
using static TALVAVAN.Tests.MainWindow;
using RTPFields = GALVILIX.DataCapture.RTPFields;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// The alarm, statistics, options and about windows, opened as the main window opens them.
    /// </summary>
    public class WindowTests : SettingsFileGuard
    {
        /// <summary>
        /// Finds the handler by name and invokes it, so a message is handled as if capture had
        /// raised it; renaming that handler makes GetMethod return null and every test calling this
        /// fail.
        /// </summary>
        static void Handle(frmTALVAVAN main, DataMessage message)
        {
            typeof(frmTALVAVAN).GetMethod("PDCDataCapture_DataCaptured", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { message });
        }

        [Fact]
        public void AbandonedRealtimeRecordOpensTheAlarmWhosePrintReachesTheReport()
        {
            frmTALVAVAN main = MainWindow.Create();
            main.PDCSettings.RealtimeAlarmOnAbandonedAttempt = true;
            main.PDCSettings.PhoneFormat = PhoneFormats.NewStyle;
            // One slot per RTPFields member; only ANI and RTPosition get values here.
            string[] record = new string[Enum.GetValues(typeof(RTPFields)).Length];
            record[(int)RTPFields.ANI] = "6135550401";
            // This position text marks the call as abandoned, and with the realtime alarm setting
            // on it opens exactly one alarm, since Single fails on none or several.
            record[(int)RTPFields.RTPosition] = "(abandoned call)";

            Handle(main, new DataMessage(DataMessage.MessageTypes.RTPrinterFields, record));

            frmAlarm alarm = Application.OpenForms.OfType<frmAlarm>().Single();
            Assert.Contains("ANI: 613.555.0401", alarm.txtRecord.Text);
            // The alarm box shows the NewStyle dotted number, while the printed record keeps the
            // raw digits between bars.
            string printed = Printed(() => alarm.btnPrint.PerformClick());
            Assert.Contains("|6135550401|", printed);
            Assert.Contains("|(abandoned call)|", printed);
            alarm.btnClose.PerformClick();
            Assert.Empty(Application.OpenForms.OfType<frmAlarm>());

            // An answered call raises no alarm.
            record[(int)RTPFields.RTPosition] = "P01";
            Handle(main, new DataMessage(DataMessage.MessageTypes.RTPrinterFields, record));
            Assert.Empty(Application.OpenForms.OfType<frmAlarm>());
        }

        [Fact]
        public void PanelKeepsTheViewedRecordAsTheFullHistoryMovesOnAndALongChunkFillsTheOutputBox()
        {
            frmTALVAVAN main = MainWindow.Create();
            main.PDCSettings.MaxHistory = 3;
            main.PDCSettings.PhoneFormat = PhoneFormats.NewStyle;
            // MaxHistory is 3 and four records arrive, with ANI ending 1 to 4. Before the fourth,
            // Previous steps back from record three to record two. Once the fourth arrives, the
            // history holds records two, three and four, the panel still shows record two, and the
            // current counter reads 1.
            for (int n = 1; n <= 4; n++)
            {
                string[] record = new string[Enum.GetValues(typeof(DataCapture.LOGFields)).Length];
                record[(int)DataCapture.LOGFields.ANI] = "613555040" + n;
                record[(int)DataCapture.LOGFields.AnswerTime] = "14-Dec-2026 10:00:07";
                // The user steps back to the second record before the fourth arrives.
                if (n == 4)
                    Click(main, "btnLOGPrevious_Click");
                Handle(main, new DataMessage(DataMessage.MessageTypes.LOGPrinterFields, record));
            }
            Assert.Equal("613.555.0402", main.txtANI.Text);
            Assert.Equal("1", main.txtLOGCurrent.Text);
            Assert.Contains("|6135550402|", Printed(() => Click(main, "btnLOGPrint_Click")));

            // A short chunk and then an 8200-character chunk leave the box holding exactly the
            // long chunk.
            Handle(main, new DataMessage(DataMessage.MessageTypes.LOGPrinterRaw, "short\r\n"));
            Handle(main, new DataMessage(DataMessage.MessageTypes.LOGPrinterRaw, new string('x', 8200)));
            Assert.Equal(new string('x', 8200), main.txtLOGPrinterOutput.Text);
        }

        [Fact]
        public void AlarmDismissesItselfAfterTheSetTime()
        {
            frmTALVAVAN main = MainWindow.Create();
            main.PDCSettings.LOGAlarmOnAbandonedAttempt = true;
            // DismissAlarmAfter is 1, and WaitUntil is given 5, leaving room for the alarm's own
            // timer to close it.
            main.PDCSettings.DismissAlarmAfter = 1;

            // A LOG record with every field null is enough to open the alarm here.
            Handle(main, new DataMessage(DataMessage.MessageTypes.LOGPrinterFields, new string[Enum.GetValues(typeof(DataCapture.LOGFields)).Length]));

            Assert.Single(Application.OpenForms.OfType<frmAlarm>());
            Env.WaitUntil(() => !Application.OpenForms.OfType<frmAlarm>().Any(), "the alarm to close", 5);
        }

        [Fact]
        public void StatisticsShowTheCountersCarriedByMessages()
        {
            frmTALVAVAN main = MainWindow.Create();
            // Counters are indexed by StatisticsFields; only RTRecordParsed is nonzero, and the
            // dialog lists it by enum name with the count in the second column.
            int[] counters = new int[Enum.GetValues(typeof(DataCapture.StatisticsFields)).Length];
            counters[(int)DataCapture.StatisticsFields.RTRecordParsed] = 7;
            Handle(main, new DataMessage(counters));

            Assert.True(MainWindow.OnModal<frmStatistics>(() => Click(main, "mnuStatistics_Click"), f =>
            {
                ListViewItem item = f.lvwStatistics.Items.Cast<ListViewItem>().Single(i => i.Text == "RTRecordParsed");
                Assert.Equal("7", item.SubItems[1].Text);
            }));
        }

        [Fact]
        public void OptionsOKSavesTheFileAndCancelLeavesIt()
        {
            frmTALVAVAN main = MainWindow.Create();

            Assert.True(MainWindow.OnModal<frmOptions>(() => Click(main, "mnuOptions_Click"), f =>
            {
                // The grid edits the live settings object, so any change is in memory before OK or
                // Cancel is pressed.
                Assert.Same(main.PDCSettings, f.pgdSettings.SelectedObject);
                main.PDCSettings.MaxHistory = 123;
                f.btnOK.PerformClick();
            }));
            // A new Settings reads the saved file back, so 123 here shows OK wrote it.
            Assert.Equal(123, new Settings("GARNOVO", "P911PrintCapture", main.PDCLogger).MaxHistory);

            Assert.True(MainWindow.OnModal<frmOptions>(() => Click(main, "mnuOptions_Click"), f =>
            {
                main.PDCSettings.MaxHistory = 77;
                f.btnCancel.PerformClick();
            }));
            // After Cancel the file still holds 123, and the shared object is back to 123 as well,
            // so the 77 was undone.
            Assert.Equal(123, new Settings("GARNOVO", "P911PrintCapture", main.PDCLogger).MaxHistory);
            Assert.Equal(123, main.PDCSettings.MaxHistory);
        }

        [Fact]
        public void AboutShowsTheTrialExpiryDate()
        {
            frmTALVAVAN main = MainWindow.Create();

            // The expected text uses the current culture's short date format.
            Assert.True(MainWindow.OnModal<frmAbout>(() => Click(main, "mnuAbout_Click"), f =>
                Assert.Contains(new DateTime(2017, 12, 1).ToShortDateString(), f.lblLicense.Text)));
        }
    }
}
