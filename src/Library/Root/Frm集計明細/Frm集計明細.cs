/*
 * Runs one aggregate query against Oracle as the form loads, then closes itself, leaving the
 * result in gudtOutTable_1. Before ShowDialog, callers fill gPara基本 with ranges, free-choice codes
 * and group levels, gPara取得 with the totals wanted and gPara明細 with the detail table. sub集計 turns
 * those settings into SQL through three fixed maps from item numbers to columns, expressions and
 * tables, so item numbers outside the maps have no effect. Fill appends to gudtOutTable_1, so
 * subGroup_new clears it between runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using H2232MT;
using Oracle.DataAccess.Client;

namespace Frm集計明細
{
    //****************************************************
    //*    集計明細  明細表を基本項目の範囲で絞り、グループ毎に取得項目を集計する
    //*    ShowDialogで集計を実行し、gudtOutTable_1へ1グループ1行を出力して閉じる
    //****************************************************
    public class mFrm集計明細 : Form
    {
        public struct 基本項目
        {
            public long lngFrom;        //範囲From
            public long lngTo;          //範囲To (0:指定なし)
            public string strFree;      //自由選択 (コードのカンマ区切り、"":指定なし)
            public int intGroup;        //グループ階層 0,1,2… (-1:グループなし)
        }

        public struct 明細項目
        {
            public bool blnGetFlag;
        }

        public struct 取得項目
        {
            public bool blnGetFlag;
        }

        public struct ソート項目
        {
        }

        /// <summary>
        /// Arrays are indexed directly by item number; the map keys 26, 50 and 6 all fit.
        /// </summary>
        public 基本項目[] gPara基本 = new 基本項目[27];
        public 明細項目[] gPara明細 = new 明細項目[13];
        public 取得項目[] gPara取得 = new 取得項目[51];
        public DataTable gudtOutTable_1 = new DataTable();

        //基本項目の列  1:日付 3:店舗 6:部門 8:メーカー 19:季節 26:品番 (出力列名は "G"+列名)
        private static readonly Dictionary<int, string> mdic基本列 = new Dictionary<int, string>
            { { 1, "YMD" }, { 3, "TENPO" }, { 6, "BUMON" }, { 8, "MAKER" }, { 19, "KISETU" }, { 26, "HINBAN" } };
        //取得項目  1:数量 2:金額 3:値引 4:粗利 39:客数 (レシート数)
        private static readonly Dictionary<int, string> mdic取得式 = new Dictionary<int, string>
            { { 1, "SUM(KOSU) AS \"KOSU\"" }, { 2, "SUM(URKEI) AS \"URKEI\"" }, { 3, "SUM(NEBIKI) AS \"NEBIKI\"" },
              { 4, "SUM(SORI) AS \"SORI\"" }, { 39, "COUNT(DISTINCT (YMD, TENPO, DENNO)) AS \"KYAKU_KSUU\"" } };
        //明細項目の表  6:売上明細
        private static readonly Dictionary<int, string> mdic明細表 = new Dictionary<int, string> { { 6, "URIAGE_T" } };

        public mFrm集計明細()
        {
            Text = "集計明細";
            ShowInTaskbar = false;
            // Every base item starts ungrouped; left at its default 0, each would be grouped at
            // the first level.
            sub基本Group_new();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            sub集計();
            // Closing straight after the query makes ShowDialog return once the data is ready.
            Close();
        }

        public void sub取得_new()
        {
            // A fresh array clears every flag; ranges and free choices in gPara基本 are not reset by
            // any of these methods.
            gPara取得 = new 取得項目[gPara取得.Length];
        }

        public void sub明細_new()
        {
            gPara明細 = new 明細項目[gPara明細.Length];
        }

        public void sub基本Group_new()
        {
            for (int i = 0; i < gPara基本.Length; i++)
            {
                gPara基本[i].intGroup = -1;
            }
        }

        public void subGroup_new()
        {
            // Reset drops columns as well as rows, so the next Fill builds columns from the new
            // select list.
            gudtOutTable_1.Reset();
        }

        private void sub集計()
        {
            // Grouped base columns in order of intGroup, e.g. TENPO at 0 and YMD at 1 gives
            // "TENPO, YMD".
            List<string> lstGroup = mdic基本列.Keys.Where(i => gPara基本[i].intGroup >= 0)
                .OrderBy(i => gPara基本[i].intGroup).Select(i => mdic基本列[i]).ToList();
            // Group columns are aliased "G" plus the name, e.g. TENPO AS "GTENPO", followed by the
            // flagged totals; at least one of the two must be chosen for the select list to be
            // non-empty.
            string strSQL = "SELECT " + string.Join(", ", lstGroup.Select(c => c + " AS \"G" + c + "\"")
                .Concat(mdic取得式.Where(p => gPara取得[p.Key].blnGetFlag).Select(p => p.Value)));
            // First throws when no mapped table is flagged, so gPara明細[6].blnGetFlag must be true;
            // "WHERE 1 = 1" lets every filter begin with AND.
            strSQL += " FROM " + mdic明細表.First(p => gPara明細[p.Key].blnGetFlag).Value + " WHERE 1 = 1";
            foreach (KeyValuePair<int, string> p in mdic基本列)
            {
                // lngTo of 0 means no range, and lngFrom is then ignored; From 3 To 7 on store
                // gives "TENPO BETWEEN 3 AND 7".
                if (gPara基本[p.Key].lngTo != 0)
                {
                    strSQL += " AND " + p.Value + " BETWEEN " + gPara基本[p.Key].lngFrom + " AND " + gPara基本[p.Key].lngTo;
                }
                if (!string.IsNullOrEmpty(gPara基本[p.Key].strFree))
                {
                    // The comma list is inserted as written, e.g. "3,12" gives "IN (3,12)".
                    strSQL += " AND " + p.Value + " IN (" + gPara基本[p.Key].strFree + ")";
                }
            }
            if (lstGroup.Count > 0)
            {
                strSQL += " GROUP BY " + string.Join(", ", lstGroup);
            }
            // Without GROUP BY this drops the single all-null total row when nothing matches,
            // giving an empty result.
            strSQL += " HAVING COUNT(*) > 0";
            if (lstGroup.Count > 0)
            {
                strSQL += " ORDER BY " + string.Join(", ", lstGroup);
            }
            new OracleDataAdapter(strSQL, ModH2232MT_Main.mcnnMate).Fill(gudtOutTable_1);
        }
    }
}
