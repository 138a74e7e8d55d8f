/*
 * USB tests start the application with a named unit on the FTDI device and set that device's
 * temperature, heating, plug and mode values. They then wait for the form to show them. The
 * Connected helper blocks until the form reports a connection and its firmware label is up, so
 * later assertions read settled labels. The tests cover a unit's status labels, a WIFI unit's
 * address, layout and port, a return to the disconnected state on unplugging, and a changed mode
 * reaching both the device and Modes.xml.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using FTD2XX_NET;
using Xunit;

namespace PT32USB.Tests
{
    public class UsbTests
    {
        static void Connected(App app)
        {
            // Both waits must succeed. The second waits for the firmware label to be visible and
            // for app.Idle() to hold.
            Assert.True(App.WaitFor(() => (bool)app.Get("pripojeno")), "not connected");
            Assert.True(App.WaitFor(() => app.Do(() => app.Control<Label>("firmwareLabel").Visible) && app.Idle()), "no status");
        }

        [Fact]
        public void UnitIsFoundAndItsStatusShown()
        {
            using (var app = new App("PT32 GST"))
            {
                // These values are set before waiting for the connection, so the first status the
                // form shows already carries them.
                FTDI.Device.CurrentTemperature = -3.5;
                FTDI.Device.Heating = true;
                Connected(app);
                Assert.Equal(1, (int)app.Get("typ"));
                Assert.StartsWith("Device is connected via USB, usage memory= 0.00%", app.Do(() => app.Control<Label>("connectLabel").Text));
                // The expected texts go through ToString("F1"), so they use the same culture
                // decimal separator as the form does.
                Assert.Equal((-3.5).ToString("F1") + "°C", app.Do(() => app.Control<Label>("current").Text));
                Assert.Equal(21.0.ToString("F1") + "°C", app.Do(() => app.Control<Label>("required").Text));
                Assert.Equal("FW: 1205", app.Do(() => app.Control<Label>("firmwareLabel").Text));
                Assert.True(app.Do(() => app.Control<PictureBox>("actionBox").Visible));
                // The connect button stays disabled while a unit is connected.
                Assert.False(app.Do(() => app.Control<Button>("pripojitButton").Enabled));
            }
        }

        [Fact]
        public void WifiUnitShowsItsAddressAndWifiSettings()
        {
            using (var app = new App("PT32 WIFI", dir =>
            {
                using (var w = new StreamWriter(Path.Combine(dir, "Constants.xml")))
                    new XmlSerializer(typeof(Konstanty)).Serialize(w, new Konstanty { language = "pl" });
            }))
            {
                Connected(app);
                // typ is 2 for the unit named PT32 WIFI, where the GST unit gave 1.
                Assert.Equal(2, (int)app.Get("typ"));
                var label = app.Control<Label>("connectLabel");
                Assert.EndsWith(", IP: 192.168.1.50", app.Do(() => label.Text));
                // The longest language's status line shows whole.
                Assert.True(app.Do(() => TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak).Height <= label.Height));
                // Nothing here saves port 5000, and it differs from the 4000 default, so it can
                // only arrive after connecting. Both the stored constants and the text box must
                // take it up.
                Assert.True(App.WaitFor(() => ((Konstanty)app.Get("konstanty")).port == 5000));
                Assert.True(App.WaitFor(() => app.Do(() => app.Control<TextBox>("portBox").Text) == "5000"));
            }
        }

        [Fact]
        public void UnpluggingReturnsToNotConnected()
        {
            using (var app = new App("PT32 USB"))
            {
                Connected(app);
                // Unplugging must bring the form back to its starting state: flag cleared, default
                // label, temperature hidden and connect enabled again.
                FTDI.Unplugged = true;
                Assert.True(App.WaitFor(() => !(bool)app.Get("pripojeno")));
                Assert.Equal("Device not connected", app.Do(() => app.Control<Label>("connectLabel").Text));
                Assert.False(app.Do(() => app.Control<Label>("current").Visible));
                Assert.True(app.Do(() => app.Control<Button>("pripojitButton").Enabled));
            }
        }

        [Fact]
        public void ChangedModeIsWrittenAndSaved()
        {
            using (var app = new App("PT32 USB"))
            {
                Connected(app);
                // The mode and its temperature are both set before zmena is raised, all inside
                // app.Do.
                app.Do(() =>
                {
                    var rezimy = (Rezimy)App.Field(app.Form, "rezimy");
                    rezimy.rezim = 1;
                    rezimy.mteplota = 23.5;
                    ((RezimControl)App.Field(app.Form, "rezimControl")).zmena = true;
                });
                // The change must reach the device first. The file check then matches the element
                // XmlSerializer writes for mteplota.
                Assert.True(App.WaitFor(() => FTDI.Device.Mode == 1 && FTDI.Device.ModeTemperature == 23.5));
                Assert.True(App.WaitFor(() => File.ReadAllText(Path.Combine(app.Dir, "Modes.xml")).Contains("<mteplota>23.5</mteplota>")));
            }
        }
    }
}
