/*
 * Exports a DevExpress printable control with options, or a grid passed as an in parameter, to a
 * named PDF file.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace L2.CommonControls.Utils
{
    public interface IPdf_Export_Wrapper
    {
        void ExportToPdf(string fileName, IBasePrintable controlToPrint, Pdf_Export_Options options);
        void ExportGridToPdf(string fileName, in GridControl grid);
    }
}
