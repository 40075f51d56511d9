/*
 * Looks up the weather name for one company, store and day in TENKI_T: set the three key fields,
 * then call Fnc日付_３天気名称, which stores the first row's name or "" and returns whether any row
 * matched.
 */
using System.Data;
using H2232MT;
using Oracle.DataAccess.Client;

namespace clsEIGYO
{
    //****************************************************
    //*    営業 (天気)
    //****************************************************
    public class mclsEIGYO
    {
        public int mintKAISYA;          //会社
        public int mintTENPO;           //店舗
        /// <summary>
        /// Compared as a number against YMD, so it must hold the same eight-digit form.
        /// </summary>
        public int mintYMD;             //日付 yyyyMMdd
        public string mstrTENKINM1 = "";    //天気名称

        //***************************
        //* 会社・店舗・日付の天気名称
        //***************************
        public bool Fnc日付_３天気名称()
        {
            DataTable dtb = new DataTable();
            new OracleDataAdapter("SELECT TENKINM FROM TENKI_T WHERE KAISYA = " + mintKAISYA + " AND TENPO = " + mintTENPO + " AND YMD = " + mintYMD, ModH2232MT_Main.mcnnMate).Fill(dtb);
            mstrTENKINM1 = dtb.Rows.Count == 0 ? "" : dtb.Rows[0][0].ToString();
            return dtb.Rows.Count != 0;
        }
    }
}
