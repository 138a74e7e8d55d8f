using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace PT32USB
{
    /// <summary>
    /// Panel GraphControl shows while it has no data: open a record file or load the
    /// thermostat's memory.
    /// </summary>
    public partial class graphInfo : UserControl
    {
        public graphInfo()
        {
            InitializeComponent();
        }

        public void change_language(string language)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(graphInfo));
            CultureInfo culture = new CultureInfo(language);
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name, culture);
            }
        }
    }
}
