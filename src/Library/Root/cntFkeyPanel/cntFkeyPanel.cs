/*
 * Bottom-docked panel with seven function-key buttons, a message label and a progress bar. Button
 * clicks and key presses forwarded by the owning form both go through cntsubFP_Key, which raises
 * FkeyClick only for numbers that have a button. Callers write the message or bar values into the
 * public fields and then call cntsubFP_Disp to show them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cntFkeyPanel
{
    //****************************************************
    //*    Fキーパネル  Fキーボタン・メッセージ・プログレスバー
    //****************************************************
    public class cntFkeyPanel : UserControl
    {
        public int[] mcntFPintPbar = new int[2];    //[0]:最大値 [1]:現在値
        public string mcntFPstrMsg = "";            //メッセージ
        public event Action<int> FkeyClick;         //Fキー番号

        //処理のあるFキー
        private static readonly int[] mintKey = { 1, 3, 5, 6, 7, 8, 12 };
        /// <summary>
        /// Paired with mintKey by position, e.g. F12 is 実行.
        /// </summary>
        private static readonly string[] mstrKey = { "終了", "中止", "印刷", "即印刷", "ＰＤＦ", "ＣＳＶ", "実行" };
        private readonly Label lblMsg = new Label { Name = "lblMsg" };
        private readonly ProgressBar pbrFP = new ProgressBar();

        public cntFkeyPanel()
        {
            Dock = DockStyle.Bottom;
            Height = 72;
            for (int i = 0; i < mintKey.Length; i++)
            {
                // A per-iteration copy, so each button's handler keeps its own key number.
                int intKey = mintKey[i];
                Button btn = new Button { Name = "btnF" + intKey, Text = "F" + intKey + " " + mstrKey[i], TabStop = false };
                btn.SetBounds(4 + i * 92, 4, 88, 32);
                btn.Click += (s, e) => cntsubFP_Key(intKey);
                Controls.Add(btn);
            }
            lblMsg.SetBounds(4, 42, 470, 24);
            pbrFP.SetBounds(480, 42, 160, 24);
            Controls.Add(lblMsg);
            Controls.Add(pbrFP);
        }

        //Fキー押下 (ボタン・キー)
        public void cntsubFP_Key(int intKey)
        {
            if (Array.IndexOf(mintKey, intKey) >= 0)
            {
                FkeyClick?.Invoke(intKey);
            }
        }

        //5:メッセージ表示 6:プログレスバー表示
        public void cntsubFP_Disp(int intMode)
        {
            switch (intMode)
            {
                case 5:
                    lblMsg.Text = mcntFPstrMsg;
                    // Refresh repaints at once, so the text shows during long work on the UI
                    // thread.
                    lblMsg.Refresh();
                    break;
                case 6:
                    // Raising Maximum to the current value keeps the Value assignment in range;
                    // [0] 100 with [1] 120 shows a full bar. Other modes do nothing.
                    pbrFP.Maximum = Math.Max(mcntFPintPbar[0], mcntFPintPbar[1]);
                    pbrFP.Value = mcntFPintPbar[1];
                    pbrFP.Refresh();
                    break;
            }
        }
    }
}
