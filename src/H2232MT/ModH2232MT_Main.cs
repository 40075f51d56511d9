/*
 * Holds the program-wide state shared by the start-up code, the logic form and the report. This
 * covers values read from the parameter file, the database connection, single shared instances of
 * forms and master classes, working DataTables, parameter arrays, and numeric codes for fields,
 * check boxes and radio buttons. Every member is static, so each reader sees whatever value some
 * code last wrote. The name helpers at the end delegate to the print-range form; FncMAKER_Nm_Get
 * chooses a maker, supplier or department lookup from gintRbn1_Type and gint_基本8Maker.
 */
using GrapeCity.ActiveReports.Export.Pdf.Section;
using Microsoft.VisualBasic;
using Oracle.DataAccess.Client;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace H2232MT
{
    internal static partial class ModH2232MT_Main
    {

        //****************************************************
        //*    H2232MT_H2232_基本集計表　　　　　　　　
        //*
        //*    コピー元  H2232 Ver17.20
        //*              H2432 H23.12.1 Ver5.00 集計計のみ
        //*    H24.9.5  Ver0.00
        //*
        //****************************************************

        //**************
        //*ｸﾞﾛｰﾊﾞﾙ宣言
        //**************
        //ﾊﾟﾗﾒｰﾀﾌｧｲﾙ入手
        public static int gintIni会社;
        //会社番号
        public static int gintIni店舗;
        //店舗番号
        public static string gstrIni名称;
        //便識
        public static int gintIni端末;
        //レジ店外から |9  | 端末1,2,3
        public static string gstrIni端末名称;
        public static long glngIni担当者;
        public static int gintInt複数起動;
        //旧 'Ver2.30 MDI起動は1、通常起動は2
        public static string gstrIniオラクル;
        public static string gstrIniCSV_READ_PATH;
        //Ver0.10 readパス（コピー先用）
        public static string gstrIniCSV_READ_PATHLast;
        //直近ファイル保存パス
        public static int gintIniCSV_READ_Last;
        /// <summary>
        /// Set from the CSV_PATH key at start-up; gstrIniCSV_WRITE_PATHLast starts as a copy of the
        /// same string, and gintIniCSV_WRITE_Last comes from CSV_LAST.
        /// </summary>
        public static string gstrIniCSV_WRITE_PATH;
        //Ver0.10 readパス（コピー先用）
        public static string gstrIniCSV_WRITE_PATHLast;
        //直近ファイル保存パス
        public static int gintIniCSV_WRITE_Last;
        public static string gstrIniEXCEL_PATH;
        /// <summary>
        /// Set from the PDF_PATH key at start-up, like gstrIniプリンター from プリンター.
        /// </summary>
        public static string gstrIniPDF_PATH;
        public static string gstrIniLOG_PATH;
        public static string gstrIniLOG;
        public static int gintIni端末Level;
        public static int gintIni担当Level;

        //下位機能への制限
        public static int gintIniメンテMode;
        //店舗
        //ﾒﾝﾃ&移行,ｼｽﾃﾑ設定Mode  1:出力設定 3:ﾒﾝﾃ&移行 4:移行 9:システム設定
        public static bool gblnIni実行chk;
        public static int gintIniSuperPassWord;
        //担当level ｽｰﾊﾟｰpassword
        public static int gintIniPrintNo;
        //共通  ﾌﾟﾘﾝﾀｰ
        public static int gintIni検索;
        /// <summary>
        /// Set from the 処理店舗 key at start-up, separately from gintIni店舗, which comes from 店舗.
        /// </summary>
        public static int gintIni処理店舗;
        public static string gstrIniプリンター;
        /// <summary>
        /// Read from 週開始曜日 and copied into gobj日付管理.mint週開始 at start-up. gint期首 and gint締日 below
        /// are copied into the same object's mint期首 and mint締日.
        /// </summary>
        public static int gintIni週開始曜日;
        /// <summary>
        /// Set from the 総頁 key at start-up.
        /// </summary>
        public static int gintIniTotalPage;
        public static int gintIni下代表示;
        public static string gstrAPL_PATH;     //ｲﾝ░

        /// <summary>
        /// Today's date at start-up, formatted yyyyMMdd and parsed to an integer, so dates compare
        /// as plain numbers.
        /// </summary>
        public static int gintSTART_Date;
        public static int gintSTART_Time;
        public static int gint期首;
        public static int gint締日;
        public static int gintPrintType;         // 期首からのチェック処理      'Ver2.40
        /// <summary>
        /// When true, the customer-count code accumulates each row under its own store number in
        /// gdtbkyaku, and in gdtbTenpo for period 1 type 3 rows.
        /// </summary>
        public static bool gblnItemTenpo;    //項目名称明細の判定用 True:店舗明細

        /// <summary>
        /// When true, the same code also accumulates every row under store 99999. With both flags
        /// on, each count is added twice: once per store and once to the all-store key.
        /// </summary>
        public static bool gblnAllTenpo;     //集計明細ﾒｯｾｰｼﾞ表示用 true:集計対象全店舗対象



        /// <summary>
        /// Scratch record shared between methods. The customer-count code writes a row's key and
        /// count here and its insert and update helpers read it, so it always reflects the row
        /// mapped most recently.
        /// </summary>
        public static UriData gItemData;         //ｂ担当

        //'Ver2.4 データ構造をヘッダー情報と、データー本体に分離する
        public struct FromToData
        {
            public string strName;
            public string strFrom;
            public string strTo;

            public int intToFlag;       //To欄の有無  1:有 2:無
        }


        public static string gstrTENPO;
        public static string gstrKISETU;
        public static string GstrSSDate;
        /// <summary>
        /// Read from the 見出し key at start-up and also set as the print-range form's window title.
        /// </summary>
        public static string gHeaderTitle;      //見ヘッダ  '乗じ:代表DATA   '0:基本関数使用
        public static int gintRbnFlag;          //帳票CSVヘッダー用  

        //共通ヘッダー文言のプロパティ

        public static string gstrPrinterNm;

        //印刷ﾌﾟﾚﾋﾞｭｰの親ﾌｫｰﾑを

        //Ver2.0 項目入力設定 Stract定義
        //===================================================================
        //===================================================================
        //'H2232 053 追加 From---
        //===================================================================
        //層区分ラジオボタン選択項目
        //===================================================================
        public static IntPtr gHandle;

        /// <summary>
        /// The customer-count code groups by gPara基本[gint_基本8Maker] and reads the gstr_GMAKER
        /// column when this is 1, or groups by department and reads GBUMON when it is 2.
        /// FncMAKER_Nm_Get compares it with C_ラジオ1 and C_ラジオ2 to choose the matching name lookup.
        /// </summary>
        public static int gintRbn1_Type;
        public static int gintRbn2_Type;
        public static int gintRbn3_Type;
        //===================================================================
        //二層目の並び順チェック項目
        //===================================================================
        public static bool gblnChk1_Flag1;
        public static bool gblnChk1_Flag2;
        public static bool gblnChk1_Flag3;
        public static bool gblnChk1_Flag4;
        public static bool gblnChk1_Flag5;
        public static bool gblnChk1_Flag6;
        public static bool gblnChk1_Flag7;
        public static bool gblnChk1_Flag8;
        public static bool gblnChk2_Flag1;
        public static bool gblnChk2_Flag2;
        public static bool gblnChk2_Flag3;
        public static bool gblnChk2_Flag4;
        public static bool gblnChk2_Flag5;
        public static bool gblnChk2_Flag6;
        public static bool gblnChk2_Flag7;
        public static bool gblnChk2_Flag8;
        public static bool gblnChk3_Flag1;
        public static bool gblnChk3_Flag2;
        public static bool gblnChk3_Flag3;
        public static bool gblnChk3_Flag4;
        public static bool gblnChk3_Flag5;
        public static bool gblnChk3_Flag6;
        public static bool gblnChk3_Flag7;
        public static bool gblnChk3_Flag8;
        //===================================================================
        //二層目のラジオボタン選択項目
        //===================================================================
        public static int gintRbnFlag1;
        public static int gintRbnFlag2;
        public static int gintRbnFlag3;
        public static int gintRbnFlag4;
        public static int gintRbnFlag5;
        public static int gintRbnFlag6;
        public static int gintRbnFlag7;
        public static int gintRbnFlag8;
        //===================================================================
        //'H2232 053 追加 End---
        //===================================================================

        public static bool mblnFromTo;

        /// <summary>
        /// Up to thirty heading texts per report level. Start-up writes 店舗, メーカー and 部門 into entry
        /// 4 and 品番 into entry 3.
        /// </summary>
        public struct 帳票ヘッダー項目
        {
            public string mstrHeaderNm1;                           //見出し１
            public string mstrHeaderNm2;
            public string mstrHeaderNm3;
            public string mstrHeaderNm4;
            public string mstrHeaderNm5;
            public string mstrHeaderNm6;
            public string mstrHeaderNm7;
            public string mstrHeaderNm8;
            public string mstrHeaderNm9;
            public string mstrHeaderNm10;
            public string mstrHeaderNm11;
            public string mstrHeaderNm12;
            public string mstrHeaderNm13;
            public string mstrHeaderNm14;
            public string mstrHeaderNm15;
            public string mstrHeaderNm16;
            public string mstrHeaderNm17;
            public string mstrHeaderNm18;
            public string mstrHeaderNm19;
            public string mstrHeaderNm20;
            public string mstrHeaderNm21;
            public string mstrHeaderNm22;
            public string mstrHeaderNm23;
            public string mstrHeaderNm24;
            public string mstrHeaderNm25;                           //見出し２５
            public string mstrHeaderNm26;                           //見出し２６
            public string mstrHeaderNm27;                           //見出し２７
            public string mstrHeaderNm28;                           //見出し２８
            public string mstrHeaderNm29;                           //見出し２９
            public string mstrHeaderNm30;                           //見出し３０
        }

        //***********************
        //*ﾃﾞｰﾀﾍﾞｰｽ共用ｸﾞﾛｰﾊﾞﾙ変数
        //***********************
        public static Oracle.DataAccess.Client.OracleConnection mcnnMate = new Oracle.DataAccess.Client.OracleConnection();

        //ｺﾈｸﾄｵﾌﾞｼﾞｪｸﾄ
        public static clsCommDB.mclsCommDB gobjCommDB = new clsCommDB.mclsCommDB();
        public static string gstrName = "NNS_MATE"; //ODBC登録名
        public static string gstrVER = "";
        public static string gstrPGMID = "H2232MT";   //ﾌﾟﾛｸﾞﾗﾑID:変更してください
        //***********************
        //*ｸﾗｽ 店舗
        //***********************
        public static clsTENPO.mclsTENPO gobjTenpo = new clsTENPO.mclsTENPO();
        //***********************
        //*ｸﾗｽ 部門取扱商品(ｻﾌﾞ)
        //***********************
        public static clsBUMON.mclsBUMON gobjBumon = new clsBUMON.mclsBUMON();

        //***********************
        //*ｸﾗｽ システムﾏｽﾀ
        //***********************
        public static clsSYSTM.mclsSYSTM gobjSystm = new clsSYSTM.mclsSYSTM();

        //***********************
        //*ｸﾗｽ 担当者
        //***********************
        public static clsTANTO.mclsTANTO gobjTanto = new clsTANTO.mclsTANTO();
        //***********************
        //*ｸﾗｽ メーカー
        //***********************
        public static clsSNAME.mclsSNAME gobjSname = new clsSNAME.mclsSNAME();
        //***********************
        //*ｸﾗｽ 得意先
        //***********************
        public static clsEIGYO.mclsEIGYO gobjEigyo = new clsEIGYO.mclsEIGYO();

        //***********************
        //*共通 ﾊﾟｽﾜｰﾄﾞ画面
        //***********************
        public static cls共通.mFrmPassWord gobjPassWord = new cls共通.mFrmPassWord();
        //***********************
        //*共通 日付管理画面
        //***********************
        public static cls共通.mCls日付管理 gobj日付管理 = new cls共通.mCls日付管理();
        //***********************
        //*共通 マスター検索画面
        //***********************
        public static frmMASTER_GET.mfrmMASTER_GET gFrmMs_Get = new frmMASTER_GET.mfrmMASTER_GET();
        //***********************
        //*プリント範囲選択明細入力画面
        //***********************
        public static Frm集計明細.mFrm集計明細 gFrm集計明細 = new Frm集計明細.mFrm集計明細();

        //***********************
        //*プリント範囲選択ロジック側画面
        //***********************
        public static Frmプリント範囲.mFrmプリント範囲 gFrmプリント範囲 = new Frmプリント範囲.mFrmプリント範囲();

        public static cls画面.mcls画面 gobj画面 = new cls画面.mcls画面();

        //印刷色 (ヘッダー)
        public static Color gcolF表示 = Color.FromArgb(40, 255, 40);
        public static Color gcolF即印字 = Color.FromArgb(255, 130, 0);
        public static Color gcolFＰＤＦ = Color.FromArgb(255, 0, 130);
        public static Color gcolFＣＳＶ = Color.FromArgb(0, 130, 255);


        //印刷色 (ボディー)
        public static Color gcolB表示 = Color.FromArgb(190, 255, 190);
        /// <summary>
        /// These body colours pair with the header colours above, one per output route: display,
        /// immediate print, PDF and CSV.
        /// </summary>
        public static Color gcolB即印字 = Color.FromArgb(255, 255, 190);
        public static Color gcolBＰＤＦ = Color.FromArgb(255, 190, 255);
        public static Color gcolBＣＳＶ = Color.FromArgb(190, 255, 255);

        //*************
        //*   TDBGｸﾞﾘｯﾄﾞ
        //*************
        public static DataTable gdtbMain = new DataTable();                          //ﾒｲﾝﾊﾟﾈﾙ(TDBG)内容
        public static DataTable gdtbBumon_Sub = new DataTable();                     //部門単位明細表用ﾜｰｸｽｻﾌﾞ
        /// <summary>
        /// The customer-count code uses this as per-store totals: one row per TENPO holding a
        /// D_KYAKU sum. Rows are found through a one-column primary key on TENPO.
        /// </summary>
        public static DataTable gdtbTenpo = new DataTable();                         //店舗ﾏｽﾀ
        /// <summary>
        /// The customer-count code uses this as its main accumulator: rows keyed by TENPO, MAKER
        /// and HINBAN that hold D_KYAKU, ZD_KYAKU and D_FLAG. Its primary key must be those three
        /// columns in that order for Rows.Find to work.
        /// </summary>
        public static DataTable gdtbkyaku = new DataTable();                         //取引先ﾏｽﾀ
        /// <summary>
        /// Start-up replaces this with the print-range form's own CntFP, so afterwards both names
        /// refer to the same panel.
        /// </summary>
        public static cntFkeyPanel.cntFkeyPanel gcntFP = new cntFkeyPanel.cntFkeyPanel();   //全ての画面に表示するFｷｰｺﾝﾄﾛｰﾙ。
        public static DataTable gdtbDbnri = new DataTable();                         //ﾄｯﾌﾟ層名称 V2.30
        public static DataTable gdtbBunri = new DataTable();                         //中層名称
        /// <summary>
        /// FncBumon_Nm_Get does not read this table; it looks up the print-range form's gdtbBumon.
        /// </summary>
        public static DataTable gdtbBumon = new DataTable();                         //部門名称
        public static DataTable gdtbSiire = new DataTable();                         //仕入先名称
        public static DataTable gdtbMaker = new DataTable();                         //基本8マスタ　メーカー用
        public static DataTable gdtbTanto = new DataTable();                         //担当者名称
        public static DataTable gdtbSyohn = new DataTable();                         //商品名称
        public static DataTable gdtbKmf = new DataTable();                           //個別売上エディット用Ｆ
        public static DataTable gdtbClass = new DataTable();                         //クラス名称

        //項目明細
        public static Frm集計明細.mFrm集計明細.基本項目[] gPara基本明細 = new Frm集計明細.mFrm集計明細.基本項目[21];
        //*ﾊﾟﾗﾒｰﾀ:項目明細
        public static Frm集計明細.mFrm集計明細.明細項目[] gpara明細明細 = new Frm集計明細.mFrm集計明細.明細項目[13];
        //*ﾊﾟﾗﾒｰﾀ:取得明細
        public static Frm集計明細.mFrm集計明細.取得項目[] gpara取得明細 = new Frm集計明細.mFrm集計明細.取得項目[51];
        //*ﾊﾟﾗﾒｰﾀ:ｿｰﾄ明細
        public static Frm集計明細.mFrm集計明細.ソート項目[] gparaソート明細 = new Frm集計明細.mFrm集計明細.ソート項目[6];


        public static Frmプリント範囲.mFrmプリント範囲.Command項目[] gudtCommandData = new Frmプリント範囲.mFrmプリント範囲.Command項目[6];
        /// <summary>
        /// Indexed directly by report level, and start-up writes entries 3 and 4, so the array
        /// needs at least five entries.
        /// </summary>
        public static 帳票ヘッダー項目[] gudt帳票ヘッダー項目Data = new 帳票ヘッダー項目[5];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtチェックボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[4];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtラジオボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[4];
        /// <summary>
        /// Indexed by the field codes C_店舗 to C_年月日４ (1 to 23), hence 24 entries; index 0 is not
        /// used by any of those codes. Start-up gives this same array object to the print-range
        /// form, so writes on either side are visible to both.
        /// </summary>
        public static Frmプリント範囲.mFrmプリント範囲.項目[] gudt項目Data = new Frmプリント範囲.mFrmプリント範囲.項目[24];

        /// <summary>
        /// A separate instance from gobj日付管理; start-up sets the week start, period start and
        /// closing day only on gobj日付管理.
        /// </summary>
        public static cls共通.mCls日付管理 g日付管理 = new cls共通.mCls日付管理();

        //コンボボックスの目的・項目
        public const int C_F終了 = 1;
        public const int C_F中止 = 3;
        public const int C_F印刷 = 5;
        public const int C_F即印刷 = 6;
        public const int C_FＰＤＦ = 7;
        public const int C_FＣＳＶ = 8;
        public const int C_F実行 = 12;
        public const int C_F担当 = 13;
        public const int C_F設定 = 17;
        // Ver2.0 SQL条件指定 構造体定義
        public const int C_店舗 = 1;
        /// <summary>
        /// Field codes run from 1 to 23 and double as indexes into gudt項目Data, so a new code needs
        /// a free index below the array size.
        /// </summary>
        public const int C_年月 = 2;
        public const int C_日付 = 3;
        public const int C_大分 = 4;
        public const int C_分類 = 5;
        public const int C_部門 = 6;
        public const int C_仕入先 = 7;
        public const int C_メーカー = 8;
        public const int C_商品 = 9;
        public const int C_得意先 = 10;
        public const int C_担当者 = 11;
        /// <summary>
        /// Stands outside the 1 to 23 range and has no F or T partner below, so it cannot index
        /// gudt項目Data.
        /// </summary>
        public const int C_担当者変更 = 91;
        public const int C_クラス = 12;
        public const int C_委託 = 13;
        public const int C_レポート = 14;
        public const int C_レジ = 15;
        public const int C_品番 = 16;
        public const int C_カラー = 17;
        public const int C_サイズ = 18;
        public const int C_季節 = 19;
        public const int C_年月日 = 20;
        public const int C_年月日２ = 21;
        public const int C_年月日３ = 22;
        public const int C_年月日４ = 23;
        /// <summary>
        /// Each from-side number is 2×code−1: for example C_部門 6 gives C_部門F 11 and C_年月日４ 23 gives
        /// 45. C_店舗F shares the value 1 with C_店舗.
        /// </summary>
        public const int C_店舗F = 1;
        public const int C_年月F = 3;
        public const int C_日付F = 5;
        public const int C_大分F = 7;
        public const int C_分類F = 9;
        public const int C_部門F = 11;
        public const int C_仕入先F = 13;
        public const int C_メーカーF = 15;
        public const int C_商品F = 17;
        public const int C_得意先F = 19;
        public const int C_担当者F = 21;
        public const int C_クラスF = 23;
        public const int C_委託F = 25;
        public const int C_レポートF = 27;
        public const int C_レジF = 29;
        public const int C_品番F = 31;
        public const int C_カラーF = 33;
        public const int C_サイズF = 35;
        public const int C_季節F = 37;
        public const int C_年月日F = 39;
        public const int C_年月日２F = 41;
        public const int C_年月日３F = 43;
        public const int C_年月日４F = 45;
        /// <summary>
        /// Each to-side number is 2×code, so every F/T pair is adjacent: C_部門T 12 follows C_部門F 11,
        /// and C_年月日４T 46 is the highest.
        /// </summary>
        public const int C_店舗T = 2;
        public const int C_年月T = 4;
        public const int C_日付T = 6;
        public const int C_大分T = 8;
        public const int C_分類T = 10;
        public const int C_部門T = 12;
        public const int C_仕入先T = 14;
        public const int C_メーカーT = 16;
        public const int C_商品T = 18;
        public const int C_得意先T = 20;
        public const int C_担当者T = 22;
        public const int C_クラスT = 24;
        public const int C_委託T = 26;
        public const int C_レポートT = 28;
        public const int C_レジT = 30;
        public const int C_品番T = 32;
        public const int C_カラーT = 34;
        public const int C_サイズT = 36;
        public const int C_季節T = 38;
        public const int C_年月日T = 40;
        public const int C_年月日２T = 42;
        public const int C_年月日３T = 44;
        public const int C_年月日４T = 46;

        //===================================================================
        //チェック1〜3
        //===================================================================
        public const int C_チェック1 = 1;
        public const int C_チェック2 = 2;
        public const int C_チェック3 = 3;

        //===================================================================
        //ラジオボタン１から３
        //===================================================================
        public const int C_ラジオ1 = 1;
        public const int C_ラジオ2 = 2;
        public const int C_ラジオ3 = 3;

        //ヘッダー印刷フラグ
        public const int C_ヘッダー1 = 1;
        public const int C_ヘッダー2 = 2;
        public const int C_ヘッダー3 = 3;
        public const int C_ヘッダー4 = 4;

        //基本品番
        public const int C_基本 = 0;
        public const int C_バラ = 1;

        /// <summary>
        /// Key and measures for one row. The customer-count code writes only the three key fields
        /// and decKyaku.
        /// </summary>
        public struct UriData
        {
            public int intTenpo;
            /// <summary>
            /// Holds a maker code or a department code depending on gintRbn1_Type, or C_店舗計メーカー for
            /// rows that total a whole store.
            /// </summary>
            public int intMaker;
            public string strHinban;           //     注 MakerミックスはNull＝""とする
            public decimal decKosu;
            public decimal decUrkei;
            public decimal decNebiki;
            public decimal decArari;
            public decimal decKyaku;
            public decimal decYosan_Urkei;
            public decimal decYosan_Sori;
        }


        //Ver2.5 集計単価の集計期間設定 Ver4.00.00以上で使用


        //●対象日付取得用変数
        public static int gint処理タイプ = 0;             //Ver2.40 印刷タイプ  0:期首指定 1:締日指定
                                                              //商品別の種別をつくる
                                                              //Ver2.6
                                                              //View化対応

        //部門寄与度単体の売上合計と粗利合計（部門最下層系）
        public static decimal gdecTS_Kosu;
        public static decimal gdecTS_Dkei;
        public static decimal gdecTS_Ukei;

        //部門寄与度単体の売上合計と粗利合計（部門中分類系）
        public static decimal gdecTU_Kosu;
        public static decimal gdecTU_Dkei;
        public static decimal gdecTU_URkei;

        //部門寄与度単体の売上合計と粗利合計（部門部門系）
        public static decimal gdecTZ_Kosu;
        public static decimal gdecTZ_Dkei;
        public static decimal gdecTZ_Ukei;

        public static decimal gdecTA_kin;
        public static decimal gdecTA_ritu;

        public static string gstrNameT;                    //店舗名
        public static string gstrNameY;                    //メーカー名称
                                                           //カウンタ
        public static int gint_基本8Maker = 8;
        /// <summary>
        /// Column name the customer-count code reads the maker code from when gintRbn1_Type is 1.
        /// It pairs with gint_基本8Maker, which picks the matching grouping entry in gPara基本 and
        /// switches FncMAKER_Nm_Get to supplier names when it equals 7.
        /// </summary>
        public static string gstr_GMAKER = "GMAKER";
        public static int[] gintZone_Count = new int[17];
        public static bool[] gblnZone_Flag = new bool[17];

        public static int gintRank_A;
        public static int gintRank_B;

        public static decimal gdecUkeiT;              //小計売上累計（店舗最下層）'Ver2.70
        public static decimal gdecSoriT;              //小計粗利累計（店舗最下層）

        //小計売上累計（店舗寄与度計用）    '　　　単体、計毎に初期化
        public static decimal[] gdecUkeiS = new decimal[7];
        //小計粗利累計（店舗寄与度計用）
        public static decimal[] gdecSoriS = new decimal[7];


        /// <summary>
        /// The store name comes straight from the print-range form's lookup.
        /// </summary>
        public static string fncTenpo_Nm_Get(int intCd)
        {
            return gFrmプリント範囲.fncTenpo_Nm_Get(intCd);
        }


        //***************************
        //* MAKER,基本8メーカー,仕入先(取扱高画面)
        //***************************
        public static string FncMAKER_Nm_Get(int intCd)
        {
            // Starts empty, so a gintRbn1_Type other than C_ラジオ1 or C_ラジオ2 yields an empty name.
            string functionReturnValue = null;
            functionReturnValue = "";
            if (gintRbn1_Type == ModH2232MT_Main.C_ラジオ1)
            {
                // With gint_基本8Maker at its initial 8 this takes the maker lookup; at 7 it reads
                // supplier names instead. Example: type 1 with code 5 and value 8 returns
                // fncmaker_Nm_Get(5).
                if (ModH2232MT_Main.gint_基本8Maker == 7)
                {
                    functionReturnValue = gFrmプリント範囲.fncSiire_Nm_Get(intCd);
                }
                else
                {
                    functionReturnValue = gFrmプリント範囲.fncmaker_Nm_Get(intCd);
                }
            }
            else
            {
                if (gintRbn1_Type == ModH2232MT_Main.C_ラジオ2)
                {

                    functionReturnValue = FncBumon_Nm_Get(intCd);
                }
            }

            return functionReturnValue;
        }

        //***************************
        //* 部門名称(取扱高画面)
        //***************************
        public static string FncBumon_Nm_Get(int intCd)
        {
            string functionReturnValue = null;
            DataRow myRow;
            functionReturnValue = "";
            // Rows.Find with a single value needs the form's gdtbBumon to have a one-column
            // primary key. An unknown code gives null, and the name stays empty.
            myRow = gFrmプリント範囲.gdtbBumon.Rows.Find(intCd);
            if (myRow != null)
            {
                functionReturnValue = myRow["NM"].ToString();
            }
            return functionReturnValue;
        }


        //***************************
        //* 品番名称取得(取扱高画面)
        //***************************
        public static string gFnc品番名称取得(int intMaker, string strHinban)
        {
            // Maker and hinban are passed through together, so the same hinban under different
            // makers can give different names.
            return gFrmプリント範囲.fncHINBAN_Nm_Get(intMaker, strHinban);
        }

    }

}
