[System.ComponentModel.RunInstaller(true)]
public partial class ProjectInstaller : System.Configuration.Install.Installer
{
    public ProjectInstaller()
    {
        // Creates the LocalSystem process installer and the automatic-start service installer, and
        // adds both to Installers.
        InitializeComponent();
    }
}
