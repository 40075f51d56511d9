// Stand-in for GrapeCity ActiveReports (not available here): the produced document, as text pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GrapeCity.ActiveReports.Document.Section
{
    public class Page
    {
        public List<string> Lines = new List<string>();
    }

    public class Printer
    {
        public string PrinterName = "";
    }

    public class SectionDocument
    {
        public List<Page> Pages = new List<Page>();
        public Printer Printer = new Printer();

        public string Text
        {
            get { return string.Join("\f\r\n", Pages.Select(p => string.Join("\r\n", p.Lines) + "\r\n")); }
        }

        /// <summary>
        /// Writes the text to a file named PrinterName and ignores both flags; ActiveReports prints
        /// instead.
        /// </summary>
        public void Print(bool showPrintDialog, bool showPrintProgressDialog)
        {
            if (string.IsNullOrEmpty(Printer.PrinterName)) throw new InvalidOperationException("No printer name.");
            File.WriteAllText(Printer.PrinterName, Text, new UTF8Encoding(false));
        }
    }
}
