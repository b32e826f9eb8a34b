// Stand-in for the DevExpress printing library (DevExpress.XtraPrinting), which is not served:
// only the printable-content interface that the PDF export contract names.
namespace DevExpress.XtraPrinting
{
    /// <summary>Content that can be printed or exported.</summary>
    public interface IBasePrintable
    {
    }
}
