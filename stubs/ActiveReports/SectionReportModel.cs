// Stand-in for GrapeCity ActiveReports (not available here): report sections and controls.
using System;
using System.Collections.Generic;

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public enum SummaryRunning { None, Group, All }

    public enum SummaryType { None, PageCount }

    public abstract class Section
    {
        public string Name = "";
        public bool Visible = true;
        public System.Drawing.Color BackColor;
        public List<ARControl> Controls = new List<ARControl>();
        public List<string> Bookmarks = new List<string>();

        public event EventHandler Format;

        /// <summary>
        /// Only records the label on the section; ActiveReports adds it to the document's
        /// bookmarks.
        /// </summary>
        public void AddBookmark(string label)
        {
            Bookmarks.Add(label);
        }

        public void RaiseFormat()
        {
            if (Format != null) Format(this, EventArgs.Empty);
        }
    }

    public class PageHeader : Section { }

    public class PageFooter : Section { }

    public class GroupHeader : Section
    {
        public string DataField = "";
    }

    public class GroupFooter : Section { }

    public class Detail : Section { }

    public abstract class ARControl
    {
        public string Name = "";
        public string Text = "";
        public string DataField = "";
        public bool Visible = true;
        public float Left;
    }

    public class Label : ARControl { }

    public class TextBox : ARControl
    {
        public SummaryRunning SummaryRunning;
        public SummaryType SummaryType;
    }
}
