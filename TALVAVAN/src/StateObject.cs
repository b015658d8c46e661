namespace TALVAVAN
{
    /// <summary>
    /// Custom commands the program sends to TALVAVANService through the Service Control Manager;
    /// the service's OnCustomCommand takes the same codes.
    /// </summary>
    public class StateObject
    {
        public enum TALVAVANServiceCommands
        {
            ToggleTrace = 128,
            Import = 129
        }
    }
}
