/*
 * Hosts the program for the tests on one background STA thread fed by a blocking queue, so every
 * form is created and used on the thread that owns it. Run queues an action, starts the program on
 * first use, waits for the action and rethrows its exception on the test thread. Exec fills the
 * print-range form and presses the output and execute keys. AnswerSaveDialog fills or closes the
 * modal save dialog from a timer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace H2232MT.Tests
{
    // The program started as Main joins it (parameter file, connection, screen), on one UI thread.
    internal static class Prog
    {
        internal static mFrmH2232MT Frm;

        internal static Frmプリント範囲.mFrmプリント範囲 FrmP
        {
            get { return ModH2232MT_Main.gFrmプリント範囲; }
        }

        private static readonly BlockingCollection<Action> mq = fncUiThread();

        private static BlockingCollection<Action> fncUiThread()
        {
            BlockingCollection<Action> q = new BlockingCollection<Action>();
            // Queued actions run one by one in order; IsBackground lets the process exit with the
            // loop still waiting.
            Thread t = new Thread(() => { foreach (Action a in q.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return q;
        }

        internal static void Run(Action a)
        {
            Exception ex = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            mq.Add(() =>
            {
                try
                {
                    if (Frm == null)
                    {
                        // On first use it reads H2232MT.ini beside the test assembly, then shows
                        // the form and pumps its events once before any action runs.
                        Frm = ModH2232MT_Main.sub初期処理(Path.Combine(Path.GetDirectoryName(typeof(Prog).Assembly.Location), "H2232MT.ini"));
                        FrmP.Show();
                        Application.DoEvents();
                    }
                    a();
                }
                catch (Exception e) { ex = e; }
                done.Set();
            });
            done.Wait();
            // ExceptionDispatchInfo keeps the original stack trace when the failure is rethrown on
            // the caller's thread.
            if (ex != null) ExceptionDispatchInfo.Capture(ex).Throw();
        }

        internal static void Key(int intKey)
        {
            ((Button)FrmP.CntFP.Controls["btnF" + intKey]).PerformClick();
            Application.DoEvents();
        }

        internal static string Msg
        {
            get { return FrmP.CntFP.Controls["lblMsg"].Text; }
        }

        // Enters the date range and the choices, picks the output with its F-key and runs it with F12.
        internal static void Exec(int intOut, string strFrom = "2026/12/01", string strTo = "2026/12/10", int intRbn2 = 6, bool blnChk3 = false, int intRbn1 = 1)
        {
            Run(() =>
            {
                FrmP.txt日付From.Text = strFrom;
                FrmP.txt日付To.Text = strTo;
                FrmP.rbn1[intRbn1 - 1].Checked = true;
                FrmP.rbn2[intRbn2 - 1].Checked = true;
                FrmP.chk3_1.Checked = blnChk3;
                Key(intOut);
                Key(ModH2232MT_Main.C_F実行);
            });
        }

        // Answers the CSV save dialog with a file name, or cancels it (null), once it is open.
        internal static void AnswerSaveDialog(string strFile)
        {
            // A WinForms timer ticks on this UI thread even while ShowDialog's message loop runs.
            // It polls every 100 ms until a visible form whose title ends in ＣＳＶ書出し appears, then
            // stops.
            System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer { Interval = 100 };
            tmr.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.EndsWith("ＣＳＶ書出し"));
                if (dlg == null) return;
                tmr.Stop();
                if (strFile == null)
                {
                    dlg.Close();
                    return;
                }
                List<Control> all = All(dlg).ToList();
                // The file name goes into the first editable combo box, and then the button
                // labelled 保存 or Save is clicked; closing the dialog instead acts as a cancel.
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strFile;
                all.OfType<Button>().First(b => b.Text.Contains("保存") || b.Text.Contains("Save")).PerformClick();
            };
            tmr.Start();
        }

        internal static IEnumerable<Control> All(Control c)
        {
            // Walks the tree depth first, yielding each control before its children.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }
    }
}
