using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace PT32USB
{
    /// <summary>
    /// Info panel of the access-point mode of WifiConfig: how to reach the unit over its own
    /// network (join it with the SSID and password shown, then use its IP address and port).
    /// </summary>
    public partial class WiFiInfo : UserControl
    {
        public WiFiInfo()
        {
            InitializeComponent();
        }

        public void change_language(string language)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WiFiInfo));
            CultureInfo culture = new CultureInfo(language);
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name, culture);
            }
        }
    }
}
