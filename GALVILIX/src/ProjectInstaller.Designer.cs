partial class ProjectInstaller
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    internal System.ServiceProcess.ServiceProcessInstaller ServiceProcessInstaller1;
    internal System.ServiceProcess.ServiceInstaller ServiceInstaller1;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        this.ServiceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
        this.ServiceInstaller1 = new System.ServiceProcess.ServiceInstaller();
        // 
        // ServiceProcessInstaller1
        // 
        this.ServiceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
        this.ServiceProcessInstaller1.Password = null;
        this.ServiceProcessInstaller1.Username = null;
        // 
        // ServiceInstaller1
        // 
        this.ServiceInstaller1.Description = "Provincial 911 Printer Data Capture Service";
        this.ServiceInstaller1.ServiceName = "TALVAVANService";
        this.ServiceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
        // 
        // ProjectInstaller
        // 
        this.Installers.AddRange(new System.Configuration.Install.Installer[] {
        this.ServiceProcessInstaller1,
        this.ServiceInstaller1});

    }
    #endregion
}
