// Stand-in for Crystal Reports (the real product is not available here); it renders nothing.
// The viewer shows the report's kept rows in a plain read-only grid instead of a laid-out page.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None,
        GroupTree,
        ParameterPanel
    }

    public class CrystalReportViewer : Control
    {
        private readonly DataGridView grid;
        private object reportSource;

        public CrystalReportViewer()
        {
            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            Controls.Add(grid);
            ActiveViewIndex = -1;
            SelectionFormula = "";
            ViewTimeSelectionFormula = "";
        }

        public int ActiveViewIndex { get; set; }

        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowGroupTreeButton { get; set; }

        public bool ShowParameterPanelButton { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        public BorderStyle BorderStyle
        {
            get { return grid.BorderStyle; }
            set { grid.BorderStyle = value; }
        }

        /// <summary>A ReportDocument: its kept rows are shown in the grid.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                var report = value as ReportDocument;
                grid.DataSource = report == null ? null : report.DataSourceTable;
            }
        }
    }
}
