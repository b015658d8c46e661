/*
 * The property grid edits the owner's live settings object, so each change takes effect in memory
 * at once. OK saves first, then redraws the owner's windows, reloads the alarm sound and restarts
 * capture. Any other way of closing reloads the saved values in FormClosing, which discards the
 * grid edits.
 */
using System;
using System.Windows.Forms;

namespace TALVAVAN
{
    /// <summary>
    /// Edits the owner's settings. OK saves them and applies them to the running window,
    /// restarting capture when it was running; Cancel puts the saved values back.
    /// </summary>
    public partial class frmOptions : Form
    {
        public frmOptions()
        {
            InitializeComponent();
        }

        private frmTALVAVAN Main
        {
            get { return (frmTALVAVAN)Owner; }
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            // Cleared on each load so that an earlier OK cannot skip the reload when the form
            // closes.
            DialogResult = DialogResult.None;
            pgdSettings.SelectedObject = Main.PDCSettings;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Main.PDCSettings.SaveSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving configuration settings\r\n" + ex.Message, "Error");
                // DialogResult stays None, so the form stays open and a later close still reloads
                // the saved values.
                return;
            }
            DialogResult = DialogResult.OK;

            Main.ResetWindows();
            Main.ResizeWindows();

            if (Main.PDCSettings.SoundOnBell && Main.PDCSettings.SoundFile != "")
            {
                try
                {
                    Main.spAlarm.SoundLocation = Main.PDCSettings.SoundFile;
                    Main.spAlarm.Load();
                }
                catch (Exception ex)
                {
                    Main.PDCLogger.Log(string.Format("Error loading sound file {0}:", Main.PDCSettings.SoundFile), ex.Message);
                    // This change comes after the save, so it lives only in memory until the
                    // settings are saved again.
                    Main.PDCSettings.SoundOnBell = false;
                }
            }

            // Capture picks up the new settings when it was running.
            if (Main.mnuStop.Enabled)
            {
                // Stop runs before Start, and an enabled Stop menu item is what marks capture as
                // running here.
                Main.mnuStop_Click(this, EventArgs.Empty);
                Main.mnuStart_Click(this, EventArgs.Empty);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                Main.PDCSettings.ReLoadSettings();
        }
    }
}
