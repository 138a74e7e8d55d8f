using System;
using System.Windows.Forms;

namespace PT32USB
{
    /// <summary>
    /// History of the "ip:port" addresses; picking one leaves the IP in the box and hands the port
    /// to ItemSelectedChange.
    /// </summary>
    public class IPListBox : ComboBox
    {
        public event IPListBoxSelectedEventHandler ItemSelectedChange;

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            string[] ip_port = Convert.ToString(SelectedItem).Split(':');
            if (ip_port.Length != 2)
            {
                return;
            }
            // The combo writes the whole item into Text after this event, so the IP is set later.
            BeginInvoke((MethodInvoker)delegate { Text = ip_port[0]; });
            if (ItemSelectedChange != null)
            {
                ItemSelectedChange(this, ip_port[1]);
            }
        }
    }
}
