/*
 * Declares the state of a search form: a command and a data adapter for each of SQL Server, OLE DB
 * and ODBC, a DataSet, a report slot, three objects of the TALVAVAN search and call-detail types,
 * and the designer-built controls. The constructor builds the controls, ties each adapter to its
 * own command and sizes the form to the screen. The call-detail query text begins at the column
 * list, not at SELECT, and its {0} placeholder appears five times, once for the base row P and
 * once for each of S01 to S04. Each left join matches the previous row's TransferTime,
 * TransferPSAPName and TransferAnswerTime to the next row's OfferTime, PSAPName and AnswerTime for
 * the same ANI, and the WHERE clause keeps only rows with a CaptureTime.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using GALVILIX;

namespace TALVAVAN
{
    public partial class frmSearch : Form
	{
		/// <summary>
		/// Typed by interface, so it can refer to any of the three provider commands below, since
		/// SqlCommand, OleDbCommand and OdbcCommand all implement IDbCommand.
		/// </summary>
		private IDbCommand dbc;
		/// <summary>
		/// Same idea for adapters: SqlDataAdapter, OleDbDataAdapter and OdbcDataAdapter all
		/// implement IDataAdapter, so one field can stand for whichever provider is in use.
		/// </summary>
		private IDataAdapter da;
		/// <summary>
		/// Not set in the constructor, so it holds the enum's zero value until something assigns
		/// it; messageBoxTitle below likewise starts null.
		/// </summary>
		private SearchType searchType;
		private string messageBoxTitle;
		/// <summary>
		/// SQL Server pair; the constructor makes this command the adapter's SelectCommand, so a
		/// Fill through sqlda runs whatever text, connection and parameters sqlcmd holds at that
		/// moment.
		/// </summary>
		private SqlCommand sqlcmd = new SqlCommand();
		private SqlDataAdapter sqlda = new SqlDataAdapter();
		/// <summary>
		/// Created through DataCapture.NewOleDb rather than new, and the constructor checks oledbda
		/// for null before wiring it, so this pair is the only one that can end up unlinked.
		/// </summary>
		private OleDbCommand oledbcmd = DataCapture.NewOleDb<OleDbCommand>();
		private OleDbDataAdapter oledbda = DataCapture.NewOleDb<OleDbDataAdapter>();
		/// <summary>
		/// ODBC pair, wired the same way as the SQL Server pair, with no null check because both
		/// objects come from new.
		/// </summary>
		private OdbcCommand odbccmd = new OdbcCommand();
		private OdbcDataAdapter odbcda = new OdbcDataAdapter();
		/// <summary>
		/// Created once with the form; DataAdapter.Fill adds rows to a table already in the
		/// DataSet, so rows from an earlier fill stay unless the table is cleared first.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Starts null; nothing in the constructor assigns it.
		/// </summary>
		private ReportClass report;
		//Queries
		private const string SQLCallDetails = "P.[ANI], P.[PSAPName], " +
			"P.[Position], P.[OfferTime], P.[AnswerTime], P.[TransferTime], " +
			"P.[DisconnectTime], P.[TransferDN], P.[TransferPSAPName], " +
			"P.[TransferAnswerTime], P.[ESRD], P.[Name], P.[Address], " +
			"P.[Municipality], P.[Community], P.[PostalCode], P.[ServiceClass], " +
			"P.[ESZ], P.[RTCallTime], P.[RTPosition], P.[FireAgency], " +
			"P.[FirePhone], P.[PoliceAgency], P.[PolicePhone], P.[EMSAgency], " +
			"P.[EMSPhone], P.[ServiceAddressComments], P.[LSPName], P.[LSPPhone], " +
			"P.[Latitude], P.[Longitude], P.[Uncertainty], P.[Confidence], " +
			"P.[ResultCode], P.[ResultText], S01.[PSAPName] AS S01_PSAPName, " +
			"S01.[Position] AS S01_Position, S01.[OfferTime] AS S01_OfferTime, " +
			"S01.[AnswerTime] AS S01_AnswerTime, S01.[TransferTime] AS S01_TransferTime, " +
			"S01.[DisconnectTime] AS S01_DisconnectTime, S01.[TransferDN] AS S01_TransferDN, " +
			"S01.[TransferPSAPName] AS S01_TransferPSAPName, S01.[TransferAnswerTime] AS S01_TransferAnswerTime, " +
			"S01.[RTPosition] AS S01_RTPosition, S02.[PSAPName] AS S02_PSAPName, " +
			"S02.[Position] AS S02_Position, S02.[OfferTime] AS S02_OfferTime, " +
			"S02.[AnswerTime] AS S02_AnswerTime, S02.[TransferTime] AS S02_TransferTime, " +
			"S02.[DisconnectTime] AS S02_DisconnectTime, S02.[TransferDN] AS S02_TransferDN, " +
			"S02.[TransferPSAPName] AS S02_TransferPSAPName, S02.[TransferAnswerTime] AS S02_TransferAnswerTime, " +
			"S02.[RTPosition] AS S02_RTPosition, S03.[PSAPName] AS S03_PSAPName, " +
			"S03.[Position] AS S03_Position, S03.[OfferTime] AS S03_OfferTime, " +
			"S03.[AnswerTime] AS S03_AnswerTime, S03.[TransferTime] AS S03_TransferTime, " +
			"S03.[DisconnectTime] AS S03_DisconnectTime, S03.[TransferDN] AS S03_TransferDN, " +
			"S03.[TransferPSAPName] AS S03_TransferPSAPName, S03.[TransferAnswerTime] AS S03_TransferAnswerTime, " +
			"S03.[RTPosition] AS S03_RTPosition, S04.[PSAPName] AS S04_PSAPName, " +
			"S04.[Position] AS S04_Position, S04.[OfferTime] AS S04_OfferTime, " +
			"S04.[AnswerTime] AS S04_AnswerTime, S04.[TransferTime] AS S04_TransferTime, " +
			"S04.[DisconnectTime] AS S04_DisconnectTime, S04.[TransferDN] AS S04_TransferDN, " +
			"S04.[TransferPSAPName] AS S04_TransferPSAPName, S04.[TransferAnswerTime] AS S04_TransferAnswerTime, " +
			"S04.[RTPosition] AS S04_RTPosition " +
			"FROM (((({0} AS P" +
			" LEFT JOIN {0} AS S01" +
			" ON P.[TransferTime] = S01.[OfferTime] AND P.[TransferPSAPName] = S01.[PSAPName] AND" +
			" P.[TransferAnswerTime] = S01.[AnswerTime] AND P.[ANI] = S01.[ANI])" +
			" LEFT JOIN {0} AS S02" +
			" ON S01.[TransferTime] = S02.[OfferTime] AND S01.[TransferPSAPName]=S02.[PSAPName] AND" +
			" S01.[TransferAnswerTime]=S02.[AnswerTime] AND S01.[ANI]=S02.[ANI])" +
			" LEFT JOIN {0} AS S03" +
			" ON S02.[TransferTime] = S03.[OfferTime] AND S02.[TransferPSAPName]=S03.[PSAPName] AND" +
			" S02.[TransferAnswerTime]=S03.[AnswerTime] AND S02.[ANI]=S03.[ANI])" +
			" LEFT JOIN {0} AS S04" +
			" ON S03.[TransferTime] = S04.[OfferTime] AND S03.[TransferPSAPName]=S04.[PSAPName] AND" +
			" S03.[TransferAnswerTime]=S04.[AnswerTime] AND S03.[ANI]=S04.[ANI]) WHERE (P.[CaptureTime] Is Not Null)";
		/// <summary>
		/// Field initializers run before the constructor body, so these three objects already exist
		/// once InitializeComponent starts.
		/// </summary>
		private TALVAVANLOGSearch LOGsr = new TALVAVANLOGSearch();
		private TALVAVANRTSearch RTsr = new TALVAVANRTSearch();
		private TALVAVANCallDetail CDsr = new TALVAVANCallDetail();
		private System.ComponentModel.Container components;
		/// <summary>
		/// The designer controls from here down are internal, so other code in the same assembly
		/// can read or set them directly; they stay null until InitializeComponent runs.
		/// </summary>
		internal CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		internal System.Windows.Forms.Button btnSearch;
		internal System.Windows.Forms.Button btnClear;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.ComboBox cmbServiceClass;
		internal System.Windows.Forms.ComboBox cmbTransferPSAPName;
		internal System.Windows.Forms.ComboBox cmbPSAPName;
		internal System.Windows.Forms.ComboBox cmbESZ;
		/// <summary>
		/// Time values are entered as a Lower and an Upper text box per field; a plain TextBox
		/// accepts any text, so whatever reads these has to cope with empty input or text that is
		/// not a date.
		/// </summary>
		internal System.Windows.Forms.TextBox txtTransferAnswerTimeUpper;
		internal System.Windows.Forms.TextBox txtTransferAnswerTimeLower;
		internal System.Windows.Forms.TextBox txtPostalCode;
		internal System.Windows.Forms.TextBox txtMunicipality;
		internal System.Windows.Forms.TextBox txtAddress;
		internal System.Windows.Forms.TextBox txtName;
		internal System.Windows.Forms.TextBox txtESRD;
		internal System.Windows.Forms.TextBox txtANI;
		internal System.Windows.Forms.TextBox txtDisconnectTimeUpper;
		internal System.Windows.Forms.TextBox txtDisconnectTimeLower;
		internal System.Windows.Forms.TextBox txtTransferTimeUpper;
		internal System.Windows.Forms.TextBox txtTransferTimeLower;
		internal System.Windows.Forms.TextBox txtAnswerTimeUpper;
		internal System.Windows.Forms.TextBox txtAnswerTimeLower;
		internal System.Windows.Forms.TextBox txtOfferTimeUpper;
		internal System.Windows.Forms.TextBox txtOfferTimeLower;
		internal System.Windows.Forms.CheckBox chkNotTransferred;
		internal System.Windows.Forms.CheckBox chkNotAnswered;
		/// <summary>
		/// First of three Panel fields; the controls whose names carry LOG, RT or CD follow the
		/// prefix of pnlLOGSearch, pnlRTSearch and pnlCallDetail.
		/// </summary>
		internal System.Windows.Forms.Panel pnlLOGSearch;
		internal System.Windows.Forms.Label lblLOGAnd4;
		internal System.Windows.Forms.Label lblLOGTransferAnswerTime;
		internal System.Windows.Forms.Label lblLOGTransferPSAPName;
		internal System.Windows.Forms.Label lblLOGPSAPName;
		internal System.Windows.Forms.Label lblLOGESZ;
		internal System.Windows.Forms.Label lblLOGPostalCode;
		internal System.Windows.Forms.Label lblLOGServiceClass;
		internal System.Windows.Forms.Label lblLOGMunicipality;
		internal System.Windows.Forms.Label lblLOGAddress;
		internal System.Windows.Forms.Label lblLOGName;
		internal System.Windows.Forms.Label lblLOGESRD;
		internal System.Windows.Forms.Label lblLOGANI;
		internal System.Windows.Forms.Label lblLOGDisconnectTimeBetween;
		internal System.Windows.Forms.Label lblLOGAnd5;
		internal System.Windows.Forms.Label lblLOGAnd3;
		internal System.Windows.Forms.Label lblLOGAnd2;
		internal System.Windows.Forms.Label lblLOGTransferTimeBetween;
		internal System.Windows.Forms.Label lblLOGAnswerTimeBetween;
		internal System.Windows.Forms.Label lblLOGLEQ;
		internal System.Windows.Forms.Label lblLOGGEQ;
		internal System.Windows.Forms.Label lblLOGAnd1;
		internal System.Windows.Forms.Label lblLOGOfferTimeBetween;
		internal System.Windows.Forms.Panel pnlRTSearch;
		internal System.Windows.Forms.Label lblRTCallTime;
		internal System.Windows.Forms.TextBox txtRTCallTimeUpper;
		internal System.Windows.Forms.TextBox txtRTCallTimeLower;
		internal System.Windows.Forms.Label lblRTLEQ;
		internal System.Windows.Forms.Label lblRTGEQ;
		internal System.Windows.Forms.Label lblRTAnd1;
		internal System.Windows.Forms.ComboBox cmbRTServiceClass;
		internal System.Windows.Forms.ComboBox cmbRTESZ;
		internal System.Windows.Forms.TextBox txtRTPostalCode;
		internal System.Windows.Forms.TextBox txtRTAddress;
		internal System.Windows.Forms.TextBox txtRTName;
		internal System.Windows.Forms.TextBox txtRTESRD;
		internal System.Windows.Forms.TextBox txtRTANI;
		internal System.Windows.Forms.Label lblRTESZ;
		internal System.Windows.Forms.Label lblRTPostalCode;
		internal System.Windows.Forms.Label lblRTServiceClass;
		internal System.Windows.Forms.Label lblRTMunicipality;
		internal System.Windows.Forms.Label lblRTAddress;
		internal System.Windows.Forms.Label lblRTName;
		internal System.Windows.Forms.Label lblRTESRD;
		internal System.Windows.Forms.Label lblRTANI;
		internal System.Windows.Forms.ComboBox cmbRTPSAPName;
		internal System.Windows.Forms.Label lblRTPSAPName;
		internal System.Windows.Forms.Label lblRTAnswerPosition;
		internal System.Windows.Forms.ComboBox cmbLSPName;
		internal System.Windows.Forms.TextBox txtEMSAgencyPhone;
		internal System.Windows.Forms.TextBox txtPoliceAgency;
		internal System.Windows.Forms.TextBox txtLSPPhone;
		internal System.Windows.Forms.TextBox txtEMSAgency;
		internal System.Windows.Forms.TextBox txtPoliceAgencyPhone;
		internal System.Windows.Forms.TextBox txtFireAgency;
		internal System.Windows.Forms.TextBox txtFireAgencyPhone;
		internal System.Windows.Forms.Label lblFireAgency;
		internal System.Windows.Forms.Label lblEMSAgency;
		internal System.Windows.Forms.Label lblPoliceAgency;
		internal System.Windows.Forms.Label lblLSPName;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.CheckBox chkRTNotAnswered;
		internal System.Windows.Forms.TextBox txtServiceAddressComments;
		internal System.Windows.Forms.Label lblServiceAddressComments;
		internal System.Windows.Forms.Button btnRecent;
		internal System.Windows.Forms.Panel pnlCallDetail;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label label12;
		internal System.Windows.Forms.Label label13;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.Label label15;
		internal System.Windows.Forms.Label label16;
		internal System.Windows.Forms.Label label25;
		internal System.Windows.Forms.ComboBox cmbCDServiceClass;
		internal System.Windows.Forms.ComboBox cmbCDPSAPName;
		internal System.Windows.Forms.ComboBox cmbCDESZ;
		internal System.Windows.Forms.TextBox txtCDCallTimeUpper;
		internal System.Windows.Forms.TextBox txtCDCallTimeLower;
		internal System.Windows.Forms.Label lblCDPSAPName;
		internal System.Windows.Forms.Label lblCDLEQ;
		internal System.Windows.Forms.Label lblCDGEQ;
		internal System.Windows.Forms.Label lblCDCallTime;
		internal System.Windows.Forms.CheckBox chkCDNotAnswered;
		/// <summary>
		/// Numbered 1 to 4, the same count as the self-joins S01 to S04 in the call-detail query.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbCDTransferPSAPName1;
		internal System.Windows.Forms.ComboBox cmbCDTransferPSAPName2;
		internal System.Windows.Forms.ComboBox cmbCDTransferPSAPName3;
		internal System.Windows.Forms.ComboBox cmbCDTransferPSAPName4;
		internal System.Windows.Forms.TextBox txtCDPostalCode;
		internal System.Windows.Forms.TextBox txtCDMuncipality;
		internal System.Windows.Forms.TextBox txtCDAddress;
		internal System.Windows.Forms.TextBox txtCDName;
		internal System.Windows.Forms.TextBox txtCDESRD;
		internal System.Windows.Forms.TextBox txtCDANI;
		internal System.Windows.Forms.Label lblCDTransferPSAPName1;
		internal System.Windows.Forms.CheckBox chkCDNotTransferred;
		internal System.Windows.Forms.Label lblCDTransferPSAPName2;
		internal System.Windows.Forms.Label lblCDTransferPSAPName3;
		internal System.Windows.Forms.Label lblCDTransferPSAPName4;
		/// <summary>
		/// Numbered from 1, next to the unnumbered chkCDNotTransferred; chkCDNotTransferred4 is
		/// declared further down, after the numbered NotAnswered boxes.
		/// </summary>
		internal System.Windows.Forms.CheckBox chkCDNotTransferred1;
		internal System.Windows.Forms.CheckBox chkCDNotTransferred2;
		internal System.Windows.Forms.CheckBox chkCDNotTransferred3;
		internal System.Windows.Forms.Label lblCDPosition;
		internal System.Windows.Forms.Label lblCDPosition1;
		internal System.Windows.Forms.Label lblCDPosition4;
		internal System.Windows.Forms.Label lblCDPosition3;
		internal System.Windows.Forms.Label lblCDPosition2;
		internal System.Windows.Forms.CheckBox chkCDNotAnswered1;
		internal System.Windows.Forms.CheckBox chkCDNotAnswered2;
		internal System.Windows.Forms.CheckBox chkCDNotAnswered3;
		internal System.Windows.Forms.CheckBox chkCDNotAnswered4;
		internal System.Windows.Forms.CheckBox chkCDNotTransferred4;
		internal System.Windows.Forms.TextBox txtCDPosition;
		internal System.Windows.Forms.TextBox txtCDPosition1;
		internal System.Windows.Forms.TextBox txtCDPosition4;
		internal System.Windows.Forms.TextBox txtCDPosition3;
		internal System.Windows.Forms.TextBox txtCDPosition2;
		internal System.Windows.Forms.TextBox txtRTMunicipality;
		internal System.Windows.Forms.TextBox txtRTPosition;
			/// <summary>
			/// InitializeComponent runs first so every control exists before the form is touched.
			/// Height is then taken from the screen's full Bounds, which include the taskbar area,
			/// minus 100: on a screen 1080 pixels high the form becomes 980 pixels tall.
			/// </summary>
			public frmSearch()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			// Linking each adapter to its command means later code only has to set command text,
			// connection and parameters; DbDataAdapter.Fill then executes SelectCommand. In the
			// call-detail query this shows up as chained left joins: if the P row for a call at
			// one PSAP names a transfer PSAP, TransferTime and TransferAnswerTime, the matching
			// S01 row is the receiving PSAP's row with that OfferTime and AnswerTime and the same
			// ANI. If no row matches, all S01 columns come back null, and since a null never
			// compares equal, S02 to S04 are null too.
			sqlda.SelectCommand = sqlcmd;
			odbcda.SelectCommand = odbccmd;
			// When oledbda is null, no SelectCommand is attached and construction still goes on,
			// so any later use of oledbda needs its own null check.
			if (oledbda != null) oledbda.SelectCommand = oledbcmd;
			// Resize to this screen's height with 100 left at top for taskbar.
			this.Height = Screen.FromControl(this).Bounds.Height - 100;
		}

	}
}
