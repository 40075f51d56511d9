// Stand-in for GrapeCity ActiveReports (not available here): a section report run as text pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    public class Field
    {
        public string Name;
        public object Value;
    }

    public class FieldCollection
    {
        private readonly Dictionary<string, Field> fields = new Dictionary<string, Field>();

        public void Add(string name)
        {
            if (!fields.ContainsKey(name)) fields.Add(name, new Field { Name = name });
        }

        public bool Contains(string name)
        {
            return fields.ContainsKey(name);
        }

        public Field this[string name]
        {
            get { return fields[name]; }
        }
    }

    /// <summary>
    /// Here each section becomes one text line of its visible controls ordered by Left, and a page
    /// ends after LinesPerPage lines; ActiveReports lays sections out by their size on the page.
    /// </summary>
    public class SectionReport : IDisposable
    {
        private const string TotalPagesToken = "\u0001TOTALPAGES\u0001";
        private Page page;
        private bool atPageEdge;

        public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

        public class FetchEventArgs : EventArgs
        {
            public bool EOF;
        }

        public event EventHandler DataInitialize;
        public event FetchEventHandler FetchData;

        public FieldCollection Fields { get; } = new FieldCollection();
        public List<SectionReportModel.Section> Sections { get; } = new List<SectionReportModel.Section>();
        public SectionDocument Document { get; private set; } = new SectionDocument();
        public int LinesPerPage = 50;

        public void Run()
        {
            Document = new SectionDocument();
            page = null;
            if (DataInitialize != null) DataInitialize(this, EventArgs.Empty);
            List<GroupHeader> headers = Sections.OfType<GroupHeader>().ToList();
            List<GroupFooter> footers = Sections.OfType<GroupFooter>().ToList();
            int n = headers.Count;
            string[] keys = new string[n];
            bool any = false;
            while (FetchData != null)
            {
                FetchEventArgs args = new FetchEventArgs();
                FetchData(this, args);
                if (args.EOF) break;
                int level = 0;
                if (any)
                {
                    level = n;
                    for (int i = 0; i < n && level == n; i++)
                        if (!string.IsNullOrEmpty(headers[i].DataField) && KeyOf(headers[i]) != keys[i]) level = i;
                    for (int i = n - 1; i >= level; i--) FormatFooter(footers, n, i);
                }
                for (int i = level; i < n; i++)
                {
                    keys[i] = KeyOf(headers[i]);
                    FormatSection(headers[i]);
                }
                foreach (Detail d in Sections.OfType<Detail>()) FormatSection(d);
                any = true;
            }
            if (any)
                for (int i = n - 1; i >= 0; i--) FormatFooter(footers, n, i);
            if (page == null) OpenPage();
            ClosePage();
            string total = Document.Pages.Count.ToString(CultureInfo.InvariantCulture);
            foreach (Page p in Document.Pages)
                for (int i = 0; i < p.Lines.Count; i++) p.Lines[i] = p.Lines[i].Replace(TotalPagesToken, total);
        }

        /// <summary>
        /// Empty in this stub; ActiveReports releases the report's resources here.
        /// </summary>
        public void Dispose()
        {
        }

        private string KeyOf(GroupHeader header)
        {
            if (string.IsNullOrEmpty(header.DataField) || !Fields.Contains(header.DataField)) return null;
            object value = Fields[header.DataField].Value;
            return value == null ? null : value.ToString();
        }

        private void FormatFooter(List<GroupFooter> footers, int n, int headerIndex)
        {
            int k = n - 1 - headerIndex;
            if (k < footers.Count) FormatSection(footers[k]);
        }

        private void FormatSection(SectionReportModel.Section section)
        {
            foreach (ARControl c in section.Controls)
            {
                if (!string.IsNullOrEmpty(c.DataField) && Fields.Contains(c.DataField))
                {
                    object value = Fields[c.DataField].Value;
                    c.Text = value == null ? "" : value.ToString() ?? "";
                }
            }
            section.RaiseFormat();
            if (!section.Visible) return;
            if (!atPageEdge && (page == null || page.Lines.Count >= LinesPerPage))
            {
                if (page != null) ClosePage();
                OpenPage();
            }
            IEnumerable<string> texts = section.Controls.Where(c => c.Visible).OrderBy(c => c.Left).Select(TextOf);
            page.Lines.Add(string.Join(" ", texts).TrimEnd());
        }

        private string TextOf(ARControl control)
        {
            SectionReportModel.TextBox box = control as SectionReportModel.TextBox;
            if (box == null || box.SummaryType != SummaryType.PageCount) return control.Text ?? "";
            if (box.SummaryRunning == SummaryRunning.None) return TotalPagesToken;
            return Document.Pages.Count.ToString(CultureInfo.InvariantCulture);
        }

        private void OpenPage()
        {
            page = new Page();
            Document.Pages.Add(page);
            FormatEdge<PageHeader>();
        }

        private void ClosePage()
        {
            FormatEdge<PageFooter>();
        }

        private void FormatEdge<T>() where T : SectionReportModel.Section
        {
            atPageEdge = true;
            try
            {
                foreach (T s in Sections.OfType<T>()) FormatSection(s);
            }
            finally
            {
                atPageEdge = false;
            }
        }
    }
}
