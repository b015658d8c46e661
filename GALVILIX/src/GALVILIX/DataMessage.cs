/*
 * Carries one message between parts of the program as a type tag plus text lines in Data, integers
 * in Statistics, or both. The single-string constructors wrap the text in a one-element array. The
 * statistics-only constructor sets the Statistics type and leaves Data null, so readers must check
 * Data for null.
 */
using System;

namespace GALVILIX
{
    [Serializable()]
    public class DataMessage
    {
        public enum MessageTypes
        {
            LoggingWindow = 0,
            LOGPrinterRaw = 1,
            RTPrinterRaw = 2,
            LOGPrinterFields = 3,
            RTPrinterFields = 4,
            Statistics = 5,
            TELUSImport = 6
        }

        public MessageTypes MessageType;
        public string[] Data;
        public int[] Statistics;

        public DataMessage(MessageTypes MType, string text)
            : this(MType, text, null)
        {
        }

        public DataMessage(MessageTypes MType, string text, int[] Statistics)
        {
            MessageType = MType;
            // Wraps the text so Data is an array here as well; a null text still yields a
            // one-element array holding null.
            this.Data = new string[1];
            this.Data[0] = text;
            this.Statistics = Statistics;
        }

        public DataMessage(MessageTypes MType, string[] text)
            : this(MType, text, null)
        {
        }

        public DataMessage(MessageTypes MType, string[] text, int[] Statistics)
        {
            MessageType = MType;
            this.Data = text;
            this.Statistics = Statistics;
        }

        public DataMessage(int[] Statistics)
        {
            MessageType = MessageTypes.Statistics;
            this.Data = null;
            this.Statistics = Statistics;
        }
    }
}
