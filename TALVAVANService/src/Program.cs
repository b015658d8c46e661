/*
 * Runs as a Windows service around a capture engine: on start it loads settings, wires capture and
 * logger events so that captured records and log lines go to connected clients through the client
 * updater, and starts that updater on the configured port. Capture itself starts on a separate
 * foreground thread, which first waits for the services named in the settings to be running. A
 * trial licence adds a daily timer that stops capture once the licence has expired. The stop
 * handlers and that thread share a stopped flag, and custom commands toggle tracing or import a
 * file.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.IO;

using GALVILIX;

#endregion


namespace TALVAVANService
{
	public class TALVAVANService : ServiceBase
	{
		/// <summary>
		/// Log entries go to the Application event log under the service's own source name, and the
		/// logger built in InitializeEnvironment writes through it.
		/// </summary>
		EventLog PDCEventLog = new EventLog("Application", ".", "TALVAVANService");
		Logger PDCLogger;
		DataCapture PDCDataCapture;
		Settings PDCSettings;
        ClientUpdate PDCClientUpdate;

        /// <summary>
        /// Kept in a field so the trial timer stays referenced while the service runs; it is only
        /// created when the licence is a trial.
        /// </summary>
        System.Threading.Timer expiryTimer;
        /// <summary>
        /// Set by OnStop and OnShutdown and read by the StartAll thread after its dependency wait.
        /// </summary>
        bool bStopped;
        GALVILIX.PDCLicense PDCLicense = new GALVILIX.PDCLicense();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TALVAVANService()
		{
			InitializeComponent();
			// The logger and client updater are built once here, before OnStart, so every later
			// handler can log and reach clients.
			InitializeEnvironment();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( ( components != null ) )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the process
		/// </summary>
		[MTAThread]
		public static void Main()
		{
			System.ServiceProcess.ServiceBase[] ServicesToRun;
	
			ServicesToRun = new System.ServiceProcess.ServiceBase[] { new TALVAVANService() };

			// Run blocks and hands start, stop, pause and custom commands from the service control
			// manager to this instance until it stops.
			System.ServiceProcess.ServiceBase.Run(ServicesToRun);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.CanPauseAndContinue = true;
			this.CanShutdown = true;
			this.ServiceName = "TALVAVANService";

		}

		private void InitializeEnvironment()
		{
			PDCLogger = new Logger(PDCEventLog);
            // Each logged message is also sent to clients as a logging-window message.
            PDCLogger.LogMessageEvent += new Logger.LogMessageEventHandler(PDCLogger_LogMessage);
            PDCClientUpdate = new ClientUpdate(PDCLogger);
        }
		protected override void OnStart(string[] args)
		{
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
			PDCLogger.Log(ServiceName + " starting");
			bStopped = false;
			// Settings and the capture engine are only created when still null, so a later OnStart
			// reuses them. A failed settings load is logged and leaves the field null.
			if (PDCSettings == null)
			{
				try
				{
					PDCSettings = new Settings("GARNOVO", "P911PrintCapture", PDCLogger);
				}
				catch (Exception exc)
				{
					PDCLogger.Log("Error initializing settings", exc.ToString());
				}
			}
			if (PDCDataCapture == null)
			{
				PDCDataCapture = new DataCapture(PDCLogger, PDCSettings);
				PDCDataCapture.DataCapturedEvent += new DataCapture.DataCapturedEventHandler(PDCDataCapture_DataCaptured);
			}

            // The client updater is started on the port from settings before capture begins, so it
            // is already running when the first records are raised.
            PDCClientUpdate.StartUpdate(PDCSettings.ServicePort);

            if (PDCLicense.IsTrial)
            {
                PDCLogger.Log(String.Format("TALVAVAN trial version, expires on {0} ({1} days)", PDCLicense.ExpiryDate.ToShortDateString(), PDCLicense.ExpiryDays));
                // A due time of 0 makes TrialExpired run at once on a thread-pool thread, then
                // once every MSPerDay milliseconds until it cancels itself.
                expiryTimer = new System.Threading.Timer(
                    new TimerCallback(TrialExpired),
                    null,
                    0,
                    (int)DateConstants.MSPerDay);
            }
            // Capture starts on its own thread so OnStart returns without waiting for dependent
            // services. As a foreground thread, it keeps the process alive until it finishes.
            System.Threading.Thread threadStartAll = new Thread(StartAll);
            threadStartAll.Name = "threadStartAll";
            threadStartAll.IsBackground = false;
            threadStartAll.Start();
        }

        protected void StartAll()
        {
            CheckServiceDependencies();
            // A service stopped while this thread waited on its dependencies starts no capture.
            if (bStopped)
                return;
            // TrialExpired runs on its own timer thread and may stop the capture before this
            // thread starts it, so an expired copy does not start it here either.
            if (PDCLicense.IsTrial && PDCLicense.IsExpired)
                return;
            PDCDataCapture.StartAll(false);
        }

        protected override void OnCustomCommand(int CustomCommand)
		{
			// The service control manager delivers custom commands as codes from 128 to 255. Any
			// code not handled here is only logged.
			switch (CustomCommand)
			{
				case 128: // 'Data Capture - turn trace on/off
					// This flips the shared flag, so sending 128 twice restores the original trace
					// state.
					PDCSettings.Trace = !PDCSettings.Trace;
					if (PDCSettings.Trace)
						PDCLogger.Log("Trace on.");
					else
						PDCLogger.Log("Trace off.");
					break;
				case 129: // 'File Import - Use the filename specified in the settings file
                    String sFile;
                    int iLOGImported = 0, iRTImported = 0, iTelusImported = 0;
					try
					{
						// Settings are reloaded first so the import file name can change without a
						// restart. A failure here is reported by the outer catch, while import
						// errors are reported by the inner one.
						PDCSettings.ReLoadSettings();
						sFile = PDCSettings.ImportFile;
						PDCLogger.Log(String.Format("Importing file {0}.", sFile));
						try
						{
                            // A false return logs nothing. Only a true result reports the three
                            // counts filled through the out parameters.
                            if (PDCDataCapture.ImportFile(false, sFile, out iRTImported, out iLOGImported, out iTelusImported))
                            {
                                PDCLogger.Log(String.Format("File {0} imported.", sFile), String.Format("{0} Realtime printer records, {1} LOG printer records, {2} TELUS import records", iRTImported, iLOGImported, iTelusImported));
                            }
						}
						catch (Exception exc)
						{
							PDCLogger.Log("Error importing file " + sFile, exc.Message);
						}
					} 
					catch (Exception exc)
					{
						PDCLogger.Log("Error retrieving import filename from config file", exc.Message);
					}
					break;
				default:
					PDCLogger.Log(ServiceName + " unknown custom command " + CustomCommand.ToString());
					break;
			}
		}
		protected override void OnStop()
		{
			PDCLogger.Log(ServiceName + " stopping");
			// The flag is set first so a StartAll thread still waiting on dependencies skips
			// starting capture.
			bStopped = true;

			if (PDCClientUpdate != null)
                PDCClientUpdate.StopUpdate();
            // Capture is stopped before the buffered records are flushed to the log file.
            PDCDataCapture.StopAll();

            PDCDataCapture.FlushRecordsToLogfile();
		}
		protected override void OnShutdown()
		{
			// Runs on system shutdown because CanShutdown is set, and repeats the OnStop sequence
			// with a final log line.
			PDCLogger.Log(ServiceName + " shutting down due to system shutdown...");
			bStopped = true;
            if (PDCClientUpdate != null)
                PDCClientUpdate.StopUpdate();
            PDCDataCapture.StopAll();

			PDCDataCapture.FlushRecordsToLogfile();
			PDCLogger.Log(ServiceName + " shutdown complete");
		}
		protected override void OnPause()
		{
			// This is reached only because CanPauseAndContinue is set. It pauses storage inside
			// the capture engine rather than stopping capture.
			PDCDataCapture.Pause();
            PDCLogger.Log("Data storage paused.");
		}

		protected override void OnContinue()
		{
			PDCDataCapture.Resume();
            PDCLogger.Log("Data storage resumed.");
		}
		private void PDCDataCapture_DataCaptured(object Data)
		{
            // The payload is cast to DataMessage, so any other object type raised by the capture
            // engine throws here.
            PDCClientUpdate.SendToClients((DataMessage)Data);
		}
        void PDCLogger_LogMessage(string Message)
        {
            PDCClientUpdate.SendToClients(new GALVILIX.DataMessage(GALVILIX.DataMessage.MessageTypes.LoggingWindow, Message));
        }
        void TrialExpired(object stateInfo)
        {
            // Before expiry, each callback does nothing. Once expired, it sets both the due time
            // and the period to Infinite so no further callbacks run, logs the expiry, and stops
            // capture.
            if (PDCLicense.IsExpired)
            {
                expiryTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                PDCLogger.Log("This copy of TALVAVAN expired on " + PDCLicense.ExpiryDate.ToShortDateString() + "\n\rPlease contact Jordan Smith at sales@vendor.example to purchase the production version.");
                PDCDataCapture.StopAll();
            }
        }
        private void CheckServiceDependencies()
        {
            // Waits only when the service is used and local and the dependency list is non-empty;
            // the list is split on commas into service names.
            if ((PDCSettings.UseService == true) && (PDCSettings.LocalService == true) && (String.Compare(PDCSettings.ServicesDependendedOn, "") != 0))
            {
                System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController();
                String[] arrServices = PDCSettings.ServicesDependendedOn.Split(new char[] {','});
                // There is one low bit per named service. For three services, uint.MaxValue >> 29
                // is 7 (binary 111), and bit i is set in maskValue once service i is resolved.
                uint maskAllDone = (uint.MaxValue >> (32 - arrServices.GetLength(0)));
                int maskValue = 0;
                int iTries = 0;

                PDCLogger.Log("Checking service dependencies...");
                while (true)
                {
                    for (int i = 0; i < arrServices.GetLength(0); i++)
                    {
                        // Services already resolved are not queried again on later passes.
                        if ((maskValue & (1 << i)) == 0)
                        {
                            try
                            {
                                sc.ServiceName = arrServices[i];
                                System.ServiceProcess.ServiceControllerStatus status = sc.Status;
                                // don't forget to close the ServiceController to avoid memory leaks!
                                sc.Close();
                                PDCLogger.Log(String.Format("Service '{0}' State {1}", arrServices[i], status.ToString()));

                                if (status == System.ServiceProcess.ServiceControllerStatus.Running)
                                    maskValue += (1 << i);
                            }
                            catch (Exception exc)
                            {
                                PDCLogger.Log(String.Format("Error checking service dependency '{0}'.\r\n{1}\r\n{2}", arrServices[i], exc.Message, exc.InnerException != null ? exc.InnerException.Message : ""));
                                // A service whose status cannot be read, for example one that is
                                // not installed, is logged and counted as resolved so it cannot
                                // hold up the wait.
                                maskValue += (1 << i);
                            }
                            finally
                            {
                                sc.Close();
                            }
                        }
                    }
                    // The loop ends when every bit is set or on the fourth pass. Each of the three
                    // retries is preceded by a 2-second sleep, so an unresolved service delays
                    // capture by about six seconds before it starts anyway.
                    if ((maskValue == maskAllDone) || (iTries >= 3))
                        break;
                    else 
                    {
                        ++iTries;
                        System.Threading.Thread.Sleep(2000);
                    }
                }
            }
        }
    }
}
