/*
 * Form whose content comes entirely from its designer-built label and button.
 */
using System.Windows.Forms;

namespace PT32USB
{
    public partial class Ballon : Form
    {
        public Ballon()
        {
            InitializeComponent();
        }
    }
}
