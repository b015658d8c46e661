// Stand-in for Crystal Reports (the real product is not available here); it renders nothing.
// A report only keeps the rows it is given; printing writes them as text to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly ReportDefinition reportDefinition = new ReportDefinition();

        /// <summary>The rows given to SetDataSource, or null before the first call.</summary>
        public DataTable DataSourceTable { get; private set; }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
        }

        /// <summary>Always empty: no .rpt layout is loaded.</summary>
        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        /// <summary>Keeps a DataTable, or the first table of a DataSet.</summary>
        public void SetDataSource(object dataSource)
        {
            var table = dataSource as DataTable;
            var set = dataSource as DataSet;
            if (table == null && set != null)
            {
                table = set.Tables.Count > 0 ? set.Tables[0] : null;
            }
            else if (table == null)
            {
                throw new ArgumentException("The data source must be a DataTable or a DataSet.", "dataSource");
            }
            DataSourceTable = table;
        }

        public void Refresh()
        {
        }

        /// <summary>Writes each kept row to standard output, its fields joined by "|".</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            if (DataSourceTable == null)
            {
                return;
            }
            foreach (DataRow row in DataSourceTable.Rows)
            {
                Console.Out.WriteLine(string.Join("|", row.ItemArray.Select(v => v == null || v is DBNull ? "" : v.ToString())));
            }
            Console.Out.Flush();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }

        public PaperOrientation PaperOrientation { get; set; }

        public PrinterDuplex PrinterDuplex { get; set; }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections
        {
            get { return sections; }
        }
    }

    public class Sections : IEnumerable<Section>
    {
        private readonly List<Section> items = new List<Section>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>Throws ArgumentOutOfRangeException for a missing section.</summary>
        public Section this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator<Section> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Section
    {
        public string Name { get; set; }
    }
}
