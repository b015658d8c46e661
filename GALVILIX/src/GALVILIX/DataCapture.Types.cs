/*
 * Declares the shared vocabulary of the capture engine. Field enums provide the indexes into the
 * string arrays that queue entries carry, and StatisticsFields indexes the counters. Two entry
 * classes move a record from raw text to parsed fields to storage. Win32 serial enums and structs
 * are passed to the native calls in the I/O threads, and DateConstants holds a millisecond-per-day
 * constant.
 */
using System;
using System.Runtime.InteropServices;

namespace GALVILIX
{
    public partial class DataCapture
    {
        /// <summary>
        /// OnDataCaptured passes a DataMessage through this object parameter.
        /// </summary>
        public delegate void DataCapturedEventHandler(object Data);

        /// <summary>
        /// LOG printer record fields. The values index the record arrays and the LOG panel's
        /// TextBox Tags; the names are the database column names.
        /// </summary>
        public enum LOGFields
        {
            /// <summary>
            /// There are 29 members, so a LOG record array has slots 0 to 28; reordering the
            /// members moves every index.
            /// </summary>
            CaptureTime, ANI, PSAPName, Position, Login, OfferTime, AnswerTime, TransferTime,
            DisconnectTime, TransferDN, TransferPSAPName, TransferAnswerTime, ESRD, Name, Address,
            Community, Municipality, PostalCode, ServiceClass, ESZ, ServiceAddressComments, LSPName,
            LSPPhone, Latitude, Longitude, Uncertainty, Confidence, ResultCode, ResultText
        }

        /// <summary>
        /// Realtime printer record fields, in the order of the Realtime panel's TextBox Tags.
        /// </summary>
        public enum RTPFields
        {
            /// <summary>
            /// There are 22 members; SplitRecord sizes an imported Realtime record from this count.
            /// </summary>
            RTCaptureTime, RTCallTime, ANI, PSAPName, RTPosition, ESRD, Name, Address, Community,
            Municipality, PostalCode, ServiceClass, ESZ, FireAgency, FirePhone, PoliceAgency,
            PolicePhone, EMSAgency, EMSPhone, ServiceAddressComments, LSPName, LSPPhone
        }

        /// <summary>
        /// Subscriber fields of an imported record, the ones LOG and Realtime records share.
        /// </summary>
        public enum ImportFields
        {
            /// <summary>
            /// There are 12 members; ImportFile matches spreadsheet headers to these names exactly
            /// and sizes each imported record from the count.
            /// </summary>
            ANI, ServiceClass, ESRD, Name, Address, ESZ, Community, Municipality, PostalCode,
            ServiceAddressComments, LSPName, LSPPhone
        }

        /// <summary>
        /// Counters of the Statistics array; the array is sized by the number of members.
        /// </summary>
        public enum StatisticsFields
        {
            LOGDataReceived = 0, LOGCommError = 1, LOGTextDiscarded = 2, LOGRecordParsed = 3, LOGRecordUnparseable = 4,
            RTDataReceived = 5, RTCommError = 6, RTTextDiscarded = 7, RTRecordParsed = 8, RTRecordUnparseable = 9,
            RealtimeStored = 10, RealtimeOrphan = 11, LOGStored = 12, LOGOrphan = 13, ImportStored = 14,
            /// <summary>
            /// The reserved members hold 15 to 21, so the two queue counters stay at 22 and 23.
            /// </summary>
            Reserved15 = 15, Reserved16 = 16, Reserved17 = 17, Reserved18 = 18, Reserved19 = 19, Reserved20 = 20, Reserved21 = 21,
            RecordQueue = 22, StorageQueue = 23
        }

        /// <summary>
        /// Jan starts at 1, so a cast gives the calendar month: (int)Months.Oct is 10 and (Months)3
        /// is Mar.
        /// </summary>
        public enum Months { Jan = 1, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec }

        /// <summary>
        /// Start column and width of one fixed-position RCER field.
        /// </summary>
        public class RCERField
        {
            public int Index;
            public int Length;

            public RCERField(int Index, int Length)
            {
                this.Index = Index;
                this.Length = Length;
            }
        }

        /// <summary>
        /// A complete printer record waiting to be parsed.
        /// </summary>
        public class RecordQueueEntry
        {
            public DataMessage.MessageTypes Type;
            public DateTime CaptureTime;
            public string DataRecord;

            public RecordQueueEntry(DataMessage.MessageTypes Type, DateTime CaptureTime, string DataRecord)
            {
                this.Type = Type;
                this.CaptureTime = CaptureTime;
                this.DataRecord = DataRecord;
            }
        }

