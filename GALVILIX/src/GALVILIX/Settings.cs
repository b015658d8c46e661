/*
 * Wraps a System.Configuration section read from a fixed path under CommonApplicationData, so
 * every process on the machine uses the same file. The constructor builds the path and loads it.
 * ReLoadSettings always leaves a section in place, read from the file or newly made with defaults,
 * so the typed properties read it without null checks. The properties map one to one onto section
 * elements: strings pass through Text so none is null, and fonts and colors are stored as strings.
 * SaveSettings writes the whole section back.
 */
namespace GALVILIX
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Security.Principal;
    using System.Windows.Forms;

    /// <summary>
    /// The program's settings, kept in the TALVAVANSettings section of one file shared by the
    /// desktop program and the service: CommonApplicationData\Company\Product\Product.config.
    /// A missing file gives the defaults the configuration elements declare.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// The section is stored and looked up under this name; a file that holds it under another
        /// name reads as defaults.
        /// </summary>
        private const string SectionName = "TALVAVANSettings";

        /// <summary>
        /// Supplied by the caller and used to report read and save errors.
        /// </summary>
        private Logger PDCLogger;
        /// <summary>
        /// Keeps the configuration from the last successful open, and SaveSettings writes through
        /// it.
        /// </summary>
        private Configuration m_Config;
        private TALVAVANSettings m_Section;

        public Settings(string CompanyName, string ProductName, Logger cPDCLogger)
        {
            PDCLogger = cPDCLogger;
            // Example: CompanyName C and ProductName P give CommonApplicationData\C\P\P.config.
            FileName = Path.Combine(Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyName), ProductName), ProductName + ".config");
            // Loading here means every property getter finds m_Section set from the start.
            ReLoadSettings();
        }

        /// <summary>
        /// Full path of the settings file.
        /// </summary>
        [Browsable(false)]
        public string FileName { get; private set; }

        /// <summary>
        /// Reads the file again; a file that cannot be read is logged and gives the defaults.
        /// </summary>
        public void ReLoadSettings()
        {
            // Mapping lets the file act as an exe configuration file even though it does not
            // belong to the running program.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = FileName;
            try
            {
                // A file that does not exist gives an empty configuration rather than an error;
                // GetSection then returns null and the defaults below are used.
                m_Config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                m_Section = (TALVAVANSettings)m_Config.GetSection(SectionName);
            }
            catch (Exception ex)
            {
                PDCLogger.Log("Error reading settings file " + FileName, ex.Message);
                // A file that cannot be read is treated like a missing one, and the program goes
                // on with defaults.
                m_Section = null;
            }
            if (m_Section == null)
            {
                // The new section carries the defaults its configuration elements declare; adding
                // it to m_Config lets a later SaveSettings write it out.
                m_Section = new TALVAVANSettings();
                if (m_Config != null)
                    m_Config.Sections.Add(SectionName, m_Section);
            }
        }

        /// <summary>
        /// Writes every setting to the file, creating its folder when needed.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                // CreateDirectory does nothing when the folder exists and otherwise creates each
                // missing level, as on a first save.
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                // ForceSave writes the section even when unchanged, and Full mode writes
                // properties still at their defaults, so the file lists every setting.
                m_Section.SectionInformation.ForceSave = true;
                m_Config.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception ex)
            {
                PDCLogger.Log("Error saving settings file " + FileName, ex.Message);
                // Rethrown after logging so the caller learns that the save failed.
                throw;
            }
        }

        private static string Text(string Value)
        {
            // Keeps string settings from ever being null: an unset element reads as "", which
            // callers compare against.
            return Value ?? "";
        }

        private static Font ToFont(string Value)
        {
            // Fonts are stored in FontConverter's invariant-culture form, so the file reads the
            // same under any locale; an empty value gives null.
            return String.IsNullOrEmpty(Value) ? null : (Font)new FontConverter().ConvertFromInvariantString(Value);
        }

        private static string FromFont(Font Value)
        {
            // A null font is written as "", which ToFont reads back as null.
            return Value == null ? "" : new FontConverter().ConvertToInvariantString(Value);
        }

        private static Color ToColor(string Value)
        {
            // An empty value falls back to the system text color; otherwise FromHtml reads what
            // ToHtml wrote, a color name or "#RRGGBB".
            return String.IsNullOrEmpty(Value) ? SystemColors.WindowText : ColorTranslator.FromHtml(Value);
        }

        /// <summary>
        /// Run-time switch for the trace lines of record pairing; not saved.
        /// </summary>
        [Browsable(false)]
        public bool Trace { get; set; }

        /// <summary>
        /// Whether the user running the program is an administrator.
        /// </summary>
        [Browsable(false)]
        public bool IsAdministrator
        {
            // Checked against the current Windows identity on each read, not cached.
            get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
        }

        // Import and other settings
        public string ImportFile { get { return Text(m_Section.Import.Filename); } set { m_Section.Import.Filename = value; } }
        /// <summary>
        /// Text is applied to string settings only; numeric and boolean values come straight from
        /// their elements.
        /// </summary>
        public string TableName { get { return Text(m_Section.Other.Table); } set { m_Section.Other.Table = value; } }
        public int MaxHistory { get { return m_Section.Other.MaximumHistory; } set { m_Section.Other.MaximumHistory = value; } }
        public bool MinToTray { get { return m_Section.Other.MinimizeToTray; } set { m_Section.Other.MinimizeToTray = value; } }
        public bool StartMinimized { get { return m_Section.Other.StartMinimized; } set { m_Section.Other.StartMinimized = value; } }
        public bool BeepOnBell { get { return m_Section.Other.BeepOnBell; } set { m_Section.Other.BeepOnBell = value; } }
        public bool SoundOnBell { get { return m_Section.Other.SoundOnBell; } set { m_Section.Other.SoundOnBell = value; } }
        public string SoundFile { get { return Text(m_Section.Other.SoundFile); } set { m_Section.Other.SoundFile = value; } }
        public bool DisableNonAdminChanges { get { return m_Section.Other.DisableNonAdminChanges; } set { m_Section.Other.DisableNonAdminChanges = value; } }
        public bool RealtimeAlarmOnAbandonedAttempt { get { return m_Section.Other.RTAlarmAbandoned; } set { m_Section.Other.RTAlarmAbandoned = value; } }
        public bool LOGAlarmOnAbandonedAttempt { get { return m_Section.Other.LOGAlarmAbandoned; } set { m_Section.Other.LOGAlarmAbandoned = value; } }
        public int DismissAlarmAfter { get { return m_Section.Other.DismissAlarmAfter; } set { m_Section.Other.DismissAlarmAfter = value; } }

        // Windows service
        public bool UseService { get { return m_Section.WindowsService.Service; } set { m_Section.WindowsService.Service = value; } }
        public bool LocalService { get { return m_Section.WindowsService.Local; } set { m_Section.WindowsService.Local = value; } }
        public string ServiceAddress { get { return Text(m_Section.WindowsService.Address); } set { m_Section.WindowsService.Address = value; } }
        public int ServicePort { get { return m_Section.WindowsService.Port; } set { m_Section.WindowsService.Port = value; } }
        public string ServicesDependendedOn { get { return Text(m_Section.WindowsService.ServicesDependendedOn); } set { m_Section.WindowsService.ServicesDependendedOn = value; } }

        // LOG printer
        public string LOGPortName { get { return Text(m_Section.LOGPrinter.PortName); } set { m_Section.LOGPrinter.PortName = value; } }
        public int LOGPortSpeed { get { return m_Section.LOGPrinter.PortSpeed; } set { m_Section.LOGPrinter.PortSpeed = value; } }
        public string LOGParity { get { return Text(m_Section.LOGPrinter.Parity); } set { m_Section.LOGPrinter.Parity = value; } }
        public int LOGDataBits { get { return m_Section.LOGPrinter.DataBits; } set { m_Section.LOGPrinter.DataBits = value; } }
        public string LOGStopBits { get { return Text(m_Section.LOGPrinter.StopBits); } set { m_Section.LOGPrinter.StopBits = value; } }
        public string LOGFlowControl { get { return Text(m_Section.LOGPrinter.FlowControl); } set { m_Section.LOGPrinter.FlowControl = value; } }
        public bool LOGUseTCPIP { get { return m_Section.LOGPrinter.UseTCPIP; } set { m_Section.LOGPrinter.UseTCPIP = value; } }
        /// <summary>
        /// LOGSockIO binds this port on every local IPv4 address.
        /// </summary>
        public int LOGTCPIPPort { get { return m_Section.LOGPrinter.TCPIPPort; } set { m_Section.LOGPrinter.TCPIPPort = value; } }

        // Realtime printer
        public string RTPortName { get { return Text(m_Section.RTPrinter.PortName); } set { m_Section.RTPrinter.PortName = value; } }
        /// <summary>
        /// The Realtime printer settings mirror the LOG printer group one for one.
        /// </summary>
        public int RTPortSpeed { get { return m_Section.RTPrinter.PortSpeed; } set { m_Section.RTPrinter.PortSpeed = value; } }
        public string RTParity { get { return Text(m_Section.RTPrinter.Parity); } set { m_Section.RTPrinter.Parity = value; } }
        public int RTDataBits { get { return m_Section.RTPrinter.DataBits; } set { m_Section.RTPrinter.DataBits = value; } }
        public string RTStopBits { get { return Text(m_Section.RTPrinter.StopBits); } set { m_Section.RTPrinter.StopBits = value; } }
        public string RTFlowControl { get { return Text(m_Section.RTPrinter.FlowControl); } set { m_Section.RTPrinter.FlowControl = value; } }
        public bool RTUseTCPIP { get { return m_Section.RTPrinter.UseTCPIP; } set { m_Section.RTPrinter.UseTCPIP = value; } }
        public int RTTCPIPPort { get { return m_Section.RTPrinter.TCPIPPort; } set { m_Section.RTPrinter.TCPIPPort = value; } }

        // Databases
        public string MSAccessDatabase { get { return Text(m_Section.OLEDB.Database); } set { m_Section.OLEDB.Database = value; } }
        public string SQLServer { get { return Text(m_Section.SQL.Server); } set { m_Section.SQL.Server = value; } }
        public string SQLDatabase { get { return Text(m_Section.SQL.Database); } set { m_Section.SQL.Database = value; } }
        public string SQLUsername { get { return Text(m_Section.SQL.Username); } set { m_Section.SQL.Username = value; } }
        /// <summary>
        /// PasswordPropertyText makes a PropertyGrid mask the value.
        /// </summary>
        [PasswordPropertyText(true)]
        public string SQLPassword { get { return Text(m_Section.SQL.Password); } set { m_Section.SQL.Password = value; } }
        public string ODBCDSN { get { return Text(m_Section.ODBC.DSN); } set { m_Section.ODBC.DSN = value; } }
        public string ODBCUsername { get { return Text(m_Section.ODBC.Username); } set { m_Section.ODBC.Username = value; } }
        [PasswordPropertyText(true)]
        public string ODBCPassword { get { return Text(m_Section.ODBC.Password); } set { m_Section.ODBC.Password = value; } }

        // E-mail
        public string SMTPServer { get { return Text(m_Section.EMail.SMTPServer); } set { m_Section.EMail.SMTPServer = value; } }
        public int SMTPPort { get { return m_Section.EMail.Port; } set { m_Section.EMail.Port = value; } }
        /// <summary>
        /// When this is empty, EMail uses EMailTo as the sender as well.
        /// </summary>
        public string EMailFrom { get { return Text(m_Section.EMail.From); } set { m_Section.EMail.From = value; } }
        /// <summary>
        /// EMail sends nothing while this or SMTPServer is empty.
        /// </summary>
        public string EMailTo { get { return Text(m_Section.EMail.To); } set { m_Section.EMail.To = value; } }

        // Display
        public bool DisplayLOGPanel { get { return m_Section.Display.LOGPanel; } set { m_Section.Display.LOGPanel = value; } }
        public bool DisplayRealtimePanel { get { return m_Section.Display.RealtimePanel; } set { m_Section.Display.RealtimePanel = value; } }
        public bool DisplayLOGWindow { get { return m_Section.Display.LOGWindow; } set { m_Section.Display.LOGWindow = value; } }
        public bool DisplayRealtimeWindow { get { return m_Section.Display.RealtimeWindow; } set { m_Section.Display.RealtimeWindow = value; } }
        public bool DisplayLoggingWindow { get { return m_Section.Display.LoggingWindow; } set { m_Section.Display.LoggingWindow = value; } }
        public bool LOGWindowOnTop { get { return m_Section.Display.LOGWindowOnTop; } set { m_Section.Display.LOGWindowOnTop = value; } }
        /// <summary>
        /// The LOG I/O threads test DisplayAsReceived on every chunk they receive.
        /// </summary>
        public bool DisplayAsReceived { get { return m_Section.Display.DisplayAsReceived; } set { m_Section.Display.DisplayAsReceived = value; } }
        public PhoneFormats PhoneFormat { get { return m_Section.Display.PhoneFormat; } set { m_Section.Display.PhoneFormat = value; } }
        /// <summary>
        /// Each get parses a new Font from the stored string, so every read returns a fresh object.
        /// </summary>
        public Font Panels_Font { get { return ToFont(m_Section.Display.PanelsFont); } set { m_Section.Display.PanelsFont = FromFont(value); } }
        /// <summary>
        /// The setter stores ColorTranslator.ToHtml's form, for example "Red" for Color.Red or
        /// "#RRGGBB" for an unnamed color, which ToColor reads back.
        /// </summary>
        public Color Panels_Color { get { return ToColor(m_Section.Display.PanelsColor); } set { m_Section.Display.PanelsColor = ColorTranslator.ToHtml(value); } }
        public Font LOGPrinterOutput_Font { get { return ToFont(m_Section.Display.LOGPrinterOutputFont); } set { m_Section.Display.LOGPrinterOutputFont = FromFont(value); } }
        public Color LOGPrinterOutput_Color { get { return ToColor(m_Section.Display.LOGPrinterOutputColor); } set { m_Section.Display.LOGPrinterOutputColor = ColorTranslator.ToHtml(value); } }
        public Font RTPrinterOutput_Font { get { return ToFont(m_Section.Display.RTPrinterOutputFont); } set { m_Section.Display.RTPrinterOutputFont = FromFont(value); } }
        public Color RTPrinterOutput_Color { get { return ToColor(m_Section.Display.RTPrinterOutputColor); } set { m_Section.Display.RTPrinterOutputColor = ColorTranslator.ToHtml(value); } }
        public Font LoggingOutput_Font { get { return ToFont(m_Section.Display.LoggingOutputFont); } set { m_Section.Display.LoggingOutputFont = FromFont(value); } }
        public Color LoggingOutput_Color { get { return ToColor(m_Section.Display.LoggingOutputColor); } set { m_Section.Display.LoggingOutputColor = ColorTranslator.ToHtml(value); } }

        // Main window geometry
        public int Top { get { return m_Section.Window.Top; } set { m_Section.Window.Top = value; } }
        /// <summary>
        /// Position and size of the main window, with State holding the FormWindowState (normal,
        /// minimized or maximized).
        /// </summary>
        public int Left { get { return m_Section.Window.Left; } set { m_Section.Window.Left = value; } }
        public int Width { get { return m_Section.Window.Width; } set { m_Section.Window.Width = value; } }
        public int Height { get { return m_Section.Window.Height; } set { m_Section.Window.Height = value; } }
        public FormWindowState State { get { return m_Section.Window.State; } set { m_Section.Window.State = value; } }
    }
}
