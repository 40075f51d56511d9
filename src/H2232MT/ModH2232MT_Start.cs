/*
 * Starts the program. It reads a key=value parameter file, copies the values into the shared
 * fields and opens the database connection. It then wires a new logic form's handlers to the
 * shared print-range form and runs that form as the main window. The connection is closed only
 * after the main window has closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace H2232MT
{
    internal static partial class ModH2232MT_Main
    {
        //****************************************************
        //*    起動  ﾊﾟﾗﾒｰﾀﾌｧｲﾙ (引数、省略時はH2232MT.ini) を読み、
        //*          ﾃﾞｰﾀﾍﾞｰｽに接続してプリント範囲画面を表示する
        //****************************************************
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The parameter file is the first command-line argument, or H2232MT.ini beside the
            // executable. The returned logic form is discarded; the event subscriptions keep it
            // reachable.
            sub初期処理(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "H2232MT.ini"));
            Application.Run(gFrmプリント範囲);
            mcnnMate.Close();
        }

        //ﾊﾟﾗﾒｰﾀﾌｧｲﾙ読込・接続、ロジック側画面を作りプリント範囲画面のイベントと結合
        public static mFrmH2232MT sub初期処理(string strIniFile)
        {
            // Keeps lines that contain '=' and don't begin with ';', then splits each at the first
            // '=' and trims both sides, so "会社 = 3" gives key 会社 and value 3. A repeated key makes
            // ToDictionary throw, and a ';' after leading spaces does not mark a comment.
            Dictionary<string, string> dicIni = File.ReadAllLines(strIniFile)
                .Where(s => s.Contains("=") && !s.StartsWith(";"))
                .ToDictionary(s => s.Substring(0, s.IndexOf('=')).Trim(), s => s.Substring(s.IndexOf('=') + 1).Trim());
            // Every key read below is required. A missing key throws KeyNotFoundException and a
            // non-numeric value makes int.Parse throw, both before the connection is opened.
            gintIni会社 = int.Parse(dicIni["会社"]);
            gintIni店舗 = int.Parse(dicIni["店舗"]);
            gintIni処理店舗 = int.Parse(dicIni["処理店舗"]);
            gudt項目Data[C_店舗].mintFlag = int.Parse(dicIni["店舗範囲"]);
            gintIni週開始曜日 = int.Parse(dicIni["週開始曜日"]);
            gint期首 = int.Parse(dicIni["期首"]);
            gint締日 = int.Parse(dicIni["締日"]);
            gintIniTotalPage = int.Parse(dicIni["総頁"]);
            gstrIniCSV_WRITE_PATH = dicIni["CSV_PATH"];
            gstrIniCSV_WRITE_PATHLast = gstrIniCSV_WRITE_PATH;
            gintIniCSV_WRITE_Last = int.Parse(dicIni["CSV_LAST"]);
            gstrIniPDF_PATH = dicIni["PDF_PATH"];
            gstrIniプリンター = dicIni["プリンター"];
            gHeaderTitle = dicIni["見出し"];
            gstrIniオラクル = dicIni["接続"];
            gintSTART_Date = int.Parse(DateTime.Today.ToString("yyyyMMdd"));

            gobj日付管理.mint週開始 = gintIni週開始曜日;
            gobj日付管理.mint期首 = gint期首;
            gobj日付管理.mint締日 = gint締日;
            gudt帳票ヘッダー項目Data[4].mstrHeaderNm1 = "店舗";
            gudt帳票ヘッダー項目Data[4].mstrHeaderNm2 = "メーカー";
            gudt帳票ヘッダー項目Data[4].mstrHeaderNm3 = "部門";
            gudt帳票ヘッダー項目Data[3].mstrHeaderNm1 = "品番";

            mcnnMate.ConnectionString = gstrIniオラクル;
            mcnnMate.Open();

            gcntFP = gFrmプリント範囲.CntFP;
            // Hands over the same array object, so the flag set from 店舗範囲 is seen by both forms.
            gFrmプリント範囲.gudt項目Data = gudt項目Data;
            gFrmプリント範囲.Text = gHeaderTitle;
            mFrmH2232MT frm = new mFrmH2232MT();
            gFrmプリント範囲.ShownGo += frm.gFrmプリント範囲_ShownGo;
            gFrmプリント範囲.Disp_New_Go += frm.gFrmプリント範囲_Disp_New_Go;
            gFrmプリント範囲.TxtIn += frm.gFrmプリント範囲_TxtIn;
            gFrmプリント範囲.TxtChg += frm.gFrmプリント範囲_TxtChg;
            gFrmプリント範囲.Lost += frm.gFrmプリント範囲_Lost;
            gFrmプリント範囲.Got += frm.gFrmプリント範囲_Got;
            gFrmプリント範囲.Rbn1Chg += frm.gFrmプリント範囲_Rbn1Chg;
            gFrmプリント範囲.Rbn2Chg += frm.gFrmプリント範囲_Rbn2Chg;
            gFrmプリント範囲.Rbn3Chg += frm.gFrmプリント範囲_Rbn3Chg;
            gFrmプリント範囲.Chk1Chg += frm.gFrmプリント範囲_Chk1Chg;
            gFrmプリント範囲.Chk2Chg += frm.gFrmプリント範囲_Chk2Chg;
            gFrmプリント範囲.Fkey += frm.gFrmプリント範囲_Fkey;
            return frm;
        }
    }
}
