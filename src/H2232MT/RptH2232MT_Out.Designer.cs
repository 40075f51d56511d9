using System.Data;
using System.Linq;
using GrapeCity.ActiveReports.SectionReportModel;
using Microsoft.VisualBasic.CompilerServices;

namespace H2232MT
{
    //****************************************************
    //*    RptH2232MT_Out  基本集計表 帳票レイアウト
    //*    店舗(TENPO_KEY) → メーカー/部門(MAKER_KEY) → 品番明細、メーカー計・店舗計
    //****************************************************
    public partial class RptH2232MT_Out
    {
        //明細・合計の値 (先頭17項目はＣＳＶの値、後の4項目は前年値)
        internal static readonly string[] mstr値項目 =
        {
            "KOSU_KOSU", "KOSU_K_POINT", "KOSU_KOUSEI", "KOSU_ZENNEN", "KYAKU_KYAKU", "KYAKU_KOUSEI", "KYAKU_ZENNEN",
            "KINGAKU_KINGAKU", "KINGAKU_K_TANKA", "KINGAKU_P_TANKA", "KINGAKU_KOUSEI", "KINGAKU_NEBIK", "KINGAKU_ZENNEN",
            "ARARI_ARAKIN", "ARARI_ARA", "ARARI_KOUSEI", "ARARI_ZENNEN",
            "Z_KOSU_KOSU", "Z_KYAKU_KYAKU", "Z_KINGAKU_KINGAKU", "Z_ARARI_ARAKIN"
        };

        private int i;                      //明細の行 (偶数行は背景色)
        private int mintPage;
        private int mintGyo;
        private bool mbln1LinePrint;
        private int mintDitailMax = ModH2232MT_Main.gdtbMain.Rows.Count;
        private int mintI;                  //gdtbMainの次の行
        internal DataRow mRow_Main;
        private int mintTenpo;
        private int mintMaker;

        private PageHeader PageHeader = new PageHeader();
        private GroupHeader GrpHTENPO = new GroupHeader { DataField = "TENPO_KEY" };
        private GroupHeader GrpHmaker = new GroupHeader { DataField = "MAKER_KEY" };
        private Detail Detail = new Detail();
        private GroupFooter GrpFMAKER = new GroupFooter();
        private GroupFooter GrpFTENPO = new GroupFooter();
        private Label lbl検索店舗, lbl検索日付, Label5, Label6, lblH_TENPO, lblH_TENPO_CD, lblH_TENPO_NM;
        private Label lblH_MAKER, lblH_MAKER_CD, lblH_MAKER_NM, lblTENKI, lblF_MAKER, lblF_TENPO;
        private TextBox txtPage, txtTotalPage, txtHINBAN_CD, txtHINBAN_NM;

