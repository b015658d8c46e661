/*
 * Event handlers for a search form that queries one captured-data table and shows the rows in a
 * Crystal Reports viewer. On load the form takes its search type and three connections from its
 * owner. It uses the first connection with a non-empty connection string as the shared command dbc
 * and adapter da, shows the matching criteria panel and report, and fills that panel's combo boxes
 * with distinct column values. Search and Recent then set dbc.CommandText, refill the shared
 * DataSet ds and bind it to the report; because every query shares dbc, da and ds, each one
 * replaces what the previous left behind. The CheckedChanged handlers enable or disable criteria
 * fields to follow the not-answered and not-transferred boxes, and in the call-detail panel they
 * call one another so later tiers stay disabled under any earlier ticked box.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using System.Data;
using CrystalDecisions.Windows.Forms;


namespace TALVAVAN
{
    public partial class frmSearch : System.Windows.Forms.Form
    {

        /// <summary>
        /// Builds the query for the current search type, runs it through the shared adapter and
        /// binds the rows to the report chosen in PDCSearchForm_Load.
        /// </summary>
        private void btnSearch_Click(System.Object sender, System.EventArgs e)
        {
            // The per-type helpers receive the builder and the command by ref; they append the SQL
            // text and add matching parameters to dbc.
            System.Text.StringBuilder sSQL = new System.Text.StringBuilder(3200);

            // clear existing search parameters in the command object
            dbc.Parameters.Clear();
            
            // A helper returning false makes the handler return at once, before the cursor,
            // dataset or viewer are touched, so the report already on screen stays as it was.
            switch (searchType)
            {
                case SearchType.LOGPrinter:
                {
                    if (!SearchLOGPrinter(ref dbc, ref sSQL))
                        return;
                    break;
                }

                case SearchType.RealtimePrinter:
                {
                    if (!SearchRealTimePrinter(ref dbc, ref sSQL))
                        return;
                    break;
                }

                case SearchType.CallDetail:
                {
                    if (!SearchCallDetail(ref dbc, ref sSQL))
                        return;
                    break;
                }
      }

            // The current cursor is saved so both the no-rows path and the finally block can put
            // it back after the wait cursor.
            Cursor current = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // CommandText is set only after the helper has finished, so the text and the
                // parameters it added belong to the same query.
                dbc.CommandText = sSQL.ToString();
                // Clear drops the rows and Reset also drops the tables and their columns, so Fill
                // builds a fresh Tables[0] for this query's columns instead of merging into a
                // table left by a dropdown query or an earlier search.
                ds.Clear();
                ds.Reset();

                // Fill runs the adapter's SelectCommand, so this depends on da having been paired
                // with dbc of the same provider in PDCSearchForm_Load.
                da.Fill(ds);

                // Fill always produces Tables[0], even for an empty result, so an empty result
                // shows a message and leaves the viewer unchanged.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // The cursor is restored before the modal box so the message is not shown
                    // under the wait cursor; finally then sets it again.
                    this.Cursor = current;
                    MessageBox.Show("No records found", messageBoxTitle);
                    return;
                }

                // Fill names the new table Table by default; it is renamed to the configured table
                // name before the DataSet is handed to the report.
                ds.Tables[0].TableName = ((frmTALVAVAN)Owner).PDCSettings.TableName;
                // The report gets its data first and is refreshed, and only then assigned to the
                // viewer, so the viewer opens on the new rows.
                report.SetDataSource(ds);
                report.Refresh();
                crystalReportViewer1.ReportSource = report;
            }
            catch (Exception ex)
            {
                // Failures are reported with a fixed title rather than messageBoxTitle, and the
                // earlier report stays in the viewer.
                MessageBox.Show("Error retrieving data: " + ex.Message, "Printer Data Capture Search");
            }
            finally
            {
                this.Cursor = current;
            }

        }

        /// <summary>
        /// Shows the 20 newest rows for the current search type without reading any criteria
        /// controls.
        /// </summary>
        private void btnRecent_Click(System.Object sender, System.EventArgs e)
        {

            switch (searchType)
            {
                case SearchType.LOGPrinter:
                {
                    // LOG rows are limited to those with a CaptureTime and ordered newest first by
                    // that column.
                    dbc.CommandText = string.Format("SELECT TOP 20 * FROM {0} WHERE CaptureTime IS NOT NULL ORDER BY CaptureTime DESC", ((frmTALVAVAN)Owner).PDCSettings.TableName);
                    break;
                }

                case SearchType.RealtimePrinter:
                {
                    // Realtime rows are filtered on RTCaptureTime but ordered by RTCallTime.
                    dbc.CommandText = string.Format("SELECT TOP 20 * FROM {0} WHERE RTCaptureTime IS NOT NULL ORDER BY RTCallTime DESC", ((frmTALVAVAN)Owner).PDCSettings.TableName);
                    break;
                }

                case SearchType.CallDetail:
                {
                    // SQLCallDetails is prefixed with SELECT TOP 20 and given the table name as
                    // {0}, so it has to begin with the column list and define the alias P used by
                    // this ORDER BY.
                    dbc.CommandText = "SELECT TOP 20 " + string.Format(SQLCallDetails, ((frmTALVAVAN)Owner).PDCSettings.TableName) + " ORDER BY P.[OfferTime] DESC";
                    break;
                }
            }


            Cursor current = Cursor;
            // There is no catch here, unlike btnSearch_Click: a failing query leaves the handler
            // as an exception once finally has restored the cursor.
            try
            {
                Cursor = Cursors.WaitCursor;

                // The dataset is cleared and reset for the same reason as in btnSearch_Click,
                // since PopulateDropdown and the searches fill the same ds.
                ds.Clear();
                ds.Reset();

                da.Fill(ds);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    Cursor = current;
                    MessageBox.Show("No records found", messageBoxTitle);
                    return;
                }

                // The renaming and binding steps match btnSearch_Click.
                ds.Tables[0].TableName = ((frmTALVAVAN)Owner).PDCSettings.TableName;
                report.SetDataSource(ds);
                report.Refresh();
                crystalReportViewer1.ReportSource = report;
            }
            finally
            {
                Cursor = current;
            }

        }

        /// <summary>
        /// Fills a combo box with the first column of each row returned by SQLStatement, going
        /// through the shared dbc, da and ds.
        /// </summary>
        private void PopulateDropdown(ComboBox c, string SQLStatement)
        {

            // A null combo returns before any query runs, so the shared command and dataset are
            // left untouched.
            if (c == null)
                return;

            // This overwrites the command text and, below, the dataset contents, so after loading
            // ds holds only the last dropdown's rows until a search runs.
            dbc.CommandText = SQLStatement;

            ds.Clear();
            ds.Reset();

            da.Fill(ds);
            
            // BeginUpdate and EndUpdate hold back repainting while the list is rebuilt one item at
            // a time.
            c.BeginUpdate();

            c.Items.Clear();
            
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // A NULL value in the first column is skipped, so a distinct NULL never becomes a
                // choice; items are stored as the column values themselves, not converted to
                // strings.
                if (r[0] != DBNull.Value)
                    c.Items.Add(r[0]);
            }

            c.EndUpdate();
            
        }


        /// <summary>
        /// Empties the shared dataset before closing the form.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            ds.Clear();
            ds.Reset();
            this.Close();
        }

        /// <summary>
        /// Resets the criteria in all three panels, not only the visible one, and then empties the
        /// shared dataset.
        /// </summary>
        private void btnClear_Click(System.Object sender, System.EventArgs e)
        {

            // Only direct children of each panel are visited, and GetType() is compared exactly,
            // so controls inside nested containers and subclasses of these control types are
            // skipped.
            foreach (Control ctrl in pnlLOGSearch.Controls)
            {
                // Unticking a box raises its CheckedChanged handler, so the enabled states that
                // handler manages are recalculated as each box is cleared.
                if (ctrl.GetType() == typeof(TextBox) || ctrl.GetType() == typeof(ListBox) || ctrl.GetType() == typeof(ComboBox))
                    ctrl.Text = null;
                else if (ctrl.GetType() == typeof(CheckBox))
                    ((CheckBox)ctrl).Checked = false;
            }

            foreach (Control ctrl in pnlRTSearch.Controls)
            {
                if (ctrl.GetType() == typeof(TextBox) || ctrl.GetType() == typeof(ListBox) || ctrl.GetType() == typeof(ComboBox))
                    ctrl.Text = null;
                else if (ctrl.GetType() == typeof(CheckBox))
                    ((CheckBox)ctrl).Checked = false;
            }

            foreach (Control ctrl in pnlCallDetail.Controls)
            {
                if (ctrl.GetType() == typeof(TextBox) || ctrl.GetType() == typeof(ListBox) || ctrl.GetType() == typeof(ComboBox))
                    ctrl.Text = null;
                else if (ctrl.GetType() == typeof(CheckBox))
                    ((CheckBox)ctrl).Checked = false;
            }

            ds.Clear();
            ds.Reset();

        }

        /// <summary>
        /// Not answered disables the answer-time and every transfer field; unticking it enables the
        /// answer-time fields again and returns the transfer fields to whatever chkNotTransferred
        /// dictates.
        /// </summary>
        private void chkNotAnswered_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNotAnswered.Checked)
            {
                if (chkNotAnswered.Checked == true)
                {
                    txtAnswerTimeLower.Enabled = false;
                    txtAnswerTimeUpper.Enabled = false;
                    txtTransferTimeLower.Enabled = false;
                    txtTransferTimeUpper.Enabled = false;
                    txtTransferAnswerTimeLower.Enabled = false;
                    txtTransferAnswerTimeUpper.Enabled = false;
                    cmbTransferPSAPName.Enabled = false;
                }
            }
            else
            {
                txtAnswerTimeLower.Enabled = true;
                txtAnswerTimeUpper.Enabled = true;
                // Example: if chkNotTransferred is still ticked when not answered is unticked, the
                // five transfer controls stay disabled and only the two answer-time boxes come
                // back.
                txtTransferTimeLower.Enabled = !(chkNotTransferred.Checked);
                txtTransferTimeUpper.Enabled = !(chkNotTransferred.Checked);
                txtTransferAnswerTimeLower.Enabled = !(chkNotTransferred.Checked);
                txtTransferAnswerTimeUpper.Enabled = !(chkNotTransferred.Checked);
                cmbTransferPSAPName.Enabled = !(chkNotTransferred.Checked);
            }
        }

        /// <summary>
        /// This only acts while not answered is unticked, so not answered, which disables more
        /// fields, keeps those fields off.
        /// </summary>
        private void chkNotTransferred_CheckedChanged(object sender, EventArgs e)
        {
            if (!(chkNotAnswered.Checked))
            {
                txtTransferTimeLower.Enabled = !(chkNotTransferred.Checked);
                txtTransferTimeUpper.Enabled = !(chkNotTransferred.Checked);
                txtTransferAnswerTimeLower.Enabled = !(chkNotTransferred.Checked);
                txtTransferAnswerTimeUpper.Enabled = !(chkNotTransferred.Checked);
                cmbTransferPSAPName.Enabled = !(chkNotTransferred.Checked);
            }
        }

        /// <summary>
        /// In the realtime panel a not-answered call has no position to search on, so ticking the
        /// box disables txtRTPosition.
        /// </summary>
        private void chkRTNotAnswered_CheckedChanged(object sender, EventArgs e)
        {
            txtRTPosition.Enabled = !(chkRTNotAnswered.Checked);
        }

        /// <summary>
        /// Chooses the connection and the shared adapter and command, then sets up the panel,
        /// caption, report and dropdowns for the search type taken from the owner.
        /// </summary>
        private void PDCSearchForm_Load(object sender, EventArgs e)
        {

            StartPosition = FormStartPosition.Manual;

            // searchType decides the panel, report and queries here and in every later handler.
            searchType = ((frmTALVAVAN)(Owner)).searchType;
            // Owner must be a frmTALVAVAN, or these casts throw InvalidCastException. The
            // connection kinds are tried in the order SQL, ODBC, OLE DB.
            sqlcmd.Connection = ((frmTALVAVAN)(this.Owner)).PDCDataCapture.ConnectionSQL;
            odbccmd.Connection = ((frmTALVAVAN)(this.Owner)).PDCDataCapture.ConnectionOdbc;
            if (oledbcmd != null) oledbcmd.Connection = ((frmTALVAVAN)(this.Owner)).PDCDataCapture.ConnectionOledb;

            // find the first non-zero length connection string
            if (sqlcmd.Connection.ConnectionString != "")
            {
                // da and dbc are assigned only in this method, so the search and recent buttons
                // depend on this branch having run.
                da = sqlda;
                dbc = sqlcmd;
            }
            else if (odbccmd.Connection.ConnectionString != "")
            {
                da = odbcda;
                dbc = odbccmd;
            }
            else if (oledbcmd != null && oledbcmd.Connection.ConnectionString != "")
            {
                da = oledbda;
                dbc = oledbcmd;
            }
            else
            {
                // With no usable connection the form closes, and the return stops the panel setup
                // and dropdown queries that would need dbc.
                MessageBox.Show("Unable to open a database for searching", "Printer Data Capture Search");
                this.Close();
                return;
            }

            // Each case shows one panel at the top left, hides the other two and fits the viewer
            // under it with a 4 pixel gap and 8 pixels spare at the bottom; for example a panel
            // 200 high in a client area 700 high gives Top 204 and Height 700 - 204 - 8 = 488.
            switch (searchType)
            {
                case SearchType.LOGPrinter:
                {
                    report = LOGsr;
                    this.Text = "LOG Printer Data Search";
                    messageBoxTitle = "LOG Print Search";
                    pnlLOGSearch.Left = 0;
                    pnlLOGSearch.Top = 0;
                    pnlLOGSearch.Visible = true;
                    pnlRTSearch.Visible = false;
                    pnlCallDetail.Visible = false;
                    crystalReportViewer1.Top = pnlLOGSearch.Height + 4;
                    crystalReportViewer1.Height = this.ClientRectangle.Height - crystalReportViewer1.Top - 8;
                    // Only this PSAPName list is limited to rows with a CaptureTime; the other
                    // three lists use every row of the table.
                    PopulateDropdown(cmbPSAPName, string.Format("SELECT DISTINCT [PSAPName] FROM {0} WHERE [CaptureTime] Is Not Null ORDER BY [PSAPName]", ((frmTALVAVAN)(Owner)).PDCSettings.TableName));
                    PopulateDropdown(cmbTransferPSAPName, string.Format("SELECT DISTINCT [TransferPSAPName] FROM {0} ORDER BY [TransferPSAPName]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbESZ, string.Format("SELECT DISTINCT [ESZ] FROM {0} ORDER BY [ESZ]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbServiceClass, string.Format("SELECT DISTINCT [ServiceClass] FROM {0} ORDER BY [ServiceClass]", ((frmTALVAVAN)this.Owner).PDCSettings.TableName));
                    break;
                }

                case SearchType.RealtimePrinter:
                {
                    report = RTsr;
                    this.Text = "Realtime Printer Data Search";
                    messageBoxTitle = "Realtime Print Search";
                    pnlRTSearch.Left = 0;
                    pnlRTSearch.Top = 0;
                    pnlRTSearch.Visible = true;
                    pnlLOGSearch.Visible = false;
                    pnlCallDetail.Visible = false;
                    crystalReportViewer1.Top = pnlRTSearch.Height + 4;
                    crystalReportViewer1.Height = this.ClientRectangle.Height - crystalReportViewer1.Top - 8;
                    // This panel's PSAPName list is limited to rows with an RTCaptureTime instead.
                    PopulateDropdown(cmbRTPSAPName, string.Format("SELECT DISTINCT [PSAPName] FROM {0} WHERE [RTCaptureTime] Is Not Null ORDER BY [PSAPName]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbLSPName, string.Format("SELECT DISTINCT [LSPName] FROM {0} ORDER BY [LSPName]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbRTESZ, string.Format("SELECT DISTINCT [ESZ] FROM {0} ORDER BY [ESZ]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbRTServiceClass, string.Format("SELECT DISTINCT [ServiceClass] FROM {0} ORDER BY [ServiceClass]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    break;
                }

                case SearchType.CallDetail:
                {
                    report = CDsr;
                    this.Text = "Call Detail Report";
                    messageBoxTitle = "Call Detail Report";
                    pnlCallDetail.Left = 0;
                    pnlCallDetail.Top = 0;
                    pnlCallDetail.Visible = true;
                    pnlLOGSearch.Visible = false;
                    pnlRTSearch.Visible = false;
                    crystalReportViewer1.Top = pnlCallDetail.Height + 4;
                    crystalReportViewer1.Height = this.ClientRectangle.Height - crystalReportViewer1.Top - 8;
                    PopulateDropdown(cmbCDPSAPName, string.Format("SELECT DISTINCT [PSAPName] FROM {0} WHERE [CaptureTime] Is Not Null ORDER BY [PSAPName]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbCDTransferPSAPName1, string.Format("SELECT DISTINCT [TransferPSAPName] FROM {0} ORDER BY [TransferPSAPName]", ((frmTALVAVAN)this.Owner).PDCSettings.TableName));

                    // The transfer lists for tiers 2 to 4 are copied from tier 1's items instead
                    // of queried again, so all four hold the same values, and this has to follow
                    // the tier 1 PopulateDropdown call.
                    cmbCDTransferPSAPName2.BeginUpdate();
                    cmbCDTransferPSAPName2.Items.Clear();
                    foreach (var item in cmbCDTransferPSAPName1.Items)
                        cmbCDTransferPSAPName2.Items.Add(item);
                    cmbCDTransferPSAPName2.EndUpdate();

                    cmbCDTransferPSAPName3.BeginUpdate();
                    cmbCDTransferPSAPName3.Items.Clear();
                    foreach (var item in cmbCDTransferPSAPName1.Items)
                        cmbCDTransferPSAPName3.Items.Add(item);
                    cmbCDTransferPSAPName3.EndUpdate();

                    cmbCDTransferPSAPName4.BeginUpdate();
                    cmbCDTransferPSAPName4.Items.Clear();
                    foreach (var item in cmbCDTransferPSAPName1.Items)
                        cmbCDTransferPSAPName4.Items.Add(item);
                    cmbCDTransferPSAPName4.EndUpdate();

                    PopulateDropdown(cmbCDESZ, string.Format("SELECT DISTINCT [ESZ] FROM {0} ORDER BY [ESZ]", ((frmTALVAVAN)Owner).PDCSettings.TableName));
                    PopulateDropdown(cmbCDServiceClass, string.Format("SELECT DISTINCT [ServiceClass] FROM {0} ORDER BY [ServiceClass]", ((frmTALVAVAN)this.Owner).PDCSettings.TableName));
                    break;
                }
            }
        }

        /// <summary>
        /// The top not-answered box disables every tier control and the top not-transferred box;
        /// the chain below then calls the handler of the first ticked box so lower tiers switched
        /// back on here are disabled again where a ticked box requires it.
        /// </summary>
        private void chkCDNotAnswered_CheckedChanged(object sender, EventArgs e)
        {
            chkCDNotAnswered1.Enabled = chkCDNotAnswered2.Enabled = chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotAnswered.Checked);
            chkCDNotTransferred.Enabled = chkCDNotTransferred1.Enabled = chkCDNotTransferred2.Enabled = chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotAnswered.Checked);
            cmbCDTransferPSAPName1.Enabled = cmbCDTransferPSAPName2.Enabled = cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotAnswered.Checked);
            txtCDPosition.Enabled = txtCDPosition1.Enabled = txtCDPosition2.Enabled = txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotAnswered.Checked);
            if (chkCDNotTransferred.Checked)
                chkCDNotTransferred_CheckedChanged(sender, e);
            else if (chkCDNotAnswered1.Checked)
                chkCDNotAnswered1_CheckedChanged(sender, e);
            else if (chkCDNotTransferred1.Checked)
                chkCDNotTransferred1_CheckedChanged(sender, e);
            else if (chkCDNotAnswered2.Checked)
                chkCDNotAnswered2_CheckedChanged(sender, e);
            else if (chkCDNotTransferred2.Checked)
                chkCDNotTransferred2_CheckedChanged(sender, e);
            else if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Tier 1 not answered disables its own tier's not-transferred box and position and all of
        /// tiers 2 to 4; the guard leaves everything disabled while the top not-answered box is
        /// ticked.
        /// </summary>
        private void chkCDNotAnswered1_CheckedChanged(object sender, EventArgs e)
        {
            if (!(chkCDNotAnswered.Checked))
            {
                chkCDNotAnswered2.Enabled = chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotAnswered1.Checked);
                chkCDNotTransferred1.Enabled = chkCDNotTransferred2.Enabled = chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotAnswered1.Checked);
                cmbCDTransferPSAPName2.Enabled = cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotAnswered1.Checked);
                txtCDPosition1.Enabled = txtCDPosition2.Enabled = txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotAnswered1.Checked);
            }
            // The chain continues with the first later ticked box. Example: unticking this box
            // enables tiers 2 to 4, and if chkCDNotTransferred2 is ticked its handler then
            // disables tiers 3 and 4 again.
            if (chkCDNotTransferred1.Checked)
                chkCDNotTransferred1_CheckedChanged(sender, e);
            else if (chkCDNotAnswered2.Checked)
                chkCDNotAnswered2_CheckedChanged(sender, e);
            else if (chkCDNotTransferred2.Checked)
                chkCDNotTransferred2_CheckedChanged(sender, e);
            else if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Same rule one tier down: tier 2 not answered disables tier 2's not-transferred box and
        /// position and all of tiers 3 and 4, then hands on to the first later ticked box.
        /// </summary>
        private void chkCDNotAnswered2_CheckedChanged(object sender, EventArgs e)
        {
            if (!(chkCDNotAnswered.Checked))
            {
                chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotAnswered2.Checked);
                chkCDNotTransferred2.Enabled = chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotAnswered2.Checked);
                cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotAnswered2.Checked);
                txtCDPosition2.Enabled = txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotAnswered2.Checked);
            }
            if (chkCDNotTransferred2.Checked)
                chkCDNotTransferred2_CheckedChanged(sender, e);
            else if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Tier 3 not answered disables tier 3's not-transferred box and position and every tier 4
        /// control, then hands on to not answered 4 if that box is ticked.
        /// </summary>
        private void chkCDNotAnswered3_CheckedChanged(object sender, EventArgs e)
        {
            if (!(chkCDNotAnswered.Checked))
            {
                chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotAnswered3.Checked);
                cmbCDTransferPSAPName4.Enabled = !(chkCDNotAnswered3.Checked);
                txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotAnswered3.Checked);
            }
            if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// As the last tier, this only affects tier 4's not-transferred box and position and has no
        /// later box to pass the chain to.
        /// </summary>
        private void chkCDNotAnswered4_CheckedChanged(object sender, EventArgs e)
        {
            if (!(chkCDNotAnswered.Checked))
            {
                chkCDNotTransferred4.Enabled = txtCDPosition4.Enabled = !(chkCDNotAnswered4.Checked);
            }
        }

        /// <summary>
        /// Disables all four transfer tiers. The chain below then reapplies the earliest ticked
        /// tier box, in the order answered before transferred, as not-answered limits more.
        /// </summary>
        private void chkCDNotTransferred_CheckedChanged(object sender, EventArgs e)
        {
            chkCDNotAnswered1.Enabled = chkCDNotAnswered2.Enabled = chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotTransferred.Checked);
            chkCDNotTransferred1.Enabled = chkCDNotTransferred2.Enabled = chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotTransferred.Checked);
            cmbCDTransferPSAPName1.Enabled = cmbCDTransferPSAPName2.Enabled = cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotTransferred.Checked);
            txtCDPosition1.Enabled = txtCDPosition2.Enabled = txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotTransferred.Checked);
            if (chkCDNotAnswered1.Checked)
                chkCDNotAnswered1_CheckedChanged(sender, e);
            else if (chkCDNotTransferred1.Checked)
                chkCDNotTransferred1_CheckedChanged(sender, e);
            else if (chkCDNotAnswered2.Checked)
                chkCDNotAnswered2_CheckedChanged(sender, e);
            else if (chkCDNotTransferred2.Checked)
                chkCDNotTransferred2_CheckedChanged(sender, e);
            else if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// A tier's not-transferred box disables only the later tiers; its own position and
        /// transfer name stay enabled, unlike with the same tier's not-answered box.
        /// </summary>
        private void chkCDNotTransferred1_CheckedChanged(object sender, EventArgs e)
        {
            chkCDNotAnswered2.Enabled = chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotTransferred1.Checked);
            chkCDNotTransferred2.Enabled = chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotTransferred1.Checked);
            cmbCDTransferPSAPName2.Enabled = cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotTransferred1.Checked);
            txtCDPosition2.Enabled = txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotTransferred1.Checked);
            if (chkCDNotAnswered2.Checked)
                chkCDNotAnswered2_CheckedChanged(sender, e);
            else if (chkCDNotTransferred2.Checked)
                chkCDNotTransferred2_CheckedChanged(sender, e);
            else if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Tier 2 not transferred disables tiers 3 and 4, then runs the handler of the first ticked
        /// box among those tiers.
        /// </summary>
        private void chkCDNotTransferred2_CheckedChanged(object sender, EventArgs e)
        {
            chkCDNotAnswered3.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotTransferred2.Checked);
            chkCDNotTransferred3.Enabled = chkCDNotTransferred4.Enabled = !(chkCDNotTransferred2.Checked);
            cmbCDTransferPSAPName3.Enabled = cmbCDTransferPSAPName4.Enabled = !(chkCDNotTransferred2.Checked);
            txtCDPosition3.Enabled = txtCDPosition4.Enabled = !(chkCDNotTransferred2.Checked);
            if (chkCDNotAnswered3.Checked)
                chkCDNotAnswered3_CheckedChanged(sender, e);
            else if (chkCDNotTransferred3.Checked)
                chkCDNotTransferred3_CheckedChanged(sender, e);
            else if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Tier 3 not transferred disables the tier 4 controls; not answered 4 is the only later
        /// box, so it is the only one the chain can reach.
        /// </summary>
        private void chkCDNotTransferred3_CheckedChanged(object sender, EventArgs e)
        {
            chkCDNotTransferred4.Enabled = chkCDNotAnswered4.Enabled = !(chkCDNotTransferred3.Checked);
            txtCDPosition4.Enabled = !(chkCDNotTransferred3.Checked);
            cmbCDTransferPSAPName4.Enabled = !(chkCDNotTransferred3.Checked);
            if (chkCDNotAnswered4.Checked)
                chkCDNotAnswered4_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Disposes the designer's components container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
