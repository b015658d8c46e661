namespace TALVAVAN
{
    partial class frmTALVAVAN
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTALVAVAN));
            this.pnlLOGPrinter = new System.Windows.Forms.Panel();
            this.txtTransferTime = new System.Windows.Forms.TextBox();
            this.txtANI = new System.Windows.Forms.TextBox();
            this.txtOfferTime = new System.Windows.Forms.TextBox();
            this.lblTransferTime = new System.Windows.Forms.Label();
            this.lblANI = new System.Windows.Forms.Label();
            this.lblOfferTime = new System.Windows.Forms.Label();
            this.txtESRD = new System.Windows.Forms.TextBox();
            this.txtTransferAnswerTime = new System.Windows.Forms.TextBox();
            this.txtAnswerTime = new System.Windows.Forms.TextBox();
            this.lblTransferAnswerTime = new System.Windows.Forms.Label();
            this.lblESRD = new System.Windows.Forms.Label();
            this.lblAnswerTime = new System.Windows.Forms.Label();
            this.txtTransferDN = new System.Windows.Forms.TextBox();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.txtDisconnectTime = new System.Windows.Forms.TextBox();
            this.lblTransferDN = new System.Windows.Forms.Label();
            this.lblDisconnectTime = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.txtServiceClass = new System.Windows.Forms.TextBox();
            this.txtTransferPSAPName = new System.Windows.Forms.TextBox();
            this.txtPSAPName = new System.Windows.Forms.TextBox();
            this.lblServiceClass = new System.Windows.Forms.Label();
            this.lblTransferPSAPName = new System.Windows.Forms.Label();
            this.lblPSAPName = new System.Windows.Forms.Label();
            this.txtLOGLSPPhone = new System.Windows.Forms.TextBox();
            this.txtLOGLSPName = new System.Windows.Forms.TextBox();
            this.txtESZ = new System.Windows.Forms.TextBox();
            this.lblLOGLSPPhone = new System.Windows.Forms.Label();
            this.lblLOGLSPName = new System.Windows.Forms.Label();
            this.lblESZ = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtLocationResult = new System.Windows.Forms.TextBox();
            this.txtResultCode = new System.Windows.Forms.TextBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.txtConfidence = new System.Windows.Forms.TextBox();
            this.lblConfidence = new System.Windows.Forms.Label();
            this.txtUncertainty = new System.Windows.Forms.TextBox();
            this.lblUncertainty = new System.Windows.Forms.Label();
            this.txtLongitude = new System.Windows.Forms.TextBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.txtLatitude = new System.Windows.Forms.TextBox();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.txtLOGCommunity = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.txtMunicipality = new System.Windows.Forms.TextBox();
            this.lblLOGCommunity = new System.Windows.Forms.Label();
            this.lblPostalCode = new System.Windows.Forms.Label();
            this.lblMunicipality = new System.Windows.Forms.Label();
            this.txtServiceAddressComments = new System.Windows.Forms.TextBox();
            this.lblServiceAddressComments = new System.Windows.Forms.Label();
            this.btnLOGPrint = new System.Windows.Forms.Button();
            this.btnLOGSearch = new System.Windows.Forms.Button();
            this.txtLOGCount = new System.Windows.Forms.TextBox();
            this.txtLOGCurrent = new System.Windows.Forms.TextBox();
            this.btnLOGLast = new System.Windows.Forms.Button();
            this.btnLOGNext = new System.Windows.Forms.Button();
            this.btnLOGPrevious = new System.Windows.Forms.Button();
            this.btnLOGFirst = new System.Windows.Forms.Button();
            this.lblLOGof = new System.Windows.Forms.Label();
            this.lblLOGFormHeader = new System.Windows.Forms.Label();
            this.pnlRTPrinter = new System.Windows.Forms.Panel();
            this.txtRTFirePhone = new System.Windows.Forms.TextBox();
            this.txtRTFireAgency = new System.Windows.Forms.TextBox();
            this.txtRTANI = new System.Windows.Forms.TextBox();
            this.txtRTCallTime = new System.Windows.Forms.TextBox();
            this.lblFireAgency = new System.Windows.Forms.Label();
            this.lblRTANI = new System.Windows.Forms.Label();
            this.lblRTCallTime = new System.Windows.Forms.Label();
            this.txtRTPSAPName = new System.Windows.Forms.TextBox();
            this.txtRTPolicePhone = new System.Windows.Forms.TextBox();
            this.txtRTPoliceAgency = new System.Windows.Forms.TextBox();
            this.txtRTESRD = new System.Windows.Forms.TextBox();
            this.lblRTPSAPName = new System.Windows.Forms.Label();
            this.lbRTPoliceAgency = new System.Windows.Forms.Label();
            this.lblRTESRD = new System.Windows.Forms.Label();
            this.txtRTPosition = new System.Windows.Forms.TextBox();
            this.txtRTEMSPhone = new System.Windows.Forms.TextBox();
            this.txtRTEMSAgency = new System.Windows.Forms.TextBox();
            this.txtRTESZ = new System.Windows.Forms.TextBox();
            this.lblRTPosition = new System.Windows.Forms.Label();
            this.lblRTEMSAgency = new System.Windows.Forms.Label();
            this.lblRTESZ = new System.Windows.Forms.Label();
            this.txtRTLSPPhone = new System.Windows.Forms.TextBox();
            this.txtRTLSPName = new System.Windows.Forms.TextBox();
            this.txtRTServiceClass = new System.Windows.Forms.TextBox();
            this.lblRTLSPPhone = new System.Windows.Forms.Label();
            this.lblRTLSPName = new System.Windows.Forms.Label();
            this.lblRTServiceClass = new System.Windows.Forms.Label();
            this.txtRTCustomerName = new System.Windows.Forms.TextBox();
            this.lblRTCustomerName = new System.Windows.Forms.Label();
            this.txtRTAddress = new System.Windows.Forms.TextBox();
            this.lblRAddress = new System.Windows.Forms.Label();
            this.txtRTCommunity = new System.Windows.Forms.TextBox();
            this.txtRTPostalCode = new System.Windows.Forms.TextBox();
            this.txtRTMunicipality = new System.Windows.Forms.TextBox();
            this.lblRTCommunity = new System.Windows.Forms.Label();
            this.lblRTPostalCode = new System.Windows.Forms.Label();
            this.lblRTMunicipality = new System.Windows.Forms.Label();
            this.txtRTServiceAddressComments = new System.Windows.Forms.TextBox();
            this.lblRTServiceAddressComments = new System.Windows.Forms.Label();
            this.btnRTPrint = new System.Windows.Forms.Button();
            this.btnRTSearch = new System.Windows.Forms.Button();
            this.txtRTCount = new System.Windows.Forms.TextBox();
            this.txtRTCurrent = new System.Windows.Forms.TextBox();
            this.btnRTLast = new System.Windows.Forms.Button();
            this.btnRTNext = new System.Windows.Forms.Button();
            this.btnRTPrevious = new System.Windows.Forms.Button();
            this.btnRTFirst = new System.Windows.Forms.Button();
            this.lblRTof = new System.Windows.Forms.Label();
            this.lblRTPFormHeader = new System.Windows.Forms.Label();
            this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuOptions = new System.Windows.Forms.MenuItem();
            this.mnuPrintSettings = new System.Windows.Forms.MenuItem();
            this.mnuStatistics = new System.Windows.Forms.MenuItem();
            this.mnuStart = new System.Windows.Forms.MenuItem();
            this.mnuPauseResume = new System.Windows.Forms.MenuItem();
            this.mnuStop = new System.Windows.Forms.MenuItem();
            this.mnuConnect = new System.Windows.Forms.MenuItem();
            this.mnuInstall = new System.Windows.Forms.MenuItem();
            this.mnuUninstall = new System.Windows.Forms.MenuItem();
            this.mnuTrace = new System.Windows.Forms.MenuItem();
            this.mnuImport = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuReport = new System.Windows.Forms.MenuItem();
            this.mnuCallDetailReport = new System.Windows.Forms.MenuItem();
            this.mnuLOGPrintSearch = new System.Windows.Forms.MenuItem();
            this.mnuRTPrintSearch = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.icoTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.ctxicoTray = new System.Windows.Forms.ContextMenu();
            this.ctxicoRestore = new System.Windows.Forms.MenuItem();
            this.ctxicoExit = new System.Windows.Forms.MenuItem();
            this.stbStatusBar = new System.Windows.Forms.StatusBar();
            this.stpServiceState = new System.Windows.Forms.StatusBarPanel();
            this.stpClientStatus = new System.Windows.Forms.StatusBarPanel();
            this.tmrServiceStatus = new System.Windows.Forms.Timer(this.components);
            this.txtLOGPrinterOutput = new System.Windows.Forms.TextBox();
            this.txtRTPrinterOutput = new System.Windows.Forms.TextBox();
            this.txtLoggingOutput = new System.Windows.Forms.TextBox();
            this.tmrReconnect = new System.Windows.Forms.Timer(this.components);
            this.ofdFindImportFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlLOGPrinter.SuspendLayout();
            this.pnlRTPrinter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stpServiceState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpClientStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLOGPrinter
            // 
            this.pnlLOGPrinter.BackColor = System.Drawing.Color.Transparent;
            this.pnlLOGPrinter.Controls.Add(this.txtTransferTime);
            this.pnlLOGPrinter.Controls.Add(this.txtANI);
            this.pnlLOGPrinter.Controls.Add(this.txtOfferTime);
            this.pnlLOGPrinter.Controls.Add(this.lblTransferTime);
            this.pnlLOGPrinter.Controls.Add(this.lblANI);
            this.pnlLOGPrinter.Controls.Add(this.lblOfferTime);
            this.pnlLOGPrinter.Controls.Add(this.txtESRD);
            this.pnlLOGPrinter.Controls.Add(this.txtTransferAnswerTime);
            this.pnlLOGPrinter.Controls.Add(this.txtAnswerTime);
            this.pnlLOGPrinter.Controls.Add(this.lblTransferAnswerTime);
            this.pnlLOGPrinter.Controls.Add(this.lblESRD);
            this.pnlLOGPrinter.Controls.Add(this.lblAnswerTime);
            this.pnlLOGPrinter.Controls.Add(this.txtTransferDN);
            this.pnlLOGPrinter.Controls.Add(this.txtPosition);
            this.pnlLOGPrinter.Controls.Add(this.txtDisconnectTime);
            this.pnlLOGPrinter.Controls.Add(this.lblTransferDN);
            this.pnlLOGPrinter.Controls.Add(this.lblDisconnectTime);
            this.pnlLOGPrinter.Controls.Add(this.lblPosition);
            this.pnlLOGPrinter.Controls.Add(this.txtServiceClass);
            this.pnlLOGPrinter.Controls.Add(this.txtTransferPSAPName);
            this.pnlLOGPrinter.Controls.Add(this.txtPSAPName);
            this.pnlLOGPrinter.Controls.Add(this.lblServiceClass);
            this.pnlLOGPrinter.Controls.Add(this.lblTransferPSAPName);
            this.pnlLOGPrinter.Controls.Add(this.lblPSAPName);
            this.pnlLOGPrinter.Controls.Add(this.txtLOGLSPPhone);
            this.pnlLOGPrinter.Controls.Add(this.txtLOGLSPName);
            this.pnlLOGPrinter.Controls.Add(this.txtESZ);
            this.pnlLOGPrinter.Controls.Add(this.lblLOGLSPPhone);
            this.pnlLOGPrinter.Controls.Add(this.lblLOGLSPName);
            this.pnlLOGPrinter.Controls.Add(this.lblESZ);
            this.pnlLOGPrinter.Controls.Add(this.txtName);
            this.pnlLOGPrinter.Controls.Add(this.lblName);
            this.pnlLOGPrinter.Controls.Add(this.txtAddress);
            this.pnlLOGPrinter.Controls.Add(this.lblAddress);
            this.pnlLOGPrinter.Controls.Add(this.txtLocationResult);
            this.pnlLOGPrinter.Controls.Add(this.txtResultCode);
            this.pnlLOGPrinter.Controls.Add(this.lblResult);
            this.pnlLOGPrinter.Controls.Add(this.txtConfidence);
            this.pnlLOGPrinter.Controls.Add(this.lblConfidence);
            this.pnlLOGPrinter.Controls.Add(this.txtUncertainty);
            this.pnlLOGPrinter.Controls.Add(this.lblUncertainty);
            this.pnlLOGPrinter.Controls.Add(this.txtLongitude);
            this.pnlLOGPrinter.Controls.Add(this.lblLongitude);
            this.pnlLOGPrinter.Controls.Add(this.txtLatitude);
            this.pnlLOGPrinter.Controls.Add(this.lblLatitude);
            this.pnlLOGPrinter.Controls.Add(this.txtLOGCommunity);
            this.pnlLOGPrinter.Controls.Add(this.txtPostalCode);
            this.pnlLOGPrinter.Controls.Add(this.txtMunicipality);
            this.pnlLOGPrinter.Controls.Add(this.lblLOGCommunity);
            this.pnlLOGPrinter.Controls.Add(this.lblPostalCode);
            this.pnlLOGPrinter.Controls.Add(this.lblMunicipality);
            this.pnlLOGPrinter.Controls.Add(this.txtServiceAddressComments);
            this.pnlLOGPrinter.Controls.Add(this.lblServiceAddressComments);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGPrint);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGSearch);
            this.pnlLOGPrinter.Controls.Add(this.txtLOGCount);
            this.pnlLOGPrinter.Controls.Add(this.txtLOGCurrent);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGLast);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGNext);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGPrevious);
            this.pnlLOGPrinter.Controls.Add(this.btnLOGFirst);
            this.pnlLOGPrinter.Controls.Add(this.lblLOGof);
            this.pnlLOGPrinter.Controls.Add(this.lblLOGFormHeader);
            this.pnlLOGPrinter.Location = new System.Drawing.Point(0, 0);
            this.pnlLOGPrinter.Name = "pnlLOGPrinter";
            this.pnlLOGPrinter.Size = new System.Drawing.Size(1016, 341);
            this.pnlLOGPrinter.TabIndex = 0;
            // 
            // txtTransferTime
            // 
            this.txtTransferTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtTransferTime.Location = new System.Drawing.Point(708, 20);
            this.txtTransferTime.Name = "txtTransferTime";
            this.txtTransferTime.ReadOnly = true;
            this.txtTransferTime.Size = new System.Drawing.Size(235, 21);
            this.txtTransferTime.TabIndex = 6;
            this.txtTransferTime.Tag = "7";
            // 
            // txtANI
            // 
            this.txtANI.BackColor = System.Drawing.SystemColors.Window;
            this.txtANI.Location = new System.Drawing.Point(73, 20);
            this.txtANI.Name = "txtANI";
            this.txtANI.ReadOnly = true;
            this.txtANI.Size = new System.Drawing.Size(166, 21);
            this.txtANI.TabIndex = 2;
            this.txtANI.Tag = "1";
            // 
            // txtOfferTime
            // 
            this.txtOfferTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtOfferTime.Location = new System.Drawing.Point(346, 20);
            this.txtOfferTime.Name = "txtOfferTime";
            this.txtOfferTime.ReadOnly = true;
            this.txtOfferTime.Size = new System.Drawing.Size(235, 21);
            this.txtOfferTime.TabIndex = 4;
            this.txtOfferTime.Tag = "5";
            // 
            // lblTransferTime
            // 
            this.lblTransferTime.AutoSize = true;
            this.lblTransferTime.Location = new System.Drawing.Point(633, 26);
            this.lblTransferTime.Name = "lblTransferTime";
            this.lblTransferTime.Size = new System.Drawing.Size(77, 13);
            this.lblTransferTime.TabIndex = 5;
            this.lblTransferTime.Text = "Transfer Time:";
            this.lblTransferTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblANI
            // 
            this.lblANI.AutoSize = true;
            this.lblANI.Location = new System.Drawing.Point(47, 26);
            this.lblANI.Name = "lblANI";
            this.lblANI.Size = new System.Drawing.Size(29, 13);
            this.lblANI.TabIndex = 1;
            this.lblANI.Text = "ANI:";
            this.lblANI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOfferTime
            // 
            this.lblOfferTime.AutoSize = true;
            this.lblOfferTime.Location = new System.Drawing.Point(286, 26);
            this.lblOfferTime.Name = "lblOfferTime";
            this.lblOfferTime.Size = new System.Drawing.Size(62, 13);
            this.lblOfferTime.TabIndex = 3;
            this.lblOfferTime.Text = "Offer Time:";
            this.lblOfferTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtESRD
            // 
            this.txtESRD.BackColor = System.Drawing.SystemColors.Window;
            this.txtESRD.Location = new System.Drawing.Point(73, 51);
            this.txtESRD.Name = "txtESRD";
            this.txtESRD.ReadOnly = true;
            this.txtESRD.Size = new System.Drawing.Size(166, 21);
            this.txtESRD.TabIndex = 8;
            this.txtESRD.Tag = "12";
            // 
            // txtTransferAnswerTime
            // 
            this.txtTransferAnswerTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtTransferAnswerTime.Location = new System.Drawing.Point(708, 51);
            this.txtTransferAnswerTime.Name = "txtTransferAnswerTime";
            this.txtTransferAnswerTime.ReadOnly = true;
            this.txtTransferAnswerTime.Size = new System.Drawing.Size(235, 21);
            this.txtTransferAnswerTime.TabIndex = 12;
            this.txtTransferAnswerTime.Tag = "11";
            // 
            // txtAnswerTime
            // 
            this.txtAnswerTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnswerTime.Location = new System.Drawing.Point(346, 51);
            this.txtAnswerTime.Name = "txtAnswerTime";
            this.txtAnswerTime.ReadOnly = true;
            this.txtAnswerTime.Size = new System.Drawing.Size(235, 21);
            this.txtAnswerTime.TabIndex = 10;
            this.txtAnswerTime.Tag = "6";
            // 
            // lblTransferAnswerTime
            // 
            this.lblTransferAnswerTime.AutoSize = true;
            this.lblTransferAnswerTime.Location = new System.Drawing.Point(594, 57);
            this.lblTransferAnswerTime.Name = "lblTransferAnswerTime";
            this.lblTransferAnswerTime.Size = new System.Drawing.Size(116, 13);
            this.lblTransferAnswerTime.TabIndex = 11;
            this.lblTransferAnswerTime.Text = "Transfer Answer Time:";
            this.lblTransferAnswerTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblESRD
            // 
            this.lblESRD.AutoSize = true;
            this.lblESRD.Location = new System.Drawing.Point(39, 57);
            this.lblESRD.Name = "lblESRD";
            this.lblESRD.Size = new System.Drawing.Size(37, 13);
            this.lblESRD.TabIndex = 7;
            this.lblESRD.Text = "ESRD:";
            this.lblESRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAnswerTime
            // 
            this.lblAnswerTime.AutoSize = true;
            this.lblAnswerTime.Location = new System.Drawing.Point(276, 57);
            this.lblAnswerTime.Name = "lblAnswerTime";
            this.lblAnswerTime.Size = new System.Drawing.Size(72, 13);
            this.lblAnswerTime.TabIndex = 9;
            this.lblAnswerTime.Text = "Answer Time:";
            this.lblAnswerTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTransferDN
            // 
            this.txtTransferDN.BackColor = System.Drawing.SystemColors.Window;
            this.txtTransferDN.Location = new System.Drawing.Point(708, 82);
            this.txtTransferDN.Name = "txtTransferDN";
            this.txtTransferDN.ReadOnly = true;
            this.txtTransferDN.Size = new System.Drawing.Size(235, 21);
            this.txtTransferDN.TabIndex = 18;
            this.txtTransferDN.Tag = "9";
            // 
            // txtPosition
            // 
            this.txtPosition.BackColor = System.Drawing.SystemColors.Window;
            this.txtPosition.Location = new System.Drawing.Point(73, 82);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.ReadOnly = true;
            this.txtPosition.Size = new System.Drawing.Size(166, 21);
            this.txtPosition.TabIndex = 14;
            this.txtPosition.Tag = "3";
            // 
            // txtDisconnectTime
            // 
            this.txtDisconnectTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisconnectTime.Location = new System.Drawing.Point(346, 82);
            this.txtDisconnectTime.Name = "txtDisconnectTime";
            this.txtDisconnectTime.ReadOnly = true;
            this.txtDisconnectTime.Size = new System.Drawing.Size(235, 21);
            this.txtDisconnectTime.TabIndex = 16;
            this.txtDisconnectTime.Tag = "8";
            // 
            // lblTransferDN
            // 
            this.lblTransferDN.AutoSize = true;
            this.lblTransferDN.Location = new System.Drawing.Point(641, 88);
            this.lblTransferDN.Name = "lblTransferDN";
            this.lblTransferDN.Size = new System.Drawing.Size(69, 13);
            this.lblTransferDN.TabIndex = 17;
            this.lblTransferDN.Text = "Transfer DN:";
            this.lblTransferDN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDisconnectTime
            // 
            this.lblDisconnectTime.AutoSize = true;
            this.lblDisconnectTime.Location = new System.Drawing.Point(260, 88);
            this.lblDisconnectTime.Name = "lblDisconnectTime";
            this.lblDisconnectTime.Size = new System.Drawing.Size(88, 13);
            this.lblDisconnectTime.TabIndex = 15;
            this.lblDisconnectTime.Text = "Disconnect Time:";
            this.lblDisconnectTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(28, 88);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(48, 13);
            this.lblPosition.TabIndex = 13;
            this.lblPosition.Text = "Position:";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtServiceClass
            // 
            this.txtServiceClass.BackColor = System.Drawing.SystemColors.Window;
            this.txtServiceClass.Location = new System.Drawing.Point(73, 113);
            this.txtServiceClass.Name = "txtServiceClass";
            this.txtServiceClass.ReadOnly = true;
            this.txtServiceClass.Size = new System.Drawing.Size(107, 21);
            this.txtServiceClass.TabIndex = 20;
            this.txtServiceClass.Tag = "18";
            // 
            // txtTransferPSAPName
            // 
            this.txtTransferPSAPName.BackColor = System.Drawing.SystemColors.Window;
            this.txtTransferPSAPName.Location = new System.Drawing.Point(708, 113);
            this.txtTransferPSAPName.Name = "txtTransferPSAPName";
            this.txtTransferPSAPName.ReadOnly = true;
            this.txtTransferPSAPName.Size = new System.Drawing.Size(235, 21);
            this.txtTransferPSAPName.TabIndex = 24;
            this.txtTransferPSAPName.Tag = "10";
            // 
            // txtPSAPName
            // 
            this.txtPSAPName.BackColor = System.Drawing.SystemColors.Window;
            this.txtPSAPName.Location = new System.Drawing.Point(346, 113);
            this.txtPSAPName.Name = "txtPSAPName";
            this.txtPSAPName.ReadOnly = true;
            this.txtPSAPName.Size = new System.Drawing.Size(235, 21);
            this.txtPSAPName.TabIndex = 22;
            this.txtPSAPName.Tag = "2";
            // 
            // lblServiceClass
            // 
            this.lblServiceClass.AutoSize = true;
            this.lblServiceClass.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceClass.Location = new System.Drawing.Point(2, 119);
            this.lblServiceClass.Name = "lblServiceClass";
            this.lblServiceClass.Size = new System.Drawing.Size(74, 13);
            this.lblServiceClass.TabIndex = 19;
            this.lblServiceClass.Text = "Service Class:";
            this.lblServiceClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTransferPSAPName
            // 
            this.lblTransferPSAPName.AutoSize = true;
            this.lblTransferPSAPName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransferPSAPName.Location = new System.Drawing.Point(600, 119);
            this.lblTransferPSAPName.Name = "lblTransferPSAPName";
            this.lblTransferPSAPName.Size = new System.Drawing.Size(110, 13);
            this.lblTransferPSAPName.TabIndex = 23;
            this.lblTransferPSAPName.Text = "Transfer PSAP Name:";
            this.lblTransferPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPSAPName
            // 
            this.lblPSAPName.AutoSize = true;
            this.lblPSAPName.Location = new System.Drawing.Point(282, 119);
            this.lblPSAPName.Name = "lblPSAPName";
            this.lblPSAPName.Size = new System.Drawing.Size(66, 13);
            this.lblPSAPName.TabIndex = 21;
            this.lblPSAPName.Text = "PSAP Name:";
            this.lblPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLOGLSPPhone
            // 
            this.txtLOGLSPPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtLOGLSPPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLOGLSPPhone.Location = new System.Drawing.Point(708, 144);
            this.txtLOGLSPPhone.Name = "txtLOGLSPPhone";
            this.txtLOGLSPPhone.ReadOnly = true;
            this.txtLOGLSPPhone.Size = new System.Drawing.Size(166, 21);
            this.txtLOGLSPPhone.TabIndex = 30;
            this.txtLOGLSPPhone.Tag = "22";
            // 
            // txtLOGLSPName
            // 
            this.txtLOGLSPName.BackColor = System.Drawing.SystemColors.Window;
            this.txtLOGLSPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLOGLSPName.Location = new System.Drawing.Point(346, 144);
            this.txtLOGLSPName.Name = "txtLOGLSPName";
            this.txtLOGLSPName.ReadOnly = true;
            this.txtLOGLSPName.Size = new System.Drawing.Size(235, 21);
            this.txtLOGLSPName.TabIndex = 28;
            this.txtLOGLSPName.Tag = "21";
            // 
            // txtESZ
            // 
            this.txtESZ.BackColor = System.Drawing.SystemColors.Window;
            this.txtESZ.Location = new System.Drawing.Point(73, 144);
            this.txtESZ.Name = "txtESZ";
            this.txtESZ.ReadOnly = true;
            this.txtESZ.Size = new System.Drawing.Size(107, 21);
            this.txtESZ.TabIndex = 26;
            this.txtESZ.Tag = "19";
            // 
            // lblLOGLSPPhone
            // 
            this.lblLOGLSPPhone.AutoSize = true;
            this.lblLOGLSPPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLOGLSPPhone.Location = new System.Drawing.Point(649, 150);
            this.lblLOGLSPPhone.Name = "lblLOGLSPPhone";
            this.lblLOGLSPPhone.Size = new System.Drawing.Size(61, 13);
            this.lblLOGLSPPhone.TabIndex = 29;
            this.lblLOGLSPPhone.Text = "LSP Phone:";
            this.lblLOGLSPPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLOGLSPName
            // 
            this.lblLOGLSPName.AutoSize = true;
            this.lblLOGLSPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLOGLSPName.Location = new System.Drawing.Point(290, 150);
            this.lblLOGLSPName.Name = "lblLOGLSPName";
            this.lblLOGLSPName.Size = new System.Drawing.Size(58, 13);
            this.lblLOGLSPName.TabIndex = 27;
            this.lblLOGLSPName.Text = "LSP Name:";
            this.lblLOGLSPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblESZ
            // 
            this.lblESZ.AutoSize = true;
            this.lblESZ.BackColor = System.Drawing.Color.Transparent;
            this.lblESZ.Location = new System.Drawing.Point(47, 150);
            this.lblESZ.Name = "lblESZ";
            this.lblESZ.Size = new System.Drawing.Size(29, 13);
            this.lblESZ.TabIndex = 25;
            this.lblESZ.Text = "ESZ:";
            this.lblESZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Location = new System.Drawing.Point(73, 186);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(870, 21);
            this.txtName.TabIndex = 32;
            this.txtName.Tag = "13";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(38, 192);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 31;
            this.lblName.Text = "Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.Location = new System.Drawing.Point(73, 217);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(870, 21);
            this.txtAddress.TabIndex = 34;
            this.txtAddress.Tag = "14";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Location = new System.Drawing.Point(26, 223);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(50, 13);
            this.lblAddress.TabIndex = 33;
            this.lblAddress.Text = "Address:";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocationResult
            // 
            this.txtLocationResult.BackColor = System.Drawing.SystemColors.Window;
            this.txtLocationResult.Location = new System.Drawing.Point(679, 248);
            this.txtLocationResult.Name = "txtLocationResult";
            this.txtLocationResult.ReadOnly = true;
            this.txtLocationResult.Size = new System.Drawing.Size(264, 21);
            this.txtLocationResult.TabIndex = 45;
            this.txtLocationResult.Tag = "28";
            // 
            // txtResultCode
            // 
            this.txtResultCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtResultCode.Location = new System.Drawing.Point(633, 248);
            this.txtResultCode.Name = "txtResultCode";
            this.txtResultCode.ReadOnly = true;
            this.txtResultCode.Size = new System.Drawing.Size(44, 21);
            this.txtResultCode.TabIndex = 44;
            this.txtResultCode.Tag = "27";
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Location = new System.Drawing.Point(594, 254);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(41, 13);
            this.lblResult.TabIndex = 43;
            this.lblResult.Text = "Result:";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtConfidence
            // 
            this.txtConfidence.BackColor = System.Drawing.SystemColors.Window;
            this.txtConfidence.Location = new System.Drawing.Point(549, 248);
            this.txtConfidence.Name = "txtConfidence";
            this.txtConfidence.ReadOnly = true;
            this.txtConfidence.Size = new System.Drawing.Size(44, 21);
            this.txtConfidence.TabIndex = 42;
            this.txtConfidence.Tag = "26";
            // 
            // lblConfidence
            // 
            this.lblConfidence.AutoSize = true;
            this.lblConfidence.BackColor = System.Drawing.Color.Transparent;
            this.lblConfidence.Location = new System.Drawing.Point(517, 254);
            this.lblConfidence.Name = "lblConfidence";
            this.lblConfidence.Size = new System.Drawing.Size(34, 13);
            this.lblConfidence.TabIndex = 41;
            this.lblConfidence.Text = "Conf:";
            this.lblConfidence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUncertainty
            // 
            this.txtUncertainty.BackColor = System.Drawing.SystemColors.Window;
            this.txtUncertainty.Location = new System.Drawing.Point(449, 248);
            this.txtUncertainty.Name = "txtUncertainty";
            this.txtUncertainty.ReadOnly = true;
            this.txtUncertainty.Size = new System.Drawing.Size(68, 21);
            this.txtUncertainty.TabIndex = 40;
            this.txtUncertainty.Tag = "25";
            // 
            // lblUncertainty
            // 
            this.lblUncertainty.AutoSize = true;
            this.lblUncertainty.BackColor = System.Drawing.Color.Transparent;
            this.lblUncertainty.Location = new System.Drawing.Point(384, 254);
            this.lblUncertainty.Name = "lblUncertainty";
            this.lblUncertainty.Size = new System.Drawing.Size(67, 13);
            this.lblUncertainty.TabIndex = 39;
            this.lblUncertainty.Text = "Uncertainty:";
            this.lblUncertainty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLongitude
            // 
            this.txtLongitude.BackColor = System.Drawing.SystemColors.Window;
            this.txtLongitude.Location = new System.Drawing.Point(248, 248);
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.ReadOnly = true;
            this.txtLongitude.Size = new System.Drawing.Size(135, 21);
            this.txtLongitude.TabIndex = 38;
            this.txtLongitude.Tag = "24";
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.BackColor = System.Drawing.Color.Transparent;
            this.lblLongitude.Location = new System.Drawing.Point(217, 254);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(34, 13);
            this.lblLongitude.TabIndex = 37;
            this.lblLongitude.Text = "Long:";
            this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLatitude
            // 
            this.txtLatitude.BackColor = System.Drawing.SystemColors.Window;
            this.txtLatitude.Location = new System.Drawing.Point(73, 248);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.ReadOnly = true;
            this.txtLatitude.Size = new System.Drawing.Size(135, 21);
            this.txtLatitude.TabIndex = 36;
            this.txtLatitude.Tag = "23";
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.BackColor = System.Drawing.Color.Transparent;
            this.lblLatitude.Location = new System.Drawing.Point(50, 254);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(26, 13);
            this.lblLatitude.TabIndex = 35;
            this.lblLatitude.Text = "Lat:";
            this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLOGCommunity
            // 
            this.txtLOGCommunity.BackColor = System.Drawing.SystemColors.Window;
            this.txtLOGCommunity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLOGCommunity.Location = new System.Drawing.Point(449, 279);
            this.txtLOGCommunity.Name = "txtLOGCommunity";
            this.txtLOGCommunity.ReadOnly = true;
            this.txtLOGCommunity.Size = new System.Drawing.Size(310, 21);
            this.txtLOGCommunity.TabIndex = 49;
            this.txtLOGCommunity.Tag = "15";
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostalCode.Location = new System.Drawing.Point(848, 279);
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.ReadOnly = true;
            this.txtPostalCode.Size = new System.Drawing.Size(95, 21);
            this.txtPostalCode.TabIndex = 51;
            this.txtPostalCode.Tag = "17";
            // 
            // txtMunicipality
            // 
            this.txtMunicipality.BackColor = System.Drawing.SystemColors.Window;
            this.txtMunicipality.Location = new System.Drawing.Point(73, 279);
            this.txtMunicipality.Name = "txtMunicipality";
            this.txtMunicipality.ReadOnly = true;
            this.txtMunicipality.Size = new System.Drawing.Size(310, 21);
            this.txtMunicipality.TabIndex = 47;
            this.txtMunicipality.Tag = "16";
            // 
            // lblLOGCommunity
            // 
            this.lblLOGCommunity.AutoSize = true;
            this.lblLOGCommunity.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGCommunity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLOGCommunity.Location = new System.Drawing.Point(387, 285);
            this.lblLOGCommunity.Name = "lblLOGCommunity";
            this.lblLOGCommunity.Size = new System.Drawing.Size(64, 13);
            this.lblLOGCommunity.TabIndex = 48;
            this.lblLOGCommunity.Text = "Community:";
            this.lblLOGCommunity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.AutoSize = true;
            this.lblPostalCode.BackColor = System.Drawing.Color.Transparent;
            this.lblPostalCode.Location = new System.Drawing.Point(782, 285);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new System.Drawing.Size(68, 13);
            this.lblPostalCode.TabIndex = 50;
            this.lblPostalCode.Text = "Postal Code:";
            this.lblPostalCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMunicipality
            // 
            this.lblMunicipality.AutoSize = true;
            this.lblMunicipality.BackColor = System.Drawing.Color.Transparent;
            this.lblMunicipality.Location = new System.Drawing.Point(10, 285);
            this.lblMunicipality.Name = "lblMunicipality";
            this.lblMunicipality.Size = new System.Drawing.Size(66, 13);
            this.lblMunicipality.TabIndex = 46;
            this.lblMunicipality.Text = "Municipality:";
            this.lblMunicipality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtServiceAddressComments
            // 
            this.txtServiceAddressComments.BackColor = System.Drawing.SystemColors.Window;
            this.txtServiceAddressComments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServiceAddressComments.Location = new System.Drawing.Point(73, 310);
            this.txtServiceAddressComments.Name = "txtServiceAddressComments";
            this.txtServiceAddressComments.ReadOnly = true;
            this.txtServiceAddressComments.Size = new System.Drawing.Size(870, 21);
            this.txtServiceAddressComments.TabIndex = 53;
            this.txtServiceAddressComments.Tag = "20";
            // 
            // lblServiceAddressComments
            // 
            this.lblServiceAddressComments.AutoSize = true;
            this.lblServiceAddressComments.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceAddressComments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceAddressComments.Location = new System.Drawing.Point(20, 316);
            this.lblServiceAddressComments.Name = "lblServiceAddressComments";
            this.lblServiceAddressComments.Size = new System.Drawing.Size(56, 13);
            this.lblServiceAddressComments.TabIndex = 52;
            this.lblServiceAddressComments.Text = "Comment:";
            this.lblServiceAddressComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLOGPrint
            // 
            this.btnLOGPrint.AutoSize = true;
            this.btnLOGPrint.Location = new System.Drawing.Point(945, 145);
            this.btnLOGPrint.Name = "btnLOGPrint";
            this.btnLOGPrint.Size = new System.Drawing.Size(68, 23);
            this.btnLOGPrint.TabIndex = 59;
            this.btnLOGPrint.Text = "Print";
            this.btnLOGPrint.Click += new System.EventHandler(this.btnLOGPrint_Click);
            // 
            // btnLOGSearch
            // 
            this.btnLOGSearch.AutoSize = true;
            this.btnLOGSearch.Location = new System.Drawing.Point(945, 120);
            this.btnLOGSearch.Name = "btnLOGSearch";
            this.btnLOGSearch.Size = new System.Drawing.Size(68, 23);
            this.btnLOGSearch.TabIndex = 58;
            this.btnLOGSearch.Text = "Search";
            this.btnLOGSearch.Click += new System.EventHandler(this.btnLOGSearch_Click);
            // 
            // txtLOGCount
            // 
            this.txtLOGCount.BackColor = System.Drawing.SystemColors.Window;
            this.txtLOGCount.Location = new System.Drawing.Point(954, 310);
            this.txtLOGCount.Name = "txtLOGCount";
            this.txtLOGCount.ReadOnly = true;
            this.txtLOGCount.Size = new System.Drawing.Size(50, 21);
            this.txtLOGCount.TabIndex = 62;
            this.txtLOGCount.Tag = "";
            this.txtLOGCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLOGCurrent
            // 
            this.txtLOGCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.txtLOGCurrent.Location = new System.Drawing.Point(954, 248);
            this.txtLOGCurrent.Name = "txtLOGCurrent";
            this.txtLOGCurrent.ReadOnly = true;
            this.txtLOGCurrent.Size = new System.Drawing.Size(50, 21);
            this.txtLOGCurrent.TabIndex = 60;
            this.txtLOGCurrent.Tag = "";
            this.txtLOGCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnLOGLast
            // 
            this.btnLOGLast.AutoSize = true;
            this.btnLOGLast.Location = new System.Drawing.Point(945, 95);
            this.btnLOGLast.Name = "btnLOGLast";
            this.btnLOGLast.Size = new System.Drawing.Size(68, 23);
            this.btnLOGLast.TabIndex = 57;
            this.btnLOGLast.Text = "Last";
            this.btnLOGLast.Click += new System.EventHandler(this.btnLOGLast_Click);
            // 
            // btnLOGNext
            // 
            this.btnLOGNext.AutoSize = true;
            this.btnLOGNext.Location = new System.Drawing.Point(945, 70);
            this.btnLOGNext.Name = "btnLOGNext";
            this.btnLOGNext.Size = new System.Drawing.Size(68, 23);
            this.btnLOGNext.TabIndex = 56;
            this.btnLOGNext.Text = "Next";
            this.btnLOGNext.Click += new System.EventHandler(this.btnLOGNext_Click);
            // 
            // btnLOGPrevious
            // 
            this.btnLOGPrevious.AutoSize = true;
            this.btnLOGPrevious.Location = new System.Drawing.Point(945, 45);
            this.btnLOGPrevious.Name = "btnLOGPrevious";
            this.btnLOGPrevious.Size = new System.Drawing.Size(68, 23);
            this.btnLOGPrevious.TabIndex = 55;
            this.btnLOGPrevious.Text = "Previous";
            this.btnLOGPrevious.Click += new System.EventHandler(this.btnLOGPrevious_Click);
            // 
            // btnLOGFirst
            // 
            this.btnLOGFirst.AutoSize = true;
            this.btnLOGFirst.Location = new System.Drawing.Point(945, 20);
            this.btnLOGFirst.Name = "btnLOGFirst";
            this.btnLOGFirst.Size = new System.Drawing.Size(68, 23);
            this.btnLOGFirst.TabIndex = 54;
            this.btnLOGFirst.Text = "First";
            this.btnLOGFirst.Click += new System.EventHandler(this.btnLOGFirst_Click);
            // 
            // lblLOGof
            // 
            this.lblLOGof.AutoSize = true;
            this.lblLOGof.Location = new System.Drawing.Point(971, 285);
            this.lblLOGof.Name = "lblLOGof";
            this.lblLOGof.Size = new System.Drawing.Size(17, 13);
            this.lblLOGof.TabIndex = 61;
            this.lblLOGof.Text = "of";
            this.lblLOGof.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLOGFormHeader
            // 
            this.lblLOGFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblLOGFormHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLOGFormHeader.Font = new System.Drawing.Font("Tahoma", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLOGFormHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLOGFormHeader.Location = new System.Drawing.Point(0, 0);
            this.lblLOGFormHeader.Name = "lblLOGFormHeader";
            this.lblLOGFormHeader.Size = new System.Drawing.Size(1016, 20);
            this.lblLOGFormHeader.TabIndex = 0;
            this.lblLOGFormHeader.Text = "LOG Printer";
            this.lblLOGFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlRTPrinter
            // 
            this.pnlRTPrinter.BackColor = System.Drawing.Color.Transparent;
            this.pnlRTPrinter.Controls.Add(this.txtRTFirePhone);
            this.pnlRTPrinter.Controls.Add(this.txtRTFireAgency);
            this.pnlRTPrinter.Controls.Add(this.txtRTANI);
            this.pnlRTPrinter.Controls.Add(this.txtRTCallTime);
            this.pnlRTPrinter.Controls.Add(this.lblFireAgency);
            this.pnlRTPrinter.Controls.Add(this.lblRTANI);
            this.pnlRTPrinter.Controls.Add(this.lblRTCallTime);
            this.pnlRTPrinter.Controls.Add(this.txtRTPSAPName);
            this.pnlRTPrinter.Controls.Add(this.txtRTPolicePhone);
            this.pnlRTPrinter.Controls.Add(this.txtRTPoliceAgency);
            this.pnlRTPrinter.Controls.Add(this.txtRTESRD);
            this.pnlRTPrinter.Controls.Add(this.lblRTPSAPName);
            this.pnlRTPrinter.Controls.Add(this.lbRTPoliceAgency);
            this.pnlRTPrinter.Controls.Add(this.lblRTESRD);
            this.pnlRTPrinter.Controls.Add(this.txtRTPosition);
            this.pnlRTPrinter.Controls.Add(this.txtRTEMSPhone);
            this.pnlRTPrinter.Controls.Add(this.txtRTEMSAgency);
            this.pnlRTPrinter.Controls.Add(this.txtRTESZ);
            this.pnlRTPrinter.Controls.Add(this.lblRTPosition);
            this.pnlRTPrinter.Controls.Add(this.lblRTEMSAgency);
            this.pnlRTPrinter.Controls.Add(this.lblRTESZ);
            this.pnlRTPrinter.Controls.Add(this.txtRTLSPPhone);
            this.pnlRTPrinter.Controls.Add(this.txtRTLSPName);
            this.pnlRTPrinter.Controls.Add(this.txtRTServiceClass);
            this.pnlRTPrinter.Controls.Add(this.lblRTLSPPhone);
            this.pnlRTPrinter.Controls.Add(this.lblRTLSPName);
            this.pnlRTPrinter.Controls.Add(this.lblRTServiceClass);
            this.pnlRTPrinter.Controls.Add(this.txtRTCustomerName);
            this.pnlRTPrinter.Controls.Add(this.lblRTCustomerName);
            this.pnlRTPrinter.Controls.Add(this.txtRTAddress);
            this.pnlRTPrinter.Controls.Add(this.lblRAddress);
            this.pnlRTPrinter.Controls.Add(this.txtRTCommunity);
            this.pnlRTPrinter.Controls.Add(this.txtRTPostalCode);
            this.pnlRTPrinter.Controls.Add(this.txtRTMunicipality);
            this.pnlRTPrinter.Controls.Add(this.lblRTCommunity);
            this.pnlRTPrinter.Controls.Add(this.lblRTPostalCode);
            this.pnlRTPrinter.Controls.Add(this.lblRTMunicipality);
            this.pnlRTPrinter.Controls.Add(this.txtRTServiceAddressComments);
            this.pnlRTPrinter.Controls.Add(this.lblRTServiceAddressComments);
            this.pnlRTPrinter.Controls.Add(this.btnRTPrint);
            this.pnlRTPrinter.Controls.Add(this.btnRTSearch);
            this.pnlRTPrinter.Controls.Add(this.txtRTCount);
            this.pnlRTPrinter.Controls.Add(this.txtRTCurrent);
            this.pnlRTPrinter.Controls.Add(this.btnRTLast);
            this.pnlRTPrinter.Controls.Add(this.btnRTNext);
            this.pnlRTPrinter.Controls.Add(this.btnRTPrevious);
            this.pnlRTPrinter.Controls.Add(this.btnRTFirst);
            this.pnlRTPrinter.Controls.Add(this.lblRTof);
            this.pnlRTPrinter.Controls.Add(this.lblRTPFormHeader);
            this.pnlRTPrinter.Location = new System.Drawing.Point(0, 341);
            this.pnlRTPrinter.Name = "pnlRTPrinter";
            this.pnlRTPrinter.Size = new System.Drawing.Size(1016, 279);
            this.pnlRTPrinter.TabIndex = 16;
            // 
            // txtRTFirePhone
            // 
            this.txtRTFirePhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTFirePhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTFirePhone.Location = new System.Drawing.Point(777, 20);
            this.txtRTFirePhone.Name = "txtRTFirePhone";
            this.txtRTFirePhone.ReadOnly = true;
            this.txtRTFirePhone.Size = new System.Drawing.Size(166, 21);
            this.txtRTFirePhone.TabIndex = 7;
            this.txtRTFirePhone.Tag = "14";
            // 
            // txtRTFireAgency
            // 
            this.txtRTFireAgency.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTFireAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTFireAgency.Location = new System.Drawing.Point(577, 20);
            this.txtRTFireAgency.Name = "txtRTFireAgency";
            this.txtRTFireAgency.ReadOnly = true;
            this.txtRTFireAgency.Size = new System.Drawing.Size(198, 21);
            this.txtRTFireAgency.TabIndex = 6;
            this.txtRTFireAgency.Tag = "13";
            // 
            // txtRTANI
            // 
            this.txtRTANI.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTANI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTANI.Location = new System.Drawing.Point(73, 20);
            this.txtRTANI.Name = "txtRTANI";
            this.txtRTANI.ReadOnly = true;
            this.txtRTANI.Size = new System.Drawing.Size(166, 21);
            this.txtRTANI.TabIndex = 9;
            this.txtRTANI.Tag = "2";
            // 
            // txtRTCallTime
            // 
            this.txtRTCallTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTCallTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTCallTime.Location = new System.Drawing.Point(305, 20);
            this.txtRTCallTime.Name = "txtRTCallTime";
            this.txtRTCallTime.ReadOnly = true;
            this.txtRTCallTime.Size = new System.Drawing.Size(235, 21);
            this.txtRTCallTime.TabIndex = 4;
            this.txtRTCallTime.Tag = "1";
            // 
            // lblFireAgency
            // 
            this.lblFireAgency.AutoSize = true;
            this.lblFireAgency.BackColor = System.Drawing.Color.Transparent;
            this.lblFireAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFireAgency.Location = new System.Drawing.Point(551, 26);
            this.lblFireAgency.Name = "lblFireAgency";
            this.lblFireAgency.Size = new System.Drawing.Size(29, 13);
            this.lblFireAgency.TabIndex = 5;
            this.lblFireAgency.Text = "Fire:";
            this.lblFireAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTANI
            // 
            this.lblRTANI.AutoSize = true;
            this.lblRTANI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTANI.Location = new System.Drawing.Point(47, 26);
            this.lblRTANI.Name = "lblRTANI";
            this.lblRTANI.Size = new System.Drawing.Size(29, 13);
            this.lblRTANI.TabIndex = 8;
            this.lblRTANI.Text = "ANI:";
            this.lblRTANI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTCallTime
            // 
            this.lblRTCallTime.AutoSize = true;
            this.lblRTCallTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTCallTime.Location = new System.Drawing.Point(254, 26);
            this.lblRTCallTime.Name = "lblRTCallTime";
            this.lblRTCallTime.Size = new System.Drawing.Size(53, 13);
            this.lblRTCallTime.TabIndex = 3;
            this.lblRTCallTime.Text = "Call Time:";
            this.lblRTCallTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTPSAPName
            // 
            this.txtRTPSAPName.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTPSAPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPSAPName.Location = new System.Drawing.Point(305, 51);
            this.txtRTPSAPName.Name = "txtRTPSAPName";
            this.txtRTPSAPName.ReadOnly = true;
            this.txtRTPSAPName.Size = new System.Drawing.Size(235, 21);
            this.txtRTPSAPName.TabIndex = 23;
            this.txtRTPSAPName.Tag = "3";
            // 
            // txtRTPolicePhone
            // 
            this.txtRTPolicePhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTPolicePhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPolicePhone.Location = new System.Drawing.Point(777, 51);
            this.txtRTPolicePhone.Name = "txtRTPolicePhone";
            this.txtRTPolicePhone.ReadOnly = true;
            this.txtRTPolicePhone.Size = new System.Drawing.Size(166, 21);
            this.txtRTPolicePhone.TabIndex = 14;
            this.txtRTPolicePhone.Tag = "16";
            // 
            // txtRTPoliceAgency
            // 
            this.txtRTPoliceAgency.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTPoliceAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPoliceAgency.Location = new System.Drawing.Point(577, 51);
            this.txtRTPoliceAgency.Name = "txtRTPoliceAgency";
            this.txtRTPoliceAgency.ReadOnly = true;
            this.txtRTPoliceAgency.Size = new System.Drawing.Size(198, 21);
            this.txtRTPoliceAgency.TabIndex = 13;
            this.txtRTPoliceAgency.Tag = "15";
            // 
            // txtRTESRD
            // 
            this.txtRTESRD.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTESRD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTESRD.Location = new System.Drawing.Point(73, 51);
            this.txtRTESRD.Name = "txtRTESRD";
            this.txtRTESRD.ReadOnly = true;
            this.txtRTESRD.Size = new System.Drawing.Size(166, 21);
            this.txtRTESRD.TabIndex = 16;
            this.txtRTESRD.Tag = "5";
            // 
            // lblRTPSAPName
            // 
            this.lblRTPSAPName.AutoSize = true;
            this.lblRTPSAPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTPSAPName.Location = new System.Drawing.Point(241, 57);
            this.lblRTPSAPName.Name = "lblRTPSAPName";
            this.lblRTPSAPName.Size = new System.Drawing.Size(66, 13);
            this.lblRTPSAPName.TabIndex = 22;
            this.lblRTPSAPName.Text = "PSAP Name:";
            this.lblRTPSAPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRTPoliceAgency
            // 
            this.lbRTPoliceAgency.AutoSize = true;
            this.lbRTPoliceAgency.BackColor = System.Drawing.Color.Transparent;
            this.lbRTPoliceAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRTPoliceAgency.Location = new System.Drawing.Point(542, 57);
            this.lbRTPoliceAgency.Name = "lbRTPoliceAgency";
            this.lbRTPoliceAgency.Size = new System.Drawing.Size(38, 13);
            this.lbRTPoliceAgency.TabIndex = 12;
            this.lbRTPoliceAgency.Text = "Police:";
            this.lbRTPoliceAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTESRD
            // 
            this.lblRTESRD.AutoSize = true;
            this.lblRTESRD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTESRD.Location = new System.Drawing.Point(39, 57);
            this.lblRTESRD.Name = "lblRTESRD";
            this.lblRTESRD.Size = new System.Drawing.Size(37, 13);
            this.lblRTESRD.TabIndex = 15;
            this.lblRTESRD.Text = "ESRD:";
            this.lblRTESRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTPosition
            // 
            this.txtRTPosition.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTPosition.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPosition.Location = new System.Drawing.Point(73, 82);
            this.txtRTPosition.Name = "txtRTPosition";
            this.txtRTPosition.ReadOnly = true;
            this.txtRTPosition.Size = new System.Drawing.Size(166, 21);
            this.txtRTPosition.TabIndex = 25;
            this.txtRTPosition.Tag = "4";
            // 
            // txtRTEMSPhone
            // 
            this.txtRTEMSPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTEMSPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTEMSPhone.Location = new System.Drawing.Point(777, 82);
            this.txtRTEMSPhone.Name = "txtRTEMSPhone";
            this.txtRTEMSPhone.ReadOnly = true;
            this.txtRTEMSPhone.Size = new System.Drawing.Size(166, 21);
            this.txtRTEMSPhone.TabIndex = 21;
            this.txtRTEMSPhone.Tag = "18";
            // 
            // txtRTEMSAgency
            // 
            this.txtRTEMSAgency.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTEMSAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTEMSAgency.Location = new System.Drawing.Point(577, 82);
            this.txtRTEMSAgency.Name = "txtRTEMSAgency";
            this.txtRTEMSAgency.ReadOnly = true;
            this.txtRTEMSAgency.Size = new System.Drawing.Size(198, 21);
            this.txtRTEMSAgency.TabIndex = 20;
            this.txtRTEMSAgency.Tag = "17";
            // 
            // txtRTESZ
            // 
            this.txtRTESZ.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTESZ.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTESZ.Location = new System.Drawing.Point(305, 82);
            this.txtRTESZ.Name = "txtRTESZ";
            this.txtRTESZ.ReadOnly = true;
            this.txtRTESZ.Size = new System.Drawing.Size(107, 21);
            this.txtRTESZ.TabIndex = 29;
            this.txtRTESZ.Tag = "12";
            // 
            // lblRTPosition
            // 
            this.lblRTPosition.AutoSize = true;
            this.lblRTPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblRTPosition.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTPosition.Location = new System.Drawing.Point(28, 88);
            this.lblRTPosition.Name = "lblRTPosition";
            this.lblRTPosition.Size = new System.Drawing.Size(48, 13);
            this.lblRTPosition.TabIndex = 24;
            this.lblRTPosition.Text = "Position:";
            this.lblRTPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTEMSAgency
            // 
            this.lblRTEMSAgency.AutoSize = true;
            this.lblRTEMSAgency.BackColor = System.Drawing.Color.Transparent;
            this.lblRTEMSAgency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTEMSAgency.Location = new System.Drawing.Point(549, 88);
            this.lblRTEMSAgency.Name = "lblRTEMSAgency";
            this.lblRTEMSAgency.Size = new System.Drawing.Size(31, 13);
            this.lblRTEMSAgency.TabIndex = 19;
            this.lblRTEMSAgency.Text = "EMS:";
            this.lblRTEMSAgency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTESZ
            // 
            this.lblRTESZ.AutoSize = true;
            this.lblRTESZ.BackColor = System.Drawing.Color.Transparent;
            this.lblRTESZ.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTESZ.Location = new System.Drawing.Point(278, 88);
            this.lblRTESZ.Name = "lblRTESZ";
            this.lblRTESZ.Size = new System.Drawing.Size(29, 13);
            this.lblRTESZ.TabIndex = 28;
            this.lblRTESZ.Text = "ESZ:";
            this.lblRTESZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTLSPPhone
            // 
            this.txtRTLSPPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTLSPPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTLSPPhone.Location = new System.Drawing.Point(777, 113);
            this.txtRTLSPPhone.Name = "txtRTLSPPhone";
            this.txtRTLSPPhone.ReadOnly = true;
            this.txtRTLSPPhone.Size = new System.Drawing.Size(166, 21);
            this.txtRTLSPPhone.TabIndex = 18;
            this.txtRTLSPPhone.Tag = "21";
            // 
            // txtRTLSPName
            // 
            this.txtRTLSPName.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTLSPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTLSPName.Location = new System.Drawing.Point(305, 113);
            this.txtRTLSPName.Name = "txtRTLSPName";
            this.txtRTLSPName.ReadOnly = true;
            this.txtRTLSPName.Size = new System.Drawing.Size(235, 21);
            this.txtRTLSPName.TabIndex = 11;
            this.txtRTLSPName.Tag = "20";
            // 
            // txtRTServiceClass
            // 
            this.txtRTServiceClass.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTServiceClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTServiceClass.Location = new System.Drawing.Point(73, 113);
            this.txtRTServiceClass.Name = "txtRTServiceClass";
            this.txtRTServiceClass.ReadOnly = true;
            this.txtRTServiceClass.Size = new System.Drawing.Size(107, 21);
            this.txtRTServiceClass.TabIndex = 27;
            this.txtRTServiceClass.Tag = "11";
            // 
            // lblRTLSPPhone
            // 
            this.lblRTLSPPhone.AutoSize = true;
            this.lblRTLSPPhone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTLSPPhone.Location = new System.Drawing.Point(718, 119);
            this.lblRTLSPPhone.Name = "lblRTLSPPhone";
            this.lblRTLSPPhone.Size = new System.Drawing.Size(61, 13);
            this.lblRTLSPPhone.TabIndex = 17;
            this.lblRTLSPPhone.Text = "LSP Phone:";
            this.lblRTLSPPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTLSPName
            // 
            this.lblRTLSPName.AutoSize = true;
            this.lblRTLSPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTLSPName.Location = new System.Drawing.Point(249, 119);
            this.lblRTLSPName.Name = "lblRTLSPName";
            this.lblRTLSPName.Size = new System.Drawing.Size(58, 13);
            this.lblRTLSPName.TabIndex = 10;
            this.lblRTLSPName.Text = "LSP Name:";
            this.lblRTLSPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTServiceClass
            // 
            this.lblRTServiceClass.AutoSize = true;
            this.lblRTServiceClass.BackColor = System.Drawing.Color.Transparent;
            this.lblRTServiceClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTServiceClass.Location = new System.Drawing.Point(2, 119);
            this.lblRTServiceClass.Name = "lblRTServiceClass";
            this.lblRTServiceClass.Size = new System.Drawing.Size(74, 13);
            this.lblRTServiceClass.TabIndex = 26;
            this.lblRTServiceClass.Text = "Service Class:";
            this.lblRTServiceClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTCustomerName
            // 
            this.txtRTCustomerName.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTCustomerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTCustomerName.Location = new System.Drawing.Point(73, 155);
            this.txtRTCustomerName.Name = "txtRTCustomerName";
            this.txtRTCustomerName.ReadOnly = true;
            this.txtRTCustomerName.Size = new System.Drawing.Size(870, 21);
            this.txtRTCustomerName.TabIndex = 31;
            this.txtRTCustomerName.Tag = "6";
            // 
            // lblRTCustomerName
            // 
            this.lblRTCustomerName.AutoSize = true;
            this.lblRTCustomerName.BackColor = System.Drawing.Color.Transparent;
            this.lblRTCustomerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTCustomerName.Location = new System.Drawing.Point(38, 161);
            this.lblRTCustomerName.Name = "lblRTCustomerName";
            this.lblRTCustomerName.Size = new System.Drawing.Size(38, 13);
            this.lblRTCustomerName.TabIndex = 30;
            this.lblRTCustomerName.Text = "Name:";
            this.lblRTCustomerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTAddress
            // 
            this.txtRTAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTAddress.Location = new System.Drawing.Point(73, 186);
            this.txtRTAddress.Name = "txtRTAddress";
            this.txtRTAddress.ReadOnly = true;
            this.txtRTAddress.Size = new System.Drawing.Size(870, 21);
            this.txtRTAddress.TabIndex = 33;
            this.txtRTAddress.Tag = "7";
            // 
            // lblRAddress
            // 
            this.lblRAddress.AutoSize = true;
            this.lblRAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblRAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRAddress.Location = new System.Drawing.Point(26, 192);
            this.lblRAddress.Name = "lblRAddress";
            this.lblRAddress.Size = new System.Drawing.Size(50, 13);
            this.lblRAddress.TabIndex = 32;
            this.lblRAddress.Text = "Address:";
            this.lblRAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTCommunity
            // 
            this.txtRTCommunity.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTCommunity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTCommunity.Location = new System.Drawing.Point(449, 217);
            this.txtRTCommunity.Name = "txtRTCommunity";
            this.txtRTCommunity.ReadOnly = true;
            this.txtRTCommunity.Size = new System.Drawing.Size(310, 21);
            this.txtRTCommunity.TabIndex = 37;
            this.txtRTCommunity.Tag = "8";
            // 
            // txtRTPostalCode
            // 
            this.txtRTPostalCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTPostalCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPostalCode.Location = new System.Drawing.Point(848, 217);
            this.txtRTPostalCode.Name = "txtRTPostalCode";
            this.txtRTPostalCode.ReadOnly = true;
            this.txtRTPostalCode.Size = new System.Drawing.Size(95, 21);
            this.txtRTPostalCode.TabIndex = 39;
            this.txtRTPostalCode.Tag = "10";
            // 
            // txtRTMunicipality
            // 
            this.txtRTMunicipality.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTMunicipality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTMunicipality.Location = new System.Drawing.Point(73, 217);
            this.txtRTMunicipality.Name = "txtRTMunicipality";
            this.txtRTMunicipality.ReadOnly = true;
            this.txtRTMunicipality.Size = new System.Drawing.Size(310, 21);
            this.txtRTMunicipality.TabIndex = 35;
            this.txtRTMunicipality.Tag = "9";
            // 
            // lblRTCommunity
            // 
            this.lblRTCommunity.AutoSize = true;
            this.lblRTCommunity.BackColor = System.Drawing.Color.Transparent;
            this.lblRTCommunity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTCommunity.Location = new System.Drawing.Point(387, 223);
            this.lblRTCommunity.Name = "lblRTCommunity";
            this.lblRTCommunity.Size = new System.Drawing.Size(64, 13);
            this.lblRTCommunity.TabIndex = 36;
            this.lblRTCommunity.Text = "Community:";
            this.lblRTCommunity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTPostalCode
            // 
            this.lblRTPostalCode.AutoSize = true;
            this.lblRTPostalCode.BackColor = System.Drawing.Color.Transparent;
            this.lblRTPostalCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTPostalCode.Location = new System.Drawing.Point(782, 223);
            this.lblRTPostalCode.Name = "lblRTPostalCode";
            this.lblRTPostalCode.Size = new System.Drawing.Size(68, 13);
            this.lblRTPostalCode.TabIndex = 38;
            this.lblRTPostalCode.Text = "Postal Code:";
            this.lblRTPostalCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTMunicipality
            // 
            this.lblRTMunicipality.AutoSize = true;
            this.lblRTMunicipality.BackColor = System.Drawing.Color.Transparent;
            this.lblRTMunicipality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTMunicipality.Location = new System.Drawing.Point(10, 223);
            this.lblRTMunicipality.Name = "lblRTMunicipality";
            this.lblRTMunicipality.Size = new System.Drawing.Size(66, 13);
            this.lblRTMunicipality.TabIndex = 34;
            this.lblRTMunicipality.Text = "Municipality:";
            this.lblRTMunicipality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRTServiceAddressComments
            // 
            this.txtRTServiceAddressComments.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTServiceAddressComments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTServiceAddressComments.Location = new System.Drawing.Point(73, 248);
            this.txtRTServiceAddressComments.Name = "txtRTServiceAddressComments";
            this.txtRTServiceAddressComments.ReadOnly = true;
            this.txtRTServiceAddressComments.Size = new System.Drawing.Size(870, 21);
            this.txtRTServiceAddressComments.TabIndex = 41;
            this.txtRTServiceAddressComments.Tag = "19";
            // 
            // lblRTServiceAddressComments
            // 
            this.lblRTServiceAddressComments.AutoSize = true;
            this.lblRTServiceAddressComments.BackColor = System.Drawing.Color.Transparent;
            this.lblRTServiceAddressComments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTServiceAddressComments.Location = new System.Drawing.Point(20, 254);
            this.lblRTServiceAddressComments.Name = "lblRTServiceAddressComments";
            this.lblRTServiceAddressComments.Size = new System.Drawing.Size(56, 13);
            this.lblRTServiceAddressComments.TabIndex = 40;
            this.lblRTServiceAddressComments.Text = "Comment:";
            this.lblRTServiceAddressComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRTPrint
            // 
            this.btnRTPrint.AutoSize = true;
            this.btnRTPrint.Location = new System.Drawing.Point(945, 145);
            this.btnRTPrint.Name = "btnRTPrint";
            this.btnRTPrint.Size = new System.Drawing.Size(68, 23);
            this.btnRTPrint.TabIndex = 52;
            this.btnRTPrint.Text = "Print";
            this.btnRTPrint.Click += new System.EventHandler(this.btnRTPrint_Click);
            // 
            // btnRTSearch
            // 
            this.btnRTSearch.AutoSize = true;
            this.btnRTSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRTSearch.Location = new System.Drawing.Point(945, 120);
            this.btnRTSearch.Name = "btnRTSearch";
            this.btnRTSearch.Size = new System.Drawing.Size(68, 23);
            this.btnRTSearch.TabIndex = 46;
            this.btnRTSearch.Text = "Search";
            this.btnRTSearch.Click += new System.EventHandler(this.btnRTSearch_Click);
            // 
            // txtRTCount
            // 
            this.txtRTCount.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTCount.Location = new System.Drawing.Point(954, 248);
            this.txtRTCount.Name = "txtRTCount";
            this.txtRTCount.ReadOnly = true;
            this.txtRTCount.Size = new System.Drawing.Size(50, 21);
            this.txtRTCount.TabIndex = 49;
            this.txtRTCount.Tag = "";
            this.txtRTCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRTCurrent
            // 
            this.txtRTCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.txtRTCurrent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTCurrent.Location = new System.Drawing.Point(954, 186);
            this.txtRTCurrent.Name = "txtRTCurrent";
            this.txtRTCurrent.ReadOnly = true;
            this.txtRTCurrent.Size = new System.Drawing.Size(50, 21);
            this.txtRTCurrent.TabIndex = 47;
            this.txtRTCurrent.Tag = "";
            this.txtRTCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRTLast
            // 
            this.btnRTLast.AutoSize = true;
            this.btnRTLast.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRTLast.Location = new System.Drawing.Point(945, 95);
            this.btnRTLast.Name = "btnRTLast";
            this.btnRTLast.Size = new System.Drawing.Size(68, 23);
            this.btnRTLast.TabIndex = 45;
            this.btnRTLast.Text = "Last";
            this.btnRTLast.Click += new System.EventHandler(this.btnRTLast_Click);
            // 
            // btnRTNext
            // 
            this.btnRTNext.AutoSize = true;
            this.btnRTNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRTNext.Location = new System.Drawing.Point(945, 70);
            this.btnRTNext.Name = "btnRTNext";
            this.btnRTNext.Size = new System.Drawing.Size(68, 23);
            this.btnRTNext.TabIndex = 44;
            this.btnRTNext.Text = "Next";
            this.btnRTNext.Click += new System.EventHandler(this.btnRTNext_Click);
            // 
            // btnRTPrevious
            // 
            this.btnRTPrevious.AutoSize = true;
            this.btnRTPrevious.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRTPrevious.Location = new System.Drawing.Point(945, 45);
            this.btnRTPrevious.Name = "btnRTPrevious";
            this.btnRTPrevious.Size = new System.Drawing.Size(68, 23);
            this.btnRTPrevious.TabIndex = 43;
            this.btnRTPrevious.Text = "Previous";
            this.btnRTPrevious.Click += new System.EventHandler(this.btnRTPrevious_Click);
            // 
            // btnRTFirst
            // 
            this.btnRTFirst.AutoSize = true;
            this.btnRTFirst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRTFirst.Location = new System.Drawing.Point(945, 20);
            this.btnRTFirst.Name = "btnRTFirst";
            this.btnRTFirst.Size = new System.Drawing.Size(68, 23);
            this.btnRTFirst.TabIndex = 42;
            this.btnRTFirst.Text = "First";
            this.btnRTFirst.Click += new System.EventHandler(this.btnRTFirst_Click);
            // 
            // lblRTof
            // 
            this.lblRTof.AutoSize = true;
            this.lblRTof.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTof.Location = new System.Drawing.Point(971, 223);
            this.lblRTof.Name = "lblRTof";
            this.lblRTof.Size = new System.Drawing.Size(17, 13);
            this.lblRTof.TabIndex = 48;
            this.lblRTof.Text = "of";
            this.lblRTof.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRTPFormHeader
            // 
            this.lblRTPFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblRTPFormHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRTPFormHeader.Font = new System.Drawing.Font("Tahoma", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTPFormHeader.Location = new System.Drawing.Point(0, 0);
            this.lblRTPFormHeader.Name = "lblRTPFormHeader";
            this.lblRTPFormHeader.Size = new System.Drawing.Size(1016, 20);
            this.lblRTPFormHeader.TabIndex = 0;
            this.lblRTPFormHeader.Text = "Realtime Printer";
            this.lblRTPFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuReport,
            this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOptions,
            this.mnuPrintSettings,
            this.mnuStatistics,
            this.mnuStart,
            this.mnuPauseResume,
            this.mnuStop,
            this.mnuConnect,
            this.mnuInstall,
            this.mnuUninstall,
            this.mnuTrace,
            this.mnuImport,
            this.mnuExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Index = 0;
            this.mnuOptions.Text = "&Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuPrintSettings
            // 
            this.mnuPrintSettings.Index = 1;
            this.mnuPrintSettings.Text = "Print Settings...";
            this.mnuPrintSettings.Click += new System.EventHandler(this.mnuPrintSettings_Click);
            // 
            // mnuStatistics
            // 
            this.mnuStatistics.Index = 2;
            this.mnuStatistics.Text = "S&tatistics";
            this.mnuStatistics.Click += new System.EventHandler(this.mnuStatistics_Click);
            // 
            // mnuStart
            // 
            this.mnuStart.Index = 3;
            this.mnuStart.Text = "&Start";
            this.mnuStart.Click += new System.EventHandler(this.mnuStart_Click);
            // 
            // mnuPauseResume
            // 
            this.mnuPauseResume.Index = 4;
            this.mnuPauseResume.Text = "Pause";
            this.mnuPauseResume.Click += new System.EventHandler(this.mnuPauseResume_Click);
            // 
            // mnuStop
            // 
            this.mnuStop.Index = 5;
            this.mnuStop.Text = "Sto&p";
            this.mnuStop.Click += new System.EventHandler(this.mnuStop_Click);
            // 
            // mnuConnect
            // 
            this.mnuConnect.Index = 6;
            this.mnuConnect.Text = "&Connect";
            this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
            // 
            // mnuInstall
            // 
            this.mnuInstall.Index = 7;
            this.mnuInstall.Text = "&Install Service";
            this.mnuInstall.Click += new System.EventHandler(this.mnuInstall_Click);
            // 
            // mnuUninstall
            // 
            this.mnuUninstall.Index = 8;
            this.mnuUninstall.Text = "&Uninstall Service";
            this.mnuUninstall.Click += new System.EventHandler(this.mnuUninstall_Click);
            // 
            // mnuTrace
            // 
            this.mnuTrace.Index = 9;
            this.mnuTrace.Text = "&Toggle Trace";
            this.mnuTrace.Click += new System.EventHandler(this.mnuTrace_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Index = 10;
            this.mnuImport.Text = "Import";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 11;
            this.mnuExit.Text = "&Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuReport
            // 
            this.mnuReport.Index = 1;
            this.mnuReport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCallDetailReport,
            this.mnuLOGPrintSearch,
            this.mnuRTPrintSearch});
            this.mnuReport.Text = "Report";
            // 
            // mnuCallDetailReport
            // 
            this.mnuCallDetailReport.Index = 0;
            this.mnuCallDetailReport.Text = "Call Detail Report";
            this.mnuCallDetailReport.Click += new System.EventHandler(this.mnuCallDetailReport_Click);
            // 
            // mnuLOGPrintSearch
            // 
            this.mnuLOGPrintSearch.Index = 1;
            this.mnuLOGPrintSearch.Text = "LOG Printer Search";
            this.mnuLOGPrintSearch.Click += new System.EventHandler(this.btnLOGSearch_Click);
            // 
            // mnuRTPrintSearch
            // 
            this.mnuRTPrintSearch.Index = 2;
            this.mnuRTPrintSearch.Text = "Realtime Printer Search";
            this.mnuRTPrintSearch.Click += new System.EventHandler(this.btnRTSearch_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 2;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 0;
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // icoTray
            // 
            this.icoTray.ContextMenu = this.ctxicoTray;
            this.icoTray.Icon = ((System.Drawing.Icon)(resources.GetObject("icoTray.Icon")));
            this.icoTray.Text = "Provincial 911 Printer Capture Utility";
            this.icoTray.DoubleClick += new System.EventHandler(this.ctxicoRestore_Click);
            // 
            // ctxicoTray
            // 
            this.ctxicoTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxicoRestore,
            this.ctxicoExit});
            // 
            // ctxicoRestore
            // 
            this.ctxicoRestore.DefaultItem = true;
            this.ctxicoRestore.Index = 0;
            this.ctxicoRestore.Text = "Restore";
            this.ctxicoRestore.Click += new System.EventHandler(this.ctxicoRestore_Click);
            // 
            // ctxicoExit
            // 
            this.ctxicoExit.Index = 1;
            this.ctxicoExit.Text = "Exit";
            this.ctxicoExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // stbStatusBar
            // 
            this.stbStatusBar.Location = new System.Drawing.Point(0, 871);
            this.stbStatusBar.Name = "stbStatusBar";
            this.stbStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.stpServiceState,
            this.stpClientStatus});
            this.stbStatusBar.ShowPanels = true;
            this.stbStatusBar.Size = new System.Drawing.Size(1016, 20);
            this.stbStatusBar.TabIndex = 3;
            // 
            // stpServiceState
            // 
            this.stpServiceState.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.stpServiceState.MinWidth = 100;
            this.stpServiceState.Name = "stpServiceState";
            // 
            // stpClientStatus
            // 
            this.stpClientStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.stpClientStatus.MinWidth = 100;
            this.stpClientStatus.Name = "stpClientStatus";
            // 
            // tmrServiceStatus
            // 
            this.tmrServiceStatus.Interval = 30000;
            this.tmrServiceStatus.Tick += new System.EventHandler(this.tmrServiceStatus_Tick);
            // 
            // txtLOGPrinterOutput
            // 
            this.txtLOGPrinterOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLOGPrinterOutput.BackColor = System.Drawing.Color.White;
            this.txtLOGPrinterOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLOGPrinterOutput.Location = new System.Drawing.Point(4, 656);
            this.txtLOGPrinterOutput.Multiline = true;
            this.txtLOGPrinterOutput.Name = "txtLOGPrinterOutput";
            this.txtLOGPrinterOutput.ReadOnly = true;
            this.txtLOGPrinterOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLOGPrinterOutput.Size = new System.Drawing.Size(1008, 70);
            this.txtLOGPrinterOutput.TabIndex = 0;
            // 
            // txtRTPrinterOutput
            // 
            this.txtRTPrinterOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRTPrinterOutput.BackColor = System.Drawing.Color.White;
            this.txtRTPrinterOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRTPrinterOutput.Location = new System.Drawing.Point(4, 733);
            this.txtRTPrinterOutput.Multiline = true;
            this.txtRTPrinterOutput.Name = "txtRTPrinterOutput";
            this.txtRTPrinterOutput.ReadOnly = true;
            this.txtRTPrinterOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRTPrinterOutput.Size = new System.Drawing.Size(1008, 64);
            this.txtRTPrinterOutput.TabIndex = 1;
            // 
            // txtLoggingOutput
            // 
            this.txtLoggingOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoggingOutput.BackColor = System.Drawing.Color.White;
            this.txtLoggingOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoggingOutput.ForeColor = System.Drawing.Color.Red;
            this.txtLoggingOutput.Location = new System.Drawing.Point(4, 803);
            this.txtLoggingOutput.Multiline = true;
            this.txtLoggingOutput.Name = "txtLoggingOutput";
            this.txtLoggingOutput.ReadOnly = true;
            this.txtLoggingOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLoggingOutput.Size = new System.Drawing.Size(1008, 61);
            this.txtLoggingOutput.TabIndex = 2;
            // 
            // tmrReconnect
            // 
            this.tmrReconnect.Interval = 5000;
            this.tmrReconnect.Tick += new System.EventHandler(this.tmrReconnect_Tick);
            // 
            // ofdFindImportFile
            // 
            this.ofdFindImportFile.Filter = "Log Files (*.txt)| *.txt|TELUS Export Files (*.xls,*.xlsx)|*.xls;*.xlsx";
            this.ofdFindImportFile.Title = "Please select a file to import";
            // 
            // frmTALVAVAN
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1016, 891);
            this.Controls.Add(this.txtLoggingOutput);
            this.Controls.Add(this.txtRTPrinterOutput);
            this.Controls.Add(this.stbStatusBar);
            this.Controls.Add(this.pnlRTPrinter);
            this.Controls.Add(this.pnlLOGPrinter);
            this.Controls.Add(this.txtLOGPrinterOutput);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu1;
            this.Name = "frmTALVAVAN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Provincial 911 Printer Data Capture";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TALVAVANForm_Closing);
            this.Load += new System.EventHandler(this.TALVAVANForm_Load);
            this.Shown += new System.EventHandler(this.TALVAVANForm_Shown);
            this.ResizeEnd += new System.EventHandler(this.frmTALVAVAN_ResizeEnd);
            this.Move += new System.EventHandler(this.TALVAVANForm_Move);
            this.Resize += new System.EventHandler(this.TALVAVANForm_Resize);
            this.pnlLOGPrinter.ResumeLayout(false);
            this.pnlLOGPrinter.PerformLayout();
            this.pnlRTPrinter.ResumeLayout(false);
            this.pnlRTPrinter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stpServiceState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpClientStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.TextBox txtESZ;
        internal System.Windows.Forms.Label lblESZ;
        internal System.Windows.Forms.TextBox txtPostalCode;
        internal System.Windows.Forms.Label lblPostalCode;
        internal System.Windows.Forms.TextBox txtMunicipality;
        internal System.Windows.Forms.Label lblMunicipality;
        internal System.Windows.Forms.TextBox txtServiceClass;
        internal System.Windows.Forms.Label lblServiceClass;
        internal System.Windows.Forms.Label lblTransferDN;
        internal System.Windows.Forms.Label lblTransferPSAPName;
        internal System.Windows.Forms.Label lblTransferAnswerTime;
        internal System.Windows.Forms.Label lblTransferTime;
        internal System.Windows.Forms.Label lblDisconnectTime;
        internal System.Windows.Forms.Label lblPosition;
        internal System.Windows.Forms.Label lblAnswerTime;
        internal System.Windows.Forms.Label lblOfferTime;
        internal System.Windows.Forms.TextBox txtTransferPSAPName;
        internal System.Windows.Forms.TextBox txtTransferTime;
        internal System.Windows.Forms.TextBox txtTransferAnswerTime;
        internal System.Windows.Forms.TextBox txtPosition;
        internal System.Windows.Forms.TextBox txtANI;
        internal System.Windows.Forms.TextBox txtESRD;
        internal System.Windows.Forms.TextBox txtPSAPName;
        internal System.Windows.Forms.TextBox txtAddress;
        internal System.Windows.Forms.TextBox txtOfferTime;
        internal System.Windows.Forms.TextBox txtAnswerTime;
        internal System.Windows.Forms.TextBox txtDisconnectTime;
        internal System.Windows.Forms.Label lblESRD;
        internal System.Windows.Forms.Label lblPSAPName;
        internal System.Windows.Forms.Label lblAddress;
        internal System.Windows.Forms.Label lblANI;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.Label lblFireAgency;
        internal System.Windows.Forms.TextBox txtRTPSAPName;
        internal System.Windows.Forms.Label lblRTPSAPName;
        internal System.Windows.Forms.Label lblRTPosition;
        internal System.Windows.Forms.Panel pnlLOGPrinter;
        internal System.Windows.Forms.Panel pnlRTPrinter;
        internal System.Windows.Forms.Label lblRTLSPName;
        internal System.Windows.Forms.TextBox txtRTPosition;
        internal System.Windows.Forms.TextBox txtRTEMSPhone;
        internal System.Windows.Forms.TextBox txtRTPolicePhone;
        internal System.Windows.Forms.TextBox txtRTFirePhone;
        internal System.Windows.Forms.TextBox txtRTEMSAgency;
        internal System.Windows.Forms.Label lblRTEMSAgency;
        internal System.Windows.Forms.TextBox txtRTPoliceAgency;
        internal System.Windows.Forms.Label lbRTPoliceAgency;
        internal System.Windows.Forms.TextBox txtRTFireAgency;
        internal System.Windows.Forms.TextBox txtRTServiceAddressComments;
        internal System.Windows.Forms.Label lblRTServiceAddressComments;
        internal System.Windows.Forms.TextBox txtRTESZ;
        internal System.Windows.Forms.Label lblRTESZ;
        internal System.Windows.Forms.TextBox txtRTPostalCode;
        internal System.Windows.Forms.Label lblRTPostalCode;
        internal System.Windows.Forms.TextBox txtRTMunicipality;
        internal System.Windows.Forms.Label lblRTMunicipality;
        internal System.Windows.Forms.TextBox txtRTServiceClass;
        internal System.Windows.Forms.TextBox txtRTAddress;
        internal System.Windows.Forms.Label lblRAddress;
        internal System.Windows.Forms.TextBox txtRTCustomerName;
        internal System.Windows.Forms.Label lblRTCustomerName;
        internal System.Windows.Forms.TextBox txtRTANI;
        internal System.Windows.Forms.TextBox txtRTESRD;
        internal System.Windows.Forms.TextBox txtRTCallTime;
        internal System.Windows.Forms.Label lblRTESRD;
        internal System.Windows.Forms.Label lblRTANI;
        internal System.Windows.Forms.Label lblRTCallTime;
        internal System.Windows.Forms.Button btnLOGLast;
        internal System.Windows.Forms.Button btnLOGNext;
        internal System.Windows.Forms.Button btnLOGPrevious;
        internal System.Windows.Forms.Button btnLOGFirst;
        internal System.Windows.Forms.Button btnRTLast;
        internal System.Windows.Forms.Button btnRTNext;
        internal System.Windows.Forms.Button btnRTPrevious;
        internal System.Windows.Forms.Button btnRTFirst;
        internal System.Windows.Forms.MainMenu MainMenu1;
        internal System.Windows.Forms.TextBox txtLOGCurrent;
        internal System.Windows.Forms.TextBox txtLOGCount;
        internal System.Windows.Forms.TextBox txtRTCount;
        internal System.Windows.Forms.TextBox txtRTCurrent;
        internal System.Windows.Forms.MenuItem mnuOptions;
        internal System.Windows.Forms.MenuItem mnuExit;
        internal System.Windows.Forms.MenuItem mnuAbout;
        internal System.Windows.Forms.MenuItem mnuStart;
        internal System.Windows.Forms.MenuItem mnuStop;
        internal System.Windows.Forms.TextBox txtTransferDN;
        internal System.Windows.Forms.Label lblLOGFormHeader;
        internal System.Windows.Forms.Label lblRTPFormHeader;
        internal System.Windows.Forms.TextBox txtRTLSPName;
        internal System.Windows.Forms.TextBox txtRTLSPPhone;
        internal System.Windows.Forms.NotifyIcon icoTray;
        internal System.Windows.Forms.ContextMenu ctxicoTray;
        internal System.Windows.Forms.MenuItem ctxicoRestore;
        internal System.Windows.Forms.MenuItem ctxicoExit;
        internal System.Windows.Forms.Label lblLOGof;
        internal System.Windows.Forms.Label lblRTLSPPhone;
        internal System.Windows.Forms.Label lblRTof;
        internal System.Windows.Forms.Label lblRTServiceClass;
        internal System.Windows.Forms.TextBox txtRTCommunity;
        internal System.Windows.Forms.Label lblRTCommunity;
        internal System.Windows.Forms.StatusBar stbStatusBar;
        internal System.Windows.Forms.StatusBarPanel stpServiceState;
        internal System.Windows.Forms.StatusBarPanel stpClientStatus;
        internal System.Windows.Forms.MenuItem mnuConnect;
        internal System.Windows.Forms.Timer tmrServiceStatus;
        internal System.Windows.Forms.MenuItem mnuInstall;
        internal System.Windows.Forms.MenuItem mnuUninstall;
        internal System.Windows.Forms.Button btnLOGSearch;
        internal System.Windows.Forms.Button btnRTSearch;
        internal System.Windows.Forms.MenuItem mnuFile;
        internal System.Windows.Forms.MenuItem mnuReport;
        internal System.Windows.Forms.MenuItem mnuHelp;
        internal System.Windows.Forms.MenuItem mnuStatistics;
        internal System.Windows.Forms.MenuItem mnuTrace;
        internal System.Windows.Forms.MenuItem mnuCallDetailReport;
        internal System.Windows.Forms.MenuItem mnuLOGPrintSearch;
        internal System.Windows.Forms.MenuItem mnuRTPrintSearch;
        internal System.Windows.Forms.MenuItem mnuPauseResume;
        internal System.Windows.Forms.Label lblLOGLSPPhone;
        internal System.Windows.Forms.TextBox txtLOGLSPPhone;
        internal System.Windows.Forms.TextBox txtLOGLSPName;
        internal System.Windows.Forms.Label lblLOGLSPName;
        internal System.Windows.Forms.TextBox txtLOGCommunity;
        internal System.Windows.Forms.Label lblLOGCommunity;
        internal System.Windows.Forms.Timer tmrReconnect;
        internal System.Windows.Forms.MenuItem mnuImport;
        internal System.Windows.Forms.OpenFileDialog ofdFindImportFile;
        internal System.Windows.Forms.Button btnLOGPrint;
        internal System.Windows.Forms.Button btnRTPrint;
        internal System.Windows.Forms.MenuItem mnuPrintSettings;
        internal System.Windows.Forms.TextBox txtLOGPrinterOutput;
        internal System.Windows.Forms.TextBox txtRTPrinterOutput;
        internal System.Windows.Forms.TextBox txtLoggingOutput;
        internal System.Windows.Forms.TextBox txtLongitude;
        internal System.Windows.Forms.Label lblLongitude;
        internal System.Windows.Forms.TextBox txtLatitude;
        internal System.Windows.Forms.Label lblLatitude;
        internal System.Windows.Forms.TextBox txtConfidence;
        internal System.Windows.Forms.Label lblConfidence;
        internal System.Windows.Forms.TextBox txtUncertainty;
        internal System.Windows.Forms.Label lblUncertainty;
        internal System.Windows.Forms.TextBox txtLocationResult;
        internal System.Windows.Forms.TextBox txtResultCode;
        internal System.Windows.Forms.Label lblResult;
        internal System.Windows.Forms.TextBox txtServiceAddressComments;
        internal System.Windows.Forms.Label lblServiceAddressComments;
    }
}
