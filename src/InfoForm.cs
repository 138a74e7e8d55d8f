/*
 * Shows a fixed dialog whose texts are reloaded in the passed language rather than the thread's UI
 * culture, with the application version appended.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class InfoForm : Form
    {
        public InfoForm(string language)
        {
            InitializeComponent();
            CultureInfo culture = new CultureInfo(language);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InfoForm));
            resources.ApplyResources(this, "$this", culture);
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name, culture);
            }
            // Appended after the resources are applied, since applying them again would reset the
            // label text.
            versionLabel.Text += " " + Application.ProductVersion;
        }
    }
}
