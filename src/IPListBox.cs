using System;
using System.Collections;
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
        private object historie;

        /// <summary>
        /// The entries are copied into Items, so handing over the same list again shows its new
        /// entries; the typed address stays.
        /// </summary>
        public new object DataSource
        {
            get { return historie; }
            set
            {
                historie = value;
                string text = Text;
                Items.Clear();
                foreach (object o in (IEnumerable)value)
                {
                    Items.Add(o);
                }
                Text = text;
            }
        }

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
