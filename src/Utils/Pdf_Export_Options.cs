namespace L2.CommonControls.Utils
{
    /// <summary>Options handed with printable content to IPdf_Export_Wrapper.ExportToPdf.</summary>
    public class Pdf_Export_Options
    {
    }
}
