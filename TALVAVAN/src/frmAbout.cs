using System;
using System.Windows.Forms;

namespace TALVAVAN
{
    /// <summary>
    /// The program's name and version, and the trial's expiry date from the owner's licence.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            lblProduct.Text = string.Format("{0} V{1}", Application.ProductName, Application.ProductVersion);

            GALVILIX.PDCLicense License = ((frmTALVAVAN)Owner).PDCLicense;
            lblLicense.Text = License.IsTrial ?
                "Trial version, expires on " + License.ExpiryDate.ToShortDateString() :
                "Production version";
        }
    }
}
