using System.Linq;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Defines processing mode:
    /// <para/>
    /// <list type="bullet">
    /// <item>
    /// <term><see cref="ProcessingMode.ExtractFromEText"/></term>
    /// <description>extract text from an electronic document encoded in PDF</description>
    /// </item>
    /// <item>
    /// <term><see cref="ProcessingMode.OcrFromImage"/></term>
    /// <description>OCR document from scanned image. PDF document is
    /// used for font raster recognition</description>
    /// </item>
    /// <item>
    /// <term><see cref="ProcessingMode.VoteOcrAndEText"/></term>
    /// <description>extract text from an electronic document encoded in PDF
    /// and OCR document from scanned image and try to anchor the letters of both sources</description>
    /// </item>
    /// </list>
    /// </summary>
    public enum ProcessingMode
    {
        /// <summary>
        /// Stored numeric values; changing them alters how persisted or integer-passed modes are
        /// read.
        /// </summary>
        OcrFromImage = 0, 
        ExtractFromEText = 1, 
        VoteOcrAndEText = 2 
    }
}
