/*
 * Provides a language panel: each flag picture and its label pick cs, en, de or pl, and hovering
 * swaps in the highlighted image. ZmenaJazyka saves the choice into the constants and retranslates
 * the sibling screens in Parent.Controls, the plain controls of the main window and this panel. It
 * then hides the panel, as the back button also does.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using PT32USB.Properties;

namespace PT32USB
{
    public partial class JazykControl : UserControl
    {
        private Konstanty konstanty;

        #region Konstruktory
        /// <summary>
        /// The passed constants are kept so the chosen language can be written into them.
        /// </summary>
        public JazykControl(ref Konstanty konstanty)
        {
            InitializeComponent();
            this.konstanty = konstanty;
        }
        #endregion

        #region Zmena jazyka
        /// <summary>
        /// Stores the chosen language, applies it to every screen, this panel and the main window,
        /// marks the constants for saving and hides the panel.
        /// </summary>
        private void ZmenaJazyka(string language)
        {
            // Captured before the language is overwritten, because the old-language resource texts
            // are needed below to tell untouched controls from changed ones.
            CultureInfo puvodni = new CultureInfo(konstanty.language);
            konstanty.language = language;
            CultureInfo culture = new CultureInfo(language);
            ComponentResourceManager formResources = new ComponentResourceManager(typeof(Form1));
            // Parent must be set, so the panel must already be on the main window before a flag is
            // clicked.
            foreach (Control control in Parent.Controls)
            {
                // Only the mode screen is told the new code; the other screens are just asked to
                // refresh, and the constants screen is also marked as changed so the new language
                // gets saved.
                if (control is RezimControl) (control as RezimControl).change_language(language);
                else if (control is ProgramyControl) (control as ProgramyControl).change_language();
                else if (control is GraphControl) (control as GraphControl).change_language();
                else if (control is KonstantyControl)
                {
                    (control as KonstantyControl).change_language();
                    (control as KonstantyControl).zmena = true;
                }
                else if (!(control is UserControl))
                {
                    // A text the program has since changed (status, connect button) stays as it is.
                    string text = formResources.GetString(control.Name + ".Text", puvodni);
                    // A control with no resource text is always re-applied. One still showing its
                    // old-language text gets the new one, and one whose text differs keeps it.
                    if (text == null || text == control.Text) formResources.ApplyResources(control, control.Name, culture);
                }
            }
            // The panel's own labels are retranslated from its own resources, which the main
            // window's set does not cover.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JazykControl));
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name, culture);
            }
            // Disabled as well as hidden, the same way as the back button.
            Enabled = false;
            Visible = false;
        }

        /// <summary>
        /// The designer also wires the matching label's Click here, so clicking the label's text
        /// picks the language too.
        /// </summary>
        private void cestinaBox_Click(object sender, EventArgs e)
        {
            ZmenaJazyka("cs");
        }

        private void anglictinaBox_Click(object sender, EventArgs e)
        {
            ZmenaJazyka("en");
        }

        private void nemcinaBox_Click(object sender, EventArgs e)
        {
            ZmenaJazyka("de");
        }

        private void polstinaBox_Click(object sender, EventArgs e)
        {
            ZmenaJazyka("pl");
        }

        private void BackBox_Click(object sender, EventArgs e)
        {
            Enabled = false;
            Visible = false;
        }
        #endregion

        #region Obrazky
        /// <summary>
        /// The labels share these enter and leave handlers, so hovering a label also highlights its
        /// picture.
        /// </summary>
        private void cestinaBox_MouseEnter(object sender, EventArgs e)
        {
            cestinaBox.Image = Resources.CzechEnter;
        }

        private void cestinaBox_MouseLeave(object sender, EventArgs e)
        {
            cestinaBox.Image = Resources.Czech;
        }

        private void anglictinaBox_MouseEnter(object sender, EventArgs e)
        {
            anglictinaBox.Image = Resources.United_KingdomEnter;
        }

        private void anglictinaBox_MouseLeave(object sender, EventArgs e)
        {
            anglictinaBox.Image = Resources.United_Kingdom;
        }

        private void nemcinaBox_MouseEnter(object sender, EventArgs e)
        {
            nemcinaBox.Image = Resources.GermanyEnter;
        }

        private void nemcinaBox_MouseLeave(object sender, EventArgs e)
        {
            nemcinaBox.Image = Resources.Germany;
        }

        private void polstinaBox_MouseEnter(object sender, EventArgs e)
        {
            polstinaBox.Image = Resources.PolandEnter;
        }

        private void polstinaBox_MouseLeave(object sender, EventArgs e)
        {
            polstinaBox.Image = Resources.Poland;
        }

        private void BackBox_MouseEnter(object sender, EventArgs e)
        {
            BackBox.Image = Resources.BackEnter;
        }

        private void BackBox_MouseLeave(object sender, EventArgs e)
        {
            BackBox.Image = Resources.Back;
        }
        #endregion
    }
}
