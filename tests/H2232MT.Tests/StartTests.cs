/*
 * Checks the input screen of the program, covering its start-up values, function keys F3 and F1,
 * input validation before F12, the closing-day month logic of mCls日付管理, and message lookup through
 * gobjCommDB. Most tests run on the form's own thread through Prog.Run and share one form, so a
 * test must leave the form open and usable for the next.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace H2232MT.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_shows_header_title_and_closing_day_month_of_today()
        {
            // 締日=20 in the parameter file: the month runs from the 21st to the 20th
            DateTime d = DateTime.Today;
            // Example: on the 25th, the month end is the 1st of next month plus 19 days, which is
            // the 20th of next month. The start is one month back plus one day, which is the 21st
            // of this month.
            DateTime dtEnd = d.Day <= 20 ? new DateTime(d.Year, d.Month, 20) : new DateTime(d.Year, d.Month, 1).AddMonths(1).AddDays(19);
            Prog.Run(() =>
            {
                Assert.Equal("基本集計表", Prog.FrmP.CntHP.Controls["lblName"].Text);
                Assert.Equal(dtEnd.AddMonths(-1).AddDays(1).ToString("yyyy/MM/dd"), Prog.FrmP.txt年月日From.Text);
                Assert.Equal(dtEnd.ToString("yyyy/MM/dd"), Prog.FrmP.txt年月日To.Text);
                Assert.Equal(Prog.FrmP.txt年月日From.Text, Prog.FrmP.txt年月日２From.Text);
            });
        }

        [Fact]
        public void F3_clears_to_new_input_and_F1_closes_the_screen()
        {
            Prog.Run(() =>
            {
                Prog.FrmP.txt日付From.Text = "2026/12/01";
                Prog.FrmP.txt年月日From.Text = "";
                // F3 empties the entered range but fills the period start again, sets the error
                // flag and puts focus back on the first store field.
                Prog.Key(ModH2232MT_Main.C_F中止);
                Assert.Equal("", Prog.FrmP.txt日付From.Text);
                Assert.NotEqual("", Prog.FrmP.txt年月日From.Text);
                Assert.True(Prog.FrmP.mblnERR_On);
                Assert.Same(Prog.FrmP.txt店舗From, Prog.FrmP.ActiveControl);

                bool blnClosing = false;
                // The handler cancels the close, so the F1 key is seen without closing the form
                // that the other tests share.
                FormClosingEventHandler h = (s, e) => { blnClosing = true; e.Cancel = true; };
                Prog.FrmP.FormClosing += h;
                Prog.Key(ModH2232MT_Main.C_F終了);
                Prog.FrmP.FormClosing -= h;
                Assert.True(blnClosing);
            });
        }

        [Fact]
        public void Wrong_entry_sets_error_and_F12_shows_message_17_and_runs_nothing()
        {
            Prog.Run(() =>
            {
                Frmプリント範囲.mFrmプリント範囲 p = Prog.FrmP;
                p.txt日付From.Text = "2026/12/01";
                p.txt日付To.Text = "2026/12/10";
                Assert.False(p.mblnERR_On);
                p.txt日付To.Text = "2026/11/30";
                Assert.True(p.mblnERR_On);
                p.txt日付To.Text = "2026/12/10";
                p.txt店舗From.Text = "A";
                Assert.True(p.mblnERR_On);
                p.txt店舗From.Text = "";
                p.txt日付From.Text = "2026/12/32";
                Assert.True(p.mblnERR_On);

                // Clearing the table first means empty Columns shows that F12 loaded nothing after
                // the error message.
                ModH2232MT_Main.gdtbMain.Reset();
                Prog.Key(ModH2232MT_Main.C_F実行);
                Assert.Equal("入力内容に誤りがあります。", Prog.Msg);
                Assert.Empty(ModH2232MT_Main.gdtbMain.Columns);
                p.txt日付From.Text = "2026/12/01";
                Assert.False(p.mblnERR_On);
            });
        }

        [Fact]
        public void Closing_day_month_ranges_across_a_year_end()
        {
            // With closing day 20, a start on the 25th is after the closing day, so its month
            // starts on the 21st. An end on the 5th is on or before the 20th, so its month ends on
            // the 20th of that month.
            cls共通.mCls日付管理 c = new cls共通.mCls日付管理 { mint締日 = 20, mintStartDate = 20261225, mintEndDate = 20270105 };
            Assert.True(c.Fnc日付範囲取得());
            Assert.True(c.Fnc年月範囲取得());
            Assert.Equal(new[] { 20261221, 20270120 }, new[] { c.mintStart月日付, c.mintEnd月日付 });
            // A closing day of 0 gives whole calendar months, from the 1st to the last day.
            c.mint締日 = 0;
            c.Fnc年月範囲取得();
            Assert.Equal(new[] { 20261201, 20270131 }, new[] { c.mintStart月日付, c.mintEnd月日付 });
            // a closing day past the month's end closes on its last day
            c.mint締日 = 30;
            c.mintStartDate = 20270301;
            c.mintEndDate = 20270215;
            c.Fnc年月範囲取得();
            Assert.Equal(new[] { 20270301, 20270228 }, new[] { c.mintStart月日付, c.mintEnd月日付 });
            // The start is later than the end, so the range check fails.
            Assert.False(c.Fnc日付範囲取得());
            // Month 13 is not a real date, so the month range fails.
            c.mintEndDate = 20271301;
            Assert.False(c.Fnc年月範囲取得());
        }

        [Fact]
        public void Message_is_read_when_there_and_not_otherwise()
        {
            Prog.Run(() =>
            {
                clsCommDB.mclsCommDB o = ModH2232MT_Main.gobjCommDB;
                Assert.True(o.FncGET_MSG(27, 27));
                Assert.Equal("ＣＳＶ書出しが終了しました。", o.mstrMsg_1);
                // A message number that does not exist returns false and sets mstrMsg_1 to empty,
                // so no earlier text is left in it.
                Assert.False(o.FncGET_MSG(99, 99));
                Assert.Equal("", o.mstrMsg_1);
            });
        }
    }
}
