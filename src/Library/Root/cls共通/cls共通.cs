/*
 * Date helper working on yyyyMMdd integers held in fields: callers set mintStartDate, mintEndDate
 * and mint締日, then call a method. Fnc日付範囲取得 only checks the range; Fnc年月範囲取得 widens it to whole
 * closing-day months, from the day after one closing day to the next, and writes the bounds to
 * mintStart月日付 and mintEnd月日付. mFrmPassWord is an empty form.
 */
using System;
using System.Globalization;

namespace cls共通
{
    //****************************************************
    //*    共通 日付管理
    //****************************************************
    public class mCls日付管理
    {
        public int mint週開始;          //週開始曜日
        public int mint期首;            //期首月
        public int mint締日;            //締日 0,31:月末
        public int mintStartDate;       //開始日 yyyyMMdd
        public int mintEndDate;         //終了日 yyyyMMdd
        public int mintStart月日付;     //開始日を含む締日月の初日
        public int mintEnd月日付;       //終了日を含む締日月の末日

        //***************************
        //* 日付範囲取得 (開始日～終了日が日付の範囲か)
        //***************************
        public bool Fnc日付範囲取得()
        {
            DateTime dtStart, dtEnd;
            // The single & runs both parses so both out values are assigned before the comparison;
            // equal dates pass.
            return fncDate(mintStartDate, out dtStart) & fncDate(mintEndDate, out dtEnd) && dtStart <= dtEnd;
        }

        //***************************
        //* 年月範囲取得 (開始日・終了日の締日月)
        //***************************
        public bool Fnc年月範囲取得()
        {
            DateTime dtStart, dtEnd;
            if (!(fncDate(mintStartDate, out dtStart) & fncDate(mintEndDate, out dtEnd)))
            {
                return false;
            }
            // With 締日 20, a start on the 15th of a month gives that month's 20th, one month back
            // the 20th, plus one day the 21st of the previous month; a start on the 25th gives the
            // 21st of its own month.
            mintStart月日付 = fncYMD(fnc締日(fnc締日月末(dtStart), -1).AddDays(1));
            mintEnd月日付 = fncYMD(fnc締日月末(dtEnd));
            return true;
        }

        //締日月の末日 (日付を含む締日月)
        private DateTime fnc締日月末(DateTime dt)
        {
            DateTime dt締日 = fnc締日(dt, 0);
            // A day after this month's closing day belongs to next month's closing period.
            return dt > dt締日 ? fnc締日(dt, 1) : dt締日;
        }

        //日付の月からintAddか月目の締日
        private DateTime fnc締日(DateTime dt, int intAdd)
        {
            DateTime dt月初 = new DateTime(dt.Year, dt.Month, 1).AddMonths(intAdd);
            int intDays = DateTime.DaysInMonth(dt月初.Year, dt月初.Month);
            // 締日 0 or above the month's length means the last day, e.g. 30 in February gives the
            // end of February.
            return dt月初.AddDays((mint締日 <= 0 || mint締日 > intDays ? intDays : mint締日) - 1);
        }

        private static bool fncDate(int intYMD, out DateTime dt)
        {
            // Impossible values such as day 31 of a 30-day month, or 0, fail to parse.
            return DateTime.TryParseExact(intYMD.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }

        private static int fncYMD(DateTime dt)
        {
            return dt.Year * 10000 + dt.Month * 100 + dt.Day;
        }
    }

    //****************************************************
    //*    共通 パスワード画面
    //****************************************************
    public class mFrmPassWord : System.Windows.Forms.Form
    {
    }
}
