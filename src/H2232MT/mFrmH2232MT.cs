/*
 * Drives the report from the print range form. The function keys choose the output kind. The run
 * key copies the screen options into ModH2232MT_Main globals, rebuilds the three working tables
 * and gathers the period data. It then shows the report, prints it, exports it to PDF or writes
 * CSV. Aggregation turns each summary row into an item row, a maker-total row and a store-total
 * row in gdtbMain, for each store and for the 99999 all-store total. It also adds per-store sums
 * to gdtbTenpo for the composition ratios. Finally, gdtbMain is reordered by store, maker and
 * product, so the report can read it by index.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Viewer.Win;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace H2232MT
{
    //****************************************************
    //*    H2232MT 基本集計表  ロジック側画面
    //*    プリント範囲画面のイベントを受け、集計と出力 (印刷・即印刷・ＰＤＦ・ＣＳＶ) を行う
    //****************************************************
    public partial class mFrmH2232MT : System.Windows.Forms.Form
    {
        private decimal mdecRec_Cnt;                //取得件数
        private int mintBakGot_e;                   //前回フォーカス項目
        private bool mblnkisetFree_Get;             //季節自由選択 取得済み
        private DataRow mRow;                       //ＣＳＶ明細行
        private string mstrData;                    //ＣＳＶ明細データ
        /// <summary>
        /// Stays at the print default until an output key is pressed. It keeps its value between
        /// runs of the form.
        /// </summary>
        private int mint出力 = ModH2232MT_Main.C_F印刷;   //出力 F5:印刷 F6:即印刷 F7:ＰＤＦ F8:ＣＳＶ
        /// <summary>
        /// Never run as a report; used only to reuse subDetailData設定 for the CSV values.
        /// </summary>
        private RptH2232MT_Out mrptCSV;             //ＣＳＶの値計算用

        /// <summary>
        /// Product key of a maker-total row. Paired with C_店舗計メーカー, it forms the key of a
        /// store-total row, which sorts after every real maker of that store.
        /// </summary>
        public const string C_合計品番 = "zzzzzzzzzzzzzzz";
        public const int C_店舗計メーカー = 999999999;

        //***************************
        //* Fキー
        //***************************
        public void gFrmプリント範囲_Fkey(int e)
        {
            Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
            switch (e)
            {
                case ModH2232MT_Main.C_F終了:
                    objFrmP.Close();
                    break;
                case ModH2232MT_Main.C_F中止:
                    objFrmP.subDisp_New();
                    break;
                case ModH2232MT_Main.C_F印刷:
                case ModH2232MT_Main.C_F即印刷:
                case ModH2232MT_Main.C_FＰＤＦ:
                case ModH2232MT_Main.C_FＣＳＶ:
                    mint出力 = e;
                    // The colour arrays are indexed by e - C_F印刷. This relies on the four output
                    // key constants being consecutive and in the order print, immediate print,
                    // PDF, CSV; for example, the PDF key picks index 2.
                    objFrmP.CntHP.BackColor = new[] { ModH2232MT_Main.gcolF表示, ModH2232MT_Main.gcolF即印字, ModH2232MT_Main.gcolFＰＤＦ, ModH2232MT_Main.gcolFＣＳＶ }[e - ModH2232MT_Main.C_F印刷];
                    objFrmP.BackColor = new[] { ModH2232MT_Main.gcolB表示, ModH2232MT_Main.gcolB即印字, ModH2232MT_Main.gcolBＰＤＦ, ModH2232MT_Main.gcolBＣＳＶ }[e - ModH2232MT_Main.C_F印刷];
                    break;
                case ModH2232MT_Main.C_F実行:
                    // Nothing runs unless fnc実行条件チェック returns true.
                    if (fnc実行条件チェック())
                    {
                        sub実行();
                    }
                    break;
            }
        }

        //***************************
        //* 実行  画面の選択を読み、集計して出力
        //***************************
        private void sub実行()
        {
            Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
            ModH2232MT_Main.gintRbn1_Type = objFrmP.rbn1[0].Checked ? 1 : 2;
            // FindIndex returns -1 when no period option is checked, which makes gintRbnFlag2 0,
            // and the report then sets no title.
            ModH2232MT_Main.gintRbnFlag2 = Array.FindIndex(objFrmP.rbn2, r => r.Checked) + 1;
            ModH2232MT_Main.gblnChk3_Flag1 = objFrmP.chk3_1.Checked;
            ModH2232MT_Main.gblnItemTenpo = true;
            // The all-store total rows are built only when the configured store is 99999. Rows for
            // each store are always built.
            ModH2232MT_Main.gblnAllTenpo = ModH2232MT_Main.gintIni処理店舗 == 99999;

            // All three tables are reset on every run, so no data from a previous run is left
            // behind. The number is the count of leading key columns.
            subTable_Def(ModH2232MT_Main.gdtbMain, 3, "TENPO", "MAKER", "HINBAN", "D_KOSU", "D_URKEI", "D_NEBIKI", "D_SORI", "ZD_KOSU", "ZD_URKEI", "ZD_SORI", "NOPRINT");
            subTable_Def(ModH2232MT_Main.gdtbkyaku, 3, "TENPO", "MAKER", "HINBAN", "D_KYAKU", "ZD_KYAKU", "D_FLAG");
            subTable_Def(ModH2232MT_Main.gdtbTenpo, 1, "TENPO", "D_KYAKU", "D_KOSU", "D_URKEI", "D_SORI");
            mdecRec_Cnt = 0;
            objFrmP.CntFP.mcntFPintPbar[0] = 5;
            sub期間ﾃﾞｰﾀ取得();

            if (mint出力 == ModH2232MT_Main.C_FＣＳＶ)
            {
                // The report's own DataInitialize never runs for this instance, so the fields that
                // subDetailData設定 writes are added here instead.
                mrptCSV = new RptH2232MT_Out();
                foreach (string s in RptH2232MT_Out.mstr値項目)
                {
                    mrptCSV.Fields.Add(s);
                }
                subＣＳＶ書出処理();
                return;
            }
            RptH2232MT_Out rpt = new RptH2232MT_Out();
            // Incremented before Run, so DataInitialize prints the new sequence number.
            ModH2232MT_Main.gobjCommDB.mintPrintSEQ_999 += 1;
            rpt.Run();
            switch (mint出力)
            {
                case ModH2232MT_Main.C_F印刷:
                    Form frmView = new Form { Text = ModH2232MT_Main.gHeaderTitle, WindowState = FormWindowState.Maximized };
                    frmView.Controls.Add(new Viewer { Dock = DockStyle.Fill, Document = rpt.Document });
                    frmView.Show(objFrmP);
                    break;
                case ModH2232MT_Main.C_F即印刷:
                    rpt.Document.Printer.PrinterName = ModH2232MT_Main.gstrIniプリンター;
                    rpt.Document.Print(false, false);
                    break;
                case ModH2232MT_Main.C_FＰＤＦ:
                    // The file name is the program ID plus a timestamp down to the second.
                    new PdfExport().Export(rpt.Document, Path.Combine(ModH2232MT_Main.gstrIniPDF_PATH, ModH2232MT_Main.gstrPGMID + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf"));
                    break;
            }
        }

        //テーブル定義 (先頭intKey列がキー、数値は0初期値)
        private static void subTable_Def(DataTable dtb, int intKey, params string[] strCol)
        {
            // Reset drops the rows, columns and key. Decimal columns default to 0, so subAdd can
            // add to them without hitting DBNull. HINBAN is a string, NOPRINT a bool, and TENPO
            // and MAKER ints.
            dtb.Reset();
            foreach (string s in strCol)
            {
                Type typ = s == "HINBAN" ? typeof(string) : s == "NOPRINT" ? typeof(bool) : s == "TENPO" || s == "MAKER" ? typeof(int) : typeof(decimal);
                dtb.Columns.Add(s, typ).DefaultValue = typ == typeof(decimal) ? (object)0m : typ == typeof(bool) ? (object)false : DBNull.Value;
            }
            // The first intKey columns form the key; for example, 3 gives TENPO, MAKER, HINBAN,
            // and 1 gives TENPO alone. Rows.Find depends on this key.
            dtb.PrimaryKey = dtb.Columns.Cast<DataColumn>().Take(intKey).ToArray();
        }

        //***************************
        //* 集計明細の共通項目  店舗→メーカー(部門)→品番、店舗範囲・自由選択、売上の取得項目
        //***************************
        private void sub集計明細_共通項目作成()
        {
            Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
            Frm集計明細.mFrm集計明細 objFrm = ModH2232MT_Main.gFrm集計明細;
            objFrm.sub取得_new();
            objFrm.sub明細_new();
            objFrm.sub基本Group_new();
            objFrm.subGroup_new();

            objFrm.gPara基本[3].strFree = "";
            // A configured single store limits the range to that store. Otherwise the range text
            // boxes are used, with a blank From meaning 0 and a blank To meaning 99998, so the
            // range stays below the 99999 total code. Otherwise the free selection list is used.
            if (ModH2232MT_Main.gintIni処理店舗 != 99999)
            {
                objFrm.gPara基本[3].lngFrom = ModH2232MT_Main.gintIni処理店舗;
                objFrm.gPara基本[3].lngTo = ModH2232MT_Main.gintIni処理店舗;
            }
            else if (objFrmP.gudt項目Data[ModH2232MT_Main.C_店舗].mintFlag == 1)
            {
                objFrm.gPara基本[3].lngFrom = objFrmP.txt店舗From.Text == "" ? 0 : Conversions.ToLong(objFrmP.txt店舗From.Text);
                objFrm.gPara基本[3].lngTo = objFrmP.txt店舗To.Text == "" ? 99998 : Conversions.ToLong(objFrmP.txt店舗To.Text);
            }
            else
            {
                objFrm.gPara基本[3].lngFrom = 0;
                objFrm.gPara基本[3].lngTo = 0;
                objFrm.gPara基本[3].strFree = objFrmP.fnc自由選択_Get(objFrmP.lst店舗);
            }
            objFrm.gPara基本[19].strFree = objFrmP.fnc自由選択_Get(objFrmP.lst季節);

            objFrm.gPara基本[3].intGroup = 0;
            // Group levels 0, 1 and 2 follow store, maker or department, then product. Type 2
            // groups by entry 6, which matches reading GBUMON in subdtbData_To_dtbMain_Syori.
            objFrm.gPara基本[ModH2232MT_Main.gintRbn1_Type == 2 ? 6 : ModH2232MT_Main.gint_基本8Maker].intGroup = 1;
            objFrm.gPara基本[26].intGroup = 2;
            for (int i = 1; i <= 4; i++)
            {
                objFrm.gPara取得[i].blnGetFlag = true;     //数量・金額・値引・粗利
            }
            objFrm.gPara明細[6].blnGetFlag = true;
        }

        //***************************
        //* 集計明細 → gdtbMain  (1:対象期間 2:前年)  明細・メーカー計・店舗計
        //***************************
        private void subdtbData_To_dtbMain_Syori(int int期間)
        {
            // Period 1 fills the D_ columns, including NEBIKI. The prior-year pass fills ZD_
            // without NEBIKI, because gdtbMain has no ZD_NEBIKI column.
            string[] strItem = int期間 == 1 ? new[] { "KOSU", "URKEI", "NEBIKI", "SORI" } : new[] { "KOSU", "URKEI", "SORI" };
            string strPre = int期間 == 1 ? "D_" : "ZD_";
            foreach (DataRow dROW in ModH2232MT_Main.gFrm集計明細.gudtOutTable_1.Rows)
            {
                int intMaker = Conversions.ToInteger(dROW[ModH2232MT_Main.gintRbn1_Type == 2 ? "GBUMON" : ModH2232MT_Main.gstr_GMAKER]);
                string strHinban = Strings.Trim(Conversions.ToString(dROW["GHINBAN"]));
                int[] intTenpo = { Conversions.ToInteger(dROW["GTENPO"]), 99999 };   //店舗単位、全店舗単位
                for (int j = 0; j < 2; j++)
                {
                    // j = 0 adds to the row's own store and j = 1 adds to 99999, so with both
                    // enabled one source row updates six gdtbMain rows.
                    if (j == 0 ? !ModH2232MT_Main.gblnItemTenpo : !ModH2232MT_Main.gblnAllTenpo)
                    {
                        continue;
                    }
                    subAdd(fncMain_Row(intTenpo[j], intMaker, strHinban, false), strPre, dROW, strItem);
                    subAdd(fncMain_Row(intTenpo[j], intMaker, C_合計品番, true), strPre, dROW, strItem);
                    subAdd(fncMain_Row(intTenpo[j], C_店舗計メーカー, C_合計品番, true), strPre, dROW, strItem);
                    // Store totals for the ratios come only from the current period, so the
                    // prior-year pass leaves gdtbTenpo unchanged.
                    if (int期間 == 1)
                    {
                        DataRow rowTenpo = ModH2232MT_Main.gdtbTenpo.Rows.Find(intTenpo[j]);
                        if (rowTenpo == null)
                        {
                            rowTenpo = ModH2232MT_Main.gdtbTenpo.NewRow();
                            rowTenpo["TENPO"] = intTenpo[j];
                            ModH2232MT_Main.gdtbTenpo.Rows.Add(rowTenpo);
                        }
                        subAdd(rowTenpo, "D_", dROW, "KOSU", "URKEI", "SORI");
                    }
                }
            }
            //店舗、メーカー、品番の順
            object[][] objRows = ModH2232MT_Main.gdtbMain.Select("", "TENPO, MAKER, HINBAN").Select(r => r.ItemArray).ToArray();
            ModH2232MT_Main.gdtbMain.Rows.Clear();
            foreach (object[] obj in objRows)
            {
                ModH2232MT_Main.gdtbMain.Rows.Add(obj);
            }
        }

        /// <summary>
        /// Finds the row or creates it. NOPRINT is set only at creation, so an existing row keeps
        /// the flag it was created with.
        /// </summary>
        private static DataRow fncMain_Row(int intTenpo, int intMaker, string strHinban, bool blnNoPrint)
        {
            DataRow row = ModH2232MT_Main.gdtbMain.Rows.Find(new object[] { intTenpo, intMaker, strHinban });
            if (row == null)
            {
                row = ModH2232MT_Main.gdtbMain.NewRow();
                row["TENPO"] = intTenpo;
                row["MAKER"] = intMaker;
                row["HINBAN"] = strHinban;
                row["NOPRINT"] = blnNoPrint;
                ModH2232MT_Main.gdtbMain.Rows.Add(row);
            }
            return row;
        }

        /// <summary>
        /// Adds each source column to the prefixed target column; for example, with strPre "ZD_",
        /// ZD_KOSU gains dROW["KOSU"].
        /// </summary>
        private static void subAdd(DataRow row, string strPre, DataRow dROW, params string[] strItem)
        {
            foreach (string s in strItem)
            {
                row[strPre + s] = Conversions.ToDecimal(row[strPre + s]) + Conversions.ToDecimal(dROW[s]);
            }
        }

        //***************************
        //* ＣＳＶ 値の17項目 (帳票の明細行と同じ計算、前年値を除く)
        //***************************
        private void subMain_To_CSVﾃﾞｰﾀ設定()
        {
            // mRow_Main must point to the current CSV row before the calculation, because
            // subDetailData設定 reads nothing else from the main table.
            mrptCSV.mRow_Main = mRow;
            mrptCSV.subDetailData設定();
            foreach (string s in RptH2232MT_Out.mstr値項目.Take(17))
            {
                // Only the first 17 names of mstr値項目 are written. Grouping commas are removed from
                // the formatted numbers so they do not split CSV fields, and every value,
                // including the last, is followed by a comma.
                mstrData = mstrData + Strings.Replace(Conversions.ToString(mrptCSV.Fields[s].Value), ",", "") + ",";
            }
        }
    }
}
