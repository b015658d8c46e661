/*
 * Holds the fixed setup of the DataCapture class: regular expressions that split captured text
 * records into named groups, zero-based indexes into an RCER field list, timing and retry
 * constants, and kernel32 serial-port and event declarations for overlapped I/O. The patterns come
 * in families numbered 00 to 04. Most families have a Pre pattern for the header lines ending at
 * the ESZ line, a LOG pattern that adds RCER lines, and an RT pattern that adds agency, call-time
 * and LSP lines. Type 02 alone is pipe-delimited and has no Pre pattern. The public constructor
 * forwards to a three-parameter constructor with null as the third argument.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace GALVILIX
{
    public partial class DataCapture
    {
				#region Constant Definition
        /// <summary>
        /// Zero-based positions of the fields within an RCER record. Each index is the previous one
        /// plus one, so DATE is 0, ANI 1, PSAPNAME 2, and so on up to pANI at 12. Inserting a new
        /// index in the chain shifts every later index by one.
        /// </summary>
        private const int IDX_RCER_DATE = 0;
        private const int IDX_RCER_ANI = IDX_RCER_DATE + 1;
        private const int IDX_RCER_PSAPNAME = IDX_RCER_ANI + 1;
        private const int IDX_RCER_POSID = IDX_RCER_PSAPNAME + 1;
        private const int IDX_RCER_LOGIN = IDX_RCER_POSID + 1;
        private const int IDX_RCER_OFFER = IDX_RCER_LOGIN + 1;
        private const int IDX_RCER_ANSW = IDX_RCER_OFFER + 1;
        private const int IDX_RCER_XFR = IDX_RCER_ANSW + 1;
        private const int IDX_RCER_DISC = IDX_RCER_XFR + 1;
        private const int IDX_RCER_XFR_DN = IDX_RCER_DISC + 1;
        private const int IDX_RCER_XFR_PSAPNAME = IDX_RCER_XFR_DN + 1;
        private const int IDX_RCER_XFR_ANSW = IDX_RCER_XFR_PSAPNAME + 1;
        private const int IDX_RCER_pANI = IDX_RCER_XFR_ANSW + 1;
	      /// <summary>
	      /// This is the highest valid index, not a count. It equals IDX_RCER_pANI (12), so a
	      /// record holding every field has iMaxRCER + 1 = 13 entries. A field added after pANI has
	      /// to become the new value here.
	      /// </summary>
	      private const int iMaxRCER = IDX_RCER_pANI;

        /// <summary>
        /// The same pipe character separates the fields in the type 02 patterns, where each field
        /// is matched as [^\|]* up to the next pipe.
        /// </summary>
        private const string Delimiter = "|";
        /// <summary>
        /// A custom .NET format: two-digit day, abbreviated month name, four-digit year, then
        /// 24-hour time. MMM produces culture-dependent month names, so formatting under one
        /// culture and parsing under another can disagree.
        /// </summary>
        private const string DateFormat = "dd-MMM-yyyy HH:mm:ss";
        private const int OffsetWindow = 5;             // seconds…large enough to allow for the occassional restart/resync or 
        private const int MaxTransTryCount = 5;
        private const int CommandTimeout = 120;
        private const int MatchWindow = 30;
        private const int MaxDiffFromMean = 15;
        private const int CountOffSetRollover = 1000;

				/// <summary>
				/// Flags for PurgeComm. Each one is a separate bit and they combine with bitwise
				/// OR, so aborting and clearing both directions passes 0x1 | 0x2 | 0x4 | 0x8 = 0xF.
				/// </summary>
				private const int PURGE_RXABORT = 0x00000002;                                                                                                                                                                                                                                                                  
				private const int PURGE_RXCLEAR = 0x00000008;                                                                                                                                                                                                                                                                  
				private const int PURGE_TXABORT = 0x00000001;                                                                                                                                                                                                                                                                  
				private const int PURGE_TXCLEAR = 0x00000004;                                                                                                                                                                                                                                                                  
				/// <summary>
				/// 0x80000000 is larger than int.MaxValue, so unchecked lets the constant wrap to
				/// int.MinValue while keeping the bit pattern CreateFile expects. GENERIC_READ |
				/// GENERIC_WRITE still gives the bits 0xC0000000.
				/// </summary>
				private const int GENERIC_READ = unchecked((int)0x80000000);                                                                                                                                                                                                                                                   
				private const int GENERIC_WRITE = unchecked((int)0x40000000);
				private const int OPEN_EXISTING = 3;                                                                                                                                                                                                                                                                           
				/// <summary>
				/// CreateFile returns an IntPtr, so a failed open appears as a handle whose value
				/// is -1. The comparison has to convert one side to the other's type.
				/// </summary>
				private const int INVALID_HANDLE_VALUE = -1;                                                                                                                                                                                                                                                                   
				private const int IO_BUFFER_SIZE = 1024;                                                                                                                                                                                                                                                                       
				/// <summary>
				/// This has the same numeric value as GENERIC_WRITE, but it goes in CreateFile's
				/// flags-and-attributes argument, not the access argument. A handle opened with it
				/// makes ReadFile, WriteFile and WaitCommEvent work through the OVERLAPPED
				/// structures declared below.
				/// </summary>
				private const int FILE_FLAG_OVERLAPPED = 0x40000000;
				/// <summary>
				/// On an overlapped handle, ReadFile, WriteFile or WaitCommEvent can return zero
				/// with this last-error code. That means the operation is still running, and its
				/// result must be collected later through GetOverlappedResult or a wait on its
				/// event.
				/// </summary>
				private const int ERROR_IO_PENDING = 997;                                                                                                                                                                                                                                                                      
				/// <summary>
				/// WaitForSingleObject returns WAIT_OBJECT_0 when the handle was signaled and
				/// WAIT_TIMEOUT when the interval ran out first.
				/// </summary>
				private const int WAIT_OBJECT_0 = 0;                                                                                                                                                                                                                                                                           
				/// <summary>
				/// GetOverlappedResult reports this error when it is called without waiting on an
				/// operation that has not finished.
				/// </summary>
				private const int ERROR_IO_INCOMPLETE = 996;                                                                                                                                                                                                                                                                   
				private const int WAIT_TIMEOUT = 258;                                                                                                                                                                                                                                                                          
				/// <summary>
				/// Passed as the WaitForSingleObject timeout, -1 has the bits 0xFFFFFFFF, so the
				/// wait never times out.
				/// </summary>
				private const int INFINITE = -1;
				#endregion
				#region Instance Variables
        private Logger PDCLogger;
        private Settings PDCSettings;
        private Form m_SyncObj;

        /// <summary>
        /// Six worker thread references: serial-port and socket I/O for each of the LOG and RT
        /// streams, plus one thread for record processing and one for record storage.
        /// </summary>
        private Thread threadLOGCommIO;
        private Thread threadLOGSockIO;
        private Thread threadRTPCommIO;
        private Thread threadRTPSockIO;
        private Thread threadProcessRecord;
        private Thread threadStoreRecord;
        
        /// <summary>
        /// There are separate stop flags for the LOG printer, the RT printer, record processing and
        /// record storage, alongside the general m_bShutDown flag.
        /// </summary>
        private bool m_bShutDown;
        private bool m_bStopLOGPrinter;
        private bool m_bStopRTPrinter;
        private bool m_bStopRecordProcessing;
        private bool m_bStopRecordStorage;
        private bool m_bDatabasesOpened;
        
        /// <summary>
        /// This is written fully qualified because System.Threading and System.Windows.Forms are
        /// both imported and each defines a Timer class. The short name would be ambiguous and
        /// would not compile.
        /// </summary>
        private System.Threading.Timer restartTimer;
				#endregion

				#region Format Strings
				//                     ***PRE-REGEX (TYPE 0)***
				#region "PreRegExPat_Type_00"
    		//    START OF CURRENT SETTINGS
        private const string PreRegExPat_Type_00 =
            @"(?<ANI>\((?<ANINPA>\d{3})\) (?<ANINXX>\d{3})-(?<ANILNE>\d{4})) " + // : FIELD 01  - kRegex_TN ANI PHONE LINE
            @"+(?<ServiceClass>\S{1,4}) *" + // : FIELD 02  kRegex_AnsiX3_64Alnum  SERVICE CLASS ALPHANUMERIC
            @"(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) (?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?" +  // : FIELD 03 ESRD
            @"(?<Name>.*)\r\n" +  // : FIELD 08A LOCATION 
            @"(?<ADDRESS>.*)\r\n" + // : FIELD 08B 	REGEX *(?<ADDRESS>,*) FOLLOWED BY \r\n
            @"ESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n";
        #endregion
				//                       ***LOG FORMAT (TYPE 0) REGEX***

        #region "LOGRegExPat_Type_00"
        //    START OF CURRENT SETTINGS
        private const string LOGRegExPat_Type_00 =
            @"(?<ANI>\((?<ANINPA>\d{3})\) (?<ANINXX>\d{3})-(?<ANILNE>\d{4})) " + // ANI PHONE LINE
            @"+(?<ServiceClass>\S{1,4}) *" + // SERVICE CLASS ALPHANUMERIC
            @"(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) (?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?" +
            @"(?<Name>.*)\r\n" + // LOCATION 
            @"(?<ADDRESS>.*)\r\n" + // ENTERED ADDRESS FOLLOWED BY \r\n
            @"ESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n" +
            @"(?<RCER>.+)" +
            @"(?:\r\n)+\n+";

        #endregion

				//                       ***RT FORMAT (TYPE 0) REGEX***

        #region "RTRegExPat_Type_00"
        private const string RTRegExPat_Type_00 =
            @"(?<ANI>\((?<ANINPA>\d{3})\) (?<ANINXX>\d{3})-(?<ANILNE>\d{4})) " +
            @"+(?<ServiceClass>\S{1,4}) *" +
            @"(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\) (?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?" +
            @"(?<Name>.*)\r\n" +
            @"(?<ADDRESS>.*)\r\n" +
            @"ESZ: *(?<ESZ>\d{0,5}) {0,1}(?<Municipality>.{0,30}?) {0,1}(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\r\n" +
            @"(?<FireAgency>.+)" +
            @"(?<FirePhone>\((?<FIRENPA>.{3})\) (?<FIRENXX>.{3})-(?<FIRELNE>.*))\r\n" +
            @"(?<PoliceAgency>.+)" +
            @"(?<PolicePhone>\((?<POLICENPA>.{3})\) (?<POLICENXX>.{3})-(?<POLICELNE>.*))\r\n" +
            @"(?<EMSAgency>.+)" +
            @"(?<EMSPhone>\((?<EMSNPA>.{3})\) (?<EMSNXX>.{3})-(?<EMSLNE>.*))\r\n" +
            @"(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) " +
            @"(?<TIME>\d{2}:\d{2}:\d{2})) " +
            @"(?<PSAPName>.{16}) " +
            @"(?<RTPosition>.+)\r\n" +
            @"Comment: *(?<ServiceAddressComments>.*)\r\n" +
            @" {7}: *(?<ServiceAddressComments2>.*)\r\n" +
            @"(?<LSPName>.*)" +
            @"(?<LSPPhone>\((?<LSPNPA>.+)\) (?<LSPNXX>.*)-(?<LSPLNE>.*))" +
            @"(?:\r\n)+\n+";

        #endregion
				//                       ***LOG FORMAT (TYPE 1) REGEX***
				#region "PreRegExPat_Type_01"

				private const string PreRegExPat_Type_01 =
 
						@"(?<ANI>\((?<ANINPA>\d{3})\)" +
						@"(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) " +
						@"+(?<ServiceClass>\S{1,4}) *" +
						@"(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\)(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?" +
						@".*\r\n" +
						@"(?<Name>.*)\r\n" +
						@"(?<Address>.*)\r\n" +
						@"SA COMMENT: *(?<ServiceAddressComments>.*)\r\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.{0,30}?) " +
						@"{0,1}\r\n";
				#endregion


				#region "LOGRegExPat_Type_01"
				/// <summary>
				/// Type 01 LOG record. The ANI allows no space between the area-code parenthesis
				/// and NXX, and ".*\r\n" discards the rest of the first line. Name and Address each
				/// get their own line, and an "SA COMMENT:" line comes before ESZ. There is no
				/// PostalCode group. After the ESZ line come two RCER lines: RCER must be non-empty
				/// and RCER2 may be empty. Then comes an LSP line with at most 15 name characters
				/// and a parenthesised phone whose NPA and NXX are any three characters, followed
				/// by the terminator.
				/// </summary>
				private const string LOGRegExPat_Type_01 =

					@"(?<ANI>\((?<ANINPA>\d{3})\)" +
						@"(?<ANINXX>\d{3})-(?<ANILNE>\d{4})) " +
						@"+(?<ServiceClass>\S{1,4}) *" +
						@"(?:ESRD: (?<ESRD>\((?<ESRDNPA>\d{3})\)(?<ESRDNXX>\d{3})-(?<ESRDLNE>\d{4})) {0,1})?" +
						@".*\r\n" +
						@"(?<Name>.*)\r\n" +
						@"(?<Address>.*)\r\n" +
						@"SA COMMENT: *(?<ServiceAddressComments>.*)\r\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.{0,30}?) {0,1}\r\n" +
						@"(?<RCER>.+)\r\n" +
						@"(?<RCER2>.*)\r\n" +
						@"(?<LSPName>.{0,15}) *" +
						@"(?<LSPPhone>\(" +
						@"(?<LSPNPA>.{3})\) *" +
						@"(?<LSPNXX>.{3})-" +
						@"(?<LSPLNE>.{0,4}))" +
						@"(?:\r\n)+\n+";
				#endregion

				//                       ***RT FORMAT (TYPE 1) REGEX***
				#region "RTRegExPat_Type_01"
				private const string RTRegExPat_Type_01 =
				@"(?<ANI>\((?<ANINPA>\d{3})\)" +
						"(?<ANINXX>\\d{3})-(?<ANILNE>\\d{4})) " +
						"+(?<ServiceClass>\\S{1,4}) *" +
						"(?:ESRD: (?<ESRD>\\((?<ESRDNPA>\\d{3})\\)(?<ESRDNXX>\\d{3})-(?<ESRDLNE>\\d{4})) {0,1})?" +
						".*\\r\\n" +
						"(?<Name>.*)\\r\\n" +
						"(?<Address>.*)\\r\\n" +
						"SA COMMENT: *(?<ServiceAddressComments>.*)\\r\\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.{0,30}?) {0,1}\r\n" +
						@" *(?<FireAgency>.+)" +
						@"(?<FirePhone>\(" +
						@"(?<FIRENPA>.{3})\) *" +
						@"(?<FIRENXX>.{3})-" +
						@"(?<FIRELNE>.*))\r\n" +
						@" *(?<PoliceAgency>.+)" +
						@"(?<PolicePhone>\(" +
						@"(?<POLICENPA>.{3})\) *" +
						@"(?<POLICENXX>.{3})-" +
						@"(?<POLICELNE>.*))\r\n" +
						@" *(?<EMSAgency>.+)" +
						@"(?<EMSPhone>\(" +
						@"(?<EMSNPA>.{3})\) *" +
						@"(?<EMSNXX>.{3})-" +
						@"(?<EMSLNE>.*))\r\n" +
						@"(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) " +
						@"(?<TIME>\d{2}:\d{2}:\d{2})) " +
						@"(?<PSAPName>.{16}) " +
						@"(?<RTPosition>.+)\r\n" +
						@"(?<LSPName>.*)" +
						@"(?<LSPPhone>\(" +
						@"(?<LSPNPA>.+)\) *" +
						@"(?<LSPNXX>.*)-" +
						@"(?<LSPLNE>.*))" +
						@"(?:\r\n)+\n+";


				#endregion


				#region Pattern and Report Settings (Type 2)
				//                       ***LOG FORMAT (TYPE 2) REGEX***
				#region "LOGRegExPat_Type_02"
				private const string LOGRegExPat_Type_02 =
							@"(?<ANI>[^\|]*)\|" +
							@"(?<ServiceClass>[^\|]*)\|" +
							@"(?<ESRD>[^\|]*)\|" +
							@"(?<Name>[^\|]*)\|" +
							@"(?<Address>[^\|]*)\|" +
							@"(?<ESZ>[^\|]*)\|" +
							@"(?<Community>[^\|]*)\|" +
							@"(?<Municipality>[^\|]*)\|" +
							@"(?<PostalCode>[^\|]*)\|" +
							@"(?<LSPName>[^\|]*)\|" +
							@"(?<LSPPhone>[^\|]*)\|" +
							@"(?<PSAPName>[^\|]*)\|" +
							@"(?<Position>[^\|]*)\|" +
							@"(?<Login>[^\|]*)\|" +
							@"(?<OfferTime>[^\|]*)\|" +
							@"(?<AnswerTime>[^\|]*)\|" +
							@"(?<TransferTime>[^\|]*)\|" +
							@"(?<DisconnectTime>[^\|]*)\|" +
							@"(?<TransferDN>[^\|]*)\|" +
							@"(?<TransferPSAPName>[^\|]*)\|" +
							@"(?<TransferAnswerTime>[^\|]*)\|" +
							@"(?<ServiceAddressComments>[^\|]*)\|" +
							@"(?<Latitude>[^\|]*)\|" +
							@"(?<Longitude>[^\|]*)\|" +
							@"(?<Uncertainty>[^\|]*)\|" +
							@"(?<Confidence>[^\|]*)\|" +
							@"(?<ResultCode>[^\|]*)\|" +
							@"(?<ResultText>[^\|]*)" +
							@"(?:\r\n)+";
				#endregion

				#region "RTRegExPat_Type_02"
				/// <summary>
				/// Pipe-delimited RT record with 21 fields and 20 pipes, in fixed order from ANI
				/// through ServiceAddressComments. Each [^\|]* can match nothing, so "a||c" gives
				/// an empty middle field. A value cannot contain a pipe. The LOG type 02 pattern
				/// accepts one or more CRLFs at the end, but this one ends with exactly one \r\n
				/// after the last field.
				/// </summary>
				private const string RTRegExPat_Type_02 =
								@"(?<ANI>[^\|]*)\|" +	    		// ANI
								@"(?<ServiceClass>[^\|]*)\|" +
								@"(?<ESRD>[^\|]*)\|" +
								@"(?<Name>[^\|]*)\|" +
								@"(?<Address>[^\|]*)\|" +
								@"(?<ESZ>[^\|]*)\|" +
								@"(?<Community>[^\|]*)\|" +
								@"(?<Municipality>[^\|]*)\|" +
								@"(?<PostalCode>[^\|]*)\|" +
								@"(?<FireAgency>[^\|]*)\|" +
								@"(?<FirePhone>[^\|]*)\|" +
								@"(?<PoliceAgency>[^\|]*)\|" +
								@"(?<PolicePhone>[^\|]*)\|" +
								@"(?<EMSAgency>[^\|]*)\|" +
								@"(?<EMSPhone>[^\|]*)\|" +
								@"(?<RTCallTime>[^\|]*)\|" +
								@"(?<PSAPName>[^\|]*)\|" +
								@"(?<RTPosition>[^\|]*)\|" +
								@"(?<LSPName>[^\|]*)\|" +
								@"(?<LSPPhone>[^\|]*)\|" +
								@"(?<ServiceAddressComments>[^\|]*)" +
								@"\r\n";
				#endregion
				#endregion

				#region "PreRegExPat_Type_03"
				/// <summary>
				/// Type 03 header. It has the same layout as type 00, but the " *" after the
				/// area-code parenthesis accepts any number of spaces or none before NXX. Name
				/// stops at the first \r or \n through [^\r\n]*. Where the
				/// "(?&lt;Municipality&gt;.{0,30}?) " piece meets the next "{0,1}", the two join
				/// into " {0,1}", which is an optional single space, not a required space followed
				/// by a stray quantifier.
				/// </summary>
				private const string PreRegExPat_Type_03 =
						 "(?<ANI>\\((?<ANINPA>\\d{3})\\) *(?<ANINXX>\\d{3})-(?<ANILNE>\\d{4})) " +
						"+(?<ServiceClass>\\S{1,4}) *" +
						"(?:ESRD: (?<ESRD>\\((?<ESRDNPA>\\d{3})\\) *(?<ESRDNXX>\\d{3})-(?<ESRDLNE>\\d{4})) {0,1})?" +
						"(?<Name>[^\\r\\n]*)\\r\\n" +
						"(?<Address>.*)\\r\\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.{0,30}?) " +
						@"{0,1}" +
						@"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)" +
						@"\r\n";
				#endregion
				#region "LOGRegExPat_Type_03"
				/// <summary>
				/// Type 03 LOG record: the type 03 header, one RCER line, then the terminator. The
				/// terminator is one or more CRLFs followed by at least one bare LF, so
				/// "\r\n\r\n\n" matches but a record ending in plain "\r\n" does not. The layout
				/// otherwise follows type 00 LOG, but its groups are named Address and Community
				/// where type 00 has ADDRESS and no Community. Code that reads groups by name
				/// therefore sees different names for different types.
				/// </summary>
				private const string LOGRegExPat_Type_03 =
					"(?<ANI>\\((?<ANINPA>\\d{3})\\) *(?<ANINXX>\\d{3})-(?<ANILNE>\\d{4})) " +
					"+(?<ServiceClass>\\S{1,4}) *" +
					"(?:ESRD: (?<ESRD>\\((?<ESRDNPA>\\d{3})\\) *(?<ESRDNXX>\\d{3})-(?<ESRDLNE>\\d{4})) {0,1})?" +
					"(?<Name>[^\\r\\n]*)\\r\\n" +
					"(?<Address>.*)\\r\\n" +
					"ESZ: *(?<ESZ>\\d{0,5}) {0,1}" +
					"(?<Community>.{0,30}) {0,1}" +
					"(?<Municipality>.{0,30}?) " +
					"{0,1}" +
					"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)\\r\\n" +
					@"(?<RCER>.+)" +
					@"(?:\r\n)+" +
					@"\n+";
				#endregion
				#region "RTRegExPat_Type_03"
				/// <summary>
				/// Type 03 RT record. After the header come three agency lines. Each agency name is
				/// matched lazily up to one or more spaces and a "(NPA) NXX-LINE" phone whose NPA
				/// and NXX are any three characters. For example, "Fire Dept  (555) 123-4567" gives
				/// FireAgency "Fire Dept", FIRENPA "555" and FIRELNE "4567". Next comes a
				/// "YYYY/MM/DD HH:MM:SS" call time, exactly 16 characters of PSAPName and the rest
				/// of the line as RTPosition. Two comment lines follow, the second starting with
				/// seven spaces and a colon, then the LSP line and the terminator.
				/// </summary>
				private const string RTRegExPat_Type_03 =
					"(?<ANI>\\((?<ANINPA>\\d{3})\\) *(?<ANINXX>\\d{3})-(?<ANILNE>\\d{4})) " +
					"+(?<ServiceClass>\\S{1,4}) *" +
					"(?:ESRD: (?<ESRD>\\((?<ESRDNPA>\\d{3})\\) *(?<ESRDNXX>\\d{3})-(?<ESRDLNE>\\d{4})) {0,1})?" +
					"(?<Name>[^\\r\\n]*)\\r\\n" +
					"(?<Address>.*)\\r\\n" +
					@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
					@"(?<Community>.{0,30}) {0,1}" +
					@"(?<Municipality>.{0,30}?) " +
					@"{0,1}" +
					@"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)" +
					@"\r\n" +
						@"(?<FireAgency>.*?) +" +
						@"(?<FirePhone>\(" +
						@"(?<FIRENPA>.{3})\) " +
						@"(?<FIRENXX>.{3})-" +
						@"(?<FIRELNE>.*))\r\n" +
						@"(?<PoliceAgency>.*?) +" +
						@"(?<PolicePhone>\(" +
						@"(?<POLICENPA>.{3})\) " +
						@"(?<POLICENXX>.{3})-" +
						@"(?<POLICELNE>.*))\r\n" +
						@"(?<EMSAgency>.*?) +" +
						@"(?<EMSPhone>\(" +
						@"(?<EMSNPA>.{3})\) " +
						@"(?<EMSNXX>.{3})-" +
						@"(?<EMSLNE>.*))\r\n" +
						@"(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) " +
						@"(?<TIME>\d{2}:\d{2}:\d{2})) " +
						@"(?<PSAPName>.{16}) " +
						@"(?<RTPosition>.+)\r\n" +
						@"Comment: *(?<ServiceAddressComments>.*)\r\n" +
						@" {7}: *(?<ServiceAddressComments2>.*)\r\n" +
						@"(?<LSPName>.*)" +
						@"(?<LSPPhone>\(" +
						@"(?<LSPNPA>.+)\) " +
						@"(?<LSPNXX>.*)-" +
						@"(?<LSPLNE>.*))" +
						@"(?:\r\n)+" +
						@"\n+";
						

				#endregion


				#region Pattern and Report Settings (Type 4)
				//                       ***PRE REGEX FORMAT (TYPE 4) REGEX***

				#region "PreRegExPat_Type_04"
				private const string PreRegExPat_Type_04 =
						@"(?<ANI>\d{10}) " +
						@"+(?<ServiceClass>\S{1,4}) +" +
						@"(?:ESRD: {0,1}(?<ESRD>\d{10}) {0,1})?" +
						@"(?<Name>[^\r\n\a]*)(?:\a)*\r\n" +
						@"(?<Address>.*)\r\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.*?) {0,1}" +
						@"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)" +
						@"\r\n";
						#endregion

				//                       ***LOG FORMAT (TYPE 4) REGEX***
				#region "LOGRegExPat_Type_04"
				
				private const string LOGRegExPat_Type_04 =
						@"(?<ANI>\d{10}) " +
						@"+(?<ServiceClass>\S{1,4}) +" +
						@"(?:ESRD: {0,1}(?<ESRD>\d{10}) {0,1})?" +
						@"(?<Name>[^\r\n\a]*)(?:\a)*\r\n" +
						@"(?<Address>.*)\r\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.*?) {0,1}" +
						@"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)" +
						@"\r\n" +
						@"(?:LAT: *(?<Latitude>.*?)? *LONG: *(?<Longitude>.*)?\r\n)?" +
						@"(?:ACC: *(?<Uncertainty>\d*)? *CONF: *(?<Confidence>\d*)?\r\n)?" +
						@"(?:RESULT: *(?<ResultCode>\d*)? *(?<ResultText>.*)?\r\n)?" +
						@"SA COMMENT: *(?<ServiceAddressComments>.*)\r\n" +
						@"(?: {10}: *(?<ServiceAddressComments2>.*)\r\n)?" +
						@"(?:(?<LSPName>.*)? (?<LSPPhone>\d{10})?)?" +
						@"\r\n" +
						@"(?<RCER>[^\+\r\n]*(?:\+\r\n[^\r\n]*)?(?:\r\n))\n+";
				#endregion

				//                       ***RT FORMAT (TYPE 4) REGEX***
				#region "RTRegExPat_Type_04"
				
				private const string RTRegExPat_Type_04 =
						@"(?<ANI>\d{10}) " +
						@"+(?<ServiceClass>\S{1,4}) +" +
						@"(?:ESRD: {0,1}(?<ESRD>\d{10}) {0,1})?" +
						@"(?<Name>[^\r\n\a]*)(?:\a)*\r\n" +
						@"(?<Address>.*)\r\n" +
						@"ESZ: *(?<ESZ>\d{0,5}) {0,1}" +
						@"(?<Community>.{0,30}) {0,1}" +
						@"(?<Municipality>.*?) {0,1}" +
						@"(?<PostalCode>(?:[ABCEGHJKLMNPRSTVXY][0-9][A-Z] [0-9][A-Z][0-9]|NPC|NPC L)*)" +
						@"\r\n" +
						@"(?:(?<FireAgency>.*?) +(?<FirePhone>\d{10})|(?<FireAgency>.*))\r\n" +
						@"(?:(?<PoliceAgency>.*?) +(?<PolicePhone>\d{10})|(?<PoliceAgency>.*))\r\n" +
						@"(?:(?<EMSAgency>.*?) +(?<EMSPhone>\d{10})|(?<EMSAgency>.*))\r\n" +
						@"(?<RTCallTime>(?<YEAR>\d{4})/(?<MONTH>\d{2})/(?<DAY>\d{2}) " +
						@"(?<TIME>\d{2}:\d{2}:\d{2})) " +
						@"(?<PSAPName>.{16}) " +
						@"(?<RTPosition>.+)\r\n" +
						@"SA COMMENT: *(?<ServiceAddressComments>.*)\r\n" +
						@"(?: {10}: *(?<ServiceAddressComments2>.*)\r\n)?" +
						@"(?:(?<LSPName>.*) (?<LSPPhone>\d{10})|(?<LSPName>.*))" +
						@"(?:\r\n)+\n+";


				#endregion
				#endregion
				#endregion

				#region Instance Variables
        //time offset details variables made int instead of double
        private int LastLOGMatchIndex = 0;  //LastLOGMatchIndex needs to be syncronized with LastRTMatchIndex so a match can be found for a particular time instance.
        /// <summary>
        /// Paired with LastLOGMatchIndex. Both start at 0 before any match is recorded.
        /// </summary>
        private int LastRTMatchIndex = 0;

        // OLEDB specific offset computation variables
        private int OLEDB_TotalOffset = 0;  // A running total of the Timer Offset used to compute the average
        /// <summary>
        /// The average is the total divided by this count. Samples of 2, 3 and 4 give a total of 9,
        /// a count of 3 and an average of 3.0. The total and count are int but the average is
        /// double, so a fraction such as 10 / 4 = 2.5 survives only if the division is done in
        /// floating point.
        /// </summary>
        private int OLEDB_CountOffset = 0;	// The number of samples that are included in the average
        /// <summary>
        /// The OLEDB average is derived from OLEDB_TotalOffset and OLEDB_CountOffset. It starts at
        /// 0 before any sample.
        /// </summary>
        private double OLEDB_AverageOffset = 0;

        // ODBC specific offset computation variables
        private int ODBC_TotalOffset = 0;	// A running total of the Timer Offset used to compute the average
        /// <summary>
        /// ODBC uses the same total, count and average scheme as OLEDB. Its samples are kept apart,
        /// so they never enter another backend's average.
        /// </summary>
        private int ODBC_CountOffset = 0;	// The number of samples that are included in the average
        /// <summary>
        /// The ODBC average is derived from ODBC_TotalOffset and ODBC_CountOffset, just as the
        /// OLEDB average is.
        /// </summary>
        private double ODBC_AverageOffset = 0;

        // SQL Server specific offset computation variables
        private int SQL_TotalOffset = 0;	// A running total of the Timer Offset used to compute the average
        /// <summary>
        /// SQL Server keeps its own total and count under the same scheme as OLEDB and ODBC.
        /// </summary>
        private int SQL_CountOffset = 0;	// The number of samples that are included in the average
        /// <summary>
        /// The SQL Server average starts at 0 and is derived from SQL_TotalOffset and
        /// SQL_CountOffset.
        /// </summary>
        private double SQL_AverageOffset = 0;
				#endregion

				#region Windows Communications DLL API

				/// <summary>
				/// SetLastError = true keeps each call's Win32 error code available to
				/// Marshal.GetLastWin32Error. The functions returning int report success as nonzero
				/// and failure as zero. GetCommState and SetCommState are used as a pair: read the
				/// DCB, change it, then write it back.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int SetCommState(IntPtr hCommDev, ref DCB lpDCB);
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int GetCommState(IntPtr hCommDev, out DCB lpDCB);
				/// <summary>
				/// CharSet.Auto picks the wide-character entry point on NT-based Windows, so the
				/// definition string is marshaled as UTF-16. BuildCommDCB fills the DCB from a
				/// mode-style string such as "baud=9600 parity=N data=8 stop=1".
				/// </summary>
				[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)] 
				static extern int BuildCommDCB(string lpDef, ref DCB lpDCB);
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int GetCommProperties(IntPtr hCommDev, out COMMPROP lpCommProp);
				/// <summary>
				/// SetupComm asks the driver for input and output queue sizes in bytes.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int SetupComm(IntPtr hFile, int dwInQueue, int dwOutQueue);
				/// <summary>
				/// SetCommTimeouts sets how long reads and writes wait, and GetCommTimeouts reads
				/// those values back through the same COMMTIMEOUTS layout.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int SetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts); 
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int GetCommTimeouts(IntPtr hFile, ref  COMMTIMEOUTS lpCommTimeouts); 
				/// <summary>
				/// ClearCommError clears the port's error state so I/O can continue. It returns the
				/// error mask and, in COMSTAT, the queue counts.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int ClearCommError(IntPtr hFile, out CommErrorMasks Mask, out COMSTAT lpComStat); 
				/// <summary>
				/// dwFlags takes the PURGE_ constants above, combined with OR.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int PurgeComm(IntPtr hFile, int dwFlags);
				/// <summary>
				/// EscapeCommFunction runs the extended function chosen by the ifunc code. Unlike
				/// most of its neighbours it returns bool.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern bool EscapeCommFunction(IntPtr hFile, int ifunc);
				/// <summary>
				/// WaitCommEvent waits for one of the events selected by SetCommMask. On an
				/// overlapped handle it can return zero with ERROR_IO_PENDING, and the event mask
				/// becomes valid only after the operation completes.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int WaitCommEvent(IntPtr hFile, out EventMasks Mask, ref OVERLAPPED lpOverlap);
				/// <summary>
				/// WriteFile sends a byte array. On an overlapped handle the byte count is final
				/// only after GetOverlappedResult.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int WriteFile(IntPtr hFile, byte[] Buffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);
				/// <summary>
				/// ReadFile receives data into a StringBuilder rather than a byte array, so the
				/// marshaler supplies a character buffer based on the builder's capacity.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int ReadFile(IntPtr hFile, StringBuilder buffer, int nNumberOfBytesToRead, out int lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);
				/// <summary>
				/// lpSecurityAttributes and hTemplateFile are declared as int so that 0 can be
				/// passed for none. Serial ports are opened with OPEN_EXISTING because a port
				/// cannot be created.
				/// </summary>
				[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)] 
				static extern IntPtr CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);
				/// <summary>
				/// CloseHandle closes the port handle from CreateFile and the event handles from
				/// CreateEvent.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern bool CloseHandle(IntPtr hObject);
				/// <summary>
				/// GetCommModemStatus writes the modem-control signal bits into lpModemStatus. It
				/// is public, unlike the other imports.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)]
				public static extern bool GetCommModemStatus(IntPtr hFile, ref int lpModemStatus);
				/// <summary>
				/// SetEvent signals an event handle, releasing any WaitForSingleObject call waiting
				/// on it.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)]
				static extern bool SetEvent(IntPtr hEvent);
				/// <summary>
				/// bManualReset and bInitialState take 0 or 1. A null name creates an unnamed
				/// event. Failure returns IntPtr.Zero, not the -1 that CreateFile returns.
				/// </summary>
				[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
				static extern IntPtr CreateEvent(IntPtr lpEventAttributes, int bManualReset, int bInitialState, string lpName);
				/// <summary>
				/// dwMilliseconds takes a timeout or INFINITE. The result is compared with
				/// WAIT_OBJECT_0 and WAIT_TIMEOUT.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)]
				static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);
				/// <summary>
				/// A nonzero bWait blocks until the operation finishes. A zero bWait returns at
				/// once and reports ERROR_IO_INCOMPLETE if the operation is still running.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)] 
				static extern int GetOverlappedResult(IntPtr hFile, ref OVERLAPPED lpOverlapped, out int lpNumberOfBytesTransferred, int bWait);
				/// <summary>
				/// SetCommMask chooses which events WaitCommEvent reports. The mask is passed as
				/// int here, while WaitCommEvent hands it back as EventMasks.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)]
				static extern int SetCommMask(IntPtr hFile, int lpEvtMask);
				/// <summary>
				/// lpdwSize is in and out: it carries the size of COMMCONFIG in and returns the
				/// size actually needed.
				/// </summary>
				[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
				static extern bool GetDefaultCommConfig(string lpszName, ref COMMCONFIG lpCC, ref int lpdwSize);
				/// <summary>
				/// SetCommBreak holds the transmit line in the break state until ClearCommBreak is
				/// called, so the two calls go together.
				/// </summary>
				[DllImport("kernel32.dll", SetLastError = true)]
				static extern bool SetCommBreak(IntPtr hFile);
				[DllImport("kernel32.dll", SetLastError = true)]
				static extern bool ClearCommBreak(IntPtr hFile);
				#endregion

				/// <summary>
				/// The event field is null while no handler is attached, so it is raised only after
				/// a null check or with a null-conditional call.
				/// </summary>
				public event DataCapturedEventHandler DataCapturedEvent;

        /// <summary>
        /// This constructor supplies null as the third argument of the three-parameter constructor
        /// and does no other work.
        /// </summary>
        public DataCapture(Logger cPDCLogger, Settings cPDCSettings)
            : this(cPDCLogger, cPDCSettings, null)
        {
        }
    }
}
