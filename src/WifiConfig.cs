/*
 * Lets the user set up the thermostat's WiFi link through an FTDI USB device, either by joining a
 * network picked from a list, with DHCP or fixed addresses, or by running the device as its own
 * access point. The two radio buttons switch the layout and the WifiAC flag in the shared
 * Konstanty object. The Leave and TextChanged handlers check typed values, copy accepted ones into
 * that object and set zmenit, and VisibleChanged loads the stored values back into the boxes.
 * connectButton_Click asks CanCommunication subscribers whether the link is free, then sends a
 * fixed series of 'W' frames and a connect command. After every frame it polls until four reply
 * bytes arrive or a count runs out, then reads the reply; only the connect replies are examined.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Globalization;
using FTD2XX_NET;

namespace PT32USB 
{
    public partial class WifiConfig : UserControl
    {
        /// <summary>
        /// Raised by CanComm before any exchange with the device; subscribers answer by setting the
        /// public result field.
        /// </summary>
        public event EventHandler CanCommunication;
        /// <summary>
        /// Shared settings object: addresses, port, SSID, passwords, language and the WifiAC mode
        /// flag are read from it and written back to it.
        /// </summary>
        private Konstanty konstanty;
        /// <summary>
        /// Set to true whenever an accepted value differs from the stored one, and after a
        /// successful connect.
        /// </summary>
        public bool zmenit = false;
        public int typ = 0;
        /// <summary>
        /// The open FTDI device that every frame in connectButton_Click is written to and read
        /// from.
        /// </summary>
        public FTDI myDevice;
        /// <summary>
        /// listKodov is indexed by list row and gives the security code sent with command 0x08.
        /// listSkrytychSiti holds the row indexes that are treated as hidden networks.
        /// </summary>
        private List<int> listKodov, listSkrytychSiti;
        /// <summary>
        /// Index of the selected list row, or -1 when none is selected; connectButton is enabled
        /// only while it is 0 or more in client mode.
        /// </summary>
        private int selected = -1;
        /// <summary>
        /// True when the selected row is listed in listSkrytychSiti. The SSID then comes from ssidB
        /// and the code from securityCombo rather than from the list.
        /// </summary>
        private bool zvolenaSkrytaSit;
        private WiFiInfo wifiInfo;
        /// <summary>
        /// True while connectButton_Click runs, so other code can tell that a send is in progress.
        /// </summary>
        public bool odesilam = false;
        /// <summary>
        /// Answer written by CanCommunication subscribers; false makes ObsazenaKomunikace report
        /// the link as busy.
        /// </summary>
        public bool result = true;

        public WifiConfig(ref Konstanty konstanty, ref bool zmenit, ref FTDI myDevice)
        {
            // Must run first, because every line below uses controls created here.
            InitializeComponent();
            this.konstanty = konstanty;
            this.zmenit = zmenit;
            this.myDevice = myDevice;

            // The masked port box checks its text as an int when validating; range clamping is
            // done separately in portBox_TextChanged.
            portBox.ValidatingType = typeof(int);
            
            // wifiInfo is created hidden at a fixed spot. It is shown only by the access point
            // layout in apRadio_CheckedChanged, so it must exist before a radio is checked below.
            wifiInfo = new WiFiInfo();
            wifiInfo.Visible = false;
            wifiInfo.Location = new Point(3, 90);
            this.Controls.Add(wifiInfo);

            // Caps the SSID and password typed here at 32 characters, well under the 255 bytes
            // that the length byte of the 0x09 and 0x0a frames can express.
            ssidBox.MaxLength = 32;
            passBox.MaxLength = 32;

            listKodov = new List<int>();
            listSkrytychSiti = new List<int>();

            // Checking a radio runs its CheckedChanged handler, which builds the layout and writes
            // WifiAC. For that reason konstanty and wifiInfo have to be set before this point.
            if (this.konstanty.WifiAC)
            {
                apRadio.Checked = true;
            }
            else
            {
                rucniRadio.Checked = true;
            }

            // EnabledChanged fires only when Enabled changes, so the starting border colour is set
            // here by hand, using the same rule as connectButton_EnabledChanged.
            if (connectButton.Enabled)
            {
                connectButton.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            }
            else
            {
                connectButton.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Reapplies the resource texts and positions for the culture in konstanty.language to each
        /// top-level control and to its direct children, but not to deeper levels.
        /// </summary>
        public void change_language() {
            try {
                foreach (Control c in this.Controls) {
                    ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WifiConfig));
                    resources.ApplyResources(c, c.Name, new CultureInfo(this.konstanty.language));
                    if (c.Controls != null) {
                        foreach (Control d in c.Controls) {
                            resources.ApplyResources(d, d.Name, new CultureInfo(this.konstanty.language));
                        }
                    }
                    // Runs once for each top-level control, not once overall, because it sits
                    // inside the loop.
                    this.wifiInfo.change_language(this.konstanty.language);
                }
                // ApplyResources resets the texts and positions that the radio handlers set.
                // Setting Checked to false and then true makes CheckedChanged fire again even
                // though the state ends where it began, so the connect button text and the layout
                // are rebuilt in the new language.
                if (konstanty.WifiAC)
                {
                    apRadio.Checked = false;
                    apRadio.Checked = true;
                }
                else
                {
                    rucniRadio.Checked = false;
                    rucniRadio.Checked = true;
                }
            } catch {
            }
        }

        private void CanComm()
        {
            // With no subscriber nothing happens, and result keeps whatever value it was last
            // given; it starts at true.
            if (CanCommunication != null)
            {                
                CanCommunication(this, EventArgs.Empty); 
            }
        }

        /// <summary>
        /// Subscribers to CanCommunication set result. false means another exchange with the
        /// thermostat is running: only a message is shown and the caller sends nothing.
        /// </summary>
        private bool ObsazenaKomunikace()
        {
            CanComm();
            if (result == false)
            {
                String hlaska = "";
                // A language other than the four listed leaves the message empty, but the box is
                // still shown and the call still counts as busy.
                switch (konstanty.language)
                {
                    case "cs":
                        hlaska = "Právě probíhá komunikace s termostatem.\nOpakujte operaci po jejím dokončení.";
                        break;
                    case "en":
                        hlaska = "At present is running communication with the thermostat.";
                        break;
                    case "de":
                        hlaska = "Kommunikation mit dem Thermostat läuft gerade.";
                        break;
                    case "pl":
                        hlaska = "Teraz trwa komunikacja z termostatem.";
                        break;
                }
                MessageBox.Show(hlaska);
                return true;
            }
            return false;
        }

        public void WiFiConfigReSet()
        {
            String ipText = this.konstanty.adresa[0].ToString("D");
            String branaText = this.konstanty.brana[0].ToString("D");
            String dnsText = this.konstanty.dns[0].ToString("D");
            Int32 q;
            for (q = 1; q < konstanty.adresa.Length; q++)
            {
                ipText += ("." + konstanty.adresa[q].ToString("D"));
                branaText += ("." +  konstanty.brana[q].ToString("D"));
                dnsText += ("." + konstanty.dns[q].ToString("D"));
            }

            ipBox.Text = ipText;
            branaBox.Text = branaText;
            dnsBox.Text = dnsText;
            portBox.Text = this.konstanty.port.ToString();

            String maskaText = this.konstanty.maska[0].ToString("D");
            for (q = 1; q < konstanty.adresa.Length; q++)
                maskaText += ("." + konstanty.maska[q].ToString("D"));
            maskaBox.Text = maskaText;

            // This runs the handler only when the radio's state actually changes; the handler then
            // redoes the layout and writes WifiAC.
            if (konstanty.WifiAC)
            {
                apRadio.Checked = true;
            }
            else
            {
                rucniRadio.Checked = true;
            }
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // odesilam stays true from here until the end of the method, and it is also cleared on
            // the early return after the busy message.
            odesilam = true;            
            IPAddress ip;
            string text = ipBox.Text;
            string[] subs = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int i, q;

            text = int.Parse(subs[0]).ToString();
            for (i = 1; i < 4; i++)            
                text += "." + int.Parse(subs[i]).ToString();
            
            

            // The busy check comes after the address text has been rebuilt and before anything is
            // written; a busy link returns without sending any frame.
            if (ObsazenaKomunikace())
            {
                odesilam = false;
                return;
            }
            else
            if (IPAddress.TryParse(text, out ip))
            {
                // The wait cursor is set back to the default only on the success path and the
                // error-message path below.
                Cursor.Current = Cursors.WaitCursor;
                uint numBytesWritten = 0, numBytesAvailable = 0;
                // Every 'W' frame except the closing 0xff one has the form 'W', command, payload
                // length, payload. Here the payload is one byte: 0x01 in client mode and 0x03 when
                // WifiAC is set.
                byte[] bytes = { 0x57, 0x00, 0x01, 0x01 };
                if (konstanty.WifiAC) bytes[3] = 0x03;
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                // Shared wait pattern: poll every 20 ms until at least four bytes are waiting or
                // 200 polls have passed, which is about 4 s at least. All waiting bytes are then
                // read into buff, and the code here does not check them.
                int pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 200);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                byte[] buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                // A 50 ms pause separates each frame from the next one.
                Thread.Sleep(50);


                // The second frame carries a fixed one-byte payload in both modes.
                bytes = new byte[] { 0x57, 0x01, 0x01, 0x01 };
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 200);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                // 3 is the code kept in access point mode; in client mode it is replaced below. It
                // is stored into konstanty.WifiC after a successful connect.
                int wifiC = 3;
                
                Thread.Sleep(50);
                
                // Client mode sends the DHCP flag and then either the four typed addresses or four
                // zeroed address frames. Access point mode skips all of this.
                if (!konstanty.WifiAC)
                {
                    // zapnout nebo vypnout DHCP
                    bytes = new byte[] { 0x57, 0x06, 0x01, 0x00 };
                    // The one-byte payload is 1 when the DHCP box is checked and 0 when it is not.
                    if (dhcpBox.Checked)
                        bytes[3] = 0x01;
                    myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                    pocitej = 0;
                    do
                    {
                        pocitej++;
                        Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    }
                    while (numBytesAvailable < 4 && pocitej < 200);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    buff = new byte[numBytesAvailable];
                    myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                    Thread.Sleep(50);
                    if (!dhcpBox.Checked)
                    {
                        bytes = new byte[] { 0x57, 0x02, 0x04, 0x00, 0x00, 0x00, 0x00 };
                        string[] subs1 = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        for (i = 0; i < 4; i++)
                        { 
                           bytes[3 + i] = Convert.ToByte(subs1[i]);            
                           konstanty.adresa[i] = bytes[3 + i];
                        }
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                        Thread.Sleep(50);

                        // maska
                        bytes[1] = 0x03;
                        // The same seven-byte frame is reused, with only the command byte and
                        // payload changed: 0x03 takes the mask from maskaBox, 0x04 the gateway
                        // from branaBox and 0x05 the DNS from dnsBox.
                        subs1 = maskaBox.Text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        for (i = 0; i < 4; i++)
                        { 
                           bytes[3 + i] = Convert.ToByte(subs1[i]);            
                           konstanty.maska[i] = bytes[3 + i];
                        }
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                        Thread.Sleep(50);

                        // Command 0x04: the gateway bytes from branaBox, also stored in
                        // konstanty.brana.
                        bytes[1] = 0x04;
                        subs1 = branaBox.Text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        for (i = 0; i < 4; i++)
                        { 
                           bytes[3 + i] = Convert.ToByte(subs1[i]);            
                           konstanty.brana[i] = bytes[3 + i];
                        }
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                        Thread.Sleep(50);
                 
                        // Command 0x05: the DNS bytes from dnsBox, also stored in konstanty.dns.
                        bytes[1] = 0x05;
                        subs1 = dnsBox.Text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        for (i = 0; i < 4; i++)
                        { 
                           bytes[3 + i] = Convert.ToByte(subs1[i]);            
                           konstanty.dns[i] = bytes[3 + i];
                        }
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                    }
                    else
                    {
                        // vymazat IP
                        bytes = new byte[] { 0x57, 0x02, 0x04, 0x00, 0x00, 0x00, 0x00 };
                        // With DHCP on, commands 0x02 to 0x05 are still sent, but each carries
                        // four zero bytes instead of the box contents, and konstanty is left
                        // unchanged.
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                        Thread.Sleep(50);

                        // vymazat masku
                        bytes = new byte[] { 0x57, 0x03, 0x04, 0x00, 0x00, 0x00, 0x00 };
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                        Thread.Sleep(50);

                        // vymazat branu
                        bytes = new byte[] { 0x57, 0x04, 0x04, 0x00, 0x00, 0x00, 0x00 };
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                        Thread.Sleep(50);

                        // vymazat DNS
                        bytes = new byte[] { 0x57, 0x05, 0x04, 0x00, 0x00, 0x00, 0x00 };
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 200);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                    }
                    Thread.Sleep(50);
                    
                    // For a hidden network the code comes from the combo: index 0 gives 0, and any
                    // other index gives index + 2, so index 3 sends 5. For a listed network it is
                    // the row's entry in listKodov.
                    if (zvolenaSkrytaSit)
                    {
                        if (securityCombo.SelectedIndex != 0)
                            wifiC = securityCombo.SelectedIndex + 2;
                        else
                            wifiC = 0;
                    }
                    else
                    {
                        wifiC = listKodov[selected];
                    }
                    // Command 0x08 sends that code as one byte.
                    bytes = new byte[] { 0x57, 0x08, 0x01, 0x00 };
                    bytes[3] = Convert.ToByte(wifiC);
                    myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                    pocitej = 0;
                    do
                    {
                        pocitej++;
                        Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    }
                    while (numBytesAvailable < 4 && pocitej < 200);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    buff = new byte[numBytesAvailable];
                    myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                }
                else
                {
                    Thread.Sleep(50);

                    // zadání DHCP serveru v APmode
                    bytes = new byte[] { 0x57, 0x08, 0x01, 0x03 };
                    // In access point mode the 0x08 frame always carries 3, which matches the
                    // value left in wifiC.
                    myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                    pocitej = 0;
                    do
                    {
                        pocitej++;
                        Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    }
                    while (numBytesAvailable < 4 && pocitej < 200);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    buff = new byte[numBytesAvailable];
                    myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                }
                Thread.Sleep(50);
                                
                // zadání portu
                bytes = new byte[] { 0x57, 0x07, 0x02, 0x00, 0x00 };
                // The port is sent high byte first. For example, 8080 is 0x1F90, so the payload is
                // 0x1F then 0x90.
                UInt16 p = UInt16.Parse(portBox.Text);
                bytes[3] = Convert.ToByte(p >> 8);
                bytes[4] = Convert.ToByte(p & 0xff);
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 200);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                Thread.Sleep(50);

                // vložení SSID
                String SSID = "";
                // SSID source: in access point mode it is ssidBox, and an empty box is replaced by
                // the default name, which is also written back into the box. In client mode it is
                // ssidB for a hidden network, or otherwise the text of the selected list row; with
                // no valid row it stays empty.
                if (konstanty.WifiAC)
                {
                    SSID = ssidBox.Text;
                    if (SSID.Length == 0)
                    {
                        SSID = "PT32_WiFi";
                        ssidBox.Text = SSID;
                    }
                }
                else 
                {
                    if (zvolenaSkrytaSit)
                    {
                        SSID = ssidB.Text;
                        MessageBox.Show(SSID);
                    }
                    else
                        if ((selected >= 0) && (selected < wifiSeznamBox.Items.Count))
                            SSID = wifiSeznamBox.Items[selected].Text;
                }
                // The 'W',0x09 frame is 'W', the command, a one-byte length and then the text in
                // the default code page, the one the scan reply is read with. The length byte
                // limits the text to 255 bytes; ssidBox and passBox are capped at 32 characters,
                // but ssidB is not.
                byte[] znaky = Encoding.Default.GetBytes(SSID);
                // The frame is three header bytes plus the encoded text. A four-byte name gives a
                // seven-byte frame with length byte 4.
                bytes = new byte[znaky.Length + 3];
                bytes[0] = 0x57; // 'W'
                bytes[1] = 0x09;
                bytes[2] = Convert.ToByte(znaky.Length);
                for (i = 0; i < znaky.Length; i++)
                    bytes[3 + i] = znaky[i];

                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 200);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                Thread.Sleep(50);
                                                
                // vložení hesla
                String heslo = passBox.Text;
                // The password uses the same length-prefixed frame with command 0x0a, so the same
                // code page and length limit apply.
                znaky = Encoding.Default.GetBytes(heslo);
                // An empty password still sends a three-byte frame with length 0.
                bytes = new byte[znaky.Length + 3];
                bytes[0] = 0x57; // 'W'
                bytes[1] = 0x0a;
                bytes[2] = Convert.ToByte(znaky.Length);
                for (i = 0; i < znaky.Length; i++)
                    bytes[3 + i] = znaky[i];

                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 200);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                Thread.Sleep(50);
                
                // This two-byte frame has no length byte. Its wait allows 500 polls, about 10 s.
                bytes = new byte[] { 0x57, 0xff };
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 500);
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                
                
                //  pripojení

                Thread.Sleep(50);
                // Connect command 'C','W' with mode byte 0x02 for a client and 0x04 for an access
                // point. Up to 3000 polls are allowed here, about 60 s.
                bytes = new byte[] { (byte)'C', (byte)'W', 0x02 };
                if (konstanty.WifiAC)
                    bytes[2] = 0x04;
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 3000);
               
                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                buff = new byte[numBytesAvailable];
                myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);

                // A reply of four or more bytes is examined only for success. Nothing is shown
                // when the bytes do not match, and the else below applies only to two- or
                // three-byte replies.
                if (buff.Length >= 4)
                {
                    // Success means 'C' in the first byte and 'O' in the fourth.
                    if ((buff[0] == (byte)'C') && (buff[3] == (byte)'O'))
                    {
                        //CWnnW navazani sitove komunikace
                        Thread.Sleep(500);

                        // 'C','I',0x01 asks for the addresses in use. Up to 4000 polls of 30 ms,
                        // about 120 s, are allowed for its header.
                        bytes = new byte[] { (byte)'C', (byte)'I', 0x01 };                        
                        myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                        pocitej = 0;
                        do
                        {
                            pocitej++;
                            Thread.Sleep(30);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        }
                        while (numBytesAvailable < 4 && pocitej < 4000);
                        myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        buff = new byte[numBytesAvailable];
                        // Only the four header bytes are read here; any bytes after them are left
                        // for the read below.
                        myDevice.Read(buff, 4, ref numBytesAvailable);
                        if ((numBytesAvailable >= 4) && (buff[0] == 0x43) && (buff[1] == 0x49))
                        {
                            // IP adresa server
                            pocitej = 0;
                            // The fourth header byte gives how many text bytes follow, and up to
                            // 1000 polls, about 20 s, are allowed for them.
                            int delka = buff[3];
                            do
                            {
                                pocitej++;
                                Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                            }
                            while ((numBytesAvailable < delka) && pocitej < 1000);
                            myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                            buff = new byte[numBytesAvailable];
                            myDevice.Read(buff, numBytesAvailable, ref numBytesAvailable);
                            if (numBytesAvailable >= delka)
                            {
                                string[] strs;
                                String str;
                                // The text is decoded with the same default code page that was
                                // used to send the SSID.
                                str = System.Text.Encoding.Default.GetString(buff);
                                // The reply is split on commas and asterisks, and empty pieces are
                                // dropped. The first piece must parse as an address before any of
                                // the other pieces are used.
                                strs = str.Split(new char[] { ',', '*' }, StringSplitOptions.RemoveEmptyEntries);
                                if (IPAddress.TryParse(strs[0], out ip))
                                {

                                    string[] subs1, subs2, subs3, subs4;
                                    string strIP, strMaska, strBrana, strDns;
                                    // strs[0] to strs[3] are taken as address, mask, gateway and
                                    // DNS, in that order, and each must have four dotted pieces.
                                    subs1 = strs[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                    subs2 = strs[1].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                    subs3 = strs[2].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                    subs4 = strs[3].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                                    // Each piece goes through Convert.ToByte, so 010 is shown as
                                    // 10 and a value over 255 throws.
                                    strIP = Convert.ToByte(subs1[0]).ToString("D");
                                    strMaska = Convert.ToByte(subs2[0]).ToString("D");
                                    strBrana = Convert.ToByte(subs3[0]).ToString("D");
                                    strDns = Convert.ToByte(subs4[0]).ToString("D");
                                    for (q = 1; q < 4; q++)
                                    {
                                        strIP += "." + Convert.ToByte(subs1[q]).ToString("D");
                                        strMaska += "." + Convert.ToByte(subs2[q]).ToString("D");
                                        strBrana += "." + Convert.ToByte(subs3[q]).ToString("D");
                                        strDns += "." + Convert.ToByte(subs4[q]).ToString("D");
                                    }

                                    ipBox.Text = strIP;
                                    maskaBox.Text = strMaska;
                                    branaBox.Text = strBrana;
                                    dnsBox.Text = strDns;

                                    // konstanty gets the reported addresses, replacing the typed
                                    // ones that were stored while sending; with DHCP this is where
                                    // the assigned address is saved.
                                    for (q = 0; q < subs1.Length; q++)
                                    {
                                        konstanty.adresa[q] = Convert.ToByte(subs1[q]);
                                        konstanty.maska[q] = Convert.ToByte(subs2[q]);
                                        konstanty.brana[q] = Convert.ToByte(subs3[q]);
                                        konstanty.dns[q] = Convert.ToByte(subs4[q]);
                                    }
                                    // The SSID that was sent becomes the stored SSID.
                                    if (konstanty.SSID != SSID)
                                    {
                                        konstanty.SSID = SSID;
                                    }
                                    // The password is stored in the access point slot or the
                                    // client slot, depending on which radio is checked, and only
                                    // when it differs.
                                    if (apRadio.Checked == true)
                                    {
                                        if (konstanty.GetAPPaswd() != heslo)
                                        {
                                            konstanty.SetAPPaswd(heslo);
                                        }

                                    }
                                    else if (konstanty.GetPaswd() != heslo)
                                    {
                                        konstanty.SetPaswd(heslo);
                                    }
                                    // The code that was sent and the DHCP box state are saved only
                                    // on this success path.
                                    konstanty.WifiC = wifiC;
                                    konstanty.WiFiDHCP = dhcpBox.Checked;
                                    // The address shown in the message is rebuilt from
                                    // konstanty.adresa, the value just stored.
                                    text = konstanty.adresa[0].ToString("D");
                                    for (q = 1; q < konstanty.adresa.Length; q++) text += "." + konstanty.adresa[q].ToString("D");
                                    ipBox.Text = text;
                                    string hlaska = "";
                                    string adresa = "";
                                    switch (konstanty.language)
                                    {
                                        case "cs":
                                            adresa = ".\nIP adresa: ";
                                            if (konstanty.WifiAC == true)
                                                hlaska = "Vytvořen AP";
                                            else
                                                hlaska = "Připojeno";
                                            break;
                                        case "en":
                                            adresa = ".\nIP address: ";
                                            if (konstanty.WifiAC == true)
                                                hlaska = "Created AP";
                                            else
                                                hlaska = "Connected";
                                            break;
                                        case "de":
                                            adresa = ".\nIP-Adresse: ";
                                            if (konstanty.WifiAC == true)
                                                hlaska = "AP angelegt";
                                            else
                                                hlaska = "Angeschlossen";
                                            break;
                                        case "pl":
                                            adresa = ".\nAdres IP: ";
                                            if (konstanty.WifiAC == true)
                                                hlaska = "Utworzono AP";
                                            else
                                                hlaska = "Podłączono";
                                            break;
                                    }
                                    MessageBox.Show(hlaska + adresa + text);
                                }

                            }
                        }
                        // This is reached on any 'C'…'O' reply, even when the address request
                        // fails, so zmenit is set and the cursor reset in both cases.
                        zmenit = true;
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                    if (buff.Length > 1)
                    {
                        // Reached only when the connect reply had two or three bytes; a reply of
                        // zero or one byte shows nothing.
                        Cursor.Current = Cursors.Default;
                        String hlaska = "";
                        switch (konstanty.language)
                        {
                            case "cs":
                                hlaska = "Nepřipojeno.\nChyba= ";
                                break;
                            case "en":
                                hlaska = "Not connected.\nError= ";
                                break;
                            case "de":
                                hlaska = "Nicht angeschlossen.\nFehler= ";
                                break;
                            case "pl":
                                hlaska = "Nie podłączono.\nBłąd= ";
                                break;
                        }
                        // Shows the first byte as a character followed by the second byte as a
                        // number; a reply of 'E', 7 shows E7 after the prefix.
                        MessageBox.Show(hlaska + Encoding.Default.GetString(buff)[0] + buff[1].ToString());
                    }
            }
            else
            {
                // Reached when the rebuilt address fails IPAddress.TryParse. Nothing has been
                // sent, because this branch comes before any write.
                String hlaska = "";
                switch (konstanty.language)
                {
                    case "cs":
                        hlaska = "Zadali jste IP adresu ve špatném tvaru.";
                        break;
                    case "en":
                        hlaska = "You have entered the IP address in bad format.";
                        break;
                    case "de":
                        hlaska = "Sie haben die IP-Adresse nicht korrekt eingegeben.";
                        break;
                    case "pl":
                        hlaska = "Wprowadzony błędny adres IP.";
                        break;
                }
                MessageBox.Show(hlaska);
            }
            // odesilam goes back to false here, and before the early return after the busy message.
            odesilam = false;
        }

        /// <summary>
        /// MultiSelect is off, so the count is 1 while a row is selected and 0 otherwise.
        /// </summary>
        private void wifiSeznamBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection itemCol = this.wifiSeznamBox.SelectedItems;
            if (itemCol.Count == 1)
            {
                // Clicking the row that is already selected changes nothing.
                if (selected != itemCol[0].Index)
                {
                    if (itemCol[0].Index != -1)
                    {
                        connectButton.Enabled = true;
                        selected = itemCol[0].Index;
                        zvolenaSkrytaSit = false;
                        // The hidden-network fields are hidden first and shown again only if the
                        // row index is in listSkrytychSiti.
                        ssidL.Visible = false;
                        ssidB.Visible = false;
                        securityCombo.Visible = false;
                        foreach (int x in listSkrytychSiti)
                        {
                            if (x == selected)
                            {
                                zvolenaSkrytaSit = true;
                                ssidL.Visible = true;
                                ssidB.Visible = true;
                                // This reverses the mapping used when sending: code 0 gives index
                                // 0, and any other code gives code − 2, so 5 gives 3.
                                securityCombo.SelectedIndex = (listKodov[selected] == 0) ? 0 : listKodov[selected] - 2;
                                securityCombo.Visible = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no row selected nothing can be sent, so the index is cleared and the button
                // disabled, which also greys its border.
                selected = -1;
                connectButton.Enabled = false;
            }
        }

        private void dhcpBox_CheckedChanged(object sender, EventArgs e)
        {
            // With DHCP on, the address fields are locked because connectButton_Click sends zeros
            // for them instead of their contents.
            if (dhcpBox.Checked)
            {
                ipBox.Enabled = false;
                maskaBox.Enabled = false;
                branaBox.Enabled = false;
                dnsBox.Enabled = false;
            }
            else
            {
                ipBox.Enabled = true;
                maskaBox.Enabled = true;
                branaBox.Enabled = true;
                dnsBox.Enabled = true;
            }
        }

        private void WifiConfig_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads the stored values each time the control is shown. The mask is not reloaded
            // here; it is loaded by maskaBox_VisibleChanged.
            if (this.Visible)
            {
                String ipText = konstanty.adresa[0].ToString("D");
                String branaText = konstanty.brana[0].ToString("D");
                String dnsText = konstanty.dns[0].ToString("D");
                for (int q = 1; q < konstanty.adresa.Length; q++)
                {
                    ipText += ("." + konstanty.adresa[q].ToString("D"));
                    branaText += ("." + konstanty.brana[q].ToString("D"));
                    dnsText += ("." + konstanty.dns[q].ToString("D"));
                }

                // Setting this runs dhcpBox_CheckedChanged only if the value changes, and that
                // handler enables or disables the address boxes.
                dhcpBox.Checked = konstanty.WiFiDHCP;
                ipBox.Text = ipText;
                branaBox.Text = branaText;
                dnsBox.Text = dnsText;
                portBox.Text = konstanty.port.ToString();

                // The password box shows the slot that matches the current mode.
                if (konstanty.WifiAC)
                    passBox.Text = konstanty.GetAPPaswd();
                else
                    passBox.Text = konstanty.GetPaswd();

                // An empty stored SSID is replaced with the default, and the default is saved into
                // konstanty.
                if (konstanty.SSID.Length == 0)
                    konstanty.SSID = "PT32 WiFi";
                ssidBox.Text = konstanty.SSID;
            }
        }

        private void maskaBox_VisibleChanged(object sender, EventArgs e)
        {
            // The condition tests this control's visibility, not maskaBox's, so the mask is
            // reloaded only while the whole control is shown.
            if (this.Visible)
            {
                String maskaText = this.konstanty.maska[0].ToString("D");
                for (int q = 1; q < konstanty.adresa.Length; q++)
                    maskaText += ("." + konstanty.maska[q].ToString("D"));
                maskaBox.Text = maskaText;
            }
        }

        private void portBox_Leave(object sender, EventArgs e)
        {
            int port = 0;
            // Text that does not parse is ignored here; portBox_TextChanged has already kept the
            // text numeric.
            if (int.TryParse(portBox.Text, out port))
            {
                if ((konstanty.port != port))
                {
                    konstanty.port = port;
                    zmenit = true;
                }
            }
        }

        private void ipBox_Leave(object sender, EventArgs e)
        {
            IPAddress ip;
            string text = ipBox.Text;
            // Same rebuild as in connectButton_Click: four numeric pieces are joined without
            // leading zeros and then checked with IPAddress.TryParse.
            string[] subs = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int i, q;

            text = int.Parse(subs[0]).ToString();
            for (i = 1; i < 4; i++)
                text += "." + int.Parse(subs[i]).ToString();
            if (IPAddress.TryParse(text, out ip))
            {
                // Only bytes that differ are written, and zmenit is set only when at least one
                // byte changes.
                for (q = 0; q < 4; q++)
                {
                    if (konstanty.adresa[q] != Convert.ToByte(subs[q]))
                    {
                        konstanty.adresa[q] = Convert.ToByte(subs[q]);
                        zmenit = true;
                    }
                }
            }
            else
            {
                text = konstanty.adresa[0].ToString("D");
                for (q = 1; q < konstanty.adresa.Length; q++)
                    text += "." + konstanty.adresa[q].ToString("D");
                ipBox.Text = text;
            }
        }

        private void maskaBox_Leave(object sender, EventArgs e)
        {
            IPAddress ip;
            string text = maskaBox.Text;
            string[] subs = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int i, q;

            // The mask follows the same rebuild-check-store-or-restore pattern as the address box.
            // IPAddress.TryParse checks only the dotted-quad form, not mask shape.
            text = int.Parse(subs[0]).ToString();
            for (i = 1; i < 4; i++)
                text += "." + int.Parse(subs[i]).ToString();
            if (IPAddress.TryParse(text, out ip))
            {
                for (q = 0; q < 4; q++)
                {
                    if (konstanty.maska[q] != Convert.ToByte(subs[q]))
                    {
                        konstanty.maska[q] = Convert.ToByte(subs[q]);
                        zmenit = true;
                    }
                }
            }
            else
            {
                text = konstanty.maska[0].ToString("D");
                for (q = 1; q < konstanty.maska.Length; q++)
                    text += "." + konstanty.maska[q].ToString("D");
                maskaBox.Text = text;
            }
        }

        private void branaBox_Leave(object sender, EventArgs e)
        {
            IPAddress ip;
            string text = branaBox.Text;
            string[] subs = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int i, q;

            // Gateway text follows the same pattern and is written into konstanty.brana.
            text = int.Parse(subs[0]).ToString();
            for (i = 1; i < 4; i++)
                text += "." + int.Parse(subs[i]).ToString();
            if (IPAddress.TryParse(text, out ip))
            {
                for (q = 0; q < 4; q++)
                {
                    if (konstanty.brana[q] != Convert.ToByte(subs[q]))
                    {
                        konstanty.brana[q] = Convert.ToByte(subs[q]);
                        zmenit = true;
                    }
                }
            }
            else
            {
                text = konstanty.brana[0].ToString("D");
                for (q = 1; q < konstanty.brana.Length; q++)
                    text += "." + konstanty.brana[q].ToString("D");
                branaBox.Text = text;
            }
        }

        private void dnsBox_Leave(object sender, EventArgs e)
        {
            IPAddress ip;
            string text = dnsBox.Text;
            string[] subs = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int i, q;

            // DNS text follows the same pattern and is written into konstanty.dns.
            text = int.Parse(subs[0]).ToString();
            for (i = 1; i < 4; i++)
                text += "." + int.Parse(subs[i]).ToString();
            if (IPAddress.TryParse(text, out ip))
            {
                for (q = 0; q < 4; q++)
                {
                    if (konstanty.dns[q] != Convert.ToByte(subs[q]))
                    {
                        konstanty.dns[q] = Convert.ToByte(subs[q]);
                        zmenit = true;
                    }
                }
            }
            else
            {
                text = konstanty.dns[0].ToString("D");
                for (q = 1; q < konstanty.dns.Length; q++)
                    text += "." + konstanty.dns[q].ToString("D");
                dnsBox.Text = text;
            }
        }

        private void apRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers act only on the radio that became checked, so the one being
            // unchecked does nothing and the layouts never overlap.
            if (apRadio.Checked)
            {
                wifiSeznamBox.Visible = false;
                searchButton.Visible = false;
                dhcp.Visible = false;
                ssidBox.Visible = true;
                ssidLabel.Visible = true;
                wifiInfo.Visible = true;
                String button = "";
                // A language other than the four listed leaves the button without text.
                switch (konstanty.language)
                {
                    case "cs":
                        button = "Změnit AP";
                        break;
                    case "en":
                        button = "Change AP";
                        break;
                    case "de":
                        button = "AP ändern";
                        break;
                    case "pl":
                        button = "Zmień AP";
                        break;
                }
                connectButton.Text = button;
                connectButton.Enabled = true;

                // The two radio handlers are where WifiAC is written. connectButton_Click and the
                // language and visibility code read it to choose frames, passwords and texts.
                konstanty.WifiAC = true;
                passBox.Text = konstanty.GetAPPaswd();

                // Stacks the fields below wifiInfo, going by the code rather than the names:
                // labels at portY, the SSID and port boxes at passY, the password label at ssidY
                // and the password box at butY. With wifiInfo at Y 90 and height 100, labels 13
                // high and boxes 20 high, these are 240, 256, 279 and 295.
                int portX = ssidBox.Width + 17;
                int portY = wifiInfo.Location.Y + wifiInfo.Height + 50;
                int passY = portY + 3 + ssidLabel.Height;
                int ssidY = passY + 3 + ssidBox.Height;
                int butY = ssidY + 3 + passLabel.Height;
                portLabel.Location = new System.Drawing.Point(portX, portY);
                ssidLabel.Location = new System.Drawing.Point(3, portY);
                passLabel.Location = new System.Drawing.Point(3, ssidY);
                portBox.Location = new System.Drawing.Point(portX, passY);
                ssidBox.Location = new System.Drawing.Point(3, passY);
                passBox.Location = new System.Drawing.Point(3, butY);

            }
        }

        private void rucniRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (rucniRadio.Checked)
            {
                // Client layout: the network list, search button and address group are shown, and
                // the access point SSID box and wifiInfo are hidden.
                wifiSeznamBox.Visible = true;
                searchButton.Visible = true;
                dhcp.Visible = true;
                ssidBox.Visible = false;
                ssidLabel.Visible = false;
                wifiInfo.Visible = false;
                String button = "";
                switch (konstanty.language)
                {
                    case "cs":
                        button = "Připojit se k síti";
                        break;
                    case "en":
                        button = "Connect to the network";
                        break;
                    case "de":
                        button = "An das Netzwerk anschließen";
                        break;
                    case "pl":
                        button = "Podłącz się do sieci ";
                        break;
                }
                connectButton.Text = button;

                konstanty.WifiAC = false;
                // The button is enabled only while a list row is selected.
                if (selected == -1)
                    connectButton.Enabled = false;
                else
                    connectButton.Enabled = true;

                passBox.Text = konstanty.GetPaswd();

                // The port column sits 6 pixels under the list and the password column starts 17
                // pixels right of the port box. With the list at Y 40, 150 high, and a 13-pixel
                // label, the labels go at 196 and the boxes at 212.
                int portY = wifiSeznamBox.Location.Y + wifiSeznamBox.Height + 6;
                int passY = portY + portLabel.Height + 3;
                int passX = 17 + portBox.Width;
                portLabel.Location = new System.Drawing.Point(3, portY);
                passLabel.Location = new System.Drawing.Point(passX, portY);
                portBox.Location = new System.Drawing.Point(3, passY);
                passBox.Location = new System.Drawing.Point(passX, passY);
            }
        }

        private void ssidBox_Leave(object sender, EventArgs e)
        {
            // An empty box is refilled with the default name before the comparison, so an empty
            // SSID is never stored from here.
            if (ssidBox.Text.Length == 0)
                ssidBox.Text = "PT32 WiFi";

            // The name is stored when it differs from the stored name.
            if (ssidBox.Text != konstanty.SSID)
            {
                konstanty.SSID = ssidBox.Text;
                zmenit = true;
            }
        }

        private void connectButton_EnabledChanged(object sender, EventArgs e)
        {
            // Orange border while the button can be used, dark grey while it cannot.
            if (connectButton.Enabled)
            {
                connectButton.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            }
            else
            {
                connectButton.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }

        private void portBox_TextChanged(object sender, EventArgs e)
        {
            int k = 0;
            // Keeps the box within 0 to 65535, so UInt16.Parse in connectButton_Click accepts it;
            // 70000 becomes 65535. Setting Text here raises this handler again, but the second
            // pass finds the value in range and stops.
            if (int.TryParse(portBox.Text, out k))
            {
                if (k > 65535)
                {
                    k = 65535;
                    portBox.Text = k.ToString();
                }
                else
                    if (k < 0)
                    {
                        k = 0;
                        portBox.Text = k.ToString();
                    }
            }
            else
                portBox.Text = konstanty.port.ToString();
        }
    }
}
