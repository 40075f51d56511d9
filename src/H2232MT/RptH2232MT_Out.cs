/*
 * Builds a sales report grouped by store, then maker, then product. DataInitialize sets the header
 * captions, the title and the list of bound fields. FetchData then reads one row of
 * ModH2232MT_Main.gdtbMain per call, using mintI as the index, and fills the fields through
 * subDetailData設定. The group header and footer events run as the store and maker keys change. The
 * report only reads global tables and option values, so the logic form must fill gdtbMain,
 * gdtbkyaku, gdtbTenpo and the option globals before Run. Rows flagged NOPRINT still pass through
 * FetchData but their detail band is hidden, and the counter i drives the alternate row shading
 * and restarts at each group footer.
 */
using System;
using System.Data;
using System.Drawing;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace H2232MT
{
    public partial class RptH2232MT_Out : GrapeCity.ActiveReports.SectionReport
    {

        /// <summary>
        /// Runs once before the first FetchData. FetchData and subDetailData設定 set Fields by name,
        /// so every name they write must be added here first.
        /// </summary>
        private void RptH2232MT_Out_DataInitialize(object sender, System.EventArgs e)
        {
            //======================================
            //        初期化
            //======================================
            //ページ数印刷
            if (ModH2232MT_Main.gintIniTotalPage == 1)
            {
                // With gintIniTotalPage equal to 1, txtTotalPage sums over the whole report
                // (SummaryRunning.All), txtPage and Label5 are hidden, and Label6 is moved to a
                // fixed left position.
                Label6.Left = 9.66F;
                txtTotalPage.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.All;
                txtPage.Visible = false;
                Label5.Visible = false;
            }

            //検索条件設定
            sub検索条件設定処理();

            //帳票ヘッダー設定
            ModH2232MT_Main.帳票ヘッダー項目[] udtHeader;
            udtHeader = ModH2232MT_Main.gudt帳票ヘッダー項目Data;
            // Both captions come from entry 4 of the header array. The maker caption takes
            // mstrHeaderNm2 for type 1 and mstrHeaderNm3 for type 2, and any other type leaves the
            // designer text in place.
            int intIdx = 4;
            lblH_TENPO.Text = Strings.Trim(udtHeader[intIdx].mstrHeaderNm1) + ":";
            lblF_TENPO.Text = "[" + Strings.Trim(udtHeader[intIdx].mstrHeaderNm1) + "合計]";
            if(ModH2232MT_Main.gintRbn1_Type == 1)
            {
                lblH_MAKER.Text = Strings.Trim(udtHeader[intIdx].mstrHeaderNm2) + ":";
                lblF_MAKER.Text = "[" + Strings.Trim(udtHeader[intIdx].mstrHeaderNm2) + "合計]";
            }
            else if (ModH2232MT_Main.gintRbn1_Type == 2)
            {
                lblH_MAKER.Text = Strings.Trim(udtHeader[intIdx].mstrHeaderNm3) + ":";
                lblF_MAKER.Text = "[" + Strings.Trim(udtHeader[intIdx].mstrHeaderNm3) + "合計]";
            }

            //次のページにする場合は消しておく
            GrpFTENPO.Visible = true;

            //表示用フィールドをバインド
            this.Fields.Add("PGMID");
            this.Fields.Add("VER");
            this.Fields.Add("SEQ");
            this.Fields.Add("DATE");
            this.Fields.Add("TITLE");
            this.Fields.Add("H_TENPO_CD");
            this.Fields.Add("H_TENPO_NM");
            this.Fields.Add("H_MAKER_CD");
            this.Fields.Add("H_MAKER_NM");
            this.Fields.Add("TENPO_KEY");
            this.Fields.Add("MAKER_KEY");
            this.Fields.Add("KOSU_KOSU");
            this.Fields.Add("KOSU_K_POINT");
            this.Fields.Add("KOSU_ZENNEN");
            this.Fields.Add("KOSU_KOUSEI");
            this.Fields.Add("Z_KOSU_KOSU");
            this.Fields.Add("KYAKU_KYAKU");
            this.Fields.Add("KYAKU_ZENNEN");
            this.Fields.Add("KYAKU_KOUSEI");
            this.Fields.Add("Z_KYAKU_KYAKU");
            this.Fields.Add("KINGAKU_KINGAKU");
            this.Fields.Add("KINGAKU_K_TANKA");
            this.Fields.Add("KINGAKU_P_TANKA");
            this.Fields.Add("KINGAKU_ZENNEN");
            this.Fields.Add("KINGAKU_NEBIK");
            this.Fields.Add("KINGAKU_KOUSEI");
            this.Fields.Add("Z_KINGAKU_KINGAKU");
            this.Fields.Add("ARARI_ARAKIN");
            this.Fields.Add("ARARI_ARA");
            this.Fields.Add("ARARI_ZENNEN");
            this.Fields.Add("ARARI_KOUSEI");
            this.Fields.Add("Z_ARARI_ARAKIN");
            this.Fields.Add("URIAGE_YOSAN");
            this.Fields.Add("ARARI_YOSAN");
            this.Fields.Add("YOSAN_URKEI");
            this.Fields.Add("YOSAN_SORI");
            this.Fields.Add("HINBAN_CD");
            this.Fields.Add("HINBAN_NM");
            this.Fields.Add("TENPO_NM");
            this.Fields.Add("MAKER_NM");

            //ヘッダーデータ設定
            i = 0;
            // The shading counter i (reset just above) and the page and line counters start from
            // zero on every run of the report.
            mintPage = 0;
            mintGyo = 0;
            mbln1LinePrint = true;

            //ヘッダーデータ
            this.Fields["PGMID"].Value = ModH2232MT_Main.gstrPGMID;
            this.Fields["VER"].Value = ModH2232MT_Main.gstrVER;
            // mintPrintSEQ_999 is incremented by the logic form just before Run, so each printout
            // shows the next sequence number.
            this.Fields["SEQ"].Value = Strings.Format(ModH2232MT_Main.gobjCommDB.mintPrintSEQ_999, "#######0");
            this.Fields["DATE"].Value = Strings.Format(DateAndTime.Now, "印字日時 : yyyy年MM月dd日 HH:mm:ss");

            // gintRbnFlag2 is the 1-based index of the checked period option. Any other value,
            // including 0 when no option is checked, leaves TITLE unset.
            switch (ModH2232MT_Main.gintRbnFlag2)
            {
                case 1:
                    //当日
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（日次）";
                    break;
                case 2:
                    //週
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（週）";
                    break;
                case 3:
                    //月次
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（月次）";
                    break;
                case 4:
                    //4半期
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（4半期）";
                    break;
                case 5:
                    //年次
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（年次）";
                    break;
                case 6:
                    //期間
                    this.Fields["TITLE"].Value = ModH2232MT_Main.gHeaderTitle + "（期間）";
                    break;
            }

            //ディテールデータ件数
            ModH2232MT_Main.gcntFP.mcntFPintPbar[0] = this.mintDitailMax;
        }


        /// <summary>
        /// mintI advances only at the end of this method, so each call handles exactly one gdtbMain
        /// row. EOF is raised once mintI passes mintDitailMax - 1.
        /// </summary>
        private void RptH2232MT_Out_FetchData(object sender, GrapeCity.ActiveReports.SectionReport.FetchEventArgs eArgs)
        {
            //======================================
            //        データ設定
            //======================================

            if (mintI > this.mintDitailMax - 1)
            {
                eArgs.EOF = true;
                return;
            }

            // mRow_Main is shared with subDetailData設定, which reads it instead of taking a
            // parameter. The CSV path sets it directly for the same reason.
            mRow_Main = ModH2232MT_Main.gdtbMain.Rows[mintI];

            //印刷対象外 （NOPRINTがTrueならデータは表示しない）
            Detail.Visible = true;


            // NOPRINT marks the maker-total and store-total rows created by the logic form. Their
            // detail band is hidden, but the fields below are still filled. Visible is reset to
            // true first, because a previous hidden row would otherwise leave the band off.
            if (Conversions.ToBoolean(mRow_Main["NOPRINT"]))
            {
                this.Detail.Visible = false;   //印刷対象外にする
            }
            else
            {
                // MAKER_KEY packs store and maker into one number, so a change in either starts a
                // new maker group; for example, store 12 and maker 345 give 1200000345. Because it
                // is not updated on NOPRINT rows, a hidden total row keeps the previous row's key
                // and stays inside that group.
                this.Fields["MAKER_KEY"].Value = Strings.Format(Conversions.ToLong(mRow_Main["TENPO"]) * 100000000 + Conversions.ToLong(mRow_Main["MAKER"]), "####0");
            }

            this.Fields["TENPO_KEY"].Value = Strings.Format(mRow_Main["TENPO"], "####0");

            //店舗
            this.Fields["H_TENPO_CD"].Value = Strings.Format(mRow_Main["TENPO"], "####0");
            // 99999 is the all-store total row built by the logic form. It gets a fixed name
            // instead of a lookup, and its store code label is hidden.
            if (Conversions.ToInteger(mRow_Main["TENPO"]) == 99999)      //合計は名前をセット
            {
                this.Fields["H_TENPO_NM"].Value = "店舗合計";
                this.Fields["TENPO_NM"].Value = "店舗合計";
                lblH_TENPO_CD.Visible = false;
            }
            else
            {
                this.Fields["H_TENPO_NM"].Value = ModH2232MT_Main.fncTenpo_Nm_Get(Conversions.ToInteger(mRow_Main["TENPO"]));
                this.Fields["TENPO_NM"].Value = ModH2232MT_Main.fncTenpo_Nm_Get(Conversions.ToInteger(mRow_Main["TENPO"]));
            }

            //メーカー
            this.Fields["H_MAKER_CD"].Value = Strings.Format(mRow_Main["MAKER"], "#0");
            this.Fields["H_MAKER_NM"].Value = ModH2232MT_Main.FncMAKER_Nm_Get(Conversions.ToInteger(mRow_Main["MAKER"]));            
            this.Fields["MAKER_NM"].Value = ModH2232MT_Main.FncMAKER_Nm_Get(Conversions.ToInteger(mRow_Main["MAKER"]));

            //品番
            this.Fields["HINBAN_CD"].Value = Strings.Trim(Conversions.ToString(mRow_Main["HINBAN"]));
            // Type 1 looks the product name up from the maker and product codes. Type 2 puts the
            // GBUMON department value into MAKER, so the name is left blank.
            if (ModH2232MT_Main.gintRbn1_Type == 1)         //品番ﾒｰｶｰ
            { 
                this.Fields["HINBAN_NM"].Value = ModH2232MT_Main.gFnc品番名称取得(Conversions.ToInteger(mRow_Main["MAKER"]), Strings.Trim(Conversions.ToString(mRow_Main["HINBAN"])));
            }
            else if(ModH2232MT_Main.gintRbn1_Type == 2)         //品番名称
            {
                this.Fields["HINBAN_NM"].Value = "";
            }

            //データ設定
            subDetailData設定();
            
            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ
            this.mintI = this.mintI + 1;
            // Progress is reported as rows done ([1]) against the maximum set in [0] by
            // DataInitialize.
            ModH2232MT_Main.gcntFP.mcntFPintPbar[1] = this.mintI;
            ModH2232MT_Main.gcntFP.cntsubFP_Disp(6);

            eArgs.EOF = false;
        }


        /// <summary>
        /// Adds a bookmark path built from the store, maker and product captions, codes and names,
        /// with a backslash between the levels. Shading follows i: it is read before the increment,
        /// so the first visible row after a reset (i = 0) is grey and rows then alternate. i only
        /// advances for visible rows, so hidden total rows do not break the pattern.
        /// </summary>
        private void Detail_Format(object sender, System.EventArgs e)
        {
            //========================================
            // Detail_Format
            //========================================

            //しおり
            this.Detail.AddBookmark("(" + Strings.Trim(lblH_TENPO.Text) + lblH_TENPO_CD.Text + ")" + lblH_TENPO_NM.Text + @"\("
                + Strings.Trim(lblH_MAKER.Text) + lblH_MAKER_CD.Text + ")" + lblH_MAKER_NM.Text + @"\(品番:" + txtHINBAN_CD.Text + ")" + txtHINBAN_NM.Text);

            //偶数行は背景色を入れる
            if (this.i % 2 == 0)
                this.Detail.BackColor = System.Drawing.Color.Gainsboro;
            else
                this.Detail.BackColor = System.Drawing.Color.White;

            //見えない行は背景色入れない 
            if (this.Detail.Visible == true)
                this.i = this.i + 1;
        }


        /// <summary>
        /// Runs when a maker group ends. It reads the store and maker codes back from the header
        /// labels into mintTenpo and mintMaker for subメーカー計ﾃﾞｰﾀ設定. It then resets i so that shading
        /// restarts for the next group.
        /// </summary>
        private void GrpFMAKER_Format(object sender, System.EventArgs e)
        {
            //メーカー計等のデータを表示
            GrpFMAKER.BackColor =  System.Drawing.Color.LightGray;
            this.mintTenpo = Conversions.ToInteger(this.lblH_TENPO_CD.Text);
            this.mintMaker = Conversions.ToInteger(this.lblH_MAKER_CD.Text);
            subメーカー計ﾃﾞｰﾀ設定();
            this.i = 0;
        }


        /// <summary>
        /// Runs when a store group ends. It passes the store code through mintTenpo to sub店舗計ﾃﾞｰﾀ設定
        /// and resets i in the same way.
        /// </summary>
        private void GrpFTENPO_Format(object sender, System.EventArgs e)
        {
            //店舗計等のデータを表示
            GrpFTENPO.BackColor = System.Drawing.Color.LightGray;
            mintTenpo = Conversions.ToInteger(lblH_TENPO_CD.Text);
            sub店舗計ﾃﾞｰﾀ設定();
            this.i = 0;
        }


        /// <summary>
        /// Weather is shown only for the daily period (gintRbnFlag2 = 1). The label is cleared
        /// first, so a failed lookup leaves it blank instead of showing the previous store's text.
        /// </summary>
        private void GrpHmaker_Format(object sender, System.EventArgs e)
        {
            //MAKER開始時

            //天気概況取得

            if (ModH2232MT_Main.gintRbnFlag2 == 1)     //日次
            {
                lblTENKI.Visible = true;
                lblTENKI.Text = "";
                if (Strings.Trim(lblH_TENPO_CD.Text) != "")
                {
                    clsEIGYO.mclsEIGYO objEIGYO = ModH2232MT_Main.gobjEigyo;
                    objEIGYO.mintKAISYA = ModH2232MT_Main.gintIni会社;
                    objEIGYO.mintTENPO = Conversions.ToInteger(lblH_TENPO_CD.Text);
                    // The From date text loses its slashes to become an integer, so yyyy/MM/dd
                    // becomes yyyyMMdd.
                    objEIGYO.mintYMD = Conversions.ToInteger(Strings.Replace(ModH2232MT_Main.gFrmプリント範囲.txt日付From.Text, "/", ""));
                    if (objEIGYO.Fnc日付_３天気名称() == true)
                    {
                        lblTENKI.Text = "天候 : " + objEIGYO.mstrTENKINM1;
                    }
                    // This only clears the local reference; the shared gobjEigyo still holds the
                    // company, store and date set above.
                    objEIGYO = null;
                }
            }
        }


        /// <summary>
        /// Public so that the CSV path can compute the same values without running the report. It
        /// reads mRow_Main, plus the matching row in gdtbkyaku (keyed by store, maker and product)
        /// and in gdtbTenpo (keyed by store). Each ratio gives a zero or blank text when either
        /// operand is zero, so there is never a division by zero. The non-short-circuit | evaluates
        /// both conversions in every check.
        /// </summary>
        public void subDetailData設定()
        {
            //対象データ
            //客数
            Fields["KOSU_KOSU"].Value = Strings.Format(mRow_Main["D_KOSU"], "####,###,##0");
            Fields["Z_KOSU_KOSU"].Value = Strings.Format(mRow_Main["ZD_KOSU"], "####,###,##0");

            //構成比計算で使用する数量取得
            DataRow row = null;
            object[] key = new object[3];
            object[] keyTenpo = new object[1];
            key[0] = mRow_Main["TENPO"];  //店舗番号
            key[1] = mRow_Main["MAKER"];  //ﾒｰｶｰCD
            key[2] = mRow_Main["HINBAN"];  //品番

            //客数単価
            row = ModH2232MT_Main.gdtbkyaku.Rows.Find(key);
            if (row == null)
            {
                Fields["KOSU_K_POINT"].Value = Strings.Format(0, "##,###,##0.0");
            }
            else
            {
                if ((Conversions.ToDecimal(mRow_Main["D_KOSU"]) == 0) | (Conversions.ToDecimal(row["D_KYAKU"]) == 0))
                {
                    Fields["KOSU_K_POINT"].Value = Strings.Format(0, "##,###,##0.0");
                }
                else
                {
                    decimal KOSU = Conversions.ToDecimal(mRow_Main["D_KOSU"]) / Conversions.ToDecimal(row["D_KYAKU"]) * 10;
                    KOSU = Conversion.Fix(KOSU) / 10;
                    Fields["KOSU_K_POINT"].Value = Strings.Format(KOSU, "##,###,##0.0");
                }
            }


            //店舗構成比構成比（構成比の数量を取得する関係でフィールドの表示はここで行う）
            //客数構成比
            keyTenpo[0] = mRow_Main["TENPO"];
            // Composition is this row's share of the store total in gdtbTenpo, times 100. For
            // example, 30 against a store total of 120 gives 25.00%. For the 99999 row the store
            // total covers all stores.
            row = ModH2232MT_Main.gdtbTenpo.Rows.Find(keyTenpo);
            if (row == null)
            {
                Fields["KOSU_KOUSEI"].Value = "";
            }
            else
            {
                if ((Conversions.ToDecimal(mRow_Main["D_KOSU"]) == 0) | (Conversions.ToDecimal(row["D_KOSU"]) == 0))
                {
                    Fields["KOSU_KOUSEI"].Value = "";
                }
                else
                {
                    Fields["KOSU_KOUSEI"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_KOSU"]) / Conversions.ToDecimal(row["D_KOSU"])) * 100, "###0.00") + "%";
                }
            }

            //客数前年比
            if ((Conversions.ToDecimal(mRow_Main["D_KOSU"]) == 0) | (Conversions.ToDecimal(mRow_Main["ZD_KOSU"]) == 0))
            {
                // The prior-year ratio is this year over last year, times 100; for example, 110
                // against 100 gives 110.00%. It is blank when either year is zero.
                Fields["KOSU_ZENNEN"].Value = "";
            }
            else
            {
                Fields["KOSU_ZENNEN"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_KOSU"]) / Conversions.ToDecimal(mRow_Main["ZD_KOSU"])) * 100, "###0.00") + "%";
            }

            //来客数
            key[0] = mRow_Main["TENPO"];  //店舗番号
            key[1] = mRow_Main["MAKER"];  //ﾒｰｶｰCD
            key[2] = mRow_Main["HINBAN"];  //品番
            row = ModH2232MT_Main.gdtbkyaku.Rows.Find(key);

            // KYAKU keeps this row's customer count for the customer composition and the average
            // price below. It stays 0 when gdtbkyaku has no matching row.
            decimal KYAKU = 0;
            decimal ZENKYAKU = 0;

            if (row == null)
            {
                Fields["KYAKU_KYAKU"].Value = Strings.Format(0, "####,###,##0");
                Fields["Z_KYAKU_KYAKU"].Value = Strings.Format(0, "####,###,##0");
                KYAKU = 0;
                ZENKYAKU = 0;
            }
            else
            {
                Fields["KYAKU_KYAKU"].Value = Strings.Format(Conversions.ToDecimal(row["D_KYAKU"]), "####,###,##0");
                Fields["Z_KYAKU_KYAKU"].Value = Strings.Format(Conversions.ToDecimal(row["ZD_KYAKU"]), "####,###,##0");
                KYAKU = Conversions.ToDecimal(row["D_KYAKU"]);
                ZENKYAKU = Conversions.ToDecimal(row["ZD_KYAKU"]);
            }

            //来客数構成比
            keyTenpo[0] = mRow_Main["TENPO"];
            row = ModH2232MT_Main.gdtbTenpo.Rows.Find(keyTenpo);
            if (row == null)
            {
                Fields["KYAKU_KOUSEI"].Value = "";
            }
            else
            {
                // The customer share uses KYAKU from the lookup above, not a column of mRow_Main.
                if ((KYAKU == 0) | (Conversions.ToDecimal(row["D_KYAKU"]) == 0))
                {
                    Fields["KYAKU_KOUSEI"].Value = "";
                }
                else
                {
                    Fields["KYAKU_KOUSEI"].Value = Strings.Format((KYAKU / Conversions.ToDecimal(row["D_KYAKU"])) * 100, "###0.00") + "%";
                }
            }

            //来客数前年
            key[0] = mRow_Main["TENPO"];  //店舗番号
            key[1] = mRow_Main["MAKER"];  //ﾒｰｶｰCD
            key[2] = mRow_Main["HINBAN"];  //品番
            row = ModH2232MT_Main.gdtbkyaku.Rows.Find(key);
            if (row == null)
            {
                Fields["KYAKU_ZENNEN"].Value = "";
            }
            else
            {
                // This year's customers over last year's customers, both taken from the gdtbkyaku
                // row.
                if ((Conversions.ToDecimal(row["D_KYAKU"]) == 0) | (Conversions.ToDecimal(row["ZD_KYAKU"]) == 0))
                {
                    Fields["KYAKU_ZENNEN"].Value = "";
                }
                else
                {
                    Fields["KYAKU_ZENNEN"].Value = Strings.Format((Conversions.ToDecimal(row["D_KYAKU"]) / Conversions.ToDecimal(row["ZD_KYAKU"])) * 100, "###0.00") + "%";
                }
            }

            //売上額


            Fields["KINGAKU_KINGAKU"].Value = Strings.Format(mRow_Main["D_URKEI"], "####,###,##0");
            Fields["Z_KINGAKU_KINGAKU"].Value = Strings.Format(mRow_Main["ZD_URKEI"], "####,###,##0");

            //売上単価（平均）
            if ((Conversions.ToDecimal(mRow_Main["D_URKEI"]) == 0) | (KYAKU == 0))
            {
                Fields["KINGAKU_K_TANKA"].Value = Strings.Format(0, "####,###,##0");
            }
            else
            {
                // The average price per customer is truncated by Fix. For example, 500 over 3
                // customers gives 166.
                Fields["KINGAKU_K_TANKA"].Value = Strings.Format(Conversion.Fix(Conversions.ToDecimal(mRow_Main["D_URKEI"]) / KYAKU), "####,###,##0");
            }

            //売上単価（個別）
            if ((Conversions.ToDecimal(mRow_Main["D_URKEI"]) == 0) | (Conversions.ToDecimal(mRow_Main["D_KOSU"]) == 0))
            {
                Fields["KINGAKU_P_TANKA"].Value = Strings.Format(0, "####,###,##0");
            }
            else
            {
                // Here the "#,##0" format rounds instead of truncating, so 500 over 3 items prints
                // as 167, unlike the 166 above.
                Fields["KINGAKU_P_TANKA"].Value = Strings.Format(Conversions.ToDecimal(mRow_Main["D_URKEI"]) / Conversions.ToDecimal(mRow_Main["D_KOSU"]), "#,##0");
            }

            //売上構成比
            keyTenpo[0] = mRow_Main["TENPO"];
            row = ModH2232MT_Main.gdtbTenpo.Rows.Find(keyTenpo);
            if (row == null)
            {
                Fields["KINGAKU_KOUSEI"].Value = "";
            }
            else
            {
                if ((Conversions.ToDecimal(mRow_Main["D_URKEI"]) == 0) | (Conversions.ToDecimal(row["D_URKEI"]) == 0))
                {
                    Fields["KINGAKU_KOUSEI"].Value = "";
                }
                else
                {
                    Fields["KINGAKU_KOUSEI"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_URKEI"]) / Conversions.ToDecimal(row["D_URKEI"])) * 100, "###0.00") + "%";
                }
            }

            // The discount is printed as-is, with no ratio computed from it.
            Fields["KINGAKU_NEBIK"].Value = Strings.Format(mRow_Main["D_NEBIKI"], "####,###,##0");

            //売上前年比
            if ((Conversions.ToDecimal(mRow_Main["D_URKEI"]) == 0) | (Conversions.ToDecimal(mRow_Main["ZD_URKEI"]) == 0))
            {
                Fields["KINGAKU_ZENNEN"].Value = "";
            }
            else
            {
                Fields["KINGAKU_ZENNEN"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_URKEI"]) / Conversions.ToDecimal(mRow_Main["ZD_URKEI"])) * 100, "###0.00") + "%";
            }

            //粗利額
            Fields["ARARI_ARAKIN"].Value = Strings.Format(mRow_Main["D_SORI"], "####,###,##0");
            Fields["Z_ARARI_ARAKIN"].Value = Strings.Format(mRow_Main["ZD_SORI"], "####,###,##0");

            //粗利 粗利率
            if ((Conversions.ToDecimal(mRow_Main["D_SORI"]) == 0) | (Conversions.ToDecimal(mRow_Main["D_URKEI"]) == 0))
            {
                Fields["ARARI_ARA"].Value = "";
            }
            else
            {
                // The margin rate is gross profit over sales, times 100. For example, 300 on sales
                // of 1200 gives 25.00%. It is blank when either value is zero.
                Fields["ARARI_ARA"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_SORI"]) / Conversions.ToDecimal(mRow_Main["D_URKEI"])) * 100, "###0.00") + "%";
            }

            //粗利構成比
            keyTenpo[0] = mRow_Main["TENPO"];
            row = ModH2232MT_Main.gdtbTenpo.Rows.Find(keyTenpo);
            if (row == null)
            {
                Fields["ARARI_KOUSEI"].Value = "";
            }
            else
            {
                if ((Conversions.ToDecimal(mRow_Main["D_SORI"]) == 0) | (Conversions.ToDecimal(row["D_SORI"]) == 0))
                {
                    Fields["ARARI_KOUSEI"].Value = "";
                }
                else
                {
                    // The margin share compares this row's gross profit with the store's total in
                    // gdtbTenpo, on the same pattern as the other composition ratios.
                    Fields["ARARI_KOUSEI"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_SORI"]) / Conversions.ToDecimal(row["D_SORI"])) * 100, "###0.00") + "%";
                }
            }

            //粗利前年比
            if ((Conversions.ToDecimal(mRow_Main["D_SORI"]) == 0) | (Conversions.ToDecimal(mRow_Main["ZD_SORI"]) == 0))
            {
                Fields["ARARI_ZENNEN"].Value = "";
            }
            else
            {
                Fields["ARARI_ZENNEN"].Value = Strings.Format((Conversions.ToDecimal(mRow_Main["D_SORI"]) / Conversions.ToDecimal(mRow_Main["ZD_SORI"])) * 100, "###0.00") + "%";
            }
        }

    }
}
