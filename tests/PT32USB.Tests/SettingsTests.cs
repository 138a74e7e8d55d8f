/*
 * Drives the constants screen, its security section and the Wi-Fi setup against a unit reached
 * over USB or through a LAN test server. Each test then checks what reached the unit, the
 * Konstanty object and Constants.xml. Constants on the unit are found by two-letter keys, packed
 * into an int by Key. Before using a screen, tests wait for a connected, idle app; they make their
 * edits inside app.Do on the form's thread, and a Back click ends each edit. The Wi-Fi tests also
 * cover how Wi-Fi exchanges are refused while a communication cycle runs, and the password check
 * that Test leaves for the next cycle.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using FTD2XX_NET;
using Xunit;

namespace PT32USB.Tests
{
    public class ConstantsTests
    {
        static int Key(string k)
        {
            // Packs two characters into one key, the first in the high byte: "DR" gives 68 << 8 |
            // 82 = 17490. The shift binds tighter than |, and a string shorter than two characters
            // throws IndexOutOfRangeException.
            return k[0] << 8 | k[1];
        }

        [Fact]
        public void ConstantsAndKeypadLockSetOnScreenAreWrittenSavedAndLimitModes()
        {
            using (var app = new App("PT32 USB"))
            {
                // DR starts at 'P', so finding 'H' later shows that the regulation choice was
                // written.
                FTDI.Device.Constants[Key("DR")] = (byte)'P';
                Screen.Connected(app);
                app.Raise("KonstantyBox_Click");
                app.Do(() =>
                {
                    object s = App.Field(app.Form, "konstantyControl");
                    Screen.Get<NumericUpDown>(s, "minTBox").Value = 6;
                    Screen.Get<NumericUpDown>(s, "maxTBox").Value = 32;
                    Screen.Get<ComboBox>(s, "regulaceBox").SelectedIndex = 0;
                    Screen.Get<NumericUpDown>(s, "hysterezeBox").Value = 0.8m;
                    // Changing any of these values is expected to set zmena.
                    Assert.True(((KonstantyControl)s).zmena);
                    object security = App.Field(s, "securityControl");
                    Screen.Get<ComboBox>(security, "zamekBox").SelectedIndex = 0;
                    // Lock turned on with keypad code 4321.
                    Screen.Type(security, "kodKlBox", "4321");
                    Screen.On(Screen.Get<PictureBox>(s, "BackBox"), "Click");
                });
                var unit = FTDI.Device;
                // The unit's LK value turning 'A' marks that the write has happened.
                Assert.True(App.WaitFor(() => unit.Constants[Key("LK")] == 'A' && app.Idle(), 60), "constants not written");
                // The unit holds the temperature limits doubled, 6 as 12 and 32 as 64, and the
                // hysteresis 0.8 as 8.
                Assert.Equal(12, unit.Constants[Key("MI")]);
                Assert.Equal(64, unit.Constants[Key("MX")]);
                Assert.Equal('H', (char)unit.Constants[Key("DR")]);
                Assert.Equal(8, unit.Constants[Key("HS")]);
                // Each code digit sits under the key 'L' << 8 | i, for i from 0 to 3, in the order
                // typed.
                Assert.Equal(new byte[] { 4, 3, 2, 1 }, Enumerable.Range(0, 4).Select(i => unit.Constants['L' << 8 | i]));
                string xml = File.ReadAllText(Path.Combine(app.Dir, "Constants.xml"));
                // The XML keeps the screen values, not the values as encoded for the unit.
                foreach (string e in new[] { "<CONST3>32</CONST3>", "<CONST4>1</CONST4>", "<CONST5Hystereza>0.8</CONST5Hystereza>", "<CONST16>true</CONST16>", "<CONST17>4321</CONST17>" })
                    Assert.Contains(e, xml);
                var modes = (RezimControl)app.Get("rezimControl");
                // The modes screen takes its temperature limits from the new constants.
                Assert.Equal(6, modes.minT);
                Assert.Equal(32, modes.maxT);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void NewComPasswordIsTheOneTheNextLanLoginSendsAndTestChecksIt()
        {
            // The server's password, 654321, differs from the one stored before the app starts.
            using (var server = LanTests.Server("654321"))
            using (var app = new App(prepare: dir =>
            {
                // A valid password saved before this start.
                using (var w = new StreamWriter(Path.Combine(dir, "Constants.xml")))
                    new XmlSerializer(typeof(Konstanty)).Serialize(w, new Konstanty { com_pass = "111111" });
            }))
            {
                var konstanty = (Konstanty)app.Get("konstanty");
                app.Raise("KonstantyBox_Click");
                app.Do(() =>
                {
                    object s = App.Field(app.Form, "konstantyControl");
                    object security = App.Field(s, "securityControl");
                    // Typing a password enables sendSecPass, and its click stores the password as
                    // com_pass.
                    Screen.Get<TextBox>(security, "passBox").Text = "654321";
                    Assert.True(Screen.Get<Button>(security, "sendSecPass").Enabled);
                    Screen.Get<Button>(security, "sendSecPass").PerformClick();
                    Screen.On(Screen.Get<PictureBox>(s, "BackBox"), "Click");
                });
                Assert.Equal("654321", konstanty.com_pass);
                // com_pass changes in memory at once, while the file save is polled for.
                Assert.True(App.WaitFor(() => File.ReadAllText(Path.Combine(app.Dir, "Constants.xml")).Contains("<com_pass>654321</com_pass>")));

                // Connected through the window: the login sends the stored password.
                app.Do(() =>
                {
                    // The address and port are entered through the main window, so the login there
                    // uses the stored com_pass.
                    app.Control<IPListBox>("ipBox").Text = "127.0.0.1";
                    app.Control<TextBox>("portBox").Text = server.Port.ToString();
                    app.Control<Button>("pripojitButton").PerformClick();
                });
                Assert.True(App.WaitFor(() => !(bool)app.Get("send_password") && app.Idle()), "no login");
                // The server accepted 654321, so zle_heslo stays false.
                Assert.False((bool)app.Get("zle_heslo"));

                // After a read the password notice shows; its click opens the password group.
                app.Raise("buttonReadAllData_Click");
                // The balloon appears once the read finishes, and its label names the password.
                Assert.True(App.WaitFor(() => app.Do(() => app.Control<BallonInfo>("ballonInfo1").Visible)), "no password notice");
                Assert.Equal("Communication password.", app.Do(() => Screen.Get<Label>(app.Get("ballonInfo1"), "passLabel").Text));
                // Idle again with no message and zle_heslo still false: the read itself raised no
                // password error.
                Assert.True(App.WaitFor(app.Idle));
                Assert.False((bool)app.Get("zle_heslo"));
                Assert.Empty(app.Messages);
                app.Raise("ballonInfo1_Click");
                // Three levels of private fields lead from the form to the password group box.
                object group = app.Do(() => App.Field(App.Field(App.Field(app.Form, "konstantyControl"), "securityControl"), "hesloGroupBox"));
                Assert.True(app.Do(() => ((Control)app.Get("konstantyControl")).Visible && ((Control)group).Visible));

                // The unit's password changes: Test makes the next cycle (not the minute poll) refuse the stored one.
                server.Device.Password = "999999";
                app.Do(() => Screen.Get<Button>(App.Field(App.Field(app.Form, "konstantyControl"), "securityControl"), "testComPass").PerformClick());
                // testComPass leaves the check to the next cycle; zle_heslo turns true, and the
                // message points the user to the constants.
                Assert.True(App.WaitFor(() => (bool)app.Get("zle_heslo"), 10), "wrong password not refused");
                Assert.True(App.WaitFor(() => app.Messages.Contains("Bad communication password.\nSet password in constants.")));
            }
        }
    }

    public class WifiTests
    {
        /// <summary>
        /// Opens the Wi-Fi setup from the constants screen and returns it; checking wifiBox is what
        /// makes the setup visible.
        /// </summary>
        static WifiConfig Open(App app)
        {
            // The first cycle reads the unit's Wi-Fi settings back; the screen is used after it.
            Assert.True(App.WaitFor(() => (bool)app.Get("pripojeno") && !(bool)app.Get("nastaveni_wifi") && app.Idle(), 60), "not connected");
            app.Raise("KonstantyBox_Click");
            return app.Do(() =>
            {
                object s = App.Field(app.Form, "konstantyControl");
                Screen.Get<CheckBox>(s, "wifiBox").Checked = true;
                var w = ((KonstantyControl)s).wifiConfig;
                Assert.True(w.Visible);
                return w;
            });
        }

        static string Text(byte[] b)
        {
            // Decodes the unit's byte texts as ASCII, which is enough for the plain names and
            // passwords compared here.
            return Encoding.ASCII.GetString(b);
        }

        [Fact]
        public void AccessPointSettingsReachTheUnitAndAreKeptAndBusyIsRefused()
        {
            using (var app = new App("PT32 WIFI"))
            {
                var konstanty = (Konstanty)app.Get("konstanty");
                WifiConfig w = Open(app);
                app.Do(() =>
                {
                    // Access point mode, with a name, a password and port 5001.
                    Screen.Get<RadioButton>(w, "apRadio").Checked = true;
                    Screen.Type(w, "ssidBox", "Kuchyň AP");
                    Screen.Get<TextBox>(w, "passBox").Text = "secret12";
                    Screen.Type(w, "portBox", "5001");
                    Screen.Get<Button>(w, "connectButton").PerformClick();
                    // odesilam is false after the click, so the exchange has ended by the time it
                    // is checked.
                    Assert.False(w.odesilam);
                    Screen.On(Screen.Get<PictureBox>(App.Field(app.Form, "konstantyControl"), "BackBox"), "Click");
                });
                var unit = FTDI.Device;
                Assert.Equal(3, unit.Wifi[0][0]);
                Assert.Equal(3, unit.Wifi[8][0]);
                // The port is sent high byte first: 5001 is 0x1389, so 0x13 then 0x89.
                Assert.Equal(new byte[] { 0x13, 0x89 }, unit.Wifi[7]);
                // A name with a national letter goes in the code page device texts are read with.
                Assert.Equal(Encoding.Default.GetBytes("Kuchyň AP"), unit.Wifi[9]);
                Assert.Equal("secret12", Text(unit.Wifi[10]));
                // Exactly one message, reporting the created access point and its address.
                Assert.Equal(new[] { "Created AP.\nIP address: 192.168.1.50" }, app.Messages);
                Assert.Equal("Kuchyň AP", konstanty.SSID);
                // The access point password is read through GetAPPaswd, separate from the joined
                // network's GetPaswd.
                Assert.Equal("secret12", konstanty.GetAPPaswd());
                Assert.Equal(5001, konstanty.port);
                Assert.True(konstanty.WifiAC);
                // The save follows the exchange, so the XML is polled until it contains the name.
                Assert.True(App.WaitFor(() => File.ReadAllText(Path.Combine(app.Dir, "Constants.xml")).Contains("<SSID>Kuchyň AP</SSID>") && app.Idle()), "not saved");

                // Test on the Wi-Fi unit makes the next cycle check the typed password; while that
                // cycle runs, both Wi-Fi exchanges are refused and leave odesilam false.
                app.Messages.Clear();
                // zle_heslo is already true here, before Test is pressed.
                Assert.True((bool)app.Get("zle_heslo"));
                app.Raise("KonstantyBox_Click");
                app.Do(() =>
                {
                    object security = App.Field(App.Field(app.Form, "konstantyControl"), "securityControl");
                    Screen.Get<TextBox>(security, "passBox").Text = unit.Password;
                    Screen.Get<Button>(security, "testComPass").PerformClick();
                });
                // thAllWriteStarted marks a running cycle, the window in which both Wi-Fi buttons
                // must refuse.
                Assert.True(App.WaitFor(() => (bool)app.Get("thAllWriteStarted"), 10), "no cycle");
                app.Do(() =>
                {
                    Assert.True(w.Visible);
                    Screen.Get<Button>(w, "connectButton").PerformClick();
                    Assert.False(w.odesilam);
                    Screen.Get<RadioButton>(w, "rucniRadio").Checked = true;
                    Screen.Get<Button>(w, "searchButton").PerformClick();
                    Assert.False(w.odesilam);
                });
                // Each refused press adds one message; if the count is wrong, the failure text
                // lists all of them.
                Assert.True(App.WaitFor(() => app.Messages.Count == 2), string.Join("|", app.Messages));
                Assert.All(app.Messages, m => Assert.Equal("At present is running communication with the thermostat.", m));
                // After the cycle, the typed password is accepted.
                Assert.True(App.WaitFor(() => !(bool)app.Get("zle_heslo") && app.Idle(), 20), "password not accepted");
            }
        }

        [Fact]
        public void ScanListsNetworksAndJoiningWithStaticAddressesReachesTheUnit()
        {
            using (var app = new App("PT32 WIFI"))
            {
                var konstanty = (Konstanty)app.Get("konstanty");
                WifiConfig w = Open(app);
                var unit = FTDI.Device;
                app.Do(() =>
                {
                    // A scan in manual mode, which the unit answers with four networks.
                    Screen.Get<RadioButton>(w, "rucniRadio").Checked = true;
                    Screen.Get<Button>(w, "searchButton").PerformClick();
                    Assert.False(w.odesilam);
                    var list = Screen.Get<ListView>(w, "wifiSeznamBox");
                    Assert.Equal(new[] { "Home", "Office", "Cafe", "(hidden network)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // listKodov holds a security code for each list row, and listSkrytychSiti
                    // holds the rows of hidden networks.
                    Assert.Equal(new[] { 4, 3, 0, 4 }, Screen.Get<List<int>>(w, "listKodov"));
                    Assert.Equal(new[] { 3 }, Screen.Get<List<int>>(w, "listSkrytychSiti"));

                    // A hidden network asks for its name and shows its security code.
                    list.Items[3].Selected = true;
                    Assert.True(Screen.Get<TextBox>(w, "ssidB").Visible);
                    Assert.Equal(2, Screen.Get<ComboBox>(w, "securityCombo").SelectedIndex);
                    // Deselected so that the next selection starts from a named network.
                    list.Items[3].Selected = false;

                    list.Items[1].Selected = true;
                    Assert.True(Screen.Get<Button>(w, "connectButton").Enabled);
                    Assert.False(Screen.Get<TextBox>(w, "ssidB").Visible);
                    // DHCP is turned off, so the static addresses typed next are sent.
                    Screen.Get<CheckBox>(w, "dhcpBox").Checked = false;
                    string stored = string.Join(".", konstanty.adresa);
                    // An octet above 255 is refused, and the box returns to the stored address
                    // joined with dots.
                    Screen.Type(w, "ipBox", "300.1.1.1");
                    Assert.Equal(stored, Screen.Get<TextBox>(w, "ipBox").Text);
                    Screen.Type(w, "ipBox", "192.168.5.20");
                    Screen.Type(w, "maskaBox", "255.255.0.0");
                    Screen.Type(w, "branaBox", "192.168.5.1");
                    Screen.Type(w, "dnsBox", "192.168.5.53");
                    Screen.Get<TextBox>(w, "passBox").Text = "netpass1";
                    Screen.Get<Button>(w, "connectButton").PerformClick();
                    Assert.False(w.odesilam);
                });
                // Fields 2 to 5 take the address, mask, gateway and DNS as four bytes each; field
                // 6 reads 0 after DHCP was turned off.
                Assert.Equal(1, unit.Wifi[0][0]);
                Assert.Equal(0, unit.Wifi[6][0]);
                Assert.Equal(3, unit.Wifi[8][0]);
                Assert.Equal(new byte[] { 192, 168, 5, 20 }, unit.Wifi[2]);
                Assert.Equal(new byte[] { 255, 255, 0, 0 }, unit.Wifi[3]);
                Assert.Equal(new byte[] { 192, 168, 5, 1 }, unit.Wifi[4]);
                Assert.Equal(new byte[] { 192, 168, 5, 53 }, unit.Wifi[5]);
                Assert.Equal("Office", Text(unit.Wifi[9]));
                Assert.Equal("netpass1", Text(unit.Wifi[10]));
                // One message, confirming the join with the static address.
                Assert.Equal(new[] { "Connected.\nIP address: 192.168.5.20" }, app.Messages);
                // Konstanty keeps the same addresses, name and password, with the DHCP and access
                // point flags off.
                Assert.Equal(new byte[] { 192, 168, 5, 20 }, konstanty.adresa);
                Assert.Equal(new byte[] { 255, 255, 0, 0 }, konstanty.maska);
                Assert.Equal(new byte[] { 192, 168, 5, 1 }, konstanty.brana);
                Assert.Equal(new byte[] { 192, 168, 5, 53 }, konstanty.dns);
                Assert.Equal("Office", konstanty.SSID);
                Assert.Equal("netpass1", konstanty.GetPaswd());
                Assert.Equal(3, konstanty.WifiC);
                Assert.False(konstanty.WiFiDHCP);
                Assert.False(konstanty.WifiAC);
            }
        }
    }
}
