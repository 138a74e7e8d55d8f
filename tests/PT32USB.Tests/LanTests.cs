using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PT32USB.Stubs;
using Xunit;

namespace PT32USB.Tests
{
    public class LanTests
    {
        /// <summary>
        /// Port 0 lets Start pick a free port, which is then held in server.Port. The default
        /// password matches the default used by Connect.
        /// </summary>
        internal static ThermostatServer Server(string password = "123456")
        {
            var server = new ThermostatServer(new Thermostat(password), 0);
            server.Start();
            return server;
        }

        /// <summary>
        /// Done in one UI call, so the click sees the values that were just set.
        /// </summary>
        internal static void Connect(App app, ThermostatServer server, string password = "123456")
        {
            app.Do(() =>
            {
                ((Konstanty)App.Field(app.Form, "konstanty")).com_pass = password;
                app.Control<IPListBox>("ipBox").Text = "127.0.0.1";
                app.Control<TextBox>("portBox").Text = server.Port.ToString();
                app.Control<Button>("pripojitButton").PerformClick();
            });
        }

        [Fact]
        public void ConnectLogInShowStatusAndDisconnect()
        {
            using (var server = Server())
            using (var app = new App())
            {
                server.Device.CurrentTemperature = 19.5;
                Connect(app, server);
                // Checked right after Connect returns, so the click sets the connection flag
                // before it returns.
                Assert.True((bool)app.Get("tcpConnect"));
                Assert.Equal(3, (int)app.Get("typ"));
                Assert.Equal("Disconnect", app.Do(() => app.Control<Button>("pripojitButton").Text));
                // Expects the temperature in the current culture with one decimal followed by °C.
                // On failure the message shows the recorded messages and the label's text.
                Assert.True(App.WaitFor(() => app.Do(() => app.Control<Label>("current").Text) == 19.5.ToString("F1") + "°C"), "no status: " + string.Join("|", app.Messages) + app.Do(() => app.Control<Label>("current").Text));
                Assert.False((bool)app.Get("zle_heslo"));
                Assert.StartsWith("Device is connected via LAN", app.Do(() => app.Control<Label>("connectLabel").Text));
                Assert.True(App.WaitFor(app.Idle));

                // The same button disconnects while a connection is open.
                app.Do(() => app.Control<Button>("pripojitButton").PerformClick());
                Assert.False((bool)app.Get("tcpConnect"));
                Assert.Equal("Connect", app.Do(() => app.Control<Button>("pripojitButton").Text));
                Assert.Equal("Device not connected", app.Do(() => app.Control<Label>("connectLabel").Text));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var server = Server())
            using (var app = new App())
            {
                Connect(app, server, "999999");
                Assert.True(App.WaitFor(() => (bool)app.Get("zle_heslo")));
                Assert.True(App.WaitFor(() => app.Messages.Contains("Bad communication password.\nSet password in constants.")));
            }
        }

        [Fact]
        public void AddressErrorsAndHistory()
        {
            using (var server = Server())
            using (var app = new App())
            {
                app.Do(() =>
                {
                    // 300 is not a valid octet, so the click must be refused. The port 70000 is
                    // above range and is expected to be clamped to 65535.
                    app.Control<IPListBox>("ipBox").Text = "300.1.1.1";
                    app.Control<Button>("pripojitButton").PerformClick();
                    app.Control<TextBox>("portBox").Text = "70000";
                });
                Assert.True(App.WaitFor(() => app.Messages.Contains("IP address is malformed.")));
                Assert.Equal("65535", app.Do(() => app.Control<TextBox>("portBox").Text));
                Assert.False((bool)app.Get("tcpConnect"));

                // The address used before this connection goes to the history as ip:port.
                string before = app.Do(() => string.Join(".", ((Konstanty)App.Field(app.Form, "konstanty")).adresa)) + ":4000";
                Connect(app, server);
                Assert.True(App.WaitFor(app.Idle));
                app.Do(() => app.Control<Button>("pripojitButton").PerformClick());
                var history = ((Konstanty)app.Get("konstanty")).IPAdresy;
                Assert.Equal(before, history[0]);

                app.Do(() =>
                {
                    var box = app.Control<IPListBox>("ipBox");
                    box.SelectedIndex = 0;
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // its protected raiser is invoked directly.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                });
                // Choosing the history entry splits it back into the address and port 4000.
                Assert.True(App.WaitFor(() => app.Do(() => app.Control<IPListBox>("ipBox").Text) == before.Split(':')[0]));
                Assert.Equal("4000", app.Do(() => app.Control<TextBox>("portBox").Text));
            }
        }

        [Fact]
        public void ConstantReplyArrivingInPartsIsNotTakenAsValue()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var app = new App())
            using (var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
            using (var unit = listener.AcceptTcpClient())
            {
                // Puts the socket straight into the form, skipping the connect button and the
                // login.
                App.SetField(app.Form, "connectStream", client.GetStream());
                // Only the first four bytes of the reply 05 06 'T' 'K' 00 'N' ... have arrived.
                new Thread(() => { unit.GetStream().Read(new byte[11], 0, 11); unit.GetStream().Write(new byte[] { 5, 6, 84, 75 }, 0, 4); }).Start();
                // Called directly on the test thread with 84, 75 ('T', 'K'). It must return 255
                // rather than a value taken from the incomplete frame.
                Assert.Equal(255, app.Form.read_constants(new StringBuilder(), 1, 84, 75));
            }
            // Stopped after the using block has closed both ends of the connection.
            listener.Stop();
        }
    }
}
