/*
 * Two helpers that pass data through fields rather than parameters. FncGET_MSG stores the
 * lowest-numbered message of a range in mstrMsg_1. pfcCSV_Write_Main asks the user for a file,
 * creates it empty with a UTF-8 byte order mark and records the outcome in mintCSV_Write_Status.
 * pfcCSV_Write_Item then appends text piece by piece to that file. Callers set the mstrCSV_Write_*
 * fields before Main and should write items only when the status is 0.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using H2232MT;
using Oracle.DataAccess.Client;

namespace clsCommDB
{
    //****************************************************
    //*    共通ＤＢ  メッセージ取得・ＣＳＶ書出し
    //****************************************************
    public class mclsCommDB
    {
        public string mstrMsg_1 = "";           //メッセージ
        public int mintPrintSEQ_999;            //印刷連番

        public string mstrCSV_Write_Title = "";
        public string mstrCSV_Write_Path = "";
        public string mstrCSV_Write_Name = "";
        public string mstrCSV_Write_Filter = "";
        /// <summary>
        /// Required file extension; appended in lower case when the chosen name lacks it.
        /// </summary>
        public string mstrCSV_Write_Filter_Chk = "";
        public string mstrCSV_Write_File_Name = "";
        public int mintCSV_Write_Status;        //0:正常 1:キャンセル 2:オープン不可 9:エラー

        //***************************
        //* メッセージ取得 (intFrom～intTo の先頭)
        //***************************
        public bool FncGET_MSG(int intFrom, int intTo)
        {
            DataTable dtb = new DataTable();
            // Ordering by MSGNO makes the first row the lowest number in the range; intFrom above
            // intTo finds nothing.
            new OracleDataAdapter("SELECT MSG FROM MSG_M WHERE MSGNO BETWEEN " + intFrom + " AND " + intTo + " ORDER BY MSGNO", ModH2232MT_Main.mcnnMate).Fill(dtb);
            if (dtb.Rows.Count == 0)
            {
                mstrMsg_1 = "";
                return false;
            }
            // A null MSG reads back as "".
            mstrMsg_1 = dtb.Rows[0][0].ToString();
            return true;
        }

        //***************************
        //* ＣＳＶ書出し ファイル指定・作成
        //***************************
        public void pfcCSV_Write_Main()
        {
            // Cleared first so a cancelled dialog leaves no earlier file name behind.
            mstrCSV_Write_File_Name = "";
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = mstrCSV_Write_Title;
                dlg.InitialDirectory = mstrCSV_Write_Path;
                dlg.FileName = mstrCSV_Write_Name;
                dlg.Filter = mstrCSV_Write_Filter;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    mintCSV_Write_Status = 1;
                    return;
                }
                mstrCSV_Write_File_Name = dlg.FileName;
            }
            // With ".CSV" a name "sales" becomes "sales.csv" and "sales.Csv" is kept; an empty
            // check string matches every name, so nothing is added.
            if (!mstrCSV_Write_File_Name.EndsWith(mstrCSV_Write_Filter_Chk, StringComparison.OrdinalIgnoreCase))
            {
                mstrCSV_Write_File_Name = mstrCSV_Write_File_Name + mstrCSV_Write_Filter_Chk.ToLower();
            }
            try
            {
                // Overwrites an existing file, leaving only the byte order mark.
                File.WriteAllText(mstrCSV_Write_File_Name, "", new UTF8Encoding(true));
                // Remembered so the next dialog opens in the same folder.
                mstrCSV_Write_Path = Path.GetDirectoryName(mstrCSV_Write_File_Name);
                mintCSV_Write_Status = 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Status is set to 0 only on success; file-system and access errors give 2,
                // anything else 9.
                mintCSV_Write_Status = 2;
            }
            catch (Exception)
            {
                mintCSV_Write_Status = 9;
            }
        }

        //***************************
        //* ＣＳＶ書出し 1項目 (blnNewLine:改行する)
        //***************************
        public bool pfcCSV_Write_Item(string strPGMID, bool blnNewLine, string strData)
        {
            try
            {
                // Opens and closes the file on each call; the caller supplies separators and
                // quoting, and only the line break is added here.
                File.AppendAllText(mstrCSV_Write_File_Name, blnNewLine ? strData + "\r\n" : strData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
