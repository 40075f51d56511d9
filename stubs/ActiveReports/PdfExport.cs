// Stand-in for GrapeCity ActiveReports (not available here): PDF export, writing the text rendering.
using System.IO;
using System.Text;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport
    {
        public void Export(SectionDocument document, string filePath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, document.Text, new UTF8Encoding(false));
        }
    }
}
