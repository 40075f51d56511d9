/*
 * Collects customer counts into shared accumulation tables. sub客数取得_Main runs the totals form
 * three times with different groupings. Each returned row goes through
 * subdtbDataTable_To_dtbKyaku, which fills the shared gItemData record and adds its count to
 * gdtbkyaku; for the store-only pass of period 1 it also adds to gdtbTenpo. The insert and update
 * helpers read gItemData rather than parameters, so it must be filled before they run. fnc実行条件チェック
 * gates execution on the print-range form's error flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace H2232MT
{
	public partial class mFrmH2232MT : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns false when the print-range form has an error pending. In that case it copies
		/// message (17, 17) into the F-key panel text when the lookup succeeds and redisplays the
		/// panel with cntsubFP_Disp(5); otherwise it returns true and changes nothing.
		/// </summary>
		private bool fnc実行条件チェック()
		{
			bool blnRtn = true;
			Frmプリント範囲.mFrmプリント範囲 objFrmP = ModH2232MT_Main.gFrmプリント範囲;
			if (objFrmP.mblnERR_On)
			{
				clsCommDB.mclsCommDB wobjMsg = ModH2232MT_Main.gobjCommDB;
				if (wobjMsg.FncGET_MSG(17, 17))
				{
					ModH2232MT_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = wobjMsg.mstrMsg_1;
				}
				wobjMsg = null;
				objFrmP.CntFP.cntsubFP_Disp(5);
				blnRtn = false;
			}
			objFrmP = null;
			return blnRtn;
		}

		/// <summary>
		/// Runs the totals form modally three times and hands every output row to
		/// subdtbDataTable_To_dtbKyaku with intType 1, 2 and 3 in turn. Each pass clears
		/// gudtOutTable_1 first, so only that pass's rows are read. The passes differ only in what
		/// is set before ShowDialog: pass 1 sets store [3] to 0, maker or department to 1 and [26]
		/// to 2; pass 2 sets the same except [26]; pass 3 sets only [3].
		/// </summary>
		private void sub客数取得_Main(int int期間)
		{
			int i = 0;
			int cnt = 0;
			Frm集計明細.mFrm集計明細 objFrm = ModH2232MT_Main.gFrm集計明細;
			objFrm.sub取得_new();
			objFrm.sub明細_new();
			// These retrieval and detail flags are set once, before the three passes, and are not
			// set again between them.
			objFrm.gPara取得[39].blnGetFlag = true;
			objFrm.gPara明細[6].blnGetFlag = true;
			objFrm.sub基本Group_new();
			objFrm.subGroup_new();
			objFrm.gPara基本[3].intGroup = 0;
			if (ModH2232MT_Main.gintRbn1_Type == 1)
			{
				// メーカー単位
				objFrm.gPara基本[ModH2232MT_Main.gint_基本8Maker].intGroup = 1;
			}
			else if (ModH2232MT_Main.gintRbn1_Type == 2)
			{
				// 部門＆ホッヒキ単位
				objFrm.gPara基本[6].intGroup = 1;
			}
			objFrm.gPara基本[26].intGroup = 2;
			objFrm.gudtOutTable_1.Clear();
			objFrm.ShowDialog();
			cnt = objFrm.gudtOutTable_1.Rows.Count;
			for (i = 0; i < cnt; i++)
			{
				subdtbDataTable_To_dtbKyaku(int期間, 1, objFrm.gudtOutTable_1.Rows[i]);
			}



			objFrm.sub基本Group_new();
			objFrm.subGroup_new();
			objFrm.gPara基本[3].intGroup = 0;
			if (ModH2232MT_Main.gintRbn1_Type == 1)
			{
				// メーカー単位
				objFrm.gPara基本[ModH2232MT_Main.gint_基本8Maker].intGroup = 1;
			}
			else if (ModH2232MT_Main.gintRbn1_Type == 2)
			{
				// 部門＆ホッヒキ単位
				objFrm.gPara基本[6].intGroup = 1;
			}
			objFrm.gudtOutTable_1.Clear();
			objFrm.ShowDialog();
			cnt = objFrm.gudtOutTable_1.Rows.Count;
			for (i = 0; i < cnt; i++)
			{
				subdtbDataTable_To_dtbKyaku(int期間, 2, objFrm.gudtOutTable_1.Rows[i]);
			}

			objFrm.sub基本Group_new();
			objFrm.subGroup_new();
			objFrm.gPara基本[3].intGroup = 0;
			objFrm.gudtOutTable_1.Clear();
			objFrm.ShowDialog();
			cnt = objFrm.gudtOutTable_1.Rows.Count;
			for (i = 0; i < cnt; i++)
			{
				subdtbDataTable_To_dtbKyaku(int期間, 3, objFrm.gudtOutTable_1.Rows[i]);
			}
			objFrm = null;
		}

		/// <summary>
		/// Turns one output row into a (store, maker-or-department, hinban) key in gItemData, then
		/// adds KYAKU_KSUU under the row's own store when gblnItemTenpo is set and under store
		/// 99999 when gblnAllTenpo is set. Type 1 keeps GHINBAN, type 2 uses C_合計品番, and type 3
		/// also replaces the maker with C_店舗計メーカー. Example: GTENPO 12, maker 5, count 30, both
		/// flags on, type 2: (12, 5, C_合計品番) and (99999, 5, C_合計品番) each gain 30.
		/// </summary>
		private void subdtbDataTable_To_dtbKyaku(int int期間, int intType, DataRow dROW)
		{
			// 店舗、＆メーカーNO（＆品番）⇒客数を格納

			object[] ArObj = new object[3];
			object[] ArTObj = new object[1];

			switch (intType)
			{
				case 1:
					{
						// 店舗、＆メーカー（＆品番）
						ModH2232MT_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						if (ModH2232MT_Main.gintRbn1_Type == 1)
						{
							ModH2232MT_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2232MT_Main.gstr_GMAKER]);
						}
						else if (ModH2232MT_Main.gintRbn1_Type == 2)
						{
							ModH2232MT_Main.gItemData.intMaker = Conversions.ToInteger(dROW["GBUMON"]);
						}
						ModH2232MT_Main.gItemData.strHinban = Strings.Trim(Conversions.ToString(dROW["GHINBAN"]));
						break;
					}
				case 2:
					{
						// 店舗、＆メーカー（＆品番）
						ModH2232MT_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						if (ModH2232MT_Main.gintRbn1_Type == 1)
						{
							ModH2232MT_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2232MT_Main.gstr_GMAKER]);
						}
						else if (ModH2232MT_Main.gintRbn1_Type == 2)
						{
							ModH2232MT_Main.gItemData.intMaker = Conversions.ToInteger(dROW["GBUMON"]);
						}
						ModH2232MT_Main.gItemData.strHinban = C_合計品番;
						break;
					}
				case 3:
					{
						// 店舗、＆メーカー（＆品番）
						ModH2232MT_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2232MT_Main.gItemData.intMaker = C_店舗計メーカー;
						ModH2232MT_Main.gItemData.strHinban = C_合計品番;
						break;
					}
			}

			ModH2232MT_Main.gItemData.decKyaku = Conversions.ToDecimal(dROW["KYAKU_KSUU"]);

			if (ModH2232MT_Main.gblnItemTenpo)
			{
				// 店舗単位
				ArObj[0] = ModH2232MT_Main.gItemData.intTenpo;
				ArObj[1] = ModH2232MT_Main.gItemData.intMaker;
				ArObj[2] = ModH2232MT_Main.gItemData.strHinban;

				// Rows.Find with a three-element array needs gdtbkyaku's primary key to be TENPO,
				// MAKER and HINBAN in this order; with no primary key it throws rather than
				// returning null.
				var rowFind =  ModH2232MT_Main.gdtbkyaku.Rows.Find(ArObj);
				if (rowFind is null)
				{
					subKyaku_Insert(int期間);
				}
				else
				{
					subKyaku_Update(int期間, rowFind);
				}
				// Store-only totals in gdtbTenpo are built only from period 1's type 3 rows, so
				// each store's count comes from the store-level pass alone and not once per maker
				// or hinban.
				if (int期間 == 1 & intType == 3)
				{
					// 店舗のみのデータ取得（全メーカー）
					ArTObj[0] = ModH2232MT_Main.gItemData.intTenpo;
					rowFind = ModH2232MT_Main.gdtbTenpo.Rows.Find(ArTObj);
					if (rowFind is null)
					{
						subKyakuTenpoTotal_Insert();
					}
					else
					{
						subKyakuTenpoTotal_Update(rowFind);
					}
				}
			}

			if (ModH2232MT_Main.gblnAllTenpo)
			{
				// Overwrites the store held in gItemData, so this block must run after the
				// store-level block above has used the real store number.
				ModH2232MT_Main.gItemData.intTenpo = 99999; //'全店舗単位
				ArObj[0] = ModH2232MT_Main.gItemData.intTenpo;
				ArObj[1] = ModH2232MT_Main.gItemData.intMaker;
				ArObj[2] = ModH2232MT_Main.gItemData.strHinban;

				var rowFind =  ModH2232MT_Main.gdtbkyaku.Rows.Find(ArObj);
				if (rowFind is null)
				{
					subKyaku_Insert(int期間);
				}
				else
				{
					subKyaku_Update(int期間, rowFind);
				}
				if (int期間 == 1 & intType == 3)
				{
					// 店舗のみのデータ取得（全メーカー）
					ArTObj[0] = ModH2232MT_Main.gItemData.intTenpo;
					rowFind =  ModH2232MT_Main.gdtbTenpo.Rows.Find(ArTObj);
					if (rowFind is null)
					{
						subKyakuTenpoTotal_Insert();
					}
					else
					{
						subKyakuTenpoTotal_Update(rowFind);
					}
				}
			}
		}

		/// <summary>
		/// Builds a key row from gItemData and applies the period's addition while the row is still
		/// detached.
		/// </summary>
		private void subKyaku_Insert(int int期間)
		{
			var rowNew =  ModH2232MT_Main.gdtbkyaku.NewRow();
			rowNew["TENPO"] = ModH2232MT_Main.gItemData.intTenpo;
			rowNew["MAKER"] = ModH2232MT_Main.gItemData.intMaker;
			rowNew["HINBAN"] = ModH2232MT_Main.gItemData.strHinban;
			// The row enters the table already holding the count. The addition starts from the new
			// row's column values for D_KYAKU or ZD_KYAKU.
			subKyaku_Update(int期間, rowNew);
			ModH2232MT_Main.gdtbkyaku.Rows.Add(rowNew);
		}

		/// <summary>
		/// Period 1 adds gItemData.decKyaku to D_KYAKU and sets D_FLAG to 1. Period 2 adds to
		/// ZD_KYAKU and leaves D_FLAG alone. Any other period changes nothing.
		/// </summary>
		private void subKyaku_Update(int int期間, DataRow rowFind)
		{
			switch (int期間)
			{
				case 1:
					{
						// 本日
						rowFind["D_KYAKU"] = (Conversions.ToDecimal(rowFind["D_KYAKU"]) + ModH2232MT_Main.gItemData.decKyaku);
						rowFind["D_FLAG"] = 1; // 使用フラグ
						break;
					}
				case 2:
					{
						// 累積
						rowFind["ZD_KYAKU"] = (Conversions.ToDecimal(rowFind["ZD_KYAKU"]) + ModH2232MT_Main.gItemData.decKyaku);
						break;
					}
			}
		}

		/// <summary>
		/// Follows the same pattern as subKyaku_Insert but is keyed by store only, matching the
		/// one-element lookup on gdtbTenpo.
		/// </summary>
		private void subKyakuTenpoTotal_Insert()
		{
			var rowNew =  ModH2232MT_Main.gdtbTenpo.NewRow();
			rowNew["TENPO"] = ModH2232MT_Main.gItemData.intTenpo;
			subKyakuTenpoTotal_Update(rowNew);
			ModH2232MT_Main.gdtbTenpo.Rows.Add(rowNew);
		}

		private void subKyakuTenpoTotal_Update(DataRow rowFind)
		{
			rowFind["D_KYAKU"] = (Conversions.ToDecimal(rowFind["D_KYAKU"]) + ModH2232MT_Main.gItemData.decKyaku);
		}
	}
}
