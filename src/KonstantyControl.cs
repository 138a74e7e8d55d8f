using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using FTD2XX_NET;
using PT32USB.Properties;

namespace PT32USB
{
    public partial class KonstantyControl : UserControl
    {
        #region definice
        public event EventHandler TestComPass;
        public WifiConfig wifiConfig;
        private SecurityControl securityControl;
        private Konstanty konstanty;
        private bool zmenit; // passed to the children, which copy it
        // true while values are loaded into the controls, so their change handlers do not report
        // a change made by the user
        private bool nacitam;
        private int _typ;

        public bool zmena { get; set; }

        public Konstanty constants { get { return konstanty; } }

        /// <summary>
        /// 0 nepripojeno, 1 GSM, 2 Wi-Fi, 3 LAN. The phone fields belong to type 1 only and the
        /// Wi-Fi settings (through wifiBox) to type 2 only.
        /// </summary>
        public int typ
        {
            get { return _typ; }
            set
            {
                _typ = value;
                bool gsm = value == 1;
                telLabel.Visible = gsm;
                telBox.Visible = gsm;
                cisloLabel.Visible = gsm;
                cisloBox.Visible = gsm;
                pinLabel.Visible = gsm;
                pinBox.Visible = gsm;
                wifiBox.Visible = value == 2;
                if (value != 2) wifiBox.Checked = false;
            }
        }

        public bool lock_visible { set { securityControl.lock_visible = value; } }

        public string newComPass { get { return securityControl.newComPass; } }
        #endregion

        #region Konstruktor
        public KonstantyControl(ref Konstanty konstanty, ref FTDI myDevice)
        {
            InitializeComponent();
            this.konstanty = konstanty;
            zmena = false;

            securityControl = new SecurityControl(ref konstanty, ref zmenit);
            securityControl.Location = new Point(12, 152);
            securityControl.SendNewComPass += new EventHandler(securityControl_SendNewComPass);
            securityControl.TestComPass += new EventHandler(securityControl_TestComPass);
            Controls.Add(securityControl);

            // The Wi-Fi settings are as tall as the screen, so wifiBox shows them over the constants
            // and the security settings.
            wifiConfig = new WifiConfig(ref konstanty, ref zmenit, ref myDevice);
            wifiConfig.Location = new Point(12, 5);
            wifiConfig.Visible = false;
            Controls.Add(wifiConfig);

            typ = 0;
            this.VisibleChanged += new EventHandler(KonstantyControl_VisibleChanged);
            KonstantyReSet();
        }
        #endregion

        //aplikace jazykove verze
        public void change_language()
        {
            nacitam = true;
            try
            {
                CultureInfo culture = new CultureInfo(konstanty.language);
                ComponentResourceManager res = new ComponentResourceManager(typeof(KonstantyControl));
                foreach (Control control in Controls)
                {
                    res.ApplyResources(control, control.Name, culture);
                }
                // Combo items are not covered by ApplyResources, so they are reloaded by key.
                foreach (ComboBox box in new ComboBox[] { jazykBox, regulaceBox, klimaBox })
                {
                    for (int i = 0; i < box.Items.Count; i++)
                    {
                        box.Items[i] = res.GetString(box.Name + ".Items" + (i == 0 ? "" : i.ToString()), culture);
                    }
                }
            }
            catch { }
            nacitam = false;
            securityControl.change_language();
            wifiConfig.change_language();
        }

