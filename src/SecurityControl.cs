using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class SecurityControl: UserControl
    {
        #region definícia
        public event EventHandler SendNewComPass;                               //vytvorenie delegáta stlačenia "nového hesla"
        public event EventHandler TestComPass;                                  //vytvorenie delegáta stlačenia "testu hesla"
        private Konstanty konstanty;
        public bool zmenit;
        #endregion

        #region ostatné

        private bool isRed;
        private bool old = true;

        public string newComPass
        {
            get
            {
                return passBox.Text;
            }
        }
        public bool lock_visible
        {
            set
            {
                hesloBox.Visible = value;
                hesloCheckBox.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// The ref parameters are copied into fields; later changes to zmenit are visible only
        /// through this control's field, not to the caller's variable.
        /// </summary>
        public SecurityControl(ref Konstanty konstanty,ref bool zmenit)
        {
            InitializeComponent();
            this.konstanty = konstanty;
            this.zmenit = zmenit;
            this.passBox.MaxLength = 6;
            // Runs after InitializeComponent so the controls exist; setting SelectedIndex and
            // Checked fires the change handlers, which then find no difference from konstanty and
            // leave zmenit unchanged. An empty password fires no TextChanged, so its check runs
            // here.
            this.SecureReSet();
            passBox_TextChanged(passBox, EventArgs.Empty);
        }

        public void SecureReSet() //ošetrenie zamku 
        {
            zamekBox.SelectedIndex = konstanty.CONST16 ? 0 : 1;
            kodKlBox.Text = konstanty.CONST17;

            hesloBox.Text = konstanty.CONST19;
            hesloCheckBox.Checked = konstanty.A_CONST19;
            hesloBox.Enabled = konstanty.A_CONST19;

            passBox.Text = konstanty.com_pass;
        }

        public void change_language()
        {
            try
            {
                ComponentResourceManager res;
                foreach (Control item in Controls)
                {
                    // A new resource manager and CultureInfo are built per control; only one level
                    // of child controls is relocalized.
                    res = new ComponentResourceManager(typeof(SecurityControl));
                    res.ApplyResources(item, item.Name, new CultureInfo(konstanty.language));
                    if (item.Controls != null)
                    {
                        foreach (Control child in item.Controls)
                        {
                            res.ApplyResources(child, child.Name, new CultureInfo(konstanty.language));
                        }
                    }
                }

                res = new ComponentResourceManager(typeof(SecurityControl));
                // Combo items are not covered by ApplyResources, so both lock choices are reloaded
                // by key; the order must match SelectedIndex 0 = locked (CONST16 true).
                zamekBox.Items[0] = res.GetString("zamekBox.Items", new CultureInfo(konstanty.language));
                zamekBox.Items[1] = res.GetString("zamekBox.Items1", new CultureInfo(konstanty.language));
            }
            catch { }
        }
        #region prvky na formulari

        #region ovládacie handlery

        /// <summary>
        /// nastavuje možnosť editovania políčka zámku a informuje nás o zmene
        /// </summary>
        private void hesloCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (hesloCheckBox.Checked)
                hesloBox.Enabled = true;
            else
                hesloBox.Enabled = false;
            if (konstanty.A_CONST19 != hesloCheckBox.Checked) //a zmena konštanty je preukázaná
            {
                konstanty.A_CONST19 = hesloCheckBox.Checked;
                zmenit = true;
            }
        }
        /// <summary>
        /// nastavuje možnosť editovania políčka kodKlBox a informuje nás o zmene
        /// </summary>
        private void zamekBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zamekBox.SelectedIndex == 0)
            {
                if (!konstanty.CONST16) zmenit = true;
                konstanty.CONST16 = true;
                kodKlBox.Enabled = true;
            }
            else
            {
                if (konstanty.CONST16) zmenit = true;
                konstanty.CONST16 = false;
                kodKlBox.Enabled = false;
            }
        }
        /// <summary>
        /// ochrana proti neplatnému vstupu do kodKlBox a informovanie nás o zmene
        /// </summary>
        private void kodKlBox_Leave(object sender, EventArgs e)
        {
            // Any length other than four reverts to the stored PIN, so empty or partial input
            // never reaches konstanty; zmenit is set only when the value actually differs.
            if (kodKlBox.Text.Length != 4) // neplatná dĺžka hodnoty PIN
            {
                kodKlBox.Text = konstanty.CONST17;
            }
            else
                    if (!konstanty.CONST17.Equals(kodKlBox.Text))
                    {
                        konstanty.CONST17 = kodKlBox.Text;
                        zmenit = true;
                    }
        }
        /// <summary>
        /// ochrana proti neplatnému vstupu do hesloBox a informovanie nás o zmene
        /// </summary>
        private void hesloBox_Leave(object sender, EventArgs e)
        {
            // Same four-character rule as the keypad PIN.
            if (hesloBox.Text.Length != 4) // neplatná dĺžka hodnoty PIN
            {
                hesloBox.Text = konstanty.CONST19;
            }
            else
                    if (!konstanty.CONST19.Equals(hesloBox.Text))
                    {
                        konstanty.CONST19 = hesloBox.Text;
                        zmenit = true;
                    }
        }
        /// <summary>
        /// Meniť sa môže pri vstupe do konfiguračného obrazovky a je závislý od konfigurácie jag_dallas
        /// </summary>
        public void show_pass_comm(bool visible)
        {
            hesloGroupBox.Visible = visible;
            if (visible)
            {
                // The communication password is loaded into passBox when the group is shown.
                passBox.Text = konstanty.com_pass;
            }
        }
        /// <summary>
        /// stlačenie informuje Monitor o stlečení-spustení príslušného delegáta
        /// </summary>
        private void sendSecPass_Click(object sender, EventArgs e)
        {
            if (SendNewComPass != null)
                SendNewComPass(this, EventArgs.Empty);
        }
        /// <summary>
        /// Meniť sa môže pri vstupe do konfiguračného obrazovky a je závislý od konfigurácie jag_dallas a textu v móde
        /// </summary>
        public void enableSetPass(bool enable)
        {
            // While the password box is red, the state is kept for when its length is valid again.
            if (isRed)
                old = enable;
            else
                sendSecPass.Enabled = enable;
        }

        private void sendSecPass_EnabledChanged(object sender, EventArgs e)
        {
            if (sendSecPass.Enabled)
            {
                // Clearing isRed here means that a later invalid edit takes a fresh snapshot of
                // the enabled state.
                isRed = false;
                sendSecPass.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            }
            else
                sendSecPass.FlatAppearance.BorderColor = Color.DarkGray;
        }

        private void testComPass_EnabledChanged(object sender, EventArgs e)
        {
            if(testComPass.Enabled)
                testComPass.FlatAppearance.BorderColor = Color.FromArgb(0, 162, 232);
            else
                testComPass.FlatAppearance.BorderColor = Color.DarkGray;
        }

        /// <summary>
        /// stlačenie informuje Monitor o stlečení-spustení príslušného delegáta
        /// </summary>
        private void testComPass_Click(object sender, EventArgs e)
        {
            if (TestComPass != null)
                TestComPass(this, EventArgs.Empty);
        }

        /// <summary>
        /// While the password is not exactly six characters, both buttons are disabled; isRed
        /// guards the snapshot so that further invalid edits do not overwrite the saved send-button
        /// state with false.
        /// </summary>
        private void passBox_TextChanged(object sender, EventArgs e)
        {
            if (passBox.Text.Length != 6)
            {
                if (!isRed){
                    isRed = true;
                    passBox.BackColor = Color.OrangeRed;
                    testComPass.Enabled = false;
                    // Remembers whether sending was allowed before the invalid input, so a valid
                    // length can restore it instead of forcing it on.
                    old = sendSecPass.Enabled;
                    sendSecPass.Enabled = false;
                }
            }
            else
            {
                isRed = false;
                // Restores the pre-invalid state; if the text was valid from the start, old is
                // still true and sending is allowed.
                sendSecPass.Enabled = old;
                testComPass.Enabled = true;
                passBox.BackColor = Color.Lime;
            }
        }

        #endregion
        #endregion
    }
}
