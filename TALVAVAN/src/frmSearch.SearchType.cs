/*
 * Declares a three-member enum nested inside the frmSearch Windows Forms form.
 */
using System.Windows.Forms;

namespace TALVAVAN
{
    public partial class frmSearch : Form
    {
        public enum SearchType
        {
            LOGPrinter,
            RealtimePrinter,
            CallDetail
        };
    }
}