        /// <summary>
        /// The screen reloads every time it is shown, so it shows what was read from the unit.
        /// </summary>
        private void KonstantyControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                KonstantyReSet();
            }
        }

        //nastaveni hodnot z konstant (also after a wrong communication password)
        public void KonstantyReSet()
        {
            nacitam = true;
            jazykBox.SelectedIndex = konstanty.CONST1 >= 0 && konstanty.CONST1 < jazykBox.Items.Count ? konstanty.CONST1 : -1;
            minTBox.Value = (decimal)konstanty.CONST2;
            maxTBox.Value = (decimal)konstanty.CONST3;
            regulaceBox.SelectedIndex = konstanty.CONST4 >= 1 && konstanty.CONST4 <= 3 ? konstanty.CONST4 - 1 : -1;
            hysterezeBox.Value = (decimal)konstanty.CONST5Hystereza;
            intervalBox.Value = konstanty.CONST6Interval;
            pasmoBox.Value = (decimal)konstanty.CONST6Pasmo;
            dobaBox.Value = konstanty.CONSTDoba;
            predstihBox.Checked = konstanty.CONST7;
            letniBox.Checked = konstanty.CONST8;
            lichyBox.Checked = konstanty.CONST9;
            klimaBox.SelectedIndex = konstanty.CONST10 == 2 ? 1 : 0;
            korekceBox.Value = konstanty.CONST11;
            telBox.Value = konstanty.CONST_TEL;
            cisloBox.Text = konstanty.CONST_Cislo;
            pinBox.Text = konstanty.CONST13;
            DateTime datum;
            // CONST18 is kept as "d.M.yyyy" text, the form in which the unit's date is read back.
            if (DateTime.TryParseExact(konstanty.CONST18, "d.M.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
            {
                udrzbaBox.Value = datum;
            }
            portBox.Text = konstanty.port.ToString();
            host_IP.Text = string.Join(".", konstanty.adresa);
            RegulaceEnable();
            nacitam = false;
            securityControl.SecureReSet();
        }

        #region ovladaci prvky
        /// <summary>
        /// A value changed by the user is copied into konstanty at once and reported through zmena.
        /// </summary>
        private void hodnota_Changed(object sender, EventArgs e)
        {
            RegulaceEnable();
            if (nacitam) return;
            if (jazykBox.SelectedIndex >= 0) konstanty.CONST1 = jazykBox.SelectedIndex;
            konstanty.CONST2 = (double)minTBox.Value;
            konstanty.CONST3 = (double)maxTBox.Value;
            if (regulaceBox.SelectedIndex >= 0) konstanty.CONST4 = regulaceBox.SelectedIndex + 1;
            konstanty.CONST5Hystereza = (double)hysterezeBox.Value;
            konstanty.CONST6Interval = (int)intervalBox.Value;
            konstanty.CONST6Pasmo = (double)pasmoBox.Value;
            konstanty.CONSTDoba = (int)dobaBox.Value;
            konstanty.CONST7 = predstihBox.Checked;
            konstanty.CONST8 = letniBox.Checked;
            konstanty.CONST9 = lichyBox.Checked;
            konstanty.CONST10 = klimaBox.SelectedIndex + 1;
            konstanty.CONST11 = (int)korekceBox.Value;
            konstanty.CONST_TEL = (int)telBox.Value;
            konstanty.CONST18 = udrzbaBox.Value.ToString("d.M.yyyy", CultureInfo.InvariantCulture);
            zmena = true;
        }

        private void wifiBox_CheckedChanged(object sender, EventArgs e)
        {
            wifiConfig.Visible = wifiBox.Checked;
            wifiConfig.BringToFront();
        }

        // hystereze plati jen pro typ 1, interval a pasmo jen pro PI (typ 2)
        private void RegulaceEnable()
        {
            hysterezeBox.Enabled = regulaceBox.SelectedIndex == 0;
            intervalBox.Enabled = regulaceBox.SelectedIndex == 1;
            pasmoBox.Enabled = regulaceBox.SelectedIndex == 1;
            dobaBox.Enabled = regulaceBox.SelectedIndex == 0 || regulaceBox.SelectedIndex == 1;
        }

        /// <summary>
        /// The number is sent digit by digit, so anything but digits and spaces reverts to the
        /// stored number.
        /// </summary>
        private void cisloBox_Leave(object sender, EventArgs e)
        {
            foreach (char c in cisloBox.Text)
            {
                if (!char.IsDigit(c) && c != ' ')
                {
                    cisloBox.Text = konstanty.CONST_Cislo;
                    return;
                }
            }
            if (konstanty.CONST_Cislo != cisloBox.Text)
            {
                konstanty.CONST_Cislo = cisloBox.Text;
                zmena = true;
            }
        }

        // PIN ma ctyri cislice, jinak se vrati ulozeny
        private void pinBox_Leave(object sender, EventArgs e)
        {
            int pin;
            if (pinBox.Text.Length != 4 || !int.TryParse(pinBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out pin))
            {
                pinBox.Text = konstanty.CONST13;
            }
            else if (konstanty.CONST13 != pinBox.Text)
            {
                konstanty.CONST13 = pinBox.Text;
                zmena = true;
            }
        }

        private void portBox_Leave(object sender, EventArgs e)
        {
            int port;
            if (int.TryParse(portBox.Text, out port) && konstanty.port != port)
            {
                konstanty.port = port;
                zmena = true;
            }
        }
        #endregion

        #region bezpecnost
        public void ShowSecuritySettings()
        {
            securityControl.show_pass_comm(true);
        }

        public void enableSetPass(bool enable)
        {
            securityControl.enableSetPass(enable);
        }

        // SecurityControl enables sending only for a six-character password
        private void securityControl_SendNewComPass(object sender, EventArgs e)
        {
            konstanty.com_pass = newComPass;
            zmena = true;
        }

        private void securityControl_TestComPass(object sender, EventArgs e)
        {
            if (TestComPass != null)
                TestComPass(this, EventArgs.Empty);
        }
        #endregion

        #region navrat zpet
        private void BackBox_Click(object sender, EventArgs e)
        {
            // The children keep copies of zmenit, so their own flags are merged into zmena before
            // they are reset.
            if (securityControl.zmenit || wifiConfig.zmenit) zmena = true;
            securityControl.zmenit = false;
            wifiConfig.zmenit = false;
            Enabled = false;
            Visible = false;
        }

        private void labelZpet_Click(object sender, EventArgs e)
        {
            BackBox_Click(BackBox, null);
        }

        private void BackBox_MouseEnter(object sender, EventArgs e)
        {
            BackBox.Image = Resources.BackEnter;
        }

        private void BackBox_MouseLeave(object sender, EventArgs e)
        {
            BackBox.Image = Resources.Back;
        }

        private void KonstantyControl_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(0, 0, Width, Height);
            using (Brush b = new LinearGradientBrush(rectangle, Color.FromArgb(195, 195, 195), Color.FromArgb(224, 224, 224), 90))
            {
                e.Graphics.FillRectangle(b, rectangle);
            }
        }
        #endregion
    }
}