        /// <summary>
        /// A parsed record waiting to be stored, with its state in each database.
        /// </summary>
        public class StorageQueueEntry
        {
            public DataMessage.MessageTypes Type;
            /// <summary>
            /// One slot per member of the enum that matches Type: LOGFields, RTPFields or
            /// ImportFields in the shown imports.
            /// </summary>
            public string[] Data;
            /// <summary>
            /// ImportFile leaves Record null and PatternIndex 0.
            /// </summary>
            public string Record;
            public int PatternIndex;

            /// <summary>
            /// One Stored/Retry pair per database; a new entry starts with all six false.
            /// </summary>
            public bool SQLStored, SQLRetry;
            public bool OLEDBStored, OLEDBRetry;
            public bool ODBCStored, ODBCRetry;

            public StorageQueueEntry(DataMessage.MessageTypes Type, string[] Data, string Record, int PatternIndex)
            {
                this.Type = Type;
                this.Data = Data;
                this.Record = Record;
                this.PatternIndex = PatternIndex;
            }
        }

        #region Win32 serial communications types
        private const int EV_ERR = 0x0080;

        /// <summary>
        /// [Flags] lets several EV_ bits combine in one value, such as the mask WaitCommEvent
        /// returns.
        /// </summary>
        [Flags]
        private enum EventMasks : uint
        {
            EV_RXCHAR = 0x0001, EV_RXFLAG = 0x0002, EV_TXEMPTY = 0x0004, EV_CTS = 0x0008,
            EV_DSR = 0x0010, EV_RLSD = 0x0020, EV_BREAK = 0x0040, EV_ERR = 0x0080, EV_RING = 0x0100
        }

        [Flags]
        private enum CommErrorMasks : uint
        {
            /// <summary>
            /// The bits LOGCommIO decodes from ClearCommError into its log message.
            /// </summary>
            CE_RXOVER = 0x0001, CE_OVERRUN = 0x0002, CE_RXPARITY = 0x0004, CE_FRAME = 0x0008, CE_BREAK = 0x0010
        }

        /// <summary>
        /// Sequential layout keeps the fields in declaration order to match the native structures
        /// the Win32 calls expect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            /// <summary>
            /// Packs the DCB's one-bit and two-bit options, such as binary mode, parity checking
            /// and flow control, into one 32-bit value.
            /// </summary>
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COMMPROP
        {
            public ushort wPacketLength;
            public ushort wPacketVersion;
            public int dwServiceMask;
            public int dwReserved1;
            public int dwMaxTxQueue;
            public int dwMaxRxQueue;
            public int dwMaxBaud;
            public int dwProvSubType;
            public int dwProvCapabilities;
            public int dwSettableParams;
            public int dwSettableBaud;
            public ushort wSettableData;
            public ushort wSettableStopParity;
            public int dwCurrentTxQueue;
            public int dwCurrentRxQueue;
            public int dwProvSpec1;
            public int dwProvSpec2;
            public char wcProvChar;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COMMTIMEOUTS
        {
            public int ReadIntervalTimeout;
            public int ReadTotalTimeoutMultiplier;
            public int ReadTotalTimeoutConstant;
            public int WriteTotalTimeoutMultiplier;
            public int WriteTotalTimeoutConstant;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COMSTAT
        {
            /// <summary>
            /// Packs COMSTAT's status bits; of this struct, LOGCommIO reads only cbInQue.
            /// </summary>
            public uint Flags;
            public int cbInQue;
            public int cbOutQue;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COMMCONFIG
        {
            public int dwSize;
            public ushort wVersion;
            public ushort wReserved;
            public DCB dcb;
            public int dwProviderSubType;
            public int dwProviderOffset;
            public int dwProviderSize;
            public char wcProviderData;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct OVERLAPPED
        {
            public IntPtr Internal;
            public IntPtr InternalHigh;
            public int Offset;
            public int OffsetHigh;
            /// <summary>
            /// The event the system signals when the overlapped operation completes; LOGCommIO sets
            /// it to hLOGCommPortEvt's handle.
            /// </summary>
            public IntPtr hEvent;
        }
        #endregion
    }

    /// <summary>
    /// MSPerDay is 24 × 60 × 60 × 1000 = 86,400,000; the L suffix makes the whole product long.
    /// </summary>
    public static class DateConstants
    {
        /// <summary>
        /// Milliseconds in a day.
        /// </summary>
        public const long MSPerDay = 24L * 60 * 60 * 1000;
    }
}