        public RptH2232MT_Out()
        {
            Sections.AddRange(new Section[] { PageHeader, GrpHTENPO, GrpHmaker, Detail, GrpFMAKER, GrpFTENPO });
            foreach (string s in new[] { "PGMID", "VER", "SEQ", "DATE", "TITLE" })
            {
                fncCtl(PageHeader, new TextBox(), s);
            }
            lbl検索店舗 = fncCtl(PageHeader, new Label(), "");
            lbl検索日付 = fncCtl(PageHeader, new Label(), "");
            Label5 = fncCtl(PageHeader, new Label { Text = "総頁" }, "");
            txtPage = fncCtl(PageHeader, new TextBox { SummaryType = SummaryType.PageCount, SummaryRunning = SummaryRunning.None }, "");
            Label6 = fncCtl(PageHeader, new Label { Text = "頁" }, "");
            txtTotalPage = fncCtl(PageHeader, new TextBox { SummaryType = SummaryType.PageCount, SummaryRunning = SummaryRunning.Group }, "");
            lblH_TENPO = fncCtl(GrpHTENPO, new Label(), "");
            lblH_TENPO_CD = fncCtl(GrpHTENPO, new Label(), "H_TENPO_CD");
            lblH_TENPO_NM = fncCtl(GrpHTENPO, new Label(), "H_TENPO_NM");
            lblH_MAKER = fncCtl(GrpHmaker, new Label(), "");
            lblH_MAKER_CD = fncCtl(GrpHmaker, new Label(), "H_MAKER_CD");
            lblH_MAKER_NM = fncCtl(GrpHmaker, new Label(), "H_MAKER_NM");
            lblTENKI = fncCtl(GrpHmaker, new Label { Visible = false }, "");
            txtHINBAN_CD = fncCtl(Detail, new TextBox(), "HINBAN_CD");
            txtHINBAN_NM = fncCtl(Detail, new TextBox(), "HINBAN_NM");
            lblF_MAKER = fncCtl(GrpFMAKER, new Label(), "");
            lblF_TENPO = fncCtl(GrpFTENPO, new Label(), "");
            foreach (string s in mstr値項目)
            {
                fncCtl(Detail, new TextBox(), s);
                fncCtl(GrpFMAKER, new TextBox { Name = s }, "");
                fncCtl(GrpFTENPO, new TextBox { Name = s }, "");
            }
            DataInitialize += RptH2232MT_Out_DataInitialize;
            FetchData += RptH2232MT_Out_FetchData;
            Detail.Format += Detail_Format;
            GrpHmaker.Format += GrpHmaker_Format;
            GrpFMAKER.Format += GrpFMAKER_Format;
            GrpFTENPO.Format += GrpFTENPO_Format;
        }

        //コントロールを左から順に配置
        private static T fncCtl<T>(Section sec, T ctl, string strField) where T : ARControl
        {
            ctl.DataField = strField;
            ctl.Left = sec.Controls.Count;
            sec.Controls.Add(ctl);
            return ctl;
        }

        //***************************
        //* 検索条件 (店舗・日付の範囲)
        //***************************
        private void sub検索条件設定処理()
        {
            Frm集計明細.mFrm集計明細.基本項目 udt店舗 = ModH2232MT_Main.gFrm集計明細.gPara基本[3];
            lbl検索店舗.Text = "店舗 : " + (!string.IsNullOrEmpty(udt店舗.strFree) ? udt店舗.strFree : udt店舗.lngTo == 0 ? "全店" : udt店舗.lngFrom + " ～ " + udt店舗.lngTo);
            lbl検索日付.Text = "日付 : " + ModH2232MT_Main.gFrmプリント範囲.txt日付From.Text + " ～ " + ModH2232MT_Main.gFrmプリント範囲.txt日付To.Text;
        }

        private void subメーカー計ﾃﾞｰﾀ設定()
        {
            sub計ﾃﾞｰﾀ設定(GrpFMAKER, mintTenpo, mintMaker);
        }

        private void sub店舗計ﾃﾞｰﾀ設定()
        {
            sub計ﾃﾞｰﾀ設定(GrpFTENPO, mintTenpo, mFrmH2232MT.C_店舗計メーカー);
        }

        //合計行 (店舗・メーカー・合計品番) の値を明細行と同じ計算で合計欄へ
        private void sub計ﾃﾞｰﾀ設定(Section sec, int intTenpo, int intMaker)
        {
            DataRow rowSave = mRow_Main;
            mRow_Main = ModH2232MT_Main.gdtbMain.Rows.Find(new object[] { intTenpo, intMaker, mFrmH2232MT.C_合計品番 });
            if (mRow_Main != null)
            {
                subDetailData設定();
            }
            foreach (TextBox txt in sec.Controls.OfType<TextBox>())
            {
                txt.Text = mRow_Main == null ? "" : Conversions.ToString(Fields[txt.Name].Value);
            }
            //次の明細のフィールドを戻す
            mRow_Main = rowSave;
            if (mRow_Main != null)
            {
                subDetailData設定();
            }
        }
    }
}
