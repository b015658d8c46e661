// Stand-in for Crystal Reports (the real product is not available here); it renders nothing.
namespace CrystalDecisions.Shared
{
    public enum PaperOrientation
    {
        DefaultPaperOrientation,
        Portrait,
        Landscape
    }

    public enum PrinterDuplex
    {
        Default,
        Simplex,
        Horizontal,
        Vertical
    }

    /// <summary>Empty: only named in a ToolboxBitmap attribute.</summary>
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}
