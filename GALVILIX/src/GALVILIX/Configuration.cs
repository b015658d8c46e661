/*
 * Maps the program's settings onto XML in a .NET configuration file: TALVAVANSettings is the
 * ConfigurationSection, and each of its properties is a child element typed as one of the other
 * ConfigurationElement classes declared here. Every class repeats one pattern. Its static
 * constructor creates a ConfigurationProperty for each setting, with the XML name, the type and,
 * where given, a default. It adds each one to a static ConfigurationPropertyCollection, and the
 * Properties override hands that collection to the runtime. The public properties then get and set
 * values through the base indexer, keyed by those static descriptors, so all instances share the
 * descriptors while each instance holds its own values.
 */
namespace GALVILIX
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Configuration element for general application options: startup and tray behaviour, bell
    /// sounds, admin lock, abandoned-call alarms, history size and table name.
    /// </summary>
    public class OtherSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_AutoStart;
        /// <summary>
        /// Each static descriptor is built once, in the static constructor, and only serves as the
        /// key that the getters and setters pass to the base indexer. The value itself is stored
        /// per element instance, so two OtherSettings objects can hold different values under the
        /// same descriptor.
        /// </summary>
        static private ConfigurationProperty s_MinimizeToTray;
        static private ConfigurationProperty s_StartMinimized;
        /// <summary>
        /// BeepOnBell and SoundOnBell are independent flags, and nothing in this class links them
        /// to each other or requires SoundFile to be set when SoundOnBell is true.
        /// </summary>
        static private ConfigurationProperty s_BeepOnBell;
        static private ConfigurationProperty s_SoundOnBell;
        static private ConfigurationProperty s_SoundFile;

        /// <summary>
        /// Only a stored flag; this class itself enforces nothing about who may change the other
        /// settings.
        /// </summary>
        static private ConfigurationProperty s_DisableNonAdminChanges;

        /// <summary>
        /// Two separate flags, one per prefix, following the same RT and LOG split as the section's
        /// two printer elements; setting one leaves the other unchanged.
        /// </summary>
        static private ConfigurationProperty s_RTAlarmAbandoned;
        static private ConfigurationProperty s_LOGAlarmAbandoned;
        /// <summary>
        /// No unit is recorded for this number, and its descriptor gives no default, so the
        /// runtime's own Int32 default applies when the attribute is absent.
        /// </summary>
        static private ConfigurationProperty s_DismissAlarmAfter;

        /// <summary>
        /// Together with s_Table, these are the only non-Boolean settings of this element that
        /// carry an explicit default.
        /// </summary>
        static private ConfigurationProperty s_MaximumHistory;
        static private ConfigurationProperty s_Table;

        /// <summary>
        /// Shared by every OtherSettings instance; it is filled once in the static constructor and
        /// afterwards only returned by Properties.
        /// </summary>
        static private ConfigurationPropertyCollection s_OtherProperties;

        /// <summary>
        /// The runtime reads and writes this element through the static collection returned by
        /// Properties, so the names given here are the XML attribute names. Renaming one makes
        /// existing config files fall back to the defaults.
        /// </summary>
        static OtherSettings()
        {
            // Property initialization
            s_AutoStart = new ConfigurationProperty("AutoStart", typeof(Boolean), false);
            // The third argument is the value returned when the attribute is missing. For every
            // Boolean setting of this element it is false, the same as the DefaultValue on the
            // matching property further down.
            s_MinimizeToTray = new ConfigurationProperty("MinimizeToTray", typeof(Boolean), false);
            s_StartMinimized = new ConfigurationProperty("StartMinimized", typeof(Boolean), false);
            s_BeepOnBell = new ConfigurationProperty("BeepOnBell", typeof(Boolean), false);
            s_SoundOnBell = new ConfigurationProperty("SoundOnBell", typeof(Boolean), false);
            // Uses the two-argument constructor, so there is no explicit fallback here; with the
            // attribute absent the value comes from the runtime's default for String, not from a
            // file name chosen in this class.
            s_SoundFile = new ConfigurationProperty("SoundFile", typeof(String));

            s_DisableNonAdminChanges = new ConfigurationProperty("DisableNonAdminChanges", typeof(Boolean), false);

            s_RTAlarmAbandoned = new ConfigurationProperty("RTAlarmAbandoned", typeof(Boolean), false);
            s_LOGAlarmAbandoned = new ConfigurationProperty("LOGAlarmAbandoned", typeof(Boolean), false);
            // Like SoundFile, this has no default argument, and the matching property below
            // declares no DefaultValue either, so the two declarations agree.
            s_DismissAlarmAfter = new ConfigurationProperty("DismissAlarmAfter", typeof(Int32));

            // The defaults given here take effect when the attribute is absent, so keep them in
            // step with the DefaultValue on the matching attribute below.
            s_MaximumHistory = new ConfigurationProperty("MaximumHistory", typeof(Int32), 200);
            // With no Table attribute the getter returns "callstats"; with Table="stats2" it
            // returns "stats2" as written, since no validator is attached to check or trim the
            // name.
            s_Table = new ConfigurationProperty("Table", typeof(String), "callstats");

            // Created after every descriptor above exists, so each Add below receives an object
            // that has already been built.
            s_OtherProperties = new ConfigurationPropertyCollection();

            // One Add per descriptor. A setting created above but left out here would be missing
            // from Properties, and an attribute of that name in the file would then be rejected as
            // unrecognized when the element is read.
            s_OtherProperties.Add(s_AutoStart);
            s_OtherProperties.Add(s_MinimizeToTray);
            s_OtherProperties.Add(s_StartMinimized);
            s_OtherProperties.Add(s_BeepOnBell);
            s_OtherProperties.Add(s_SoundOnBell);
            s_OtherProperties.Add(s_SoundFile);

            s_OtherProperties.Add(s_DisableNonAdminChanges);

            s_OtherProperties.Add(s_RTAlarmAbandoned);
            s_OtherProperties.Add(s_LOGAlarmAbandoned);
            s_OtherProperties.Add(s_DismissAlarmAfter);

            s_OtherProperties.Add(s_MaximumHistory);
            s_OtherProperties.Add(s_Table);
        }

        /// <summary>
        /// The cast unboxes whatever the indexer returns; the descriptor is typed Boolean with a
        /// Boolean default, so both the loaded value and the fallback are bool.
        /// </summary>
        [ConfigurationProperty("AutoStart", IsRequired = false, DefaultValue = false)]
        public bool AutoStart
        {
            get { return (bool)this[s_AutoStart]; }
            // Assigning through the indexer marks the element as modified, so a later save of the
            // configuration writes this attribute out; on a read-only element the assignment
            // throws instead.
            set { this[s_AutoStart] = value; }
        }

        [ConfigurationProperty("MinimizeToTray", IsRequired = false, DefaultValue = false)]
        public bool MinimizeToTray
        {
            // Reading does not go back to the file: the value is the one loaded when the element
            // was read, or the one last assigned on this instance.
            get { return (bool)this[s_MinimizeToTray]; }
            set { this[s_MinimizeToTray] = value; }
        }

        [ConfigurationProperty("StartMinimized", IsRequired = false, DefaultValue = false)]
        public bool StartMinimized
        {
            get { return (bool)this[s_StartMinimized]; }
            set { this[s_StartMinimized] = value; }
        }

        [ConfigurationProperty("BeepOnBell", IsRequired = false, DefaultValue = false)]
        public bool BeepOnBell
        {
            get { return (bool)this[s_BeepOnBell]; }
            set { this[s_BeepOnBell] = value; }
        }

        [ConfigurationProperty("SoundOnBell", IsRequired = false, DefaultValue = false)]
        public bool SoundOnBell
        {
            get { return (bool)this[s_SoundOnBell]; }
            set { this[s_SoundOnBell] = value; }
        }

        [ConfigurationProperty("SoundFile", IsRequired = false)]
        public string SoundFile
        {
            get { return (string)this[s_SoundFile]; }
            // Any string is accepted; nothing here checks that the path exists or names a playable
            // sound.
            set { this[s_SoundFile] = value; }
        }

        [ConfigurationProperty("DisableNonAdminChanges", IsRequired = false, DefaultValue = false)]
        public bool DisableNonAdminChanges
        {
            get { return (bool)this[s_DisableNonAdminChanges]; }
            // The setter only stores the flag; no permission check happens in this class.
            set { this[s_DisableNonAdminChanges] = value; }
        }

        [ConfigurationProperty("RTAlarmAbandoned", IsRequired = false, DefaultValue = false)]
        public bool RTAlarmAbandoned
        {
            get { return (bool)this[s_RTAlarmAbandoned]; }
            set { this[s_RTAlarmAbandoned] = value; }
        }

        [ConfigurationProperty("LOGAlarmAbandoned", IsRequired = false, DefaultValue = false)]
        public bool LOGAlarmAbandoned
        {
            get { return (bool)this[s_LOGAlarmAbandoned]; }
            set { this[s_LOGAlarmAbandoned] = value; }
        }

        [ConfigurationProperty("DismissAlarmAfter", IsRequired = false)]
        public Int32 DismissAlarmAfter
        {
            // With no DismissAlarmAfter attribute, this returns the runtime's Int32 default rather
            // than a value chosen here.
            get { return (Int32)this[s_DismissAlarmAfter]; }
            set { this[s_DismissAlarmAfter] = value; }
        }

        [ConfigurationProperty("MaximumHistory", IsRequired = false, DefaultValue = 200)]
        public Int32 MaximumHistory
        {
            // With no MaximumHistory attribute this returns 200, and MaximumHistory="500" gives
            // 500. No validator limits the range, so 0 or a negative number is returned as
            // written.
            get { return (Int32)this[s_MaximumHistory]; }
            set { this[s_MaximumHistory] = value; }
        }

        [ConfigurationProperty("Table", IsRequired = false, DefaultValue = "callstats")]
        public string Table
        {
            // Returns "callstats" unless the file or a setter supplied another name.
            get { return (string)this[s_Table]; }
            set { this[s_Table] = value; }
        }

        /// <summary>
        /// Returning the prebuilt static collection means the attributes on the properties above
        /// are not reflected over. Any new setting must be created and added in the static
        /// constructor too.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_OtherProperties; }
        }
    }

    /// <summary>
    /// Settings for running the capture host as a Windows service and the address and port it is
    /// reached on. By default it is local, at localhost, on port 50001.
    /// </summary>
    public class WindowsServiceSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_Service;
        static private ConfigurationProperty s_Local;
        static private ConfigurationProperty s_Port;
        static private ConfigurationProperty s_Address;
        /// <summary>
        /// ServicesDependendedOn is a single string; nothing here splits it into separate names.
        /// </summary>
        static private ConfigurationProperty s_ServicesDependendedOn;

        /// <summary>
        /// Shared by all WindowsServiceSettings instances and returned unchanged by Properties.
        /// </summary>
        static private ConfigurationPropertyCollection s_WindowsServiceProperties;

        /// <summary>
        /// As in OtherSettings, these names are the XML attribute names, and the defaults here
        /// apply when an attribute is missing.
        /// </summary>
        static WindowsServiceSettings()
        {
            // Property initialization
            s_Service = new ConfigurationProperty("Service", typeof(Boolean), false);
            // Each default here matches the DefaultValue on the property below: true for Local,
            // 50001 for Port and "localhost" for Address.
            s_Local = new ConfigurationProperty("Local", typeof(Boolean), true);
            // Port is a plain Int32 with no validator, so values outside 1 to 65535 are stored and
            // returned unchanged.
            s_Port = new ConfigurationProperty("Port", typeof(Int32), 50001);
            s_Address = new ConfigurationProperty("Address", typeof(String), "localhost");
            // No default argument; when the attribute is absent, the runtime's default for String
            // applies.
            s_ServicesDependendedOn = new ConfigurationProperty("ServicesDependendedOn", typeof(String));

            s_WindowsServiceProperties = new ConfigurationPropertyCollection();

            s_WindowsServiceProperties.Add(s_Service);
            s_WindowsServiceProperties.Add(s_Local);
            s_WindowsServiceProperties.Add(s_Port);
            s_WindowsServiceProperties.Add(s_Address);
            s_WindowsServiceProperties.Add(s_ServicesDependendedOn);
        }

        [ConfigurationProperty("Service", IsRequired = false, DefaultValue = false)]
        public bool Service
        {
            get { return (bool)this[s_Service]; }
            set { this[s_Service] = value; }
        }

        [ConfigurationProperty("Local", IsRequired = false, DefaultValue = true)]
        public bool Local
        {
            get { return (bool)this[s_Local]; }
            set { this[s_Local] = value; }
        }

        [ConfigurationProperty("Port", IsRequired = false, DefaultValue = 50001)]
        public Int32 Port
        {
            // Port="50010" in the file makes this return 50010; without the attribute it returns
            // 50001.
            get { return (Int32)this[s_Port]; }
            set { this[s_Port] = value; }
        }

        [ConfigurationProperty("Address", IsRequired = false, DefaultValue = "localhost")]
        public string Address
        {
            // Returned as written; nothing here checks whether it is a host name or an IP address,
            // or whether it resolves.
            get { return (string)this[s_Address]; }
            set { this[s_Address] = value; }
        }

        [ConfigurationProperty("ServicesDependendedOn", IsRequired = false)]
        public string ServicesDependendedOn
        {
            get { return (string)this[s_ServicesDependendedOn]; }
            set { this[s_ServicesDependendedOn] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // Only these five descriptors describe this element to the runtime.
            get { return s_WindowsServiceProperties; }
        }
    }

    /// <summary>
    /// Holds the single optional file name used for imports.
    /// </summary>
    public class ImportSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_Filename;

        /// <summary>
        /// Filename is its only entry, so any other attribute on this element is rejected when the
        /// file is read.
        /// </summary>
        static private ConfigurationPropertyCollection s_ImportProperties;

        static ImportSettings()
        {
            // Property initialization
            s_Filename = new ConfigurationProperty("Filename", typeof(String));

            s_ImportProperties = new ConfigurationPropertyCollection();

            s_ImportProperties.Add(s_Filename);
        }

        [ConfigurationProperty("Filename", IsRequired = false)]
        public string Filename
        {
            // Since s_Filename has no default argument, a missing attribute gives the runtime's
            // String default.
            get { return (string)this[s_Filename]; }
            set { this[s_Filename] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_ImportProperties; }
        }
    }

    /// <summary>
    /// Root configuration section that groups every settings element of the program.
    /// </summary>
    public class TALVAVANSettings : ConfigurationSection
    {
        // Static objects
        static private ConfigurationProperty s_RTPrinter;
        /// <summary>
        /// RTPrinter and LOGPrinter use the same PrinterPortSettings type, so each is a separate
        /// instance with its own values and the same defaults.
        /// </summary>
        static private ConfigurationProperty s_LOGPrinter;

        /// <summary>
        /// All three database elements are stored side by side; this section does not choose
        /// between them.
        /// </summary>
        static private ConfigurationProperty s_OLEDB;
        static private ConfigurationProperty s_ODBC;
        static private ConfigurationProperty s_SQL;

        static private ConfigurationProperty s_EMail;

        static private ConfigurationProperty s_WindowsService;

        static private ConfigurationProperty s_Display;

        static private ConfigurationProperty s_Other;

        static private ConfigurationProperty s_Import;

        /// <summary>
        /// Unlike most of its siblings, this child's element name does not end in "Settings".
        /// </summary>
        static private ConfigurationProperty s_Window;


        /// <summary>
        /// Shared by the section type and handed to the runtime through Properties.
        /// </summary>
        static private ConfigurationPropertyCollection s_Properties;
        
        /// <summary>
        /// The names here are the child element names in the config file, for example
        /// "OLEDBSettings" rather than the "OLEDB" in the property attribute below. Only these
        /// names are used, because Properties returns this collection.
        /// </summary>
        static TALVAVANSettings()
        {
            // Property initialization
            s_RTPrinter = new ConfigurationProperty("RTPrinter", typeof(PrinterPortSettings));
            // The only difference between the two printer descriptors is the element name used in
            // the file.
            s_LOGPrinter = new ConfigurationProperty("LOGPrinter", typeof(PrinterPortSettings));

            s_OLEDB = new ConfigurationProperty("OLEDBSettings", typeof(OLEDBSettings));
            s_ODBC = new ConfigurationProperty("ODBCSettings", typeof(ODBCSettings));
            s_SQL = new ConfigurationProperty("SQLSettings", typeof(SQLSettings));

            s_EMail = new ConfigurationProperty("EMailSettings", typeof(EMailSettings));

            s_WindowsService = new ConfigurationProperty("WindowsServiceSettings", typeof(WindowsServiceSettings));

            s_Display = new ConfigurationProperty("DisplaySettings", typeof(DisplaySettings));

            s_Other = new ConfigurationProperty("OtherSettings", typeof(OtherSettings));

            s_Import = new ConfigurationProperty("ImportSettings", typeof(ImportSettings));
            
            s_Window = new ConfigurationProperty("Window", typeof(WindowSettings));


            // Every element must be added here, or its getter fails to find it in the section.
            s_Properties = new ConfigurationPropertyCollection();

            // The order of these calls only fixes the order of entries in the collection; each
            // getter finds its element by its own descriptor.
            s_Properties.Add(s_RTPrinter);
            s_Properties.Add(s_LOGPrinter);

            s_Properties.Add(s_OLEDB);
            s_Properties.Add(s_ODBC);
            s_Properties.Add(s_SQL);

            s_Properties.Add(s_EMail);

            s_Properties.Add(s_WindowsService);

            s_Properties.Add(s_Display);

            s_Properties.Add(s_Other);

            s_Properties.Add(s_Import);

            s_Properties.Add(s_Window);
        }

        [ConfigurationProperty("RTPrinter", IsRequired = false)]
        public PrinterPortSettings RTPrinter
        {
            // The cast is to the type given when s_RTPrinter was created. If the element is
            // missing from the file, the getter still returns an instance of that type holding its
            // defaults, so for example PortSpeed reads 9600 rather than failing on null.
            get { return (PrinterPortSettings)this[s_RTPrinter]; }
            set { this[s_RTPrinter] = value; }
        }

        [ConfigurationProperty("LOGPrinter", IsRequired = false)]
        public PrinterPortSettings LOGPrinter
        {
            // Reads the LOGPrinter element, which is a different instance from RTPrinter; changing
            // values on one leaves the other's values as they were.
            get { return (PrinterPortSettings)this[s_LOGPrinter]; }
            set { this[s_LOGPrinter] = value; }
        }

        [ConfigurationProperty("OLEDB", IsRequired = false)]
        public OLEDBSettings OLEDB
        {
            get { return (OLEDBSettings)this[s_OLEDB]; }
            set { this[s_OLEDB] = value; }
        }

        [ConfigurationProperty("ODBC", IsRequired = false)]
        public ODBCSettings ODBC
        {
            get { return (ODBCSettings)this[s_ODBC]; }
            set { this[s_ODBC] = value; }
        }

        [ConfigurationProperty("SQL", IsRequired = false)]
        public SQLSettings SQL
        {
            // Returns the child stored under "SQLSettings"; its four strings come back exactly as
            // written in the file.
            get { return (SQLSettings)this[s_SQL]; }
            set { this[s_SQL] = value; }
        }

        [ConfigurationProperty("EMail", IsRequired = false)]
        public EMailSettings EMail
        {
            get { return (EMailSettings)this[s_EMail]; }
            set { this[s_EMail] = value; }
        }

        [ConfigurationProperty("WindowsService", IsRequired = false)]
        public WindowsServiceSettings WindowsService
        {
            // Yields the WindowsServiceSettings child, whose own defaults (Local true, Port 50001,
            // Address "localhost") fill any attribute the file leaves out.
            get { return (WindowsServiceSettings)this[s_WindowsService]; }
            set { this[s_WindowsService] = value; }
        }

        [ConfigurationProperty("Display", IsRequired = false)]
        public DisplaySettings Display
        {
            // Yields the DisplaySettings child; with that element absent, every panel and window
            // flag except DisplayAsReceived reads true.
            get { return (DisplaySettings)this[s_Display]; }
            set { this[s_Display] = value; }
        }

        [ConfigurationProperty("Other", IsRequired = false)]
        public OtherSettings Other
        {
            // Yields the OtherSettings child, so for example Other.MaximumHistory is 200 when
            // neither the element nor the attribute is present.
            get { return (OtherSettings)this[s_Other]; }
            set { this[s_Other] = value; }
        }

        [ConfigurationProperty("Import", IsRequired = false)]
        public ImportSettings Import
        {
            // Yields the ImportSettings child, whose single Filename has no default.
            get { return (ImportSettings)this[s_Import]; }
            set { this[s_Import] = value; }
        }

        [ConfigurationProperty("Window", IsRequired = false)]
        public WindowSettings Window
        {
            // Yields the WindowSettings child; its State falls back to Normal when absent.
            get { return (WindowSettings)this[s_Window]; }
            set { this[s_Window] = value; }
        }

        /// <summary>
        /// Supplies the hand-built collection, so the element names from the static constructor are
        /// the ones used in the file.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_Properties; }
        }
    }

    /// <summary>
    /// Serial or TCP/IP port settings of one printer (the section's RTPrinter and LOGPrinter).
    /// </summary>
    public class PrinterPortSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_PortName;
        static private ConfigurationProperty s_PortSpeed;
        /// <summary>
        /// Parity, StopBits and FlowControl are kept as strings, not as serial-port enum types, so
        /// this class does not check that their text is a valid setting.
        /// </summary>
        static private ConfigurationProperty s_Parity;
        static private ConfigurationProperty s_DataBits;
        static private ConfigurationProperty s_StopBits;
        static private ConfigurationProperty s_FlowControl;
        /// <summary>
        /// Both the serial fields and TCPIPPort are kept whatever UseTCPIP holds; the flag does not
        /// clear or hide either set here.
        /// </summary>
        static private ConfigurationProperty s_UseTCPIP;
        static private ConfigurationProperty s_TCPIPPort;

        /// <summary>
        /// Shared by the two printer instances of the section; only their values differ.
        /// </summary>
        static private ConfigurationPropertyCollection s_PrinterPortProperties;

        static PrinterPortSettings()
        {
            // Property initialization
            s_PortName = new ConfigurationProperty("PortName", typeof(String));
            // With every serial attribute missing, the defaults together give PortSpeed 9600,
            // Parity "N", DataBits 8, StopBits "1" and FlowControl "None".
            s_PortSpeed = new ConfigurationProperty("PortSpeed", typeof(Int32), 9600);
            s_Parity = new ConfigurationProperty("Parity", typeof(String), "N");
            s_DataBits = new ConfigurationProperty("DataBits", typeof(Int32), 8);
            s_StopBits = new ConfigurationProperty("StopBits", typeof(String), "1");
            s_FlowControl = new ConfigurationProperty("FlowControl", typeof(String), "None");
            s_UseTCPIP = new ConfigurationProperty("UseTCPIP", typeof(Boolean), false);
            // Unlike PortSpeed and DataBits, TCPIPPort has no default, so with the attribute
            // missing it reads as the runtime's Int32 default.
            s_TCPIPPort = new ConfigurationProperty("TCPIPPort", typeof(Int32));

            s_PrinterPortProperties = new ConfigurationPropertyCollection();

            s_PrinterPortProperties.Add(s_PortName);
            s_PrinterPortProperties.Add(s_PortSpeed);
            s_PrinterPortProperties.Add(s_Parity);
            s_PrinterPortProperties.Add(s_DataBits);
            s_PrinterPortProperties.Add(s_StopBits);
            s_PrinterPortProperties.Add(s_FlowControl);
            s_PrinterPortProperties.Add(s_UseTCPIP);
            s_PrinterPortProperties.Add(s_TCPIPPort);
        }

        [ConfigurationProperty("PortName", IsRequired = false)]
        public string PortName
        {
            // PortName has no default, so with the attribute absent this returns the runtime's
            // String default rather than a port chosen here.
            get { return (string)this[s_PortName]; }
            set { this[s_PortName] = value; }
        }

        [ConfigurationProperty("PortSpeed", IsRequired = false, DefaultValue = 9600)]
        public Int32 PortSpeed
        {
            // PortSpeed="19200" returns 19200; any Int32 is accepted, since no validator limits it
            // to standard rates.
            get { return (Int32)this[s_PortSpeed]; }
            set { this[s_PortSpeed] = value; }
        }

        [ConfigurationProperty("Parity", IsRequired = false, DefaultValue = "N")]
        public string Parity
        {
            // Returned as raw text, "N" by default; any conversion for a serial port is left to
            // the caller.
            get { return (string)this[s_Parity]; }
            set { this[s_Parity] = value; }
        }

        [ConfigurationProperty("DataBits", IsRequired = false, DefaultValue = 8)]
        public Int32 DataBits
        {
            // Returns 8 unless the file or a setter gives another number; no range check is
            // applied.
            get { return (Int32)this[s_DataBits]; }
            set { this[s_DataBits] = value; }
        }

        [ConfigurationProperty("StopBits", IsRequired = false, DefaultValue = "1")]
        public string StopBits
        {
            // Also text, so a value such as "1.5" is kept exactly as written rather than parsed
            // into a number.
            get { return (string)this[s_StopBits]; }
            set { this[s_StopBits] = value; }
        }

        [ConfigurationProperty("FlowControl", IsRequired = false, DefaultValue = "None")]
        public string FlowControl
        {
            // Returns "None" by default; the text is not matched against any list of allowed
            // values.
            get { return (string)this[s_FlowControl]; }
            set { this[s_FlowControl] = value; }
        }

        [ConfigurationProperty("UseTCPIP", IsRequired = false, DefaultValue = false)]
        public bool UseTCPIP
        {
            get { return (bool)this[s_UseTCPIP]; }
            set { this[s_UseTCPIP] = value; }
        }

        [ConfigurationProperty("TCPIPPort", IsRequired = false)]
        public Int32 TCPIPPort
        {
            // Returned whether or not UseTCPIP is true.
            get { return (Int32)this[s_TCPIPPort]; }
            set { this[s_TCPIPPort] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_PrinterPortProperties; }
        }
    }

    /// <summary>
    /// The Microsoft Access database reached through OLE DB.
    /// </summary>
    public class OLEDBSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_Database;

        /// <summary>
        /// Holds the single Database descriptor for this element.
        /// </summary>
        static private ConfigurationPropertyCollection s_OLEDBProperties;

        static OLEDBSettings()
        {
            // Property initialization
            s_Database = new ConfigurationProperty("Database", typeof(String));

            s_OLEDBProperties = new ConfigurationPropertyCollection();

            s_OLEDBProperties.Add(s_Database);
        }

        [ConfigurationProperty("Database", IsRequired = false)]
        public string Database
        {
            // Database holds whatever path or name is in the file; nothing here checks that it
            // exists.
            get { return (string)this[s_Database]; }
            set { this[s_Database] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_OLEDBProperties; }
        }
    }

    /// <summary>
    /// The ODBC data source name and its credentials.
    /// </summary>
    public class ODBCSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_DSN;
        static private ConfigurationProperty s_Username;
        static private ConfigurationProperty s_Password;

        /// <summary>
        /// The three descriptors in this collection belong to ODBCSettings alone.
        /// </summary>
        static private ConfigurationPropertyCollection s_ODBCProperties;

        static ODBCSettings()
        {
            // Property initialization
            s_DSN = new ConfigurationProperty("DSN", typeof(String));
            s_Username = new ConfigurationProperty("Username", typeof(String));
            s_Password = new ConfigurationProperty("Password", typeof(String));

            s_ODBCProperties = new ConfigurationPropertyCollection();

            s_ODBCProperties.Add(s_DSN);
            s_ODBCProperties.Add(s_Username);
            s_ODBCProperties.Add(s_Password);
        }

        [ConfigurationProperty("DSN", IsRequired = false)]
        public string DSN
        {
            // Returned as text; no connection is opened or tested here.
            get { return (string)this[s_DSN]; }
            set { this[s_DSN] = value; }
        }

        [ConfigurationProperty("Username", IsRequired = false)]
        public string Username
        {
            get { return (string)this[s_Username]; }
            set { this[s_Username] = value; }
        }

        [ConfigurationProperty("Password", IsRequired = false)]
        public string Password
        {
            get { return (string)this[s_Password]; }
            set { this[s_Password] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_ODBCProperties; }
        }
    }

    /// <summary>
    /// The SQL Server host, database and credentials; with no credentials integrated security is used.
    /// </summary>
    public class SQLSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_Server;
        /// <summary>
        /// This s_Database is a different object from OLEDBSettings' s_Database, even though both
        /// use the XML name "Database"; each class keeps its own static descriptors and collection.
        /// </summary>
        static private ConfigurationProperty s_Database;
        static private ConfigurationProperty s_Username;
        static private ConfigurationProperty s_Password;

        static private ConfigurationPropertyCollection s_SQLProperties;

        static SQLSettings()
        {
            // Property initialization
            s_Server = new ConfigurationProperty("Server", typeof(String));
            s_Database = new ConfigurationProperty("Database", typeof(String));
            s_Username = new ConfigurationProperty("Username", typeof(String));
            s_Password = new ConfigurationProperty("Password", typeof(String));

            s_SQLProperties = new ConfigurationPropertyCollection();

            s_SQLProperties.Add(s_Server);
            s_SQLProperties.Add(s_Database);
            s_SQLProperties.Add(s_Username);
            s_SQLProperties.Add(s_Password);
        }

        [ConfigurationProperty("Server", IsRequired = false)]
        public string Server
        {
            // Returned exactly as written in the file; the host is not resolved here.
            get { return (string)this[s_Server]; }
            set { this[s_Server] = value; }
        }

        [ConfigurationProperty("Database", IsRequired = false)]
        public string Database
        {
            get { return (string)this[s_Database]; }
            set { this[s_Database] = value; }
        }

        [ConfigurationProperty("Username", IsRequired = false)]
        public string Username
        {
            // Both Username and Password have no default, so leaving them out of the file gives
            // the runtime's String default for each.
            get { return (string)this[s_Username]; }
            set { this[s_Username] = value; }
        }

        [ConfigurationProperty("Password", IsRequired = false)]
        public string Password
        {
            get { return (string)this[s_Password]; }
            set { this[s_Password] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_SQLProperties; }
        }
    }

    /// <summary>
    /// The SMTP server and addresses used to report database errors by e-mail.
    /// </summary>
    public class EMailSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_SMTPServer;
        /// <summary>
        /// Port is the only setting here with a default, 25, the usual SMTP port; SMTPServer, From
        /// and To have none.
        /// </summary>
        static private ConfigurationProperty s_Port;
        static private ConfigurationProperty s_From;
        /// <summary>
        /// To is a single string; nothing here splits it into separate addresses.
        /// </summary>
        static private ConfigurationProperty s_To;

        static private ConfigurationPropertyCollection s_EMailProperties;

        static EMailSettings()
        {
            // Property initialization
            s_SMTPServer = new ConfigurationProperty("SMTPServer", typeof(String));
            s_Port = new ConfigurationProperty("Port", typeof(Int32), 25);
            s_From = new ConfigurationProperty("From", typeof(String));
            s_To = new ConfigurationProperty("To", typeof(String));

            s_EMailProperties = new ConfigurationPropertyCollection();

            s_EMailProperties.Add(s_SMTPServer);
            s_EMailProperties.Add(s_Port);
            s_EMailProperties.Add(s_From);
            s_EMailProperties.Add(s_To);
        }

        [ConfigurationProperty("SMTPServer", IsRequired = false)]
        public string SMTPServer
        {
            get { return (string)this[s_SMTPServer]; }
            set { this[s_SMTPServer] = value; }
        }

        [ConfigurationProperty("Port", IsRequired = false, DefaultValue = 25)]
        public Int32 Port
        {
            // Port="587" returns 587, and with no attribute it returns 25; no range check is
            // applied.
            get { return (Int32)this[s_Port]; }
            set { this[s_Port] = value; }
        }

        [ConfigurationProperty("From", IsRequired = false)]
        public string From
        {
            get { return (string)this[s_From]; }
            set { this[s_From] = value; }
        }

        [ConfigurationProperty("To", IsRequired = false)]
        public string To
        {
            get { return (string)this[s_To]; }
            set { this[s_To] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_EMailProperties; }
        }
    }

    /// <summary>
    /// What the main window shows, the phone number format, and the fonts and colours of its boxes.
    /// </summary>
    public class DisplaySettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_LOGPanel;
        static private ConfigurationProperty s_RealtimePanel;
        static private ConfigurationProperty s_LOGWindow;
        static private ConfigurationProperty s_RealtimeWindow;
        static private ConfigurationProperty s_LoggingWindow;
        static private ConfigurationProperty s_LOGWindowOnTop;
        /// <summary>
        /// DisplayAsReceived is the only Boolean of this element that defaults to false; every
        /// other flag here defaults to true.
        /// </summary>
        static private ConfigurationProperty s_DisplayAsReceived;
        static private ConfigurationProperty s_PhoneFormat;
        /// <summary>
        /// Four pairs of font and colour strings follow, for the panels, the LOG printer output,
        /// the RT printer output and the logging output. None has a default, and nothing here
        /// converts them to font or colour objects.
        /// </summary>
        static private ConfigurationProperty s_PanelsFont;
        static private ConfigurationProperty s_PanelsColor;
        static private ConfigurationProperty s_LOGPrinterOutputFont;
        static private ConfigurationProperty s_LOGPrinterOutputColor;
        static private ConfigurationProperty s_RTPrinterOutputFont;
        static private ConfigurationProperty s_RTPrinterOutputColor;
        static private ConfigurationProperty s_LoggingOutputFont;
        static private ConfigurationProperty s_LoggingOutputColor;

        static private ConfigurationPropertyCollection s_DisplayProperties;

        static DisplaySettings()
        {
            // Property initialization
            s_LOGPanel = new ConfigurationProperty("LOGPanel", typeof(Boolean), true);
            s_RealtimePanel = new ConfigurationProperty("RealtimePanel", typeof(Boolean), true);
            s_LOGWindow = new ConfigurationProperty("LOGWindow", typeof(Boolean), true);
            s_RealtimeWindow = new ConfigurationProperty("RealtimeWindow", typeof(Boolean), true);
            s_LoggingWindow = new ConfigurationProperty("LoggingWindow", typeof(Boolean), true);
            s_LOGWindowOnTop = new ConfigurationProperty("LOGWindowOnTop", typeof(Boolean), true);
            s_DisplayAsReceived = new ConfigurationProperty("DisplayAsReceived", typeof(Boolean), false);
            // The runtime converts the attribute text to a PhoneFormats value on load, and it
            // falls back to PhoneFormats.None when the attribute is missing. The attribute
            // argument below shows that PhoneFormats is an enum.
            s_PhoneFormat = new ConfigurationProperty("PhoneFormat", typeof(PhoneFormats), PhoneFormats.None);
            s_PanelsFont = new ConfigurationProperty("PanelsFont", typeof(String));
            s_PanelsColor = new ConfigurationProperty("PanelsColor", typeof(String));
            s_LOGPrinterOutputFont = new ConfigurationProperty("LOGPrinterOutputFont", typeof(String));
            s_LOGPrinterOutputColor = new ConfigurationProperty("LOGPrinterOutputColor", typeof(String));
            s_RTPrinterOutputFont = new ConfigurationProperty("RTPrinterOutputFont", typeof(String));
            s_RTPrinterOutputColor = new ConfigurationProperty("RTPrinterOutputColor", typeof(String));
            s_LoggingOutputFont = new ConfigurationProperty("LoggingOutputFont", typeof(String));
            s_LoggingOutputColor = new ConfigurationProperty("LoggingOutputColor", typeof(String));

            // Filled with all sixteen display descriptors in the order they are declared above.
            s_DisplayProperties = new ConfigurationPropertyCollection();

            s_DisplayProperties.Add(s_LOGPanel);
            s_DisplayProperties.Add(s_RealtimePanel);
            s_DisplayProperties.Add(s_LOGWindow);
            s_DisplayProperties.Add(s_RealtimeWindow);
            s_DisplayProperties.Add(s_LoggingWindow);
            s_DisplayProperties.Add(s_LOGWindowOnTop);
            s_DisplayProperties.Add(s_DisplayAsReceived);
            s_DisplayProperties.Add(s_PhoneFormat);
            s_DisplayProperties.Add(s_PanelsFont);
            s_DisplayProperties.Add(s_PanelsColor);
            s_DisplayProperties.Add(s_LOGPrinterOutputFont);
            s_DisplayProperties.Add(s_LOGPrinterOutputColor);
            s_DisplayProperties.Add(s_RTPrinterOutputFont);
            s_DisplayProperties.Add(s_RTPrinterOutputColor);
            s_DisplayProperties.Add(s_LoggingOutputFont);
            s_DisplayProperties.Add(s_LoggingOutputColor);
        }

        [ConfigurationProperty("LOGPanel", IsRequired = false, DefaultValue = true)]
        public bool LOGPanel
        {
            get { return (bool)this[s_LOGPanel]; }
            set { this[s_LOGPanel] = value; }
        }

        [ConfigurationProperty("RealtimePanel", IsRequired = false, DefaultValue = true)]
        public bool RealtimePanel
        {
            get { return (bool)this[s_RealtimePanel]; }
            set { this[s_RealtimePanel] = value; }
        }

        [ConfigurationProperty("LOGWindow", IsRequired = false, DefaultValue = true)]
        public bool LOGWindow
        {
            get { return (bool)this[s_LOGWindow]; }
            set { this[s_LOGWindow] = value; }
        }

        [ConfigurationProperty("RealtimeWindow", IsRequired = false, DefaultValue = true)]
        public bool RealtimeWindow
        {
            get { return (bool)this[s_RealtimeWindow]; }
            set { this[s_RealtimeWindow] = value; }
        }

        [ConfigurationProperty("LoggingWindow", IsRequired = false, DefaultValue = true)]
        public bool LoggingWindow
        {
            get { return (bool)this[s_LoggingWindow]; }
            set { this[s_LoggingWindow] = value; }
        }

        [ConfigurationProperty("LOGWindowOnTop", IsRequired = false, DefaultValue = true)]
        public bool LOGWindowOnTop
        {
            get { return (bool)this[s_LOGWindowOnTop]; }
            set { this[s_LOGWindowOnTop] = value; }
        }

        [ConfigurationProperty("DisplayAsReceived", IsRequired = false, DefaultValue = false)]
        public bool DisplayAsReceived
        {
            get { return (bool)this[s_DisplayAsReceived]; }
            set { this[s_DisplayAsReceived] = value; }
        }

        [ConfigurationProperty("PhoneFormat", IsRequired = false, DefaultValue = PhoneFormats.None)]
        public PhoneFormats PhoneFormat
        {
            // The cast matches the descriptor's type, so the stored value is already a
            // PhoneFormats and no text parsing happens here.
            get { return (PhoneFormats)this[s_PhoneFormat]; }
            set { this[s_PhoneFormat] = value; }
        }

        [ConfigurationProperty("PanelsFont", IsRequired = false)]
        public string PanelsFont
        {
            // Returned as stored; any parsing into a font is left to the caller.
            get { return (string)this[s_PanelsFont]; }
            set { this[s_PanelsFont] = value; }
        }

        [ConfigurationProperty("PanelsColor", IsRequired = false)]
        public string PanelsColor
        {
            get { return (string)this[s_PanelsColor]; }
            set { this[s_PanelsColor] = value; }
        }

        [ConfigurationProperty("LOGPrinterOutputFont", IsRequired = false)]
        public string LOGPrinterOutputFont
        {
            get { return (string)this[s_LOGPrinterOutputFont]; }
            set { this[s_LOGPrinterOutputFont] = value; }
        }

        [ConfigurationProperty("LOGPrinterOutputColor", IsRequired = false)]
        public string LOGPrinterOutputColor
        {
            get { return (string)this[s_LOGPrinterOutputColor]; }
            set { this[s_LOGPrinterOutputColor] = value; }
        }

        [ConfigurationProperty("RTPrinterOutputFont", IsRequired = false)]
        public string RTPrinterOutputFont
        {
            get { return (string)this[s_RTPrinterOutputFont]; }
            set { this[s_RTPrinterOutputFont] = value; }
        }

        [ConfigurationProperty("RTPrinterOutputColor", IsRequired = false)]
        public string RTPrinterOutputColor
        {
            get { return (string)this[s_RTPrinterOutputColor]; }
            set { this[s_RTPrinterOutputColor] = value; }
        }

        [ConfigurationProperty("LoggingOutputFont", IsRequired = false)]
        public string LoggingOutputFont
        {
            get { return (string)this[s_LoggingOutputFont]; }
            set { this[s_LoggingOutputFont] = value; }
        }

        [ConfigurationProperty("LoggingOutputColor", IsRequired = false)]
        public string LoggingOutputColor
        {
            get { return (string)this[s_LoggingOutputColor]; }
            set { this[s_LoggingOutputColor] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return s_DisplayProperties; }
        }
    }

    /// <summary>
    /// The main window's last position, size and state.
    /// </summary>
    public class WindowSettings : ConfigurationElement
    {
        // Static objects
        static private ConfigurationProperty s_Top;
        /// <summary>
        /// Top, Left, Width and Height have no defaults, so a file without them gives the runtime's
        /// Int32 default for each, and nothing here checks that the rectangle lies on a screen.
        /// </summary>
        static private ConfigurationProperty s_Left;
        static private ConfigurationProperty s_Width;
        static private ConfigurationProperty s_Height;
        static private ConfigurationProperty s_State;

        static private ConfigurationPropertyCollection s_WindowProperties;

        static WindowSettings()
        {
            // Property initialization
            s_Top = new ConfigurationProperty("Top", typeof(Int32));
            s_Left = new ConfigurationProperty("Left", typeof(Int32));
            s_Width = new ConfigurationProperty("Width", typeof(Int32));
            s_Height = new ConfigurationProperty("Height", typeof(Int32));
            // State is the only window setting with a default, FormWindowState.Normal.
            s_State = new ConfigurationProperty("State", typeof(System.Windows.Forms.FormWindowState), System.Windows.Forms.FormWindowState.Normal);

            s_WindowProperties = new ConfigurationPropertyCollection();

            s_WindowProperties.Add(s_Top);
            s_WindowProperties.Add(s_Left);
            s_WindowProperties.Add(s_Width);
            s_WindowProperties.Add(s_Height);
            s_WindowProperties.Add(s_State);
        }

        [ConfigurationProperty("Top", IsRequired = false)]
        public Int32 Top
        {
            get { return (Int32)this[s_Top]; }
            set { this[s_Top] = value; }
        }

        [ConfigurationProperty("Left", IsRequired = false)]
        public Int32 Left
        {
            get { return (Int32)this[s_Left]; }
            set { this[s_Left] = value; }
        }

        [ConfigurationProperty("Width", IsRequired = false)]
        public Int32 Width
        {
            get { return (Int32)this[s_Width]; }
            set { this[s_Width] = value; }
        }

        [ConfigurationProperty("Height", IsRequired = false)]
        public Int32 Height
        {
            // Width and Height are plain Int32 values, so zero or negative sizes are stored and
            // returned as given.
            get { return (Int32)this[s_Height]; }
            set { this[s_Height] = value; }
        }

        [ConfigurationProperty("State", IsRequired = false, DefaultValue = System.Windows.Forms.FormWindowState.Normal)]
        public System.Windows.Forms.FormWindowState State
        {
            // The cast works because the descriptor was created with the FormWindowState type, so
            // the runtime converts the attribute text to that enum when loading.
            get { return (System.Windows.Forms.FormWindowState)this[s_State]; }
            set { this[s_State] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // Returns the five window descriptors built in the static constructor.
            get { return s_WindowProperties; }
        }
    }
}
