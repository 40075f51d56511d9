/*
 * Builds a print-range input form in code: From/To text boxes for store and dates, two
 * radio-button groups, a CSV checkbox and two checked lists for free selection. Each text box,
 * radio button and function key raises a public event carrying its item number, so the handling
 * runs in the subscriber. The form's own checking is limited to validating the ranges into
 * mblnERR_On after every text change and on clearing. Master names are read from Oracle through
 * ModH2232MT_Main.mcnnMate and cached per table after the first read. OnShown reads gudt項目Data
 * before raising ShownGo, so that array must be filled before the form is shown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using H2232MT;
using Oracle.DataAccess.Client;

namespace Frmプリント範囲
{
    //****************************************************
    //*    プリント範囲  店舗・日付の範囲、層区分、集計区分、自由選択の入力画面
    //*    入力の処理は各イベントでロジック側画面(mFrmH2232MT)が行う
    //****************************************************
    public class mFrmプリント範囲 : Form
    {
        public struct Command項目
        {
        }

        public struct チェックボックス項目
        {
        }

        public struct 項目
        {
            /// <summary>
            /// Only the store entry's flag is read here, in OnShown, to decide whether the store
            /// range boxes can be edited.
            /// </summary>
            public int mintFlag;        //1:From～To範囲で入力
        }

        public cntFkeyPanel.cntFkeyPanel CntFP = new cntFkeyPanel.cntFkeyPanel();
        public cntHeaderPanel.cntHeaderPanel CntHP = new cntHeaderPanel.cntHeaderPanel();
        public TextBox txt店舗From, txt店舗To, txt日付From, txt日付To, txt年月日From, txt年月日To, txt年月日２From, txt年月日２To;
        public RadioButton[] rbn1;          //層区分 1:メーカー 2:部門
        public RadioButton[] rbn2;          //集計区分 1:日次 2:週 3:月次 4:4半期 5:年次 6:期間
        public CheckBox chk3_1;             //ＣＳＶ合計行なし
        /// <summary>
        /// Hidden until Sub店舗自由選択 fills it; CheckOnClick lets one click toggle an item.
        /// </summary>
        public CheckedListBox lst店舗 = new CheckedListBox { Visible = false, CheckOnClick = true };
        public CheckedListBox lst季節 = new CheckedListBox { CheckOnClick = true };
        /// <summary>
        /// Indexed by the item-number constants of ModH2232MT_Main, such as C_店舗.
        /// </summary>
        public 項目[] gudt項目Data = new 項目[24];
        /// <summary>
        /// Set on every F-key click, before Fkey is raised, so a handler for 終了 or 中止 can skip
        /// input checks.
        /// </summary>
        public bool mblnChk_Cancel;         //入力チェックしない
        /// <summary>
        /// Written only by subChk; true while any From/To pair fails to parse or has From after To.
        /// </summary>
        public bool mblnERR_On;             //入力エラーあり

        public event Action ShownGo, Disp_New_Go;
        /// <summary>
        /// The int is the sending control's item number (fncTxt number, 1-based radio position, 105
        /// for lst季節) or, for Fkey, the F-key number.
        /// </summary>
        public event Action<int> TxtIn, TxtChg, Lost, Got, Rbn1Chg, Rbn2Chg, Rbn3Chg, Chk1Chg, Chk2Chg, Fkey;

        /// <summary>
        /// Null until the first lookup; fncMaster fills each table once and keeps it for the form's
        /// lifetime.
        /// </summary>
        private DataTable mdtbTenpo, mdtbSiire, mdtbMaker, mdtbHinban, mdtbBumon;

        public mFrmプリント範囲()
        {
            Text = "プリント範囲";
            SetBounds(0, 0, 680, 440);
            // Lets the form's KeyDown see F1 to F12 before the focused control does.
            KeyPreview = true;
            // Odd item numbers go in the left column and even ones in the right, so each From/To
            // pair shares a row, e.g. 1 at x 10 and 2 at x 230.
            txt店舗From = fncTxt("店舗", 1, 50);
            txt店舗To = fncTxt("～", 2, 50);
            txt日付From = fncTxt("日付", 5, 80);
            txt日付To = fncTxt("～", 6, 80);
            txt年月日From = fncTxt("年月日", 39, 110);
            txt年月日To = fncTxt("～", 40, 110);
            txt年月日２From = fncTxt("年月日２", 41, 140);
            txt年月日２To = fncTxt("～", 42, 140);
            rbn1 = fncRbn("層区分", 10, new[] { "メーカー", "部門" }, e => Rbn1Chg?.Invoke(e));
            rbn2 = fncRbn("集計区分", 130, new[] { "日次", "週", "月次", "4半期", "年次", "期間" }, e => Rbn2Chg?.Invoke(e));
            chk3_1 = new CheckBox { Text = "ＣＳＶ合計行なし" };
            chk3_1.SetBounds(10, 300, 200, 24);
            lst店舗.SetBounds(420, 50, 110, 250);
            lst季節.SetBounds(540, 50, 110, 250);
            lst季節.Enter += (s, e) => Got?.Invoke(105);
            // Text boxes, their labels and the radio groups are added inside fncTxt and fncRbn.
            Controls.AddRange(new Control[] { chk3_1, lst店舗, lst季節, CntHP, CntFP });
            CntFP.FkeyClick += intKey =>
            {
                mblnChk_Cancel = intKey == ModH2232MT_Main.C_F終了 || intKey == ModH2232MT_Main.C_F中止;
                Fkey?.Invoke(intKey);
            };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F12)
                {
                    // Keys.F1 to Keys.F12 are consecutive, so F5 maps to 5; cntsubFP_Key drops
                    // numbers with no button, such as 2, and Handled keeps the key from the
                    // focused control.
                    CntFP.cntsubFP_Key(e.KeyCode - Keys.F1 + 1);
                    e.Handled = true;
                }
            };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The store boxes are editable only when the store item is a range entry and
            // gintIni処理店舗 is 99999; otherwise they stay locked.
            txt店舗From.Enabled = txt店舗To.Enabled = gudt項目Data[ModH2232MT_Main.C_店舗].mintFlag == 1 && ModH2232MT_Main.gintIni処理店舗 == 99999;
            ShownGo?.Invoke();
            // Runs after ShownGo so subscribers finish their setup before the clear raises change
            // events.
            subDisp_New();
        }

        //***************************
        //* 新規入力 (画面クリア)
        //***************************
        public void subDisp_New()
        {
            foreach (TextBox txt in new[] { txt店舗From, txt店舗To, txt日付From, txt日付To, txt年月日From, txt年月日To, txt年月日２From, txt年月日２To })
            {
                // A box whose text actually changes runs subChk and raises TxtChg.
                txt.Text = "";
            }
            for (int i = 0; i < lst季節.Items.Count; i++)
            {
                lst季節.SetItemChecked(i, false);
            }
            // Buttons in one GroupBox exclude each other, so checking the first resets the group;
            // Rbn1Chg(1) fires only if it was not already checked.
            rbn1[0].Checked = true;
            rbn2[0].Checked = true;
            chk3_1.Checked = false;
            Disp_New_Go?.Invoke();
            // With every box empty the store range passes as 0 to 99998 but empty dates fail to
            // parse, so a cleared screen is flagged as an error until all six dates are entered.
            subChk();
        }

        //店舗自由選択
        public void Sub店舗自由選択()
        {
            // The list is rebuilt from TENPO_M on every call, which drops earlier checks.
            subList(lst店舗, "SELECT TENPO, NM FROM TENPO_M ORDER BY TENPO");
            lst店舗.Visible = true;
        }

        //季節自由選択
        public void Sub季節自由選択()
        {
            subList(lst季節, "SELECT KISETU, NM FROM KISETU_M ORDER BY KISETU");
        }

        //自由選択でチェックしたコード (カンマ区切り、"":選択なし)
        public string fnc自由選択_Get(CheckedListBox lst)
        {
            // Items are "code name", so the first space-separated token is the code; checking "3
            // ..." and "12 ..." gives "3,12", and nothing checked gives "".
            return string.Join(",", lst.CheckedItems.Cast<string>().Select(s => s.Split(' ')[0]));
        }

        public string fncTenpo_Nm_Get(int intCd)
        {
            // An unknown code gives "".
            return fncNm_Get(ref mdtbTenpo, "SELECT TENPO, NM FROM TENPO_M", intCd);
        }

        public string fncSiire_Nm_Get(int intCd)
        {
            return fncNm_Get(ref mdtbSiire, "SELECT SIIRE, NM FROM SIIRE_M", intCd);
        }

        public string fncmaker_Nm_Get(int intCd)
        {
            return fncNm_Get(ref mdtbMaker, "SELECT MAKER, NM FROM MAKER_M", intCd);
        }

        public string fncHINBAN_Nm_Get(int intMaker, string strHinban)
        {
            return fncNm_Get(ref mdtbHinban, "SELECT MAKER, HINBAN, NM FROM HINBAN_M", intMaker, strHinban);
        }

        //部門名称 (キー:CD 名称:NM)
        public DataTable gdtbBumon
        {
            // Callers share the one cached table, keyed on CD.
            get { return fncMaster(ref mdtbBumon, "SELECT BUMON AS \"CD\", NM AS \"NM\" FROM BUMON_M"); }
        }

        //マスタ (最後の列が名称、他の列がキー) を一度だけ読む
        private static DataTable fncMaster(ref DataTable dtb, string strSQL)
        {
            if (dtb == null)
            {
                dtb = new DataTable();
                new OracleDataAdapter(strSQL, ModH2232MT_Main.mcnnMate).Fill(dtb);
                // All columns except the last become the primary key, e.g. MAKER and HINBAN for
                // HINBAN_M with NM as the name; duplicate keys make this assignment throw.
                dtb.PrimaryKey = dtb.Columns.Cast<DataColumn>().Take(dtb.Columns.Count - 1).ToArray();
            }
            return dtb;
        }

        private static string fncNm_Get(ref DataTable dtb, string strSQL, params object[] objKey)
        {
            // The keys must be given in key-column order and match the key count; no row gives "".
            DataRow row = fncMaster(ref dtb, strSQL).Rows.Find(objKey);
            return row == null ? "" : row[row.Table.Columns.Count - 1].ToString();
        }

        private static void subList(CheckedListBox lst, string strSQL)
        {
            DataTable dtb = new DataTable();
            new OracleDataAdapter(strSQL, ModH2232MT_Main.mcnnMate).Fill(dtb);
            lst.Items.Clear();
            foreach (DataRow row in dtb.Rows)
            {
                // The "code name" layout is what fnc自由選択_Get splits on.
                lst.Items.Add(row[0] + " " + row[1]);
            }
        }

        //入力チェック (日付でない、From＞To、店舗が数字でない)
        private void subChk()
        {
            // A blank store box means an open end (From 0, To 99998); non-numeric store text or
            // any date not exactly yyyy/MM/dd, such as a month without a leading zero, marks an
            // error.
            mblnERR_On = !(fncChk(fncTenpo(txt店舗From.Text, 0), fncTenpo(txt店舗To.Text, 99998))
                && fncChk(fncDate(txt日付From.Text), fncDate(txt日付To.Text))
                && fncChk(fncDate(txt年月日From.Text), fncDate(txt年月日To.Text))
                && fncChk(fncDate(txt年月日２From.Text), fncDate(txt年月日２To.Text)));
        }

        private static bool fncChk(IComparable objFrom, IComparable objTo)
        {
            // Null stands for text that did not parse; equal From and To pass.
            return objFrom != null && objTo != null && objFrom.CompareTo(objTo) <= 0;
        }

        private static IComparable fncTenpo(string str, long lngDefault)
        {
            long lng;
            // Empty text gives the default and unparsable text gives null, which fncChk treats as
            // an error.
            return str == "" ? lngDefault : long.TryParse(str, out lng) ? (IComparable)lng : null;
        }

        private static IComparable fncDate(string str)
        {
            DateTime dt;
            return DateTime.TryParseExact(str, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? (IComparable)dt : null;
        }

        private TextBox fncTxt(string strLabel, int intNo, int intTop)
        {
            TextBox txt = new TextBox();
            Label lbl = new Label { Text = strLabel };
            // Labels are 80 wide and the box starts 90 to the right of its label.
            int intLeft = intNo % 2 == 1 ? 10 : 230;
            lbl.SetBounds(intLeft, intTop + 3, 80, 20);
            txt.SetBounds(intLeft + 90, intTop, 100, 24);
            txt.Enter += (s, e) => Got?.Invoke(intNo);
            txt.Leave += (s, e) => Lost?.Invoke(intNo);
            txt.TextChanged += (s, e) =>
            {
                // The check runs before TxtChg so handlers see the current mblnERR_On.
                subChk();
                TxtChg?.Invoke(intNo);
            };
            txt.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // TxtIn is raised before focus moves on, so Lost for this box follows it; the
                    // move wraps past the last tab stop.
                    TxtIn?.Invoke(intNo);
                    SelectNextControl(txt, true, true, true, true);
                }
            };
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        private RadioButton[] fncRbn(string strTitle, int intLeft, string[] strText, Action<int> actChg)
        {
            GroupBox grp = new GroupBox { Text = strTitle };
            // Groups with more than two choices get 160 more width for a second column.
            grp.SetBounds(intLeft, 180, 110 + (strText.Length > 2 ? 160 : 0), 110);
            RadioButton[] rbn = new RadioButton[strText.Length];
            for (int i = 0; i < strText.Length; i++)
            {
                // A per-iteration copy, so each handler keeps its own 1-based number.
                int intNo = i + 1;
                rbn[i] = new RadioButton { Text = strText[i] };
                // Three buttons per column: i = 4 gives column 1 at x 140 and row 1 at y 48.
                rbn[i].SetBounds(10 + i / 3 * 130, 20 + i % 3 * 28, 95, 24);
                rbn[i].CheckedChanged += (s, e) =>
                {
                    // CheckedChanged also fires on the button being unchecked; testing Checked
                    // makes one selection raise one event.
                    if (rbn[intNo - 1].Checked)
                    {
                        actChg(intNo);
                    }
                };
                grp.Controls.Add(rbn[i]);
            }
            Controls.Add(grp);
            return rbn;
        }
    }
}
