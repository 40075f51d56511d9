/*
 * Runs the period aggregation behind the print-range screen and writes the main table out as CSV.
 * sub期間ﾃﾞｰﾀ取得 shows the 集計明細 dialog twice: first for the typed dates, then for the same dates one
 * year earlier. After each pass it moves the output into the main table and takes customer counts,
 * advancing the shared progress bar as it goes. The print-range handlers set focus, fill the date
 * boxes and load the free store and season lists. subＣＳＶ書出処理 opens the save dialog through
 * gobjCommDB and writes a title line, a period line, column titles and one line per main-table
 * row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace H2232MT {
	public partial class mFrmH2232MT : System.Windows.Forms.Form {

		/// <summary>
		/// Order matters here. Each pass sets gPara基本[1] before ShowDialog, then moves the dialog's
		/// output into the main table before the next pass reuses the same global dialog. Customer
		/// counts follow each move. mdecRec_Cnt adds up the output row counts of both passes.
		/// </summary>
		public void sub期間ﾃﾞｰﾀ取得()
		{
			DateTime dtEndDate = default(DateTime);
			DateTime dtStartDate = default(DateTime);

			// The progress bar and the date boxes both belong to the one global print-range form,
			// so its text must still hold the user's range when this runs.
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;

			//対象年月期首～	対象年月～の日付
			sub集計明細_共通項目作成();

			//ﾌﾟﾛｸﾞﾚｽﾊﾞｰ表示
			objFrmP.CntFP.mcntFPintPbar[1] = 2;
			// Progress position 2 is drawn before the first aggregation; positions 3 to 5 follow
			// the later steps, while the maximum in mcntFPintPbar[0] is not set here.
			objFrmP.CntFP.cntsubFP_Disp(6);

			//日付取得
			Frm集計明細.mFrm集計明細 objFrm = ModH2232MT_Main.gFrm集計明細;
			// Slashes are stripped to give a numeric yyyymmdd value, e.g. "2026/12/01" becomes
			// 20261201; text that is still not a number makes ToLong throw.
			objFrm.gPara基本[1].lngFrom = Conversions.ToLong(Strings.Replace(objFrmP.txt日付From.Text, "/", "", 1, -1, Constants.vbBinaryCompare));
			objFrm.gPara基本[1].lngTo = Conversions.ToLong(Strings.Replace(objFrmP.txt日付To.Text, "/", "", 1, -1, Constants.vbBinaryCompare));
			
			// Shown modally, so control returns only after the dialog closes, and its
			// gudtOutTable_1 is read right after.
			objFrm.ShowDialog();

            mdecRec_Cnt = mdecRec_Cnt + objFrm.gudtOutTable_1.Rows.Count;
			objFrm = null;
			
			//Frm集計明細データをテーブルへ
            //対象年日付データ
            subdtbData_To_dtbMain_Syori(1);
            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ表示
			objFrmP.CntFP.mcntFPintPbar[1] = 3;
			objFrmP.CntFP.cntsubFP_Disp(6);
            

			//客数取得
            sub客数取得_Main(1);
            
            // mint週開始, mint期首 and mint締日 are copied from the global settings before Fnc日付範囲取得 and
            // Fnc年月範囲取得 run below.
            ModH2232MT_Main.gobj日付管理.mint週開始 = ModH2232MT_Main.gintIni週開始曜日;
            ModH2232MT_Main.gobj日付管理.mint期首 = ModH2232MT_Main.gint期首;
            ModH2232MT_Main.gobj日付管理.mint締日 = ModH2232MT_Main.gint締日;
            // The prior-year range is the typed range moved back with AddYears(-1), which clamps a
            // leap day: 2024/02/29 becomes 2023/02/28.
            dtStartDate = Conversions.ToDate(objFrmP.txt日付From.Text);
            //日付を作成する
            dtStartDate = dtStartDate.AddYears(-1);
            
            dtEndDate = Conversions.ToDate(objFrmP.txt日付To.Text);
            //日付を作成する
            dtEndDate = dtEndDate.AddYears(-1);
            //-------start------修正 2017/12/05
            ModH2232MT_Main.gobj日付管理.mintStartDate = Conversions.ToInteger(Strings.Replace(Conversions.ToString(dtStartDate), "/", "", 1, -1, Constants.vbBinaryCompare));
            // Slashes are removed from the dates' text to give yyyymmdd integers, e.g. 2026/12/01
            // a year back gives 20251201 when dates print as yyyy/MM/dd.
            ModH2232MT_Main.gobj日付管理.mintEndDate = Conversions.ToInteger(Strings.Replace(Conversions.ToString(dtEndDate), "/", "", 1, -1, Constants.vbBinaryCompare));
            // Runs only after both mintStartDate and mintEndDate hold the prior-year range.
            ModH2232MT_Main.gobj日付管理.Fnc日付範囲取得();
            ModH2232MT_Main.gobj日付管理.Fnc年月範囲取得();
            //-------end------修正 2017/12/05

			//対象年月期首～	対象年月～の日付
			sub集計明細_共通項目作成();

			//ﾌﾟﾛｸﾞﾚｽﾊﾞｰ表示
			objFrmP.CntFP.mcntFPintPbar[1] = 4;
			objFrmP.CntFP.cntsubFP_Disp(6);
            
            //Frm集計明細データをテーブルへ
            Frm集計明細.mFrm集計明細 objFrm1 = ModH2232MT_Main.gFrm集計明細;
            // The second pass takes its range from the date manager rather than from the text
            // boxes, so the dialog aggregates the shifted dates computed above.
            objFrm1.gPara基本[1].lngFrom = ModH2232MT_Main.gobj日付管理.mintStartDate;
            objFrm1.gPara基本[1].lngTo = ModH2232MT_Main.gobj日付管理.mintEndDate;

            //Frm集計明細＆テーブルＡ呼出
            objFrm1.ShowDialog();

            mdecRec_Cnt = mdecRec_Cnt + objFrm1.gudtOutTable_1.Rows.Count;
            objFrm1 = null;

            // Pass number 2 tells subdtbData_To_dtbMain_Syori that these are the prior-year rows,
            // as 1 did for the typed range.
            subdtbData_To_dtbMain_Syori(2);

            objFrmP.CntFP.mcntFPintPbar[1] = 5;
			objFrmP.CntFP.cntsubFP_Disp(6);

            //客数取得(前年)
            sub客数取得_Main(2);

            objFrmP = null;

        }

        public void gFrmプリント範囲_TxtIn(int e)
		{
			int intCase = e;
		}

		/// <summary>
		/// Runs when the print-range form is shown. It puts the header title into header name slot
		/// 0, redraws the header and moves focus to the store From box.
		/// </summary>
		public void gFrmプリント範囲_ShownGo()
		{
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
			objFrmP.CntHP.mcntHP_NAME[0] = ModH2232MT_Main.gHeaderTitle;
			objFrmP.CntHP.mcntHP_Disp();
            objFrmP.txt店舗From.Focus();
            objFrmP = null;
		}

		/// <summary>
		/// Prepares the date boxes for a new entry. The date manager's start and end are both set
		/// to gintSTART_Date. After its range functions run, mintStart月日付 and mintEnd月日付 fill both
		/// pairs of From/To boxes.
		/// </summary>
		public void gFrmプリント範囲_Disp_New_Go()
		{
			cls共通.mCls日付管理 objCls = ModH2232MT_Main.gobj日付管理;
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
            objCls.mintStartDate = ModH2232MT_Main.gintSTART_Date;
            objCls.mintEndDate = ModH2232MT_Main.gintSTART_Date;

            objCls.Fnc日付範囲取得();
            objCls.Fnc年月範囲取得();

            // The mask turns an eight-digit number into slashed text, e.g. 20261201 shows as
            // "2026/12/01".
            objFrmP.txt年月日From.Text = Strings.Format(objCls.mintStart月日付, "0000/00/00");
            objFrmP.txt年月日２From.Text = Strings.Format(objCls.mintStart月日付, "0000/00/00");
            objFrmP.txt年月日To.Text = Strings.Format(objCls.mintEnd月日付, "0000/00/00");
            objFrmP.txt年月日２To.Text = Strings.Format(objCls.mintEnd月日付, "0000/00/00");
            objCls = null;
            objFrmP = ModH2232MT_Main.gFrmプリント範囲;

			// When gintIni処理店舗 is 99999, item flag 1 focuses the store From box, and any other
			// flag focuses the date box and opens the free store selection. With any other store
			// setting, focus goes straight to the date From box.
			if (ModH2232MT_Main.gintIni処理店舗 == 99999) {
				if (objFrmP.gudt項目Data[1].mintFlag == 1) {
                    objFrmP.txt店舗From.Focus();
                } else {
                    objFrmP.txt年月日From.Focus();
                    objFrmP.Sub店舗自由選択();
                }
            } else {
                objFrmP.txt日付From.Focus();
            }

			objFrmP = null;
		}

		public void gFrmプリント範囲_TxtChg(int e)
		{
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
			int intCase = e;
			objFrmP = null;
		}

		/// <summary>
		/// Returns at once if the print-range form no longer exists. mblnChk_Cancel is cleared
		/// after every lost-focus event, so a cancel flag covers only the one event that follows
		/// it.
		/// </summary>
		public void gFrmプリント範囲_Lost(int e)
		{
			if (ModH2232MT_Main.gFrmプリント範囲 == null) {
				return;
			}
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
			if (!objFrmP.mblnChk_Cancel) {
				int intCase = e;
			}

			objFrmP.mblnChk_Cancel = false;
			objFrmP = null;
		}

		public void gFrmプリント範囲_Rbn1Chg(int e)
		{
			switch (e) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;

			}
		}

		public void gFrmプリント範囲_Rbn2Chg(int e)
		{
			switch (e) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;

			}
		}

		public void gFrmプリント範囲_Rbn3Chg(int e)
		{
			switch (e) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;

			}
		}

		public void gFrmプリント範囲_Chk1Chg(int e)
		{
			switch (e) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;

			}
		}

		public void gFrmプリント範囲_Chk2Chg(int e)
		{
			switch (e) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;

			}
		}

        /// <summary>
        /// mintBakGot_e keeps the code of the last control that got focus, so repeated Got events
        /// for the same code do nothing. Code 105 fills the free season selection only while
        /// mblnkisetFree_Get is false, and this file never clears that flag, so the list is filled
        /// at most once.
        /// </summary>
        public void gFrmプリント範囲_Got(int e){
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;

			if (mintBakGot_e != e) {

				mintBakGot_e = e;
				switch (e) {
					case 105:
						if ((mblnkisetFree_Get == false)) {
							objFrmP.Sub季節自由選択();
							mblnkisetFree_Get = true;

						}

						break;

				}
			}
			objFrmP = null;
		}
        //  --- PGM独自Function・Sub  ---
        //ＣＳＶ書出し
        private void subＣＳＶ書出処理()
        {

            // Shows message 26, then sets the dialog title, start path, file name and filter on
            // gobjCommDB and lets pfcCSV_Write_Main run the dialog. Its status picks the outcome:
            // 0 writes the file, 1 shows message 21, 2 shows message 23 and any other value shows
            // message 20. If the head or item writer fails, it shows its own message box and no
            // status message follows.
            int intRetCPF = 0;
            string strFileName = null;

            clsCommDB.mclsCommDB wobjMsg = ModH2232MT_Main.gobjCommDB;
            if (wobjMsg.FncGET_MSG(26, 26)) {
                ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjMsg.mstrMsg_1;
            }
            wobjMsg = null;
            ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);

            //ＣＳＶファイル作成のためのダイアログを開く
            ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Title = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "ＣＳＶ書出し";

            //前回指定パスを使うよう設定していたらパスを設定
            if (1 == ModH2232MT_Main.gintIniCSV_WRITE_Last) {
                // With the last-path setting at 1, the dialog starts in the folder of the last
                // successful export; otherwise it starts in the configured folder.
                ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Path = ModH2232MT_Main.gstrIniCSV_WRITE_PATHLast;
            } else {
                ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Path = ModH2232MT_Main.gstrIniCSV_WRITE_PATH;
            }

            // Full-width and half-width spaces are stripped from the header title, so the default
            // name reads e.g. 基本集計表_H2232MT.csv. The dialog title above is built the same way with
            // ＣＳＶ書出し appended.
            ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Name = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "_" + ModH2232MT_Main.gstrPGMID + ".csv";
            ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Filter = "CSVファイル(*.csv)|*.CSV";
            ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".CSV";
            //ＣＳＶファイル書き込みのメイン処理を実行
            ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Main();

            strFileName = ModH2232MT_Main.gobjCommDB.mstrCSV_Write_File_Name;
            intRetCPF = ModH2232MT_Main.gobjCommDB.mintCSV_Write_Status;

            // Header lines are written before detail lines. Message 27 and the remembered path are
            // set only when both succeed, so a failed export keeps the previous last path.
            if (intRetCPF == 0) {
                //ＣＳＶ書出しが正常に終了した場合

                //ＣＳＶファイルに見出し項目を書き込む
                if (fncCSV_Write_Head()) {
                    //ＣＳＶファイルに明細項目を書き込む
                    if (fncCSV_Write_Item()) {
                        clsCommDB.mclsCommDB wobjEnd = ModH2232MT_Main.gobjCommDB;
                        if (wobjEnd.FncGET_MSG(27, 27)) {
                            ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjEnd.mstrMsg_1;
                        }
                        wobjEnd = null;
                        ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                        //直前のＣＳＶ指定パスを覚えておく
                        ModH2232MT_Main.gstrIniCSV_WRITE_PATHLast = ModH2232MT_Main.gobjCommDB.mstrCSV_Write_Path;

                    }
                }
            } else if (intRetCPF == 1) {
                //キャンセルで終了した場合
                clsCommDB.mclsCommDB wobjCancel = ModH2232MT_Main.gobjCommDB;
                if (wobjCancel.FncGET_MSG(21, 21)) {
                    ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjCancel.mstrMsg_1;
                }
                ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                wobjCancel = null;

            } else if (intRetCPF == 2) {
                //ＣＳＶファイルを開けなかった場合
                clsCommDB.mclsCommDB wobjOpen = ModH2232MT_Main.gobjCommDB;
                if (wobjOpen.FncGET_MSG(23, 23)) {
                    ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjOpen.mstrMsg_1;
                }
                ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                wobjOpen = null;

            }  else {
                //書出しできなかった場合
                clsCommDB.mclsCommDB wobjErr = ModH2232MT_Main.gobjCommDB;
                if (wobjErr.FncGET_MSG(20, 20)) {
                    ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjErr.mstrMsg_1;
                }
                ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                wobjErr = null;

            }
        }

        //ＣＳＶファイルに見出し項目を書き込む
        private bool fncCSV_Write_Head()
        {
            // Writes the first line, the space-stripped header title with the program ID in
            // brackets (e.g. 基本集計表(H2232MT)), then chains to fncCSV_Write_Title; it is true only
            // when every header line is written. This line and the period line pass false and end
            // with their own CRLF, while column titles and data rows pass true without one.
            bool functionReturnValue = false;

            string strWrite = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
            if (ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Item(ModH2232MT_Main.gstrPGMID, false, strWrite)) {
                if (fncCSV_Write_Title()) {
                    functionReturnValue = true;
                } else {
                    functionReturnValue = false;
                }
            } else {
                //ＣＳＶファイル作成エラー
                clsCommDB.mclsCommDB wobjCls = ModH2232MT_Main.gobjCommDB;
                // On a failed write the user sees message 20 in a message box, and the false
                // result stops the chain at each caller.
                if (wobjCls.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(wobjCls.mstrMsg_1);
                }
                wobjCls = null;
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        //ＣＳＶファイルに見出し項目を書き込む
        private bool fncCSV_Write_Title()
        {
            // gintRbnFlag2 picks the period label: 1 日次, 2 週, 3 月次, 4 4半期, 5 年次 and 6 期間, so 3
            // gives 基本集計表(月次)(H2232MT). Any other value leaves strTitle empty, and an empty string
            // is written.
            bool functionReturnValue = false;

            string strTitle = "";
            switch (ModH2232MT_Main.gintRbnFlag2) {
                case 1:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(日次)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
                case 2:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(週)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
                case 3:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(月次)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
                case 4:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(4半期)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
                case 5:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(年次)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
                case 6:
                    strTitle = Strings.Replace(Strings.Replace(ModH2232MT_Main.gHeaderTitle, "　", "", 1, -1, Constants.vbBinaryCompare), " ", "", 1, -1, Constants.vbBinaryCompare) + "(期間)(" + ModH2232MT_Main.gstrPGMID + ")" + Constants.vbCrLf;
                    break;
            }
            if (ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Item(ModH2232MT_Main.gstrPGMID, false, strTitle)) {
                if (fncCSV_Write_Title_Sub()) {
                    functionReturnValue = true;
                } else {
                    functionReturnValue = false;
                }
            } else {
                //ＣＳＶファイル作成エラー
                clsCommDB.mclsCommDB wobjCls = ModH2232MT_Main.gobjCommDB;
                if (wobjCls.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(wobjCls.mstrMsg_1);
                }
                wobjCls = null;
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        //ＣＳＶファイルに見出し項目を書き込む
        private bool fncCSV_Write_Title_Sub()
        {
            // Builds the column titles from header item 4 for the store and layer columns and item
            // 3 for the code column, e.g. 店舗,店舗名称,メーカー,メーカー名称,品番,品番名称. Layer type 1 takes
            // mstrHeaderNm2 and type 2 takes mstrHeaderNm3. For type 2 the item-3 name column gets
            // an empty title, matching the empty field written in each data row.
            bool functionReturnValue = false;
            string strTitle = "";
            int wksdd_idx = 0;

            //店舗コード
            wksdd_idx = 4;
            strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm1) + ",";
            strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm1) + "名称,";

            if (ModH2232MT_Main.gintRbn1_Type == 1) {
                strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm2) + ",";
                strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm2) + "名称,";
            } else if (ModH2232MT_Main.gintRbn1_Type == 2) {
                strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm3) + ",";
                strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm3) + "名称,";
            }
            wksdd_idx = 3;
            strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm1) + ",";

            if (ModH2232MT_Main.gintRbn1_Type == 1) {
                strTitle = strTitle + Strings.Trim(ModH2232MT_Main.gudt帳票ヘッダー項目Data[wksdd_idx].mstrHeaderNm1) + "名称,";
            } else if (ModH2232MT_Main.gintRbn1_Type == 2) {
                strTitle = strTitle + ",";
            }

            // The fixed measure titles follow the key columns. Every title, the last one included,
            // ends with a comma, as the data lines do.
            strTitle = strTitle + "売上数量＿売上数量,売上数量＿客点数,売上数量＿構成比,売上数量＿前年対比,";
            strTitle = strTitle + "売上客数＿客数,売上客数＿構成比,売上客数＿前年対比,";
            strTitle = strTitle + "売上金額＿売上金額,売上金額＿客単価,売上金額＿点単価,売上金額＿構成比,";
            strTitle = strTitle + "売上金額＿値引金額,売上金額＿前年対比,";
            strTitle = strTitle + "粗利益＿粗利額,粗利益＿粗利率,粗利益＿構成比,粗利益＿前年対比,";

            if (ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Item(ModH2232MT_Main.gstrPGMID, true, strTitle)) {
                functionReturnValue = true;
            } else {
                //ＣＳＶファイル作成エラー
                clsCommDB.mclsCommDB wobjCls = ModH2232MT_Main.gobjCommDB;
                if (wobjCls.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(wobjCls.mstrMsg_1);
                }
                wobjCls = null;
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        //ＣＳＶファイルに明細項目を書き込む
        private bool fncCSV_Write_Item()
        {
            // Writes one line per gdtbMain row in table order, with the progress maximum set to
            // the row count and the position advanced per row. mRow and mstrData are fields shared
            // with subMain_To_CSVﾃﾞｰﾀ設定. An empty table writes nothing and returns true. The first
            // failed write shows message 20, ends the loop and returns false, and earlier lines
            // stay in the file.
            bool functionReturnValue = false;

            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ最大値を設定
            int intPbarCnt = ModH2232MT_Main.gdtbMain.Rows.Count;
            int intPbarIndex = 0;
            ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPintPbar[0] = intPbarCnt;
            ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPintPbar[1] = intPbarIndex;

            functionReturnValue = true;
            foreach (DataRow dtrRow in ModH2232MT_Main.gdtbMain.Rows) {
                mRow = dtrRow;
                intPbarIndex = intPbarIndex + 1;
                ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPintPbar[1] = intPbarIndex;
                ModH2232MT_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(6);

                // With gblnChk3_Flag1 set, rows flagged NOPRINT are skipped, but they are still
                // counted on the progress bar.
                if (ModH2232MT_Main.gblnChk3_Flag1 == true & Conversions.ToBoolean(mRow["NOPRINT"]) == true) {
                } else {
                    mstrData = "";
                    // A TENPO of 99999 is written with an empty code field and the name 店舗合計, e.g.
                    // ,店舗合計,999999999,,zzzzzzzzzzzzzzz,,.
                    if (Conversions.ToInteger(mRow["TENPO"]) == 99999) {
                        //総計行
                        mstrData = mstrData + "" + ",";
                        mstrData = mstrData + "" + "店舗合計" + ",";
                    } else {
                        // Codes are formatted with "#0" as plain digits. Names go through
                        // FncCSV_Item so that a comma or quote in a name stays inside one field.
                        mstrData = mstrData + Strings.Format(Conversions.ToInteger(mRow["TENPO"]), "#0") + ",";
                        mstrData = mstrData + FncCSV_Item(ModH2232MT_Main.fncTenpo_Nm_Get(Conversions.ToInteger(mRow["TENPO"]))) + "" + ",";
                    }
                    mstrData = mstrData + Strings.Format(Conversions.ToInteger(mRow["MAKER"]), "#0") + ",";
                    mstrData = mstrData + FncCSV_Item(ModH2232MT_Main.FncMAKER_Nm_Get(Conversions.ToInteger(mRow["MAKER"]))) + ",";
                    mstrData = mstrData + Conversions.ToString(mRow["HINBAN"]) + ",";

                    // Layer type 1 adds the item name; type 2 writes an empty field so the columns
                    // still line up with the title line.
                    if (ModH2232MT_Main.gintRbn1_Type == 1) {
                        mstrData = mstrData + FncCSV_Item(ModH2232MT_Main.gFnc品番名称取得(Conversions.ToInteger(mRow["MAKER"]), Conversions.ToString(mRow["HINBAN"]))) + ",";
                    } else if (ModH2232MT_Main.gintRbn1_Type == 2) {
                        mstrData = mstrData + "" + ",";
                    }

                    // Called while mRow is the current row; the line written next is whatever
                    // mstrData holds afterwards.
                    subMain_To_CSVﾃﾞｰﾀ設定();
                    if (ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Item(ModH2232MT_Main.gstrPGMID, true, mstrData)) {
                    } else {
                        //ＣＳＶファイル作成エラー
                        clsCommDB.mclsCommDB wobjCls = ModH2232MT_Main.gobjCommDB;
                        if (wobjCls.FncGET_MSG(20, 20)) {
                            Interaction.MsgBox(wobjCls.mstrMsg_1);
                        }
                        wobjCls = null;
                        functionReturnValue = false;
                        break;
                    }
                }
            }

            return functionReturnValue;
        }

        //ＣＳＶファイルへ書き込む
        private bool FncCSV_Write(string strData){
            // Writes one data-style line (true flag, no CRLF expected in strData). Returns true on
            // success; otherwise it shows message 20 and returns false.
            bool functionReturnValue = false;

            functionReturnValue = true;
            if (ModH2232MT_Main.gobjCommDB.pfcCSV_Write_Item(ModH2232MT_Main.gstrPGMID, true, strData)) {
            } else {
                //ＣＳＶファイル作成エラー
                clsCommDB.mclsCommDB wobjCls = ModH2232MT_Main.gobjCommDB;
                if (wobjCls.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(wobjCls.mstrMsg_1);
                }
                wobjCls = null;
                functionReturnValue = false;
            }
            return functionReturnValue;
        }

        //ＣＳＶの項目 (カンマ・引用符・改行を含む時は引用符で囲む)
        private static string FncCSV_Item(string strData)
        {
            // Quotes a field only when it holds a comma, quote, CR or LF, and doubles inner
            // quotes: タオル "大判",白 becomes "タオル ""大判"",白". Plain text comes back unchanged.
            if (strData.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) {
                return strData;
            }
            return "\"" + strData.Replace("\"", "\"\"") + "\"";
        }

    }


}
