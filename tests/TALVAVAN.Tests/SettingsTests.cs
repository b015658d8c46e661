/*
 * Checks that the one settings file under the shared company and program names is where the
 * program and the service meet. A value saved through one Settings instance is read by a new one,
 * an existing instance keeps its loaded values until ReLoadSettings, and a missing or malformed
 * file falls back to defaults. The base guard snapshots the file when xUnit constructs each test
 * instance and restores it when xUnit disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GALVILIX;
using Xunit;

namespace TALVAVAN.Tests
{
    /// <summary>
    /// The one settings file the program and the service share. The file is put back as it was
    /// after each test.
    /// </summary>
    public class SettingsTests : SettingsFileGuard
    {
        /// <summary>
        /// Collects the logger's messages, so a test can tell whether loading logged an error.
        /// </summary>
        readonly List<string> log = new List<string>();
        readonly Logger logger = new Logger((System.Diagnostics.EventLog)null);
        /// <summary>
        /// The path of the shared settings file, taken from the guard.
        /// </summary>
        readonly string file = FileName;

        public SettingsTests()
        {
            logger.LogMessageEvent += m => log.Add(m);
        }

        [Fact]
        public void ValueSavedByTheProgramIsReadByTheService()
        {
            // The names frmTALVAVAN and the service open their settings with.
            Settings program = new Settings("GARNOVO", "P911PrintCapture", logger);
            program.ImportFile = "/tmp/calls.txt";
            program.ODBCDSN = "TALVAVAN";
            program.RTUseTCPIP = true;
            program.PhoneFormat = PhoneFormats.OldStyle;
            program.Panels_Font = new Font("Tahoma", 10f);
            program.SaveSettings();

            // A second instance reads the file fresh, just as the service would.
            Settings service = new Settings("GARNOVO", "P911PrintCapture", logger);
            Assert.Equal("/tmp/calls.txt", service.ImportFile);
            Assert.Equal("TALVAVAN", service.ODBCDSN);
            Assert.True(service.RTUseTCPIP);
            Assert.Equal(PhoneFormats.OldStyle, service.PhoneFormat);
            // Only the size is checked, showing that the font came back from the file.
            Assert.Equal(10f, service.Panels_Font.Size);

            program.ImportFile = "/tmp/later.xlsx";
            program.SaveSettings();
            // An existing instance keeps the values it loaded until ReLoadSettings reads the file
            // again.
            Assert.Equal("/tmp/calls.txt", service.ImportFile);
            service.ReLoadSettings();
            Assert.Equal("/tmp/later.xlsx", service.ImportFile);
        }

        [Fact]
        public void MissingFileGivesTheDeclaredDefaults()
        {
            // The guard puts back any file deleted here once the test ends.
            if (File.Exists(file))
                File.Delete(file);

            Settings s = new Settings("GARNOVO", "P911PrintCapture", logger);

            Assert.Equal(200, s.MaxHistory);
            Assert.Equal("callstats", s.TableName);
            Assert.Equal(50001, s.ServicePort);
            Assert.Equal("localhost", s.ServiceAddress);
            Assert.True(s.LocalService);
            Assert.Equal("", s.ODBCDSN);
            Assert.Equal("", s.ImportFile);
            Assert.Null(s.LoggingOutput_Font);
            // A missing file is not logged, unlike the malformed one in the next test.
            Assert.Empty(log);
        }

        [Fact]
        public void UnreadableFileIsLoggedAndGivesTheDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // XML cut off mid-element, so it cannot be parsed.
            File.WriteAllText(file, "<configuration><configSections>");

            Settings s = new Settings("GARNOVO", "P911PrintCapture", logger);

            Assert.Contains(log, l => l.Contains("Error reading settings file " + file));
            Assert.Equal(200, s.MaxHistory);
        }
    }
}
