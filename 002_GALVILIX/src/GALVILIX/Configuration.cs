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
        static private ConfigurationProperty s_MinimizeToTray;
        static private ConfigurationProperty s_StartMinimized;
        static private ConfigurationProperty s_BeepOnBell;
        static private ConfigurationProperty s_SoundOnBell;
        static private ConfigurationProperty s_SoundFile;

        static private ConfigurationProperty s_DisableNonAdminChanges;

        static private ConfigurationProperty s_RTAlarmAbandoned;
        static private ConfigurationProperty s_LOGAlarmAbandoned;
        static private ConfigurationProperty s_DismissAlarmAfter;

        static private ConfigurationProperty s_MaximumHistory;
        static private ConfigurationProperty s_Table;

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
            s_MinimizeToTray = new ConfigurationProperty("MinimizeToTray", typeof(Boolean), false);
            s_StartMinimized = new ConfigurationProperty("StartMinimized", typeof(Boolean), false);
            s_BeepOnBell = new ConfigurationProperty("BeepOnBell", typeof(Boolean), false);
            s_SoundOnBell = new ConfigurationProperty("SoundOnBell", typeof(Boolean), false);
            s_SoundFile = new ConfigurationProperty("SoundFile", typeof(String));

            s_DisableNonAdminChanges = new ConfigurationProperty("DisableNonAdminChanges", typeof(Boolean), false);

            s_RTAlarmAbandoned = new ConfigurationProperty("RTAlarmAbandoned", typeof(Boolean), false);
            s_LOGAlarmAbandoned = new ConfigurationProperty("LOGAlarmAbandoned", typeof(Boolean), false);
            s_DismissAlarmAfter = new ConfigurationProperty("DismissAlarmAfter", typeof(Int32));

            // The defaults given here take effect when the attribute is absent, so keep them in
            // step with the DefaultValue on the matching attribute below.
            s_MaximumHistory = new ConfigurationProperty("MaximumHistory", typeof(Int32), 200);
            s_Table = new ConfigurationProperty("Table", typeof(String), "callstats");

            s_OtherProperties = new ConfigurationPropertyCollection();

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

        [ConfigurationProperty("AutoStart", IsRequired = false, DefaultValue = false)]
        public bool AutoStart
        {
            get { return (bool)this[s_AutoStart]; }
            set { this[s_AutoStart] = value; }
        }

        [ConfigurationProperty("MinimizeToTray", IsRequired = false, DefaultValue = false)]
        public bool MinimizeToTray
        {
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
            set { this[s_SoundFile] = value; }
        }

        [ConfigurationProperty("DisableNonAdminChanges", IsRequired = false, DefaultValue = false)]
        public bool DisableNonAdminChanges
        {
            get { return (bool)this[s_DisableNonAdminChanges]; }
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
            get { return (Int32)this[s_DismissAlarmAfter]; }
            set { this[s_DismissAlarmAfter] = value; }
        }

        [ConfigurationProperty("MaximumHistory", IsRequired = false, DefaultValue = 200)]
        public Int32 MaximumHistory
        {
            get { return (Int32)this[s_MaximumHistory]; }
            set { this[s_MaximumHistory] = value; }
        }

        [ConfigurationProperty("Table", IsRequired = false, DefaultValue = "callstats")]
        public string Table
        {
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
        static private ConfigurationProperty s_ServicesDependendedOn;

        static private ConfigurationPropertyCollection s_WindowsServiceProperties;

        /// <summary>
        /// As in OtherSettings, these names are the XML attribute names, and the defaults here
        /// apply when an attribute is missing.
        /// </summary>
        static WindowsServiceSettings()
        {
            // Property initialization
            s_Service = new ConfigurationProperty("Service", typeof(Boolean), false);
            s_Local = new ConfigurationProperty("Local", typeof(Boolean), true);
            s_Port = new ConfigurationProperty("Port", typeof(Int32), 50001);
            s_Address = new ConfigurationProperty("Address", typeof(String), "localhost");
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
            get { return (Int32)this[s_Port]; }
            set { this[s_Port] = value; }
        }

        [ConfigurationProperty("Address", IsRequired = false, DefaultValue = "localhost")]
        public string Address
        {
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
        static private ConfigurationProperty s_LOGPrinter;

        static private ConfigurationProperty s_OLEDB;
        static private ConfigurationProperty s_ODBC;
        static private ConfigurationProperty s_SQL;

        static private ConfigurationProperty s_EMail;

        static private ConfigurationProperty s_WindowsService;

        static private ConfigurationProperty s_Display;

        static private ConfigurationProperty s_Other;

        static private ConfigurationProperty s_Import;

        static private ConfigurationProperty s_Window;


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
            get { return (PrinterPortSettings)this[s_RTPrinter]; }
            set { this[s_RTPrinter] = value; }
        }

        [ConfigurationProperty("LOGPrinter", IsRequired = false)]
        public PrinterPortSettings LOGPrinter
        {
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
            get { return (WindowsServiceSettings)this[s_WindowsService]; }
            set { this[s_WindowsService] = value; }
        }

        [ConfigurationProperty("Display", IsRequired = false)]
        public DisplaySettings Display
        {
            get { return (DisplaySettings)this[s_Display]; }
            set { this[s_Display] = value; }
        }

        [ConfigurationProperty("Other", IsRequired = false)]
        public OtherSettings Other
        {
            get { return (OtherSettings)this[s_Other]; }
            set { this[s_Other] = value; }
        }

        [ConfigurationProperty("Import", IsRequired = false)]
        public ImportSettings Import
        {
            get { return (ImportSettings)this[s_Import]; }
            set { this[s_Import] = value; }
        }

        [ConfigurationProperty("Window", IsRequired = false)]
        public WindowSettings Window
        {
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

}
