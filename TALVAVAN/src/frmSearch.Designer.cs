using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using GALVILIX;


namespace TALVAVAN
{
    /// <summary>
    /// This class contains the code for the search form frmSearch.
    /// </summary>
    public partial class frmSearch : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the controls of the search form and sets up their layout 
        /// and event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlLOGSearch = new System.Windows.Forms.Panel();
            this.cmbServiceClass = new System.Windows.Forms.ComboBox();
            this.cmbTransferPSAPName = new System.Windows.Forms.ComboBox();
            this.cmbPSAPName = new System.Windows.Forms.ComboBox();
            this.cmbESZ = new System.Windows.Forms.ComboBox();
            this.txtTransferAnswerTimeUpper = new System.Windows.Forms.TextBox();
            this.txtTransferAnswerTimeLower = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.txtMunicipality = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtESRD = new System.Windows.Forms.TextBox();
            this.txtANI = new System.Windows.Forms.TextBox();
            this.txtDisconnectTimeUpper = new System.Windows.Forms.TextBox();
            this.txtDisconnectTimeLower = new System.Windows.Forms.TextBox();
            this.txtTransferTimeUpper = new System.Windows.Forms.TextBox();
            this.txtTransferTimeLower = new System.Windows.Forms.TextBox();
            this.txtAnswerTimeUpper = new System.Windows.Forms.TextBox();
            this.txtAnswerTimeLower = new System.Windows.Forms.TextBox();
            this.txtOfferTimeUpper = new System.Windows.Forms.TextBox();
            this.txtOfferTimeLower = new System.Windows.Forms.TextBox();
            this.lblLOGAnd4 = new System.Windows.Forms.Label();
            this.lblLOGTransferAnswerTime = new System.Windows.Forms.Label();
            this.lblLOGTransferPSAPName = new System.Windows.Forms.Label();
            this.lblLOGPSAPName = new System.Windows.Forms.Label();
            this.lblLOGESZ = new System.Windows.Forms.Label();
            this.lblLOGPostalCode = new System.Windows.Forms.Label();
            this.lblLOGServiceClass = new System.Windows.Forms.Label();
            this.lblLOGMunicipality = new System.Windows.Forms.Label();
            this.lblLOGAddress = new System.Windows.Forms.Label();
            this.lblLOGName = new System.Windows.Forms.Label();
            this.lblLOGESRD = new System.Windows.Forms.Label();
            this.lblLOGANI = new System.Windows.Forms.Label();
            this.lblLOGDisconnectTimeBetween = new System.Windows.Forms.Label();
            this.lblLOGAnd5 = new System.Windows.Forms.Label();
            this.lblLOGAnd3 = new System.Windows.Forms.Label();
            this.lblLOGAnd2 = new System.Windows.Forms.Label();
            this.lblLOGTransferTimeBetween = new System.Windows.Forms.Label();
            this.lblLOGAnswerTimeBetween = new System.Windows.Forms.Label();
            this.lblLOGLEQ = new System.Windows.Forms.Label();
            this.lblLOGGEQ = new System.Windows.Forms.Label();
            this.lblLOGAnd1 = new System.Windows.Forms.Label();
            this.lblLOGOfferTimeBetween = new System.Windows.Forms.Label();
            this.chkNotTransferred = new System.Windows.Forms.CheckBox();
            this.chkNotAnswered = new System.Windows.Forms.CheckBox();
            this.pnlRTSearch = new System.Windows.Forms.Panel();
            this.txtServiceAddressComments = new System.Windows.Forms.TextBox();
            this.lblServiceAddressComments = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLSPName = new System.Windows.Forms.Label();
            this.lblPoliceAgency = new System.Windows.Forms.Label();
            this.lblEMSAgency = new System.Windows.Forms.Label();
            this.lblFireAgency = new System.Windows.Forms.Label();
            this.cmbLSPName = new System.Windows.Forms.ComboBox();
            this.txtEMSAgencyPhone = new System.Windows.Forms.TextBox();
            this.txtPoliceAgency = new System.Windows.Forms.TextBox();
            this.txtLSPPhone = new System.Windows.Forms.TextBox();
            this.txtEMSAgency = new System.Windows.Forms.TextBox();
            this.txtPoliceAgencyPhone = new System.Windows.Forms.TextBox();
            this.txtFireAgency = new System.Windows.Forms.TextBox();
            this.txtFireAgencyPhone = new System.Windows.Forms.TextBox();
            this.chkRTNotAnswered = new System.Windows.Forms.CheckBox();
            this.txtRTPosition = new System.Windows.Forms.TextBox();
            this.lblRTAnswerPosition = new System.Windows.Forms.Label();
            this.cmbRTPSAPName = new System.Windows.Forms.ComboBox();
            this.lblRTPSAPName = new System.Windows.Forms.Label();
            this.cmbRTServiceClass = new System.Windows.Forms.ComboBox();
            this.cmbRTESZ = new System.Windows.Forms.ComboBox();
            this.txtRTPostalCode = new System.Windows.Forms.TextBox();
            this.txtRTMunicipality = new System.Windows.Forms.TextBox();
            this.txtRTAddress = new System.Windows.Forms.TextBox();
            this.txtRTName = new System.Windows.Forms.TextBox();
            this.txtRTESRD = new System.Windows.Forms.TextBox();
            this.txtRTANI = new System.Windows.Forms.TextBox();
            this.lblRTESZ = new System.Windows.Forms.Label();
            this.lblRTPostalCode = new System.Windows.Forms.Label();
            this.lblRTServiceClass = new System.Windows.Forms.Label();
            this.lblRTMunicipality = new System.Windows.Forms.Label();
            this.lblRTAddress = new System.Windows.Forms.Label();
            this.lblRTName = new System.Windows.Forms.Label();
            this.lblRTESRD = new System.Windows.Forms.Label();
            this.lblRTANI = new System.Windows.Forms.Label();
            this.txtRTCallTimeUpper = new System.Windows.Forms.TextBox();
            this.txtRTCallTimeLower = new System.Windows.Forms.TextBox();
            this.lblRTLEQ = new System.Windows.Forms.Label();
            this.lblRTGEQ = new System.Windows.Forms.Label();
            this.lblRTAnd1 = new System.Windows.Forms.Label();
            this.lblRTCallTime = new System.Windows.Forms.Label();
            this.btnRecent = new System.Windows.Forms.Button();
            this.pnlCallDetail = new System.Windows.Forms.Panel();
            this.chkCDNotTransferred4 = new System.Windows.Forms.CheckBox();
            this.chkCDNotAnswered4 = new System.Windows.Forms.CheckBox();
            this.chkCDNotAnswered3 = new System.Windows.Forms.CheckBox();
            this.chkCDNotAnswered2 = new System.Windows.Forms.CheckBox();
            this.chkCDNotAnswered1 = new System.Windows.Forms.CheckBox();
            this.txtCDPosition1 = new System.Windows.Forms.TextBox();
            this.txtCDPosition2 = new System.Windows.Forms.TextBox();
            this.lblCDPosition2 = new System.Windows.Forms.Label();
            this.txtCDPosition3 = new System.Windows.Forms.TextBox();
            this.lblCDPosition3 = new System.Windows.Forms.Label();
            this.txtCDPosition4 = new System.Windows.Forms.TextBox();
            this.lblCDPosition4 = new System.Windows.Forms.Label();
            this.lblCDPosition1 = new System.Windows.Forms.Label();
            this.txtCDPosition = new System.Windows.Forms.TextBox();
            this.lblCDPosition = new System.Windows.Forms.Label();
            this.chkCDNotTransferred3 = new System.Windows.Forms.CheckBox();
            this.chkCDNotTransferred2 = new System.Windows.Forms.CheckBox();
            this.chkCDNotTransferred1 = new System.Windows.Forms.CheckBox();
            this.cmbCDTransferPSAPName4 = new System.Windows.Forms.ComboBox();
            this.lblCDTransferPSAPName4 = new System.Windows.Forms.Label();
            this.cmbCDTransferPSAPName3 = new System.Windows.Forms.ComboBox();
            this.lblCDTransferPSAPName3 = new System.Windows.Forms.Label();
            this.cmbCDTransferPSAPName2 = new System.Windows.Forms.ComboBox();
            this.lblCDTransferPSAPName2 = new System.Windows.Forms.Label();
            this.cmbCDServiceClass = new System.Windows.Forms.ComboBox();
            this.cmbCDTransferPSAPName1 = new System.Windows.Forms.ComboBox();
            this.cmbCDPSAPName = new System.Windows.Forms.ComboBox();
            this.cmbCDESZ = new System.Windows.Forms.ComboBox();
            this.txtCDPostalCode = new System.Windows.Forms.TextBox();
            this.txtCDMuncipality = new System.Windows.Forms.TextBox();
            this.txtCDAddress = new System.Windows.Forms.TextBox();
            this.txtCDName = new System.Windows.Forms.TextBox();
            this.txtCDESRD = new System.Windows.Forms.TextBox();
            this.txtCDANI = new System.Windows.Forms.TextBox();
            this.txtCDCallTimeUpper = new System.Windows.Forms.TextBox();
            this.txtCDCallTimeLower = new System.Windows.Forms.TextBox();
            this.lblCDTransferPSAPName1 = new System.Windows.Forms.Label();
            this.lblCDPSAPName = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblCDLEQ = new System.Windows.Forms.Label();
            this.lblCDGEQ = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblCDCallTime = new System.Windows.Forms.Label();
            this.chkCDNotTransferred = new System.Windows.Forms.CheckBox();
            this.chkCDNotAnswered = new System.Windows.Forms.CheckBox();
            this.pnlLOGSearch.SuspendLayout();
            this.pnlRTSearch.SuspendLayout();
            this.pnlCallDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.crystalReportViewer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("crystalReportViewer1.BackgroundImage")));
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Location = new System.Drawing.Point(8, 886);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowParameterPanelButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(876, 58);
            this.crystalReportViewer1.TabIndex = 100;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.AutoSize = true;
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(804, 14);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(68, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.AutoSize = true;
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(804, 60);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(68, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(804, 83);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlLOGSearch
            // 
            this.pnlLOGSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlLOGSearch.Controls.Add(this.cmbServiceClass);
            this.pnlLOGSearch.Controls.Add(this.cmbTransferPSAPName);
            this.pnlLOGSearch.Controls.Add(this.cmbPSAPName);
            this.pnlLOGSearch.Controls.Add(this.cmbESZ);
            this.pnlLOGSearch.Controls.Add(this.txtTransferAnswerTimeUpper);
            this.pnlLOGSearch.Controls.Add(this.txtTransferAnswerTimeLower);
            this.pnlLOGSearch.Controls.Add(this.txtPostalCode);
            this.pnlLOGSearch.Controls.Add(this.txtMunicipality);
            this.pnlLOGSearch.Controls.Add(this.txtAddress);
            this.pnlLOGSearch.Controls.Add(this.txtName);
            this.pnlLOGSearch.Controls.Add(this.txtESRD);
            this.pnlLOGSearch.Controls.Add(this.txtANI);
            this.pnlLOGSearch.Controls.Add(this.txtDisconnectTimeUpper);
            this.pnlLOGSearch.Controls.Add(this.txtDisconnectTimeLower);
            this.pnlLOGSearch.Controls.Add(this.txtTransferTimeUpper);
            this.pnlLOGSearch.Controls.Add(this.txtTransferTimeLower);
            this.pnlLOGSearch.Controls.Add(this.txtAnswerTimeUpper);
            this.pnlLOGSearch.Controls.Add(this.txtAnswerTimeLower);
            this.pnlLOGSearch.Controls.Add(this.txtOfferTimeUpper);
            this.pnlLOGSearch.Controls.Add(this.txtOfferTimeLower);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnd4);
            this.pnlLOGSearch.Controls.Add(this.lblLOGTransferAnswerTime);
            this.pnlLOGSearch.Controls.Add(this.lblLOGTransferPSAPName);
            this.pnlLOGSearch.Controls.Add(this.lblLOGPSAPName);
            this.pnlLOGSearch.Controls.Add(this.lblLOGESZ);
            this.pnlLOGSearch.Controls.Add(this.lblLOGPostalCode);
            this.pnlLOGSearch.Controls.Add(this.lblLOGServiceClass);
            this.pnlLOGSearch.Controls.Add(this.lblLOGMunicipality);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAddress);
            this.pnlLOGSearch.Controls.Add(this.lblLOGName);
            this.pnlLOGSearch.Controls.Add(this.lblLOGESRD);
            this.pnlLOGSearch.Controls.Add(this.lblLOGANI);
            this.pnlLOGSearch.Controls.Add(this.lblLOGDisconnectTimeBetween);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnd5);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnd3);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnd2);
            this.pnlLOGSearch.Controls.Add(this.lblLOGTransferTimeBetween);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnswerTimeBetween);
            this.pnlLOGSearch.Controls.Add(this.lblLOGLEQ);
            this.pnlLOGSearch.Controls.Add(this.lblLOGGEQ);
            this.pnlLOGSearch.Controls.Add(this.lblLOGAnd1);
            this.pnlLOGSearch.Controls.Add(this.lblLOGOfferTimeBetween);
            this.pnlLOGSearch.Controls.Add(this.chkNotTransferred);
            this.pnlLOGSearch.Controls.Add(this.chkNotAnswered);
            this.pnlLOGSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLOGSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlLOGSearch.Location = new System.Drawing.Point(0, 595);
            this.pnlLOGSearch.Name = "pnlLOGSearch";
            this.pnlLOGSearch.Size = new System.Drawing.Size(892, 286);
            this.pnlLOGSearch.TabIndex = 6;
            // 
            // cmbServiceClass
            // 
            this.cmbServiceClass.Location = new System.Drawing.Point(344, 260);
            this.cmbServiceClass.Name = "cmbServiceClass";
            this.cmbServiceClass.Size = new System.Drawing.Size(88, 21);
            this.cmbServiceClass.Sorted = true;
            this.cmbServiceClass.TabIndex = 41;
            // 
            // cmbTransferPSAPName
            // 
            this.cmbTransferPSAPName.Location = new System.Drawing.Point(432, 138);
            this.cmbTransferPSAPName.Name = "cmbTransferPSAPName";
            this.cmbTransferPSAPName.Size = new System.Drawing.Size(144, 21);
            this.cmbTransferPSAPName.Sorted = true;
            this.cmbTransferPSAPName.TabIndex = 27;
            // 
            // cmbPSAPName
            // 
            this.cmbPSAPName.Location = new System.Drawing.Point(168, 138);
            this.cmbPSAPName.Name = "cmbPSAPName";
            this.cmbPSAPName.Size = new System.Drawing.Size(144, 21);
            this.cmbPSAPName.Sorted = true;
            this.cmbPSAPName.TabIndex = 25;
            // 
            // cmbESZ
            // 
            this.cmbESZ.Location = new System.Drawing.Point(488, 260);
            this.cmbESZ.Name = "cmbESZ";
            this.cmbESZ.Size = new System.Drawing.Size(88, 21);
            this.cmbESZ.Sorted = true;
            this.cmbESZ.TabIndex = 43;
            // 
            // txtTransferAnswerTimeUpper
            // 
            this.txtTransferAnswerTimeUpper.Location = new System.Drawing.Point(412, 92);
            this.txtTransferAnswerTimeUpper.Name = "txtTransferAnswerTimeUpper";
            this.txtTransferAnswerTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtTransferAnswerTimeUpper.TabIndex = 19;
            // 
            // txtTransferAnswerTimeLower
            // 
            this.txtTransferAnswerTimeLower.Location = new System.Drawing.Point(168, 92);
            this.txtTransferAnswerTimeLower.Name = "txtTransferAnswerTimeLower";
            this.txtTransferAnswerTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtTransferAnswerTimeLower.TabIndex = 17;
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.Location = new System.Drawing.Point(168, 260);
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.Size = new System.Drawing.Size(80, 21);
            this.txtPostalCode.TabIndex = 39;
            // 
            // txtMunicipality
            // 
            this.txtMunicipality.Location = new System.Drawing.Point(168, 237);
            this.txtMunicipality.Name = "txtMunicipality";
            this.txtMunicipality.Size = new System.Drawing.Size(408, 21);
            this.txtMunicipality.TabIndex = 37;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(168, 214);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(408, 21);
            this.txtAddress.TabIndex = 35;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(168, 191);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(408, 21);
            this.txtName.TabIndex = 33;
            // 
            // txtESRD
            // 
            this.txtESRD.Location = new System.Drawing.Point(424, 168);
            this.txtESRD.Name = "txtESRD";
            this.txtESRD.Size = new System.Drawing.Size(152, 21);
            this.txtESRD.TabIndex = 31;
            // 
            // txtANI
            // 
            this.txtANI.Location = new System.Drawing.Point(168, 168);
            this.txtANI.Name = "txtANI";
            this.txtANI.Size = new System.Drawing.Size(152, 21);
            this.txtANI.TabIndex = 29;
            // 
            // txtDisconnectTimeUpper
            // 
            this.txtDisconnectTimeUpper.Location = new System.Drawing.Point(412, 115);
            this.txtDisconnectTimeUpper.Name = "txtDisconnectTimeUpper";
            this.txtDisconnectTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtDisconnectTimeUpper.TabIndex = 23;
            // 
            // txtDisconnectTimeLower
            // 
            this.txtDisconnectTimeLower.Location = new System.Drawing.Point(168, 115);
            this.txtDisconnectTimeLower.Name = "txtDisconnectTimeLower";
            this.txtDisconnectTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtDisconnectTimeLower.TabIndex = 21;
            // 
            // txtTransferTimeUpper
            // 
            this.txtTransferTimeUpper.Location = new System.Drawing.Point(412, 69);
            this.txtTransferTimeUpper.Name = "txtTransferTimeUpper";
            this.txtTransferTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtTransferTimeUpper.TabIndex = 14;
            // 
            // txtTransferTimeLower
            // 
            this.txtTransferTimeLower.Location = new System.Drawing.Point(168, 69);
            this.txtTransferTimeLower.Name = "txtTransferTimeLower";
            this.txtTransferTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtTransferTimeLower.TabIndex = 12;
            // 
            // txtAnswerTimeUpper
            // 
            this.txtAnswerTimeUpper.Location = new System.Drawing.Point(412, 46);
            this.txtAnswerTimeUpper.Name = "txtAnswerTimeUpper";
            this.txtAnswerTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtAnswerTimeUpper.TabIndex = 9;
            // 
            // txtAnswerTimeLower
            // 
            this.txtAnswerTimeLower.Location = new System.Drawing.Point(168, 46);
            this.txtAnswerTimeLower.Name = "txtAnswerTimeLower";
            this.txtAnswerTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtAnswerTimeLower.TabIndex = 7;
            // 
            // txtOfferTimeUpper
            // 
            this.txtOfferTimeUpper.Location = new System.Drawing.Point(412, 23);
            this.txtOfferTimeUpper.Name = "txtOfferTimeUpper";
            this.txtOfferTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtOfferTimeUpper.TabIndex = 5;
            // 
            // txtOfferTimeLower
            // 
            this.txtOfferTimeLower.Location = new System.Drawing.Point(168, 23);
            this.txtOfferTimeLower.Name = "txtOfferTimeLower";
            this.txtOfferTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtOfferTimeLower.TabIndex = 3;
            // 
            // lblLOGAnd4
            // 
            this.lblLOGAnd4.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnd4.Location = new System.Drawing.Point(332, 92);
            this.lblLOGAnd4.Name = "lblLOGAnd4";
            this.lblLOGAnd4.Size = new System.Drawing.Size(80, 21);
            this.lblLOGAnd4.TabIndex = 18;
            this.lblLOGAnd4.Text = "and";
            this.lblLOGAnd4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGTransferAnswerTime
            // 
            this.lblLOGTransferAnswerTime.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGTransferAnswerTime.Location = new System.Drawing.Point(4, 92);
            this.lblLOGTransferAnswerTime.Name = "lblLOGTransferAnswerTime";
            this.lblLOGTransferAnswerTime.Size = new System.Drawing.Size(164, 21);
            this.lblLOGTransferAnswerTime.TabIndex = 16;
            this.lblLOGTransferAnswerTime.Text = "Transfer Answer Time between:";
            this.lblLOGTransferAnswerTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGTransferPSAPName
            // 
            this.lblLOGTransferPSAPName.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGTransferPSAPName.Location = new System.Drawing.Point(316, 138);
            this.lblLOGTransferPSAPName.Name = "lblLOGTransferPSAPName";
            this.lblLOGTransferPSAPName.Size = new System.Drawing.Size(116, 21);
            this.lblLOGTransferPSAPName.TabIndex = 26;
            this.lblLOGTransferPSAPName.Text = "Transfer PSAP Name:";
            this.lblLOGTransferPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGPSAPName
            // 
            this.lblLOGPSAPName.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGPSAPName.Location = new System.Drawing.Point(4, 138);
            this.lblLOGPSAPName.Name = "lblLOGPSAPName";
            this.lblLOGPSAPName.Size = new System.Drawing.Size(164, 21);
            this.lblLOGPSAPName.TabIndex = 24;
            this.lblLOGPSAPName.Text = "PSAP Name:";
            this.lblLOGPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGESZ
            // 
            this.lblLOGESZ.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGESZ.Location = new System.Drawing.Point(452, 260);
            this.lblLOGESZ.Name = "lblLOGESZ";
            this.lblLOGESZ.Size = new System.Drawing.Size(36, 21);
            this.lblLOGESZ.TabIndex = 42;
            this.lblLOGESZ.Text = "ESZ:";
            this.lblLOGESZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGPostalCode
            // 
            this.lblLOGPostalCode.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGPostalCode.Location = new System.Drawing.Point(4, 260);
            this.lblLOGPostalCode.Name = "lblLOGPostalCode";
            this.lblLOGPostalCode.Size = new System.Drawing.Size(164, 21);
            this.lblLOGPostalCode.TabIndex = 38;
            this.lblLOGPostalCode.Text = "Postal Code:";
            this.lblLOGPostalCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGServiceClass
            // 
            this.lblLOGServiceClass.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGServiceClass.Location = new System.Drawing.Point(264, 260);
            this.lblLOGServiceClass.Name = "lblLOGServiceClass";
            this.lblLOGServiceClass.Size = new System.Drawing.Size(80, 21);
            this.lblLOGServiceClass.TabIndex = 40;
            this.lblLOGServiceClass.Text = "Service Class:";
            this.lblLOGServiceClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGMunicipality
            // 
            this.lblLOGMunicipality.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGMunicipality.Location = new System.Drawing.Point(4, 237);
            this.lblLOGMunicipality.Name = "lblLOGMunicipality";
            this.lblLOGMunicipality.Size = new System.Drawing.Size(164, 21);
            this.lblLOGMunicipality.TabIndex = 36;
            this.lblLOGMunicipality.Text = "Municipality:";
            this.lblLOGMunicipality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGAddress
            // 
            this.lblLOGAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAddress.Location = new System.Drawing.Point(4, 214);
            this.lblLOGAddress.Name = "lblLOGAddress";
            this.lblLOGAddress.Size = new System.Drawing.Size(164, 21);
            this.lblLOGAddress.TabIndex = 34;
            this.lblLOGAddress.Text = "Address:";
            this.lblLOGAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGName
            // 
            this.lblLOGName.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGName.Location = new System.Drawing.Point(4, 191);
            this.lblLOGName.Name = "lblLOGName";
            this.lblLOGName.Size = new System.Drawing.Size(164, 21);
            this.lblLOGName.TabIndex = 32;
            this.lblLOGName.Text = "Name:";
            this.lblLOGName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGESRD
            // 
            this.lblLOGESRD.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGESRD.Location = new System.Drawing.Point(372, 168);
            this.lblLOGESRD.Name = "lblLOGESRD";
            this.lblLOGESRD.Size = new System.Drawing.Size(52, 21);
            this.lblLOGESRD.TabIndex = 30;
            this.lblLOGESRD.Text = "ESRD:";
            this.lblLOGESRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGANI
            // 
            this.lblLOGANI.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGANI.Location = new System.Drawing.Point(4, 168);
            this.lblLOGANI.Name = "lblLOGANI";
            this.lblLOGANI.Size = new System.Drawing.Size(164, 21);
            this.lblLOGANI.TabIndex = 28;
            this.lblLOGANI.Text = "ANI:";
            this.lblLOGANI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGDisconnectTimeBetween
            // 
            this.lblLOGDisconnectTimeBetween.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGDisconnectTimeBetween.Location = new System.Drawing.Point(4, 115);
            this.lblLOGDisconnectTimeBetween.Name = "lblLOGDisconnectTimeBetween";
            this.lblLOGDisconnectTimeBetween.Size = new System.Drawing.Size(164, 21);
            this.lblLOGDisconnectTimeBetween.TabIndex = 20;
            this.lblLOGDisconnectTimeBetween.Text = "Disconnect Time between";
            this.lblLOGDisconnectTimeBetween.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGAnd5
            // 
            this.lblLOGAnd5.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnd5.Location = new System.Drawing.Point(332, 115);
            this.lblLOGAnd5.Name = "lblLOGAnd5";
            this.lblLOGAnd5.Size = new System.Drawing.Size(82, 21);
            this.lblLOGAnd5.TabIndex = 22;
            this.lblLOGAnd5.Text = "and";
            this.lblLOGAnd5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGAnd3
            // 
            this.lblLOGAnd3.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnd3.Location = new System.Drawing.Point(332, 69);
            this.lblLOGAnd3.Name = "lblLOGAnd3";
            this.lblLOGAnd3.Size = new System.Drawing.Size(80, 21);
            this.lblLOGAnd3.TabIndex = 13;
            this.lblLOGAnd3.Text = "and";
            this.lblLOGAnd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGAnd2
            // 
            this.lblLOGAnd2.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnd2.Location = new System.Drawing.Point(332, 46);
            this.lblLOGAnd2.Name = "lblLOGAnd2";
            this.lblLOGAnd2.Size = new System.Drawing.Size(82, 21);
            this.lblLOGAnd2.TabIndex = 8;
            this.lblLOGAnd2.Text = "and";
            this.lblLOGAnd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGTransferTimeBetween
            // 
            this.lblLOGTransferTimeBetween.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGTransferTimeBetween.Location = new System.Drawing.Point(4, 69);
            this.lblLOGTransferTimeBetween.Name = "lblLOGTransferTimeBetween";
            this.lblLOGTransferTimeBetween.Size = new System.Drawing.Size(164, 21);
            this.lblLOGTransferTimeBetween.TabIndex = 11;
            this.lblLOGTransferTimeBetween.Text = "Transfer Time between:";
            this.lblLOGTransferTimeBetween.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGAnswerTimeBetween
            // 
            this.lblLOGAnswerTimeBetween.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnswerTimeBetween.Location = new System.Drawing.Point(4, 46);
            this.lblLOGAnswerTimeBetween.Name = "lblLOGAnswerTimeBetween";
            this.lblLOGAnswerTimeBetween.Size = new System.Drawing.Size(164, 21);
            this.lblLOGAnswerTimeBetween.TabIndex = 6;
            this.lblLOGAnswerTimeBetween.Text = "Answer Time between:";
            this.lblLOGAnswerTimeBetween.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGLEQ
            // 
            this.lblLOGLEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGLEQ.Location = new System.Drawing.Point(412, 2);
            this.lblLOGLEQ.Name = "lblLOGLEQ";
            this.lblLOGLEQ.Size = new System.Drawing.Size(164, 21);
            this.lblLOGLEQ.TabIndex = 1;
            this.lblLOGLEQ.Text = "Less Than or Equal To";
            this.lblLOGLEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGGEQ
            // 
            this.lblLOGGEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGGEQ.Location = new System.Drawing.Point(168, 2);
            this.lblLOGGEQ.Name = "lblLOGGEQ";
            this.lblLOGGEQ.Size = new System.Drawing.Size(164, 21);
            this.lblLOGGEQ.TabIndex = 0;
            this.lblLOGGEQ.Text = "Greater Than or Equal To";
            this.lblLOGGEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGAnd1
            // 
            this.lblLOGAnd1.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGAnd1.Location = new System.Drawing.Point(332, 23);
            this.lblLOGAnd1.Name = "lblLOGAnd1";
            this.lblLOGAnd1.Size = new System.Drawing.Size(82, 21);
            this.lblLOGAnd1.TabIndex = 4;
            this.lblLOGAnd1.Text = "and";
            this.lblLOGAnd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGOfferTimeBetween
            // 
            this.lblLOGOfferTimeBetween.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGOfferTimeBetween.Location = new System.Drawing.Point(4, 23);
            this.lblLOGOfferTimeBetween.Name = "lblLOGOfferTimeBetween";
            this.lblLOGOfferTimeBetween.Size = new System.Drawing.Size(164, 21);
            this.lblLOGOfferTimeBetween.TabIndex = 2;
            this.lblLOGOfferTimeBetween.Text = "Offer Time between:";
            this.lblLOGOfferTimeBetween.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkNotTransferred
            // 
            this.chkNotTransferred.BackColor = System.Drawing.Color.Transparent;
            this.chkNotTransferred.Location = new System.Drawing.Point(588, 69);
            this.chkNotTransferred.Name = "chkNotTransferred";
            this.chkNotTransferred.Size = new System.Drawing.Size(104, 21);
            this.chkNotTransferred.TabIndex = 15;
            this.chkNotTransferred.Text = "Not Transferred";
            this.chkNotTransferred.UseVisualStyleBackColor = false;
            this.chkNotTransferred.CheckedChanged += new System.EventHandler(this.chkNotTransferred_CheckedChanged);
            // 
            // chkNotAnswered
            // 
            this.chkNotAnswered.BackColor = System.Drawing.Color.Transparent;
            this.chkNotAnswered.Location = new System.Drawing.Point(588, 46);
            this.chkNotAnswered.Name = "chkNotAnswered";
            this.chkNotAnswered.Size = new System.Drawing.Size(104, 21);
            this.chkNotAnswered.TabIndex = 10;
            this.chkNotAnswered.Text = "Not Answered";
            this.chkNotAnswered.UseVisualStyleBackColor = false;
            this.chkNotAnswered.CheckedChanged += new System.EventHandler(this.chkNotAnswered_CheckedChanged);
            // 
            // pnlRTSearch
            // 
            this.pnlRTSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlRTSearch.Controls.Add(this.txtServiceAddressComments);
            this.pnlRTSearch.Controls.Add(this.lblServiceAddressComments);
            this.pnlRTSearch.Controls.Add(this.label4);
            this.pnlRTSearch.Controls.Add(this.label3);
            this.pnlRTSearch.Controls.Add(this.label2);
            this.pnlRTSearch.Controls.Add(this.label1);
            this.pnlRTSearch.Controls.Add(this.lblLSPName);
            this.pnlRTSearch.Controls.Add(this.lblPoliceAgency);
            this.pnlRTSearch.Controls.Add(this.lblEMSAgency);
            this.pnlRTSearch.Controls.Add(this.lblFireAgency);
            this.pnlRTSearch.Controls.Add(this.cmbLSPName);
            this.pnlRTSearch.Controls.Add(this.txtEMSAgencyPhone);
            this.pnlRTSearch.Controls.Add(this.txtPoliceAgency);
            this.pnlRTSearch.Controls.Add(this.txtLSPPhone);
            this.pnlRTSearch.Controls.Add(this.txtEMSAgency);
            this.pnlRTSearch.Controls.Add(this.txtPoliceAgencyPhone);
            this.pnlRTSearch.Controls.Add(this.txtFireAgency);
            this.pnlRTSearch.Controls.Add(this.txtFireAgencyPhone);
            this.pnlRTSearch.Controls.Add(this.chkRTNotAnswered);
            this.pnlRTSearch.Controls.Add(this.txtRTPosition);
            this.pnlRTSearch.Controls.Add(this.lblRTAnswerPosition);
            this.pnlRTSearch.Controls.Add(this.cmbRTPSAPName);
            this.pnlRTSearch.Controls.Add(this.lblRTPSAPName);
            this.pnlRTSearch.Controls.Add(this.cmbRTServiceClass);
            this.pnlRTSearch.Controls.Add(this.cmbRTESZ);
            this.pnlRTSearch.Controls.Add(this.txtRTPostalCode);
            this.pnlRTSearch.Controls.Add(this.txtRTMunicipality);
            this.pnlRTSearch.Controls.Add(this.txtRTAddress);
            this.pnlRTSearch.Controls.Add(this.txtRTName);
            this.pnlRTSearch.Controls.Add(this.txtRTESRD);
            this.pnlRTSearch.Controls.Add(this.txtRTANI);
            this.pnlRTSearch.Controls.Add(this.lblRTESZ);
            this.pnlRTSearch.Controls.Add(this.lblRTPostalCode);
            this.pnlRTSearch.Controls.Add(this.lblRTServiceClass);
            this.pnlRTSearch.Controls.Add(this.lblRTMunicipality);
            this.pnlRTSearch.Controls.Add(this.lblRTAddress);
            this.pnlRTSearch.Controls.Add(this.lblRTName);
            this.pnlRTSearch.Controls.Add(this.lblRTESRD);
            this.pnlRTSearch.Controls.Add(this.lblRTANI);
            this.pnlRTSearch.Controls.Add(this.txtRTCallTimeUpper);
            this.pnlRTSearch.Controls.Add(this.txtRTCallTimeLower);
            this.pnlRTSearch.Controls.Add(this.lblRTLEQ);
            this.pnlRTSearch.Controls.Add(this.lblRTGEQ);
            this.pnlRTSearch.Controls.Add(this.lblRTAnd1);
            this.pnlRTSearch.Controls.Add(this.lblRTCallTime);
            this.pnlRTSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRTSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRTSearch.Location = new System.Drawing.Point(0, 286);
            this.pnlRTSearch.Name = "pnlRTSearch";
            this.pnlRTSearch.Size = new System.Drawing.Size(892, 309);
            this.pnlRTSearch.TabIndex = 5;
            // 
            // txtServiceAddressComments
            // 
            this.txtServiceAddressComments.Location = new System.Drawing.Point(168, 283);
            this.txtServiceAddressComments.Name = "txtServiceAddressComments";
            this.txtServiceAddressComments.Size = new System.Drawing.Size(408, 21);
            this.txtServiceAddressComments.TabIndex = 44;
            // 
            // lblServiceAddressComments
            // 
            this.lblServiceAddressComments.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceAddressComments.Location = new System.Drawing.Point(4, 283);
            this.lblServiceAddressComments.Name = "lblServiceAddressComments";
            this.lblServiceAddressComments.Size = new System.Drawing.Size(164, 21);
            this.lblServiceAddressComments.TabIndex = 43;
            this.lblServiceAddressComments.Text = "Service Address Comments:";
            this.lblServiceAddressComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(372, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 21);
            this.label4.TabIndex = 13;
            this.label4.Text = "Phone:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(372, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 21);
            this.label3.TabIndex = 17;
            this.label3.Text = "Phone:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(372, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 21);
            this.label2.TabIndex = 21;
            this.label2.Text = "Phone:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(372, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 21);
            this.label1.TabIndex = 25;
            this.label1.Text = "Phone:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLSPName
            // 
            this.lblLSPName.BackColor = System.Drawing.Color.Transparent;
            this.lblLSPName.Location = new System.Drawing.Point(4, 138);
            this.lblLSPName.Name = "lblLSPName";
            this.lblLSPName.Size = new System.Drawing.Size(164, 21);
            this.lblLSPName.TabIndex = 23;
            this.lblLSPName.Text = "LSP Name:";
            this.lblLSPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPoliceAgency
            // 
            this.lblPoliceAgency.BackColor = System.Drawing.Color.Transparent;
            this.lblPoliceAgency.Location = new System.Drawing.Point(4, 92);
            this.lblPoliceAgency.Name = "lblPoliceAgency";
            this.lblPoliceAgency.Size = new System.Drawing.Size(164, 21);
            this.lblPoliceAgency.TabIndex = 15;
            this.lblPoliceAgency.Text = "Police Agency:";
            this.lblPoliceAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEMSAgency
            // 
            this.lblEMSAgency.BackColor = System.Drawing.Color.Transparent;
            this.lblEMSAgency.Location = new System.Drawing.Point(4, 115);
            this.lblEMSAgency.Name = "lblEMSAgency";
            this.lblEMSAgency.Size = new System.Drawing.Size(164, 21);
            this.lblEMSAgency.TabIndex = 19;
            this.lblEMSAgency.Text = "EMS Agency:";
            this.lblEMSAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFireAgency
            // 
            this.lblFireAgency.BackColor = System.Drawing.Color.Transparent;
            this.lblFireAgency.Location = new System.Drawing.Point(4, 69);
            this.lblFireAgency.Name = "lblFireAgency";
            this.lblFireAgency.Size = new System.Drawing.Size(164, 21);
            this.lblFireAgency.TabIndex = 11;
            this.lblFireAgency.Text = "Fire Agency:";
            this.lblFireAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLSPName
            // 
            this.cmbLSPName.Location = new System.Drawing.Point(168, 138);
            this.cmbLSPName.Name = "cmbLSPName";
            this.cmbLSPName.Size = new System.Drawing.Size(164, 21);
            this.cmbLSPName.Sorted = true;
            this.cmbLSPName.TabIndex = 24;
            // 
            // txtEMSAgencyPhone
            // 
            this.txtEMSAgencyPhone.Location = new System.Drawing.Point(424, 115);
            this.txtEMSAgencyPhone.Name = "txtEMSAgencyPhone";
            this.txtEMSAgencyPhone.Size = new System.Drawing.Size(152, 21);
            this.txtEMSAgencyPhone.TabIndex = 22;
            // 
            // txtPoliceAgency
            // 
            this.txtPoliceAgency.Location = new System.Drawing.Point(168, 92);
            this.txtPoliceAgency.Name = "txtPoliceAgency";
            this.txtPoliceAgency.Size = new System.Drawing.Size(164, 21);
            this.txtPoliceAgency.TabIndex = 16;
            // 
            // txtLSPPhone
            // 
            this.txtLSPPhone.Location = new System.Drawing.Point(424, 138);
            this.txtLSPPhone.Name = "txtLSPPhone";
            this.txtLSPPhone.Size = new System.Drawing.Size(152, 21);
            this.txtLSPPhone.TabIndex = 26;
            // 
            // txtEMSAgency
            // 
            this.txtEMSAgency.Location = new System.Drawing.Point(168, 115);
            this.txtEMSAgency.Name = "txtEMSAgency";
            this.txtEMSAgency.Size = new System.Drawing.Size(164, 21);
            this.txtEMSAgency.TabIndex = 20;
            // 
            // txtPoliceAgencyPhone
            // 
            this.txtPoliceAgencyPhone.Location = new System.Drawing.Point(424, 92);
            this.txtPoliceAgencyPhone.Name = "txtPoliceAgencyPhone";
            this.txtPoliceAgencyPhone.Size = new System.Drawing.Size(152, 21);
            this.txtPoliceAgencyPhone.TabIndex = 18;
            // 
            // txtFireAgency
            // 
            this.txtFireAgency.Location = new System.Drawing.Point(168, 69);
            this.txtFireAgency.Name = "txtFireAgency";
            this.txtFireAgency.Size = new System.Drawing.Size(164, 21);
            this.txtFireAgency.TabIndex = 12;
            // 
            // txtFireAgencyPhone
            // 
            this.txtFireAgencyPhone.Location = new System.Drawing.Point(424, 69);
            this.txtFireAgencyPhone.Name = "txtFireAgencyPhone";
            this.txtFireAgencyPhone.Size = new System.Drawing.Size(152, 21);
            this.txtFireAgencyPhone.TabIndex = 14;
            // 
            // chkRTNotAnswered
            // 
            this.chkRTNotAnswered.BackColor = System.Drawing.Color.Transparent;
            this.chkRTNotAnswered.Location = new System.Drawing.Point(588, 46);
            this.chkRTNotAnswered.Name = "chkRTNotAnswered";
            this.chkRTNotAnswered.Size = new System.Drawing.Size(104, 21);
            this.chkRTNotAnswered.TabIndex = 10;
            this.chkRTNotAnswered.Text = "Not Answered";
            this.chkRTNotAnswered.UseVisualStyleBackColor = false;
            this.chkRTNotAnswered.CheckedChanged += new System.EventHandler(this.chkRTNotAnswered_CheckedChanged);
            // 
            // txtRTPosition
            // 
            this.txtRTPosition.Location = new System.Drawing.Point(424, 46);
            this.txtRTPosition.Name = "txtRTPosition";
            this.txtRTPosition.Size = new System.Drawing.Size(152, 21);
            this.txtRTPosition.TabIndex = 9;
            // 
            // lblRTAnswerPosition
            // 
            this.lblRTAnswerPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblRTAnswerPosition.Location = new System.Drawing.Point(332, 46);
            this.lblRTAnswerPosition.Name = "lblRTAnswerPosition";
            this.lblRTAnswerPosition.Size = new System.Drawing.Size(92, 21);
            this.lblRTAnswerPosition.TabIndex = 8;
            this.lblRTAnswerPosition.Text = "Answer Position:";
            this.lblRTAnswerPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRTPSAPName
            // 
            this.cmbRTPSAPName.Location = new System.Drawing.Point(168, 46);
            this.cmbRTPSAPName.Name = "cmbRTPSAPName";
            this.cmbRTPSAPName.Size = new System.Drawing.Size(144, 21);
            this.cmbRTPSAPName.Sorted = true;
            this.cmbRTPSAPName.TabIndex = 7;
            // 
            // lblRTPSAPName
            // 
            this.lblRTPSAPName.BackColor = System.Drawing.Color.Transparent;
            this.lblRTPSAPName.Location = new System.Drawing.Point(4, 46);
            this.lblRTPSAPName.Name = "lblRTPSAPName";
            this.lblRTPSAPName.Size = new System.Drawing.Size(164, 21);
            this.lblRTPSAPName.TabIndex = 6;
            this.lblRTPSAPName.Text = "PSAP Name:";
            this.lblRTPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRTServiceClass
            // 
            this.cmbRTServiceClass.Location = new System.Drawing.Point(344, 260);
            this.cmbRTServiceClass.Name = "cmbRTServiceClass";
            this.cmbRTServiceClass.Size = new System.Drawing.Size(88, 21);
            this.cmbRTServiceClass.Sorted = true;
            this.cmbRTServiceClass.TabIndex = 40;
            // 
            // cmbRTESZ
            // 
            this.cmbRTESZ.Location = new System.Drawing.Point(488, 260);
            this.cmbRTESZ.Name = "cmbRTESZ";
            this.cmbRTESZ.Size = new System.Drawing.Size(88, 21);
            this.cmbRTESZ.Sorted = true;
            this.cmbRTESZ.TabIndex = 42;
            // 
            // txtRTPostalCode
            // 
            this.txtRTPostalCode.Location = new System.Drawing.Point(168, 260);
            this.txtRTPostalCode.Name = "txtRTPostalCode";
            this.txtRTPostalCode.Size = new System.Drawing.Size(80, 21);
            this.txtRTPostalCode.TabIndex = 38;
            // 
            // txtRTMunicipality
            // 
            this.txtRTMunicipality.Location = new System.Drawing.Point(168, 237);
            this.txtRTMunicipality.Name = "txtRTMunicipality";
            this.txtRTMunicipality.Size = new System.Drawing.Size(408, 21);
            this.txtRTMunicipality.TabIndex = 36;
            // 
            // txtRTAddress
            // 
            this.txtRTAddress.Location = new System.Drawing.Point(168, 214);
            this.txtRTAddress.Name = "txtRTAddress";
            this.txtRTAddress.Size = new System.Drawing.Size(408, 21);
            this.txtRTAddress.TabIndex = 34;
            // 
            // txtRTName
            // 
            this.txtRTName.Location = new System.Drawing.Point(168, 191);
            this.txtRTName.Name = "txtRTName";
            this.txtRTName.Size = new System.Drawing.Size(408, 21);
            this.txtRTName.TabIndex = 32;
            // 
            // txtRTESRD
            // 
            this.txtRTESRD.Location = new System.Drawing.Point(424, 168);
            this.txtRTESRD.Name = "txtRTESRD";
            this.txtRTESRD.Size = new System.Drawing.Size(152, 21);
            this.txtRTESRD.TabIndex = 30;
            // 
            // txtRTANI
            // 
            this.txtRTANI.Location = new System.Drawing.Point(168, 168);
            this.txtRTANI.Name = "txtRTANI";
            this.txtRTANI.Size = new System.Drawing.Size(152, 21);
            this.txtRTANI.TabIndex = 28;
            // 
            // lblRTESZ
            // 
            this.lblRTESZ.BackColor = System.Drawing.Color.Transparent;
            this.lblRTESZ.Location = new System.Drawing.Point(452, 260);
            this.lblRTESZ.Name = "lblRTESZ";
            this.lblRTESZ.Size = new System.Drawing.Size(36, 21);
            this.lblRTESZ.TabIndex = 41;
            this.lblRTESZ.Text = "ESZ:";
            this.lblRTESZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTPostalCode
            // 
            this.lblRTPostalCode.BackColor = System.Drawing.Color.Transparent;
            this.lblRTPostalCode.Location = new System.Drawing.Point(4, 260);
            this.lblRTPostalCode.Name = "lblRTPostalCode";
            this.lblRTPostalCode.Size = new System.Drawing.Size(164, 21);
            this.lblRTPostalCode.TabIndex = 37;
            this.lblRTPostalCode.Text = "Postal Code:";
            this.lblRTPostalCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTServiceClass
            // 
            this.lblRTServiceClass.BackColor = System.Drawing.Color.Transparent;
            this.lblRTServiceClass.Location = new System.Drawing.Point(264, 260);
            this.lblRTServiceClass.Name = "lblRTServiceClass";
            this.lblRTServiceClass.Size = new System.Drawing.Size(80, 21);
            this.lblRTServiceClass.TabIndex = 39;
            this.lblRTServiceClass.Text = "Service Class:";
            this.lblRTServiceClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTMunicipality
            // 
            this.lblRTMunicipality.BackColor = System.Drawing.Color.Transparent;
            this.lblRTMunicipality.Location = new System.Drawing.Point(4, 237);
            this.lblRTMunicipality.Name = "lblRTMunicipality";
            this.lblRTMunicipality.Size = new System.Drawing.Size(164, 21);
            this.lblRTMunicipality.TabIndex = 35;
            this.lblRTMunicipality.Text = "Municipality:";
            this.lblRTMunicipality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTAddress
            // 
            this.lblRTAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblRTAddress.Location = new System.Drawing.Point(4, 214);
            this.lblRTAddress.Name = "lblRTAddress";
            this.lblRTAddress.Size = new System.Drawing.Size(164, 21);
            this.lblRTAddress.TabIndex = 33;
            this.lblRTAddress.Text = "Address:";
            this.lblRTAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTName
            // 
            this.lblRTName.BackColor = System.Drawing.Color.Transparent;
            this.lblRTName.Location = new System.Drawing.Point(4, 191);
            this.lblRTName.Name = "lblRTName";
            this.lblRTName.Size = new System.Drawing.Size(164, 21);
            this.lblRTName.TabIndex = 31;
            this.lblRTName.Text = "Name:";
            this.lblRTName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTESRD
            // 
            this.lblRTESRD.BackColor = System.Drawing.Color.Transparent;
            this.lblRTESRD.Location = new System.Drawing.Point(372, 168);
            this.lblRTESRD.Name = "lblRTESRD";
            this.lblRTESRD.Size = new System.Drawing.Size(52, 21);
            this.lblRTESRD.TabIndex = 29;
            this.lblRTESRD.Text = "ESRD:";
            this.lblRTESRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTANI
            // 
            this.lblRTANI.BackColor = System.Drawing.Color.Transparent;
            this.lblRTANI.Location = new System.Drawing.Point(4, 168);
            this.lblRTANI.Name = "lblRTANI";
            this.lblRTANI.Size = new System.Drawing.Size(164, 21);
            this.lblRTANI.TabIndex = 27;
            this.lblRTANI.Text = "ANI:";
            this.lblRTANI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTCallTimeUpper
            // 
            this.txtRTCallTimeUpper.Location = new System.Drawing.Point(412, 23);
            this.txtRTCallTimeUpper.Name = "txtRTCallTimeUpper";
            this.txtRTCallTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtRTCallTimeUpper.TabIndex = 5;
            // 
            // txtRTCallTimeLower
            // 
            this.txtRTCallTimeLower.Location = new System.Drawing.Point(168, 23);
            this.txtRTCallTimeLower.Name = "txtRTCallTimeLower";
            this.txtRTCallTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtRTCallTimeLower.TabIndex = 3;
            // 
            // lblRTLEQ
            // 
            this.lblRTLEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblRTLEQ.Location = new System.Drawing.Point(412, 2);
            this.lblRTLEQ.Name = "lblRTLEQ";
            this.lblRTLEQ.Size = new System.Drawing.Size(164, 21);
            this.lblRTLEQ.TabIndex = 1;
            this.lblRTLEQ.Text = "Less Than or Equal To";
            this.lblRTLEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRTGEQ
            // 
            this.lblRTGEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblRTGEQ.Location = new System.Drawing.Point(168, 2);
            this.lblRTGEQ.Name = "lblRTGEQ";
            this.lblRTGEQ.Size = new System.Drawing.Size(164, 21);
            this.lblRTGEQ.TabIndex = 0;
            this.lblRTGEQ.Text = "Greater Than or Equal To";
            this.lblRTGEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRTAnd1
            // 
            this.lblRTAnd1.BackColor = System.Drawing.Color.Transparent;
            this.lblRTAnd1.Location = new System.Drawing.Point(332, 23);
            this.lblRTAnd1.Name = "lblRTAnd1";
            this.lblRTAnd1.Size = new System.Drawing.Size(80, 21);
            this.lblRTAnd1.TabIndex = 4;
            this.lblRTAnd1.Text = "and";
            this.lblRTAnd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRTCallTime
            // 
            this.lblRTCallTime.BackColor = System.Drawing.Color.Transparent;
            this.lblRTCallTime.Location = new System.Drawing.Point(4, 23);
            this.lblRTCallTime.Name = "lblRTCallTime";
            this.lblRTCallTime.Size = new System.Drawing.Size(164, 21);
            this.lblRTCallTime.TabIndex = 2;
            this.lblRTCallTime.Text = "Call Time between:";
            this.lblRTCallTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRecent
            // 
            this.btnRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecent.AutoSize = true;
            this.btnRecent.BackColor = System.Drawing.Color.Transparent;
            this.btnRecent.Location = new System.Drawing.Point(804, 37);
            this.btnRecent.Name = "btnRecent";
            this.btnRecent.Size = new System.Drawing.Size(68, 23);
            this.btnRecent.TabIndex = 1;
            this.btnRecent.Text = "Recent";
            this.btnRecent.UseVisualStyleBackColor = false;
            this.btnRecent.Click += new System.EventHandler(this.btnRecent_Click);
            // 
            // pnlCallDetail
            // 
            this.pnlCallDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlCallDetail.Controls.Add(this.chkCDNotTransferred4);
            this.pnlCallDetail.Controls.Add(this.chkCDNotAnswered4);
            this.pnlCallDetail.Controls.Add(this.chkCDNotAnswered3);
            this.pnlCallDetail.Controls.Add(this.chkCDNotAnswered2);
            this.pnlCallDetail.Controls.Add(this.chkCDNotAnswered1);
            this.pnlCallDetail.Controls.Add(this.txtCDPosition1);
            this.pnlCallDetail.Controls.Add(this.txtCDPosition2);
            this.pnlCallDetail.Controls.Add(this.lblCDPosition2);
            this.pnlCallDetail.Controls.Add(this.txtCDPosition3);
            this.pnlCallDetail.Controls.Add(this.lblCDPosition3);
            this.pnlCallDetail.Controls.Add(this.txtCDPosition4);
            this.pnlCallDetail.Controls.Add(this.lblCDPosition4);
            this.pnlCallDetail.Controls.Add(this.lblCDPosition1);
            this.pnlCallDetail.Controls.Add(this.txtCDPosition);
            this.pnlCallDetail.Controls.Add(this.lblCDPosition);
            this.pnlCallDetail.Controls.Add(this.chkCDNotTransferred3);
            this.pnlCallDetail.Controls.Add(this.chkCDNotTransferred2);
            this.pnlCallDetail.Controls.Add(this.chkCDNotTransferred1);
            this.pnlCallDetail.Controls.Add(this.cmbCDTransferPSAPName4);
            this.pnlCallDetail.Controls.Add(this.lblCDTransferPSAPName4);
            this.pnlCallDetail.Controls.Add(this.cmbCDTransferPSAPName3);
            this.pnlCallDetail.Controls.Add(this.lblCDTransferPSAPName3);
            this.pnlCallDetail.Controls.Add(this.cmbCDTransferPSAPName2);
            this.pnlCallDetail.Controls.Add(this.lblCDTransferPSAPName2);
            this.pnlCallDetail.Controls.Add(this.cmbCDServiceClass);
            this.pnlCallDetail.Controls.Add(this.cmbCDTransferPSAPName1);
            this.pnlCallDetail.Controls.Add(this.cmbCDPSAPName);
            this.pnlCallDetail.Controls.Add(this.cmbCDESZ);
            this.pnlCallDetail.Controls.Add(this.txtCDPostalCode);
            this.pnlCallDetail.Controls.Add(this.txtCDMuncipality);
            this.pnlCallDetail.Controls.Add(this.txtCDAddress);
            this.pnlCallDetail.Controls.Add(this.txtCDName);
            this.pnlCallDetail.Controls.Add(this.txtCDESRD);
            this.pnlCallDetail.Controls.Add(this.txtCDANI);
            this.pnlCallDetail.Controls.Add(this.txtCDCallTimeUpper);
            this.pnlCallDetail.Controls.Add(this.txtCDCallTimeLower);
            this.pnlCallDetail.Controls.Add(this.lblCDTransferPSAPName1);
            this.pnlCallDetail.Controls.Add(this.lblCDPSAPName);
            this.pnlCallDetail.Controls.Add(this.label9);
            this.pnlCallDetail.Controls.Add(this.label10);
            this.pnlCallDetail.Controls.Add(this.label11);
            this.pnlCallDetail.Controls.Add(this.label12);
            this.pnlCallDetail.Controls.Add(this.label13);
            this.pnlCallDetail.Controls.Add(this.label14);
            this.pnlCallDetail.Controls.Add(this.label15);
            this.pnlCallDetail.Controls.Add(this.label16);
            this.pnlCallDetail.Controls.Add(this.lblCDLEQ);
            this.pnlCallDetail.Controls.Add(this.lblCDGEQ);
            this.pnlCallDetail.Controls.Add(this.label25);
            this.pnlCallDetail.Controls.Add(this.lblCDCallTime);
            this.pnlCallDetail.Controls.Add(this.chkCDNotTransferred);
            this.pnlCallDetail.Controls.Add(this.chkCDNotAnswered);
            this.pnlCallDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCallDetail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCallDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlCallDetail.Name = "pnlCallDetail";
            this.pnlCallDetail.Size = new System.Drawing.Size(892, 286);
            this.pnlCallDetail.TabIndex = 4;
            // 
            // chkCDNotTransferred4
            // 
            this.chkCDNotTransferred4.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotTransferred4.Location = new System.Drawing.Point(608, 138);
            this.chkCDNotTransferred4.Name = "chkCDNotTransferred4";
            this.chkCDNotTransferred4.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotTransferred4.TabIndex = 35;
            this.chkCDNotTransferred4.Text = "Not Transferred";
            this.chkCDNotTransferred4.UseVisualStyleBackColor = false;
            // 
            // chkCDNotAnswered4
            // 
            this.chkCDNotAnswered4.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotAnswered4.Location = new System.Drawing.Point(486, 138);
            this.chkCDNotAnswered4.Name = "chkCDNotAnswered4";
            this.chkCDNotAnswered4.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotAnswered4.TabIndex = 34;
            this.chkCDNotAnswered4.Text = "Not Answered";
            this.chkCDNotAnswered4.UseVisualStyleBackColor = false;
            this.chkCDNotAnswered4.CheckedChanged += new System.EventHandler(this.chkCDNotAnswered4_CheckedChanged);
            // 
            // chkCDNotAnswered3
            // 
            this.chkCDNotAnswered3.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotAnswered3.Location = new System.Drawing.Point(486, 115);
            this.chkCDNotAnswered3.Name = "chkCDNotAnswered3";
            this.chkCDNotAnswered3.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotAnswered3.TabIndex = 28;
            this.chkCDNotAnswered3.Text = "Not Answered";
            this.chkCDNotAnswered3.UseVisualStyleBackColor = false;
            this.chkCDNotAnswered3.CheckedChanged += new System.EventHandler(this.chkCDNotAnswered3_CheckedChanged);
            // 
            // chkCDNotAnswered2
            // 
            this.chkCDNotAnswered2.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotAnswered2.Location = new System.Drawing.Point(486, 92);
            this.chkCDNotAnswered2.Name = "chkCDNotAnswered2";
            this.chkCDNotAnswered2.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotAnswered2.TabIndex = 22;
            this.chkCDNotAnswered2.Text = "Not Answered";
            this.chkCDNotAnswered2.UseVisualStyleBackColor = false;
            this.chkCDNotAnswered2.CheckedChanged += new System.EventHandler(this.chkCDNotAnswered2_CheckedChanged);
            // 
            // chkCDNotAnswered1
            // 
            this.chkCDNotAnswered1.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotAnswered1.Location = new System.Drawing.Point(486, 69);
            this.chkCDNotAnswered1.Name = "chkCDNotAnswered1";
            this.chkCDNotAnswered1.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotAnswered1.TabIndex = 16;
            this.chkCDNotAnswered1.Text = "Not Answered";
            this.chkCDNotAnswered1.UseVisualStyleBackColor = false;
            this.chkCDNotAnswered1.CheckedChanged += new System.EventHandler(this.chkCDNotAnswered1_CheckedChanged);
            // 
            // txtCDPosition1
            // 
            this.txtCDPosition1.Location = new System.Drawing.Point(412, 69);
            this.txtCDPosition1.Name = "txtCDPosition1";
            this.txtCDPosition1.Size = new System.Drawing.Size(64, 21);
            this.txtCDPosition1.TabIndex = 15;
            // 
            // txtCDPosition2
            // 
            this.txtCDPosition2.Location = new System.Drawing.Point(412, 92);
            this.txtCDPosition2.Name = "txtCDPosition2";
            this.txtCDPosition2.Size = new System.Drawing.Size(64, 21);
            this.txtCDPosition2.TabIndex = 21;
            // 
            // lblCDPosition2
            // 
            this.lblCDPosition2.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPosition2.Location = new System.Drawing.Point(328, 92);
            this.lblCDPosition2.Name = "lblCDPosition2";
            this.lblCDPosition2.Size = new System.Drawing.Size(82, 21);
            this.lblCDPosition2.TabIndex = 20;
            this.lblCDPosition2.Text = "Position:";
            this.lblCDPosition2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCDPosition3
            // 
            this.txtCDPosition3.Location = new System.Drawing.Point(412, 115);
            this.txtCDPosition3.Name = "txtCDPosition3";
            this.txtCDPosition3.Size = new System.Drawing.Size(64, 21);
            this.txtCDPosition3.TabIndex = 27;
            // 
            // lblCDPosition3
            // 
            this.lblCDPosition3.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPosition3.Location = new System.Drawing.Point(328, 115);
            this.lblCDPosition3.Name = "lblCDPosition3";
            this.lblCDPosition3.Size = new System.Drawing.Size(82, 21);
            this.lblCDPosition3.TabIndex = 26;
            this.lblCDPosition3.Text = "Position:";
            this.lblCDPosition3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCDPosition4
            // 
            this.txtCDPosition4.Location = new System.Drawing.Point(412, 138);
            this.txtCDPosition4.Name = "txtCDPosition4";
            this.txtCDPosition4.Size = new System.Drawing.Size(64, 21);
            this.txtCDPosition4.TabIndex = 33;
            // 
            // lblCDPosition4
            // 
            this.lblCDPosition4.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPosition4.Location = new System.Drawing.Point(328, 138);
            this.lblCDPosition4.Name = "lblCDPosition4";
            this.lblCDPosition4.Size = new System.Drawing.Size(82, 21);
            this.lblCDPosition4.TabIndex = 32;
            this.lblCDPosition4.Text = "Position:";
            this.lblCDPosition4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCDPosition1
            // 
            this.lblCDPosition1.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPosition1.Location = new System.Drawing.Point(328, 69);
            this.lblCDPosition1.Name = "lblCDPosition1";
            this.lblCDPosition1.Size = new System.Drawing.Size(82, 21);
            this.lblCDPosition1.TabIndex = 14;
            this.lblCDPosition1.Text = "Position:";
            this.lblCDPosition1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCDPosition
            // 
            this.txtCDPosition.Location = new System.Drawing.Point(412, 46);
            this.txtCDPosition.Name = "txtCDPosition";
            this.txtCDPosition.Size = new System.Drawing.Size(64, 21);
            this.txtCDPosition.TabIndex = 9;
            // 
            // lblCDPosition
            // 
            this.lblCDPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPosition.Location = new System.Drawing.Point(328, 46);
            this.lblCDPosition.Name = "lblCDPosition";
            this.lblCDPosition.Size = new System.Drawing.Size(82, 21);
            this.lblCDPosition.TabIndex = 8;
            this.lblCDPosition.Text = "Position:";
            this.lblCDPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkCDNotTransferred3
            // 
            this.chkCDNotTransferred3.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotTransferred3.Location = new System.Drawing.Point(608, 115);
            this.chkCDNotTransferred3.Name = "chkCDNotTransferred3";
            this.chkCDNotTransferred3.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotTransferred3.TabIndex = 29;
            this.chkCDNotTransferred3.Text = "Not Transferred";
            this.chkCDNotTransferred3.UseVisualStyleBackColor = false;
            this.chkCDNotTransferred3.CheckedChanged += new System.EventHandler(this.chkCDNotTransferred3_CheckedChanged);
            // 
            // chkCDNotTransferred2
            // 
            this.chkCDNotTransferred2.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotTransferred2.Location = new System.Drawing.Point(608, 92);
            this.chkCDNotTransferred2.Name = "chkCDNotTransferred2";
            this.chkCDNotTransferred2.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotTransferred2.TabIndex = 23;
            this.chkCDNotTransferred2.Text = "Not Transferred";
            this.chkCDNotTransferred2.UseVisualStyleBackColor = false;
            this.chkCDNotTransferred2.CheckedChanged += new System.EventHandler(this.chkCDNotTransferred2_CheckedChanged);
            // 
            // chkCDNotTransferred1
            // 
            this.chkCDNotTransferred1.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotTransferred1.Location = new System.Drawing.Point(608, 69);
            this.chkCDNotTransferred1.Name = "chkCDNotTransferred1";
            this.chkCDNotTransferred1.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotTransferred1.TabIndex = 17;
            this.chkCDNotTransferred1.Text = "Not Transferred";
            this.chkCDNotTransferred1.UseVisualStyleBackColor = false;
            this.chkCDNotTransferred1.CheckedChanged += new System.EventHandler(this.chkCDNotTransferred1_CheckedChanged);
            // 
            // cmbCDTransferPSAPName4
            // 
            this.cmbCDTransferPSAPName4.Location = new System.Drawing.Point(168, 138);
            this.cmbCDTransferPSAPName4.Name = "cmbCDTransferPSAPName4";
            this.cmbCDTransferPSAPName4.Size = new System.Drawing.Size(144, 21);
            this.cmbCDTransferPSAPName4.Sorted = true;
            this.cmbCDTransferPSAPName4.TabIndex = 31;
            // 
            // lblCDTransferPSAPName4
            // 
            this.lblCDTransferPSAPName4.BackColor = System.Drawing.Color.Transparent;
            this.lblCDTransferPSAPName4.Location = new System.Drawing.Point(4, 138);
            this.lblCDTransferPSAPName4.Name = "lblCDTransferPSAPName4";
            this.lblCDTransferPSAPName4.Size = new System.Drawing.Size(164, 21);
            this.lblCDTransferPSAPName4.TabIndex = 30;
            this.lblCDTransferPSAPName4.Text = "Fourth Transfer PSAP Name:";
            this.lblCDTransferPSAPName4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCDTransferPSAPName3
            // 
            this.cmbCDTransferPSAPName3.Location = new System.Drawing.Point(168, 115);
            this.cmbCDTransferPSAPName3.Name = "cmbCDTransferPSAPName3";
            this.cmbCDTransferPSAPName3.Size = new System.Drawing.Size(144, 21);
            this.cmbCDTransferPSAPName3.Sorted = true;
            this.cmbCDTransferPSAPName3.TabIndex = 25;
            // 
            // lblCDTransferPSAPName3
            // 
            this.lblCDTransferPSAPName3.BackColor = System.Drawing.Color.Transparent;
            this.lblCDTransferPSAPName3.Location = new System.Drawing.Point(4, 115);
            this.lblCDTransferPSAPName3.Name = "lblCDTransferPSAPName3";
            this.lblCDTransferPSAPName3.Size = new System.Drawing.Size(164, 21);
            this.lblCDTransferPSAPName3.TabIndex = 24;
            this.lblCDTransferPSAPName3.Text = "Third Transfer PSAP Name:";
            this.lblCDTransferPSAPName3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCDTransferPSAPName2
            // 
            this.cmbCDTransferPSAPName2.Location = new System.Drawing.Point(168, 92);
            this.cmbCDTransferPSAPName2.Name = "cmbCDTransferPSAPName2";
            this.cmbCDTransferPSAPName2.Size = new System.Drawing.Size(144, 21);
            this.cmbCDTransferPSAPName2.Sorted = true;
            this.cmbCDTransferPSAPName2.TabIndex = 19;
            // 
            // lblCDTransferPSAPName2
            // 
            this.lblCDTransferPSAPName2.BackColor = System.Drawing.Color.Transparent;
            this.lblCDTransferPSAPName2.Location = new System.Drawing.Point(4, 92);
            this.lblCDTransferPSAPName2.Name = "lblCDTransferPSAPName2";
            this.lblCDTransferPSAPName2.Size = new System.Drawing.Size(164, 21);
            this.lblCDTransferPSAPName2.TabIndex = 18;
            this.lblCDTransferPSAPName2.Text = "Second Transfer PSAP Name:";
            this.lblCDTransferPSAPName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCDServiceClass
            // 
            this.cmbCDServiceClass.Location = new System.Drawing.Point(344, 260);
            this.cmbCDServiceClass.Name = "cmbCDServiceClass";
            this.cmbCDServiceClass.Size = new System.Drawing.Size(88, 21);
            this.cmbCDServiceClass.Sorted = true;
            this.cmbCDServiceClass.TabIndex = 49;
            // 
            // cmbCDTransferPSAPName1
            // 
            this.cmbCDTransferPSAPName1.Location = new System.Drawing.Point(168, 69);
            this.cmbCDTransferPSAPName1.Name = "cmbCDTransferPSAPName1";
            this.cmbCDTransferPSAPName1.Size = new System.Drawing.Size(144, 21);
            this.cmbCDTransferPSAPName1.Sorted = true;
            this.cmbCDTransferPSAPName1.TabIndex = 13;
            // 
            // cmbCDPSAPName
            // 
            this.cmbCDPSAPName.Location = new System.Drawing.Point(168, 46);
            this.cmbCDPSAPName.Name = "cmbCDPSAPName";
            this.cmbCDPSAPName.Size = new System.Drawing.Size(144, 21);
            this.cmbCDPSAPName.Sorted = true;
            this.cmbCDPSAPName.TabIndex = 7;
            // 
            // cmbCDESZ
            // 
            this.cmbCDESZ.Location = new System.Drawing.Point(488, 260);
            this.cmbCDESZ.Name = "cmbCDESZ";
            this.cmbCDESZ.Size = new System.Drawing.Size(88, 21);
            this.cmbCDESZ.Sorted = true;
            this.cmbCDESZ.TabIndex = 51;
            // 
            // txtCDPostalCode
            // 
            this.txtCDPostalCode.Location = new System.Drawing.Point(168, 260);
            this.txtCDPostalCode.Name = "txtCDPostalCode";
            this.txtCDPostalCode.Size = new System.Drawing.Size(80, 21);
            this.txtCDPostalCode.TabIndex = 47;
            // 
            // txtCDMuncipality
            // 
            this.txtCDMuncipality.Location = new System.Drawing.Point(168, 237);
            this.txtCDMuncipality.Name = "txtCDMuncipality";
            this.txtCDMuncipality.Size = new System.Drawing.Size(408, 21);
            this.txtCDMuncipality.TabIndex = 45;
            // 
            // txtCDAddress
            // 
            this.txtCDAddress.Location = new System.Drawing.Point(168, 214);
            this.txtCDAddress.Name = "txtCDAddress";
            this.txtCDAddress.Size = new System.Drawing.Size(408, 21);
            this.txtCDAddress.TabIndex = 43;
            // 
            // txtCDName
            // 
            this.txtCDName.Location = new System.Drawing.Point(168, 191);
            this.txtCDName.Name = "txtCDName";
            this.txtCDName.Size = new System.Drawing.Size(408, 21);
            this.txtCDName.TabIndex = 41;
            // 
            // txtCDESRD
            // 
            this.txtCDESRD.Location = new System.Drawing.Point(424, 168);
            this.txtCDESRD.Name = "txtCDESRD";
            this.txtCDESRD.Size = new System.Drawing.Size(152, 21);
            this.txtCDESRD.TabIndex = 39;
            // 
            // txtCDANI
            // 
            this.txtCDANI.Location = new System.Drawing.Point(168, 168);
            this.txtCDANI.Name = "txtCDANI";
            this.txtCDANI.Size = new System.Drawing.Size(152, 21);
            this.txtCDANI.TabIndex = 37;
            // 
            // txtCDCallTimeUpper
            // 
            this.txtCDCallTimeUpper.Location = new System.Drawing.Point(412, 23);
            this.txtCDCallTimeUpper.Name = "txtCDCallTimeUpper";
            this.txtCDCallTimeUpper.Size = new System.Drawing.Size(164, 21);
            this.txtCDCallTimeUpper.TabIndex = 5;
            // 
            // txtCDCallTimeLower
            // 
            this.txtCDCallTimeLower.Location = new System.Drawing.Point(168, 23);
            this.txtCDCallTimeLower.Name = "txtCDCallTimeLower";
            this.txtCDCallTimeLower.Size = new System.Drawing.Size(164, 21);
            this.txtCDCallTimeLower.TabIndex = 3;
            // 
            // lblCDTransferPSAPName1
            // 
            this.lblCDTransferPSAPName1.BackColor = System.Drawing.Color.Transparent;
            this.lblCDTransferPSAPName1.Location = new System.Drawing.Point(4, 69);
            this.lblCDTransferPSAPName1.Name = "lblCDTransferPSAPName1";
            this.lblCDTransferPSAPName1.Size = new System.Drawing.Size(164, 21);
            this.lblCDTransferPSAPName1.TabIndex = 12;
            this.lblCDTransferPSAPName1.Text = "First Transfer PSAP Name:";
            this.lblCDTransferPSAPName1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCDPSAPName
            // 
            this.lblCDPSAPName.BackColor = System.Drawing.Color.Transparent;
            this.lblCDPSAPName.Location = new System.Drawing.Point(4, 46);
            this.lblCDPSAPName.Name = "lblCDPSAPName";
            this.lblCDPSAPName.Size = new System.Drawing.Size(164, 21);
            this.lblCDPSAPName.TabIndex = 6;
            this.lblCDPSAPName.Text = "Primary PSAP Name:";
            this.lblCDPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(452, 260);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 21);
            this.label9.TabIndex = 50;
            this.label9.Text = "ESZ:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(4, 260);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(164, 21);
            this.label10.TabIndex = 46;
            this.label10.Text = "Postal Code:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(264, 260);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 21);
            this.label11.TabIndex = 48;
            this.label11.Text = "Service Class:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(4, 237);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(164, 21);
            this.label12.TabIndex = 44;
            this.label12.Text = "Municipality:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(4, 214);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(164, 21);
            this.label13.TabIndex = 42;
            this.label13.Text = "Address:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(4, 191);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(164, 21);
            this.label14.TabIndex = 40;
            this.label14.Text = "Name:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(372, 168);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 21);
            this.label15.TabIndex = 38;
            this.label15.Text = "ESRD:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(4, 168);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(164, 21);
            this.label16.TabIndex = 36;
            this.label16.Text = "ANI:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCDLEQ
            // 
            this.lblCDLEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblCDLEQ.Location = new System.Drawing.Point(412, 2);
            this.lblCDLEQ.Name = "lblCDLEQ";
            this.lblCDLEQ.Size = new System.Drawing.Size(164, 21);
            this.lblCDLEQ.TabIndex = 1;
            this.lblCDLEQ.Text = "Less Than or Equal To";
            this.lblCDLEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCDGEQ
            // 
            this.lblCDGEQ.BackColor = System.Drawing.Color.Transparent;
            this.lblCDGEQ.Location = new System.Drawing.Point(168, 2);
            this.lblCDGEQ.Name = "lblCDGEQ";
            this.lblCDGEQ.Size = new System.Drawing.Size(164, 21);
            this.lblCDGEQ.TabIndex = 0;
            this.lblCDGEQ.Text = "Greater Than or Equal To";
            this.lblCDGEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(332, 23);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(82, 21);
            this.label25.TabIndex = 4;
            this.label25.Text = "and";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCDCallTime
            // 
            this.lblCDCallTime.BackColor = System.Drawing.Color.Transparent;
            this.lblCDCallTime.Location = new System.Drawing.Point(4, 23);
            this.lblCDCallTime.Name = "lblCDCallTime";
            this.lblCDCallTime.Size = new System.Drawing.Size(164, 21);
            this.lblCDCallTime.TabIndex = 2;
            this.lblCDCallTime.Text = "Call Time between:";
            this.lblCDCallTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkCDNotTransferred
            // 
            this.chkCDNotTransferred.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotTransferred.Location = new System.Drawing.Point(608, 46);
            this.chkCDNotTransferred.Name = "chkCDNotTransferred";
            this.chkCDNotTransferred.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotTransferred.TabIndex = 11;
            this.chkCDNotTransferred.Text = "Not Transferred";
            this.chkCDNotTransferred.UseVisualStyleBackColor = false;
            this.chkCDNotTransferred.CheckedChanged += new System.EventHandler(this.chkCDNotTransferred_CheckedChanged);
            // 
            // chkCDNotAnswered
            // 
            this.chkCDNotAnswered.BackColor = System.Drawing.Color.Transparent;
            this.chkCDNotAnswered.Location = new System.Drawing.Point(486, 46);
            this.chkCDNotAnswered.Name = "chkCDNotAnswered";
            this.chkCDNotAnswered.Size = new System.Drawing.Size(104, 21);
            this.chkCDNotAnswered.TabIndex = 10;
            this.chkCDNotAnswered.Text = "Not Answered";
            this.chkCDNotAnswered.UseVisualStyleBackColor = false;
            this.chkCDNotAnswered.CheckedChanged += new System.EventHandler(this.chkCDNotAnswered_CheckedChanged);
            // 
            // frmSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(892, 950);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnRecent);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.pnlLOGSearch);
            this.Controls.Add(this.pnlRTSearch);
            this.Controls.Add(this.pnlCallDetail);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printer Data Capture Search";
            this.Load += new System.EventHandler(this.PDCSearchForm_Load);
            this.pnlLOGSearch.ResumeLayout(false);
            this.pnlLOGSearch.PerformLayout();
            this.pnlRTSearch.ResumeLayout(false);
            this.pnlRTSearch.PerformLayout();
            this.pnlCallDetail.ResumeLayout(false);
            this.pnlCallDetail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
