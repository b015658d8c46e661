/*
 * Formats one captured record as "Name: value" lines in a read-only text box, naming each field by
 * its position in the LOG or RT field enum that matches the message type. The constructor keeps
 * the printer, message type and raw fields, which Print later passes unchanged to the matching
 * print method.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GALVILIX;

namespace TALVAVAN
{
    /// <summary>
    /// Shows an abandoned call's record, non-modal, with Print and Close. It closes by itself
    /// after DismissAlarmAfter seconds when that setting is above zero.
    /// </summary>
    public partial class frmAlarm : Form
    {
        private Printing PDCPrinting;
        private DataMessage.MessageTypes MessageType;
        private string[] Data;

        public frmAlarm(Printing PDCPrinting, DataMessage.MessageTypes MessageType, string[] Data, frmTALVAVAN Owner)
        {
            InitializeComponent();

            this.PDCPrinting = PDCPrinting;
            this.MessageType = MessageType;
            this.Data = Data;

            // One line per field; phone numbers in the owner's format.
            Type Fields = (MessageType == DataMessage.MessageTypes.LOGPrinterFields) ? typeof(DataCapture.LOGFields) : typeof(DataCapture.RTPFields);
            StringBuilder Record = new StringBuilder();
            // Stops at the shorter of the data and the enum, so extra fields are dropped and
            // absent ones are not listed.
            for (int i = 0; i < Data.Length && i < Enum.GetValues(Fields).Length; i++)
            {
                string FieldName = Enum.GetName(Fields, i);
                string Value = (FieldName == "ANI" || FieldName == "ESRD" || FieldName.EndsWith("Phone")) ? Owner.FormatPhoneNumber(Data[i], Owner.PDCSettings) : Data[i];
                Record.AppendFormat("{0}: {1}\r\n", FieldName, Value);
            }
            txtRecord.Text = Record.ToString();

            if (Owner.PDCSettings.DismissAlarmAfter > 0)
            {
                // The setting is in seconds; a value of 30 gives a 30000 ms interval.
                tmrDismiss.Interval = Owner.PDCSettings.DismissAlarmAfter * 1000;
                tmrDismiss.Enabled = true;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Any message type other than LOG prints as RT.
            if (MessageType == DataMessage.MessageTypes.LOGPrinterFields)
                PDCPrinting.PrintLOG(Data);
            else
                PDCPrinting.PrintRT(Data);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tmrDismiss_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before closing so the tick acts only once.
            tmrDismiss.Enabled = false;
            Close();
        }
    }
}
