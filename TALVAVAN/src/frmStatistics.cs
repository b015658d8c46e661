using System;
using System.Windows.Forms;
using GALVILIX;

namespace TALVAVAN
{
    /// <summary>
    /// Each statistics counter by name with its value, kept current from the messages that
    /// carry statistics.
    /// </summary>
    public partial class frmStatistics : Form
    {
        public frmStatistics()
        {
            InitializeComponent();

            foreach (string Name in Enum.GetNames(typeof(DataCapture.StatisticsFields)))
                lvwStatistics.Items.Add(Name).SubItems.Add("0");
        }

        public void UpdateStatistics(ref int[] Statistics)
        {
            for (int i = 0; i < Statistics.Length && i < lvwStatistics.Items.Count; i++)
                lvwStatistics.Items[i].SubItems[1].Text = Statistics[i].ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
