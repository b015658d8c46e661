/*
 * Turns a file back into storage-queue entries. Spreadsheets are read row by row with
 * ExcelDataReader and mapped to ImportFields by header name; other files are scanned line by line
 * for the LOG and Realtime markers and split by SplitRecord. All entries are collected first and
 * then enqueued together under the StorageQueueSync lock with one Pulse, so a file that fails part
 * way adds nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExcelDataReader;

namespace GALVILIX
{
    public partial class DataCapture
    {
        /// <summary>
        /// Queues for storage the records of a log file (the LOGDATARECORD and RTDATARECORD lines
        /// written for records that were not stored) or of a TELUS export (.xls, .xlsx: the first
        /// sheet, its first row naming the ImportFields columns). Returns false when the file
        /// cannot be read.
        /// </summary>
        public bool ImportFile(bool ShowMessageBox, string FileName, out int RTCount, out int LOGCount, out int ImportCount)
        {
            List<StorageQueueEntry> Entries = new List<StorageQueueEntry>();
            RTCount = LOGCount = ImportCount = 0;

            try
            {
                // The extension alone picks the reader, and ToLowerInvariant makes the comparison
                // case-insensitive.
                string Extension = Path.GetExtension(FileName).ToLowerInvariant();
                if (Extension == ".xls" || Extension == ".xlsx")
                {
                    using (FileStream Stream = File.Open(FileName, FileMode.Open, FileAccess.Read))
                    using (IExcelDataReader Reader = ExcelReaderFactory.CreateReader(Stream))
                    {
                        string[] Columns = null;
                        while (Reader.Read())
                        {
                            // The first row read becomes the header list and is not queued.
                            if (Columns == null)
                            {
                                Columns = new string[Reader.FieldCount];
                                for (int i = 0; i < Reader.FieldCount; i++)
                                    Columns[i] = Convert.ToString(Reader.GetValue(i)).Trim();
                                continue;
                            }
                            // Each row gets one slot per ImportFields member, 12 in all. Headers
                            // that are not an exact, case-sensitive member name are ignored, and
                            // fields without a column stay null. Example: headers "ANI" and "Name"
                            // fill slots 0 and 3.
                            string[] Data = new string[Enum.GetValues(typeof(ImportFields)).Length];
                            for (int i = 0; i < Reader.FieldCount && i < Columns.Length; i++)
                            {
                                if (Enum.IsDefined(typeof(ImportFields), Columns[i]))
                                    Data[(int)Enum.Parse(typeof(ImportFields), Columns[i])] = Convert.ToString(Reader.GetValue(i));
                            }
                            Entries.Add(new StorageQueueEntry(DataMessage.MessageTypes.TELUSImport, Data, null, 0));
                            ImportCount++;
                        }
                    }
                }
                else
                {
                    foreach (string Line in File.ReadAllLines(FileName))
                    {
                        // A line with the LOG marker is never tested for the Realtime marker.
                        if (Line.Contains("LOGDATARECORD: "))
                        {
                            Entries.Add(new StorageQueueEntry(DataMessage.MessageTypes.LOGPrinterRaw, SplitRecord(Line, "LOGDATARECORD: ", typeof(LOGFields)), null, 0));
                            LOGCount++;
                        }
                        else if (Line.Contains("RTDATARECORD: "))
                        {
                            Entries.Add(new StorageQueueEntry(DataMessage.MessageTypes.RTPrinterRaw, SplitRecord(Line, "RTDATARECORD: ", typeof(RTPFields)), null, 0));
                            RTCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("Error importing file {0}\r\n{1}", FileName, ex.Message);
                if (ShowMessageBox)
                    MessageBox.Show(msg, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    PDCLogger.Log(msg);
                // The counts are zeroed again, so a failed import reports no records, matching the
                // queue that received none.
                RTCount = LOGCount = ImportCount = 0;
                return false;
            }

            lock (StorageQueueSync)
            {
                foreach (StorageQueueEntry Entry in Entries)
                    StorageQueueSync.Enqueue(Entry);
                // The Pulse is sent even when the file held no records.
                Monitor.Pulse(StorageQueueSync);
            }
            return true;
        }

        /// <summary>
        /// Splits the fields after the marker on "|" into a record of the enum's size; empty
        /// fields become null, as in a captured record.
        /// </summary>
        private static string[] SplitRecord(string Line, string Marker, Type Fields)
        {
            // Everything after the first marker is split. Example: "LOGDATARECORD: 12:00|||x" sets
            // slot 0 to "12:00" and slot 3 to "x", and leaves the other slots of the 29 LOGFields
            // null; parts beyond the enum's size are dropped.
            string[] Parts = Line.Substring(Line.IndexOf(Marker) + Marker.Length).Split('|');
            string[] Data = new string[Enum.GetValues(Fields).Length];
            for (int i = 0; i < Data.Length && i < Parts.Length; i++)
                Data[i] = (Parts[i] == "") ? null : Parts[i];
            return Data;
        }
    }
}
