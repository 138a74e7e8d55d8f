using System;
using System.Windows.Forms;

namespace PT32USB
{
    /// <summary>
    /// Text box for an IPv4 address: whatever is set or typed becomes four numbers a.b.c.d, their
    /// values as typed, when Text is set and when the box is left, before the Leave handlers run.
    /// </summary>
    public class IPTextBox : TextBox
    {
        private ToolTip toolTip = new ToolTip();
        private string toolTipText = "";

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                toolTip.SetToolTip(this, value);
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = Uprav(value); }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.Text = Uprav(base.Text);
            base.OnLeave(e);
        }

        //ctyri cisla oddelena teckou, chybejici nebo necitelne casti jsou 0
        private static string Uprav(string text)
        {
            string[] casti = (text ?? "").Split('.');
            int[] cisla = new int[4];
            for (int i = 0; i < 4 && i < casti.Length; i++)
            {
                int.TryParse(casti[i].Trim(), out cisla[i]);
            }
            return string.Join(".", cisla);
        }
    }
}
