/*
 * Top-docked title bar: the caller writes the title into mcntHP_NAME[0] and calls mcntHP_Disp,
 * which copies it into a centred 14-point bold label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace cntHeaderPanel
{
    //****************************************************
    //*    ヘッダーパネル  見出し表示
    //****************************************************
    public class cntHeaderPanel : UserControl
    {
        public string[] mcntHP_NAME = new string[1];    //[0]:見出し
        private readonly Label lblName = new Label { Name = "lblName", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public cntHeaderPanel()
        {
            Dock = DockStyle.Top;
            Height = 40;
            lblName.Font = new Font(lblName.Font.FontFamily, 14, FontStyle.Bold);
            Controls.Add(lblName);
        }

        public void mcntHP_Disp()
        {
            lblName.Text = mcntHP_NAME[0];
        }
    }
}
