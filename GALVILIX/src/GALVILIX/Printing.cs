/*
 * Prints one call record at a time through one of two report objects, LOG or RT. Each report is
 * fed a one-row DataTable whose columns are named after a DataCapture enum. A single PrintDialog
 * supplies the copies and collation for both print methods. PrintSettings copies the chosen
 * printer, orientation and duplex onto both reports at once.
 */
namespace GALVILIX
{
    using System;
    using System.Data;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Crystal = CrystalDecisions.CrystalReports.Engine;
    using Shared = CrystalDecisions.Shared;

    public class Printing
    {
        private PrintDialog pd;

        private TALVAVANLOGSearch LOGrpt = new TALVAVANLOGSearch();
        private TALVAVANRTSearch RTrpt = new TALVAVANRTSearch();

        // Create the data tables that will allow us to print individual call records
        private DataTable LOGdt = new DataTable("callstats");
        private DataTable RTdt = new DataTable("callstats");

        /// <summary>
        /// Columns are added in the order Enum.GetNames returns. Element i of the array passed to
        /// PrintLOG or PrintRT therefore fills the column named by the i-th enum name.
        /// </summary>
        public Printing()
        {
            foreach (string str in Enum.GetNames(typeof(DataCapture.LOGFields)))
            {
                LOGdt.Columns.Add(str);
            }

            foreach (string str in Enum.GetNames(typeof(DataCapture.RTPFields)))
            {
                RTdt.Columns.Add(str);
            }

            pd = new PrintDialog();
            pd.AllowCurrentPage = false;
            pd.AllowPrintToFile = false;
            pd.AllowSelection = false;
            pd.AllowSomePages = false;
        }

        public void PrintLOG(string[] LOGData)
        {
            DataRow dr = LOGdt.NewRow();

            // The array must not have more elements than the table has columns. A shorter array
            // leaves the remaining fields empty.
            for (int i = 0; i <= LOGData.GetUpperBound(0); i++)
            {
                dr[i] = LOGData[i];
            }

            // Clearing the table first means the report only ever receives the latest record.
            LOGdt.Rows.Clear();
            LOGdt.Rows.Add(dr);

            LOGrpt.SetDataSource(LOGdt);
            // Only page 1 is printed, using the dialog's Copies and Collate values, which keep
            // their defaults until PrintSettings is accepted.
            LOGrpt.PrintToPrinter(pd.PrinterSettings.Copies, pd.PrinterSettings.Collate, 1, 1);
        }

        public void PrintRT(string[] RTData)
        {
            DataRow dr = RTdt.NewRow();

            for (int i = 0; i <= RTData.GetUpperBound(0); i++)
            {
                dr[i] = RTData[i];
            }

            RTdt.Rows.Clear();
            RTdt.Rows.Add(dr);

            RTrpt.SetDataSource(RTdt);
            RTrpt.PrintToPrinter(pd.PrinterSettings.Copies, pd.PrinterSettings.Collate, 1, 1);
        }

        public void PrintSettings()
        {
            // If the dialog is cancelled, both reports keep their current print options.
            if (pd.ShowDialog() == DialogResult.OK)
            {
                LOGrpt.PrintOptions.PrinterName = RTrpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;
                
                LOGrpt.PrintOptions.PaperOrientation = RTrpt.PrintOptions.PaperOrientation = (pd.PrinterSettings.DefaultPageSettings.Landscape == true ? Shared.PaperOrientation.Landscape : Shared.PaperOrientation.Portrait);

                switch (pd.PrinterSettings.Duplex)
                {
                    case Duplex.Default:
                        LOGrpt.PrintOptions.PrinterDuplex = RTrpt.PrintOptions.PrinterDuplex = Shared.PrinterDuplex.Default;
                        break;

                    case Duplex.Horizontal:
                        LOGrpt.PrintOptions.PrinterDuplex = RTrpt.PrintOptions.PrinterDuplex = Shared.PrinterDuplex.Horizontal;
                        break;

                    case Duplex.Simplex:
                        LOGrpt.PrintOptions.PrinterDuplex = RTrpt.PrintOptions.PrinterDuplex = Shared.PrinterDuplex.Simplex;
                        break;

                    case Duplex.Vertical:
                        LOGrpt.PrintOptions.PrinterDuplex = RTrpt.PrintOptions.PrinterDuplex = Shared.PrinterDuplex.Vertical;
                        break;
                }
            }
        }
    }
}
