/*
 * Checks the three output routes of the report keys, printing, on-screen preview and PDF export,
 * by driving the form through Prog and reading back what each route produced. All three tests
 * match the same detail row A100, so they must agree on the data the shared fixture loads.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Viewer.Win;
using Xunit;

namespace H2232MT.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The expected text of one detail row, with its columns joined by single spaces. It is
        /// checked in the printed lines, the preview text and the PDF file alike.
        /// </summary>
        private const string A100 = "A-100 シャツ 4 1.3 50.00% 400.00% 3 75.00% 300.00% 8,000 2,666 2,000 64.00% 300 400.00% 3,100 38.75% 63.27% 387.50% 1 1 2,000 800";

        [Fact]
        public void Print_F6_F12_writes_lines_footers_weather_and_hides_total_rows()
        {
            Prog.Exec(ModH2232MT_Main.C_F即印刷, intRbn2: 1);
            // The printer setting here names a file, so the printed page can be read back line by
            // line.
            string[] lines = File.ReadAllLines(ModH2232MT_Main.gstrIniプリンター);
            Assert.Contains("基本集計表（日次） 店舗 : 0 ～ 99998 日付 : 2026/12/01 ～ 2026/12/10 総頁 1 頁 1", lines[0]);
            Assert.Equal(new[] { "店舗: 1 本店", "メーカー: 101 アルファ商事 天候 : 晴れ", A100 }, lines.Skip(1).Take(3));
            Assert.Contains("[メーカー合計] 5 1.6 62.50% 166.67% 3 75.00% 150.00% 11,000 3,666 2,200 88.00% 300 137.50% 4,300 39.09% 87.76% 134.38% 3 2 8,000 3,200", lines);
            Assert.Contains("[店舗合計] 8 2.0 100.00% 160.00% 4 100.00% 200.00% 12,500 3,125 1,563 100.00% 300 138.89% 4,900 39.20% 100.00% 136.11% 5 2 9,000 3,600", lines);
            Assert.Contains("店舗: 店舗合計", lines);
            // The total rows that should be hidden must leave none of their marker text in the
            // printed output.
            Assert.DoesNotContain(lines, l => l.Contains("zzzzzzzzzzzzzzz"));
        }

        [Fact]
        public void Report_F5_F12_shows_pages_in_a_window()
        {
            // The setting is changed inside Prog.Run and set back to 0 in the second Run call, so
            // the tests that follow see the default again.
            Prog.Run(() => ModH2232MT_Main.gintIniTotalPage = 1);
            Prog.Exec(ModH2232MT_Main.C_F印刷);
            Prog.Run(() =>
            {
                ModH2232MT_Main.gintIniTotalPage = 0;
                // The preview opens a new window, so the test takes the last open form that holds
                // a Viewer, not the input screen.
                Form frm = Application.OpenForms.Cast<Form>().Last(f => Prog.All(f).OfType<Viewer>().Any());
                string strText = Prog.All(frm).OfType<Viewer>().First().Document.Text;
                frm.Close();
                Assert.Contains("基本集計表（期間）", strText);
                Assert.Contains(" 頁 1\r\n", strText);
                Assert.DoesNotContain("総頁", strText);
                Assert.Contains(A100, strText);
            });
        }

        [Fact]
        public void Pdf_F7_F12_exports_pages_under_the_pdf_path()
        {
            string strDir = null;
            Prog.Run(() => strDir = ModH2232MT_Main.gstrIniPDF_PATH);
            // Clearing the folder first means Single() finds only the file made by this export.
            if (Directory.Exists(strDir)) Directory.Delete(strDir, true);
            Prog.Exec(ModH2232MT_Main.C_FＰＤＦ);
            string strFile = Directory.GetFiles(strDir, "H2232MT_*.pdf").Single();
            Assert.Contains(A100, File.ReadAllText(strFile));
        }
    }
}
