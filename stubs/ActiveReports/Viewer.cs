// Stand-in for GrapeCity ActiveReports (not available here): the viewer control, showing the text pages.
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    /// <summary>
    /// Shows the document only as plain text in a text box, unlike ActiveReports, which renders
    /// report pages.
    /// </summary>
    public class Viewer : UserControl
    {
        private readonly TextBox box = new TextBox();
        private SectionDocument document;

        public Viewer()
        {
            box.Dock = DockStyle.Fill;
            box.Multiline = true;
            box.ReadOnly = true;
            box.WordWrap = false;
            box.ScrollBars = ScrollBars.Both;
            box.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(box);
        }

        public SectionDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                box.Text = value == null ? "" : value.Text;
            }
        }
    }
}
