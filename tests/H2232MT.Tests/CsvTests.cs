/*
 * Tests the CSV export end to end through Prog. Each run deletes a temp file, answers the save
 * dialog with it, exports with a period type and the check-3 choice, waits for the finish message
 * and reads the lines back. Checks cover the title lines, exact data lines, a quoted name, dropped
 * totals and the cancel message.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace H2232MT.Tests
{
    public class CsvTests
    {
        private static string[] Csv(int intRbn2, bool blnChk3)
        {
            string strFile = Path.Combine(Path.GetTempPath(), "h2232mt_test.csv");
            File.Delete(strFile);
            // The dialog answer is queued first so its timer is already running when the export
            // opens the modal dialog.
            Prog.Run(() => Prog.AnswerSaveDialog(strFile));
            Prog.Exec(ModH2232MT_Main.C_FＣＳＶ, intRbn2: intRbn2, blnChk3: blnChk3);
            Prog.Run(() => Assert.Equal("ＣＳＶ書出しが終了しました。", Prog.Msg));
            return File.ReadAllLines(strFile);
        }

        [Fact]
        public void Csv_F8_F12_writes_head_titles_lines_and_store_total()
        {
            string[] lines = Csv(6, false);
            Assert.Equal("基本集計表(H2232MT)", lines[0]);
            Assert.Equal("基本集計表(期間)(H2232MT)", lines[1]);
            Assert.StartsWith("店舗,店舗名称,メーカー,メーカー名称,品番,品番名称,売上数量＿売上数量,売上数量＿客点数,", lines[2]);
            Assert.Contains("1,本店,101,アルファ商事,A-100,シャツ,4,1.3,50.00%,400.00%,3,75.00%,300.00%,8000,2666,2000,64.00%,300,400.00%,3100,38.75%,63.27%,387.50%,", lines);
            // a name holding a comma and quotes stays one field
            Assert.Contains(lines, l => l.StartsWith("2,") && l.Contains(",103,ガンマ製作所,C-100,\"タオル \"\"大判\"\",白\",4,"));
            Assert.Contains(",店舗合計,999999999,,zzzzzzzzzzzzzzz,,15,2.5,100.00%,214.29%,6,100.00%,200.00%,17500,2916,1167,100.00%,300,175.00%,7100,40.57%,100.00%,173.17%,", lines);
        }

        [Fact]
        public void Csv_with_check_3_1_leaves_out_total_rows_and_titles_by_period_type()
        {
            string[] lines = Csv(3, true);
            Assert.Equal("基本集計表(月次)(H2232MT)", lines[1]);
            Assert.DoesNotContain(lines, l => l.Contains("zzzzzzzzzzzzzzz"));
            Assert.Equal(3 + 10, lines.Length);
        }

        [Fact]
        public void Csv_dialog_cancelled_shows_message_21()
        {
            Prog.Run(() => Prog.AnswerSaveDialog(null));
            Prog.Exec(ModH2232MT_Main.C_FＣＳＶ);
            Prog.Run(() => Assert.Equal("ＣＳＶ書出しを中止しました。", Prog.Msg));
        }
    }
}
