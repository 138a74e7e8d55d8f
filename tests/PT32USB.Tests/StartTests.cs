/*
 * Startup tests run the application through the App helper, in a directory that an optional
 * prepare callback can fill before launch. They then read back its files, controls and private
 * fields. The tests check that absent or unparsable settings files are rewritten with defaults and
 * that saved values are loaded again. They also check that each main tile opens its screen and
 * that the screen's back box closes it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace PT32USB.Tests
{
    public class StartTests
    {
        [Fact]
        public void MissingSettingsAreWrittenWithDefaults()
        {
            // First with no settings files, then with unreadable ones.
            foreach (Action<string> prepare in new Action<string>[] { null, dir =>
                { foreach (string f in new[] { "Constants.xml", "Programs.xml", "Modes.xml" }) File.WriteAllText(Path.Combine(dir, f), "<broken"); } })
            using (var app = new App(prepare: prepare))
            {
                foreach (string f in new[] { "Constants.xml", "Programs.xml", "Modes.xml" })
                    Assert.True(File.Exists(Path.Combine(app.Dir, f)), f);
                // Each rewritten file must deserialize again. Modes.xml is only checked for that,
                // while Constants.xml must hold 39 in CONST3 and Programs.xml a list of nine
                // entries.
                Konstanty saved;
                using (var r = new StreamReader(Path.Combine(app.Dir, "Constants.xml")))
                    saved = (Konstanty)new XmlSerializer(typeof(Konstanty)).Deserialize(r);
                Assert.Equal(39, saved.CONST3);
                using (var r = new StreamReader(Path.Combine(app.Dir, "Modes.xml")))
                    new XmlSerializer(typeof(Rezimy)).Deserialize(r);
                using (var r = new StreamReader(Path.Combine(app.Dir, "Programs.xml")))
                    Assert.Equal(9, ((System.Collections.Generic.List<Programy>)new XmlSerializer(typeof(System.Collections.Generic.List<Programy>)).Deserialize(r)).Count);
                Assert.Equal("4000", app.Control<TextBox>("portBox").Text);
                Assert.Equal("Device not connected", app.Control<Label>("connectLabel").Text);
            }

            // Programs read back from XML are the nine saved ones, not added after the defaults.
            var programs = new Programs();
            // Changing the ninth program tells a saved entry apart from a freshly built default
            // one.
            programs.programy[8].nedeleT[0] = 50;
            var ser = new XmlSerializer(typeof(Programs));
            var xml = new StringWriter();
            ser.Serialize(xml, programs);
            programs = (Programs)ser.Deserialize(new StringReader(xml.ToString()));
            // If deserialization appended to the list the constructor builds, the count would
            // double and index 8 would still hold a default value.
            Assert.Equal(9, programs.programy.Count);
            Assert.Equal(50, programs.programy[8].nedeleT[0]);
        }

        [Fact]
        public void SavedSettingsAreLoaded()
        {
            using (var app = new App(prepare: dir =>
            {
                var k = new Konstanty { port = 4321 };
                k.IPAdresy.Add("127.0.0.1:4321");
                // This string is not in host:port form, and loading is expected to drop it,
                // leaving only the first address.
                k.IPAdresy.Add("not an address");
                using (var w = new StreamWriter(Path.Combine(dir, "Constants.xml")))
                    new XmlSerializer(typeof(Konstanty)).Serialize(w, k);
                var m = new Rezimy { program = 7 };
                using (var w = new StreamWriter(Path.Combine(dir, "Modes.xml")))
                    new XmlSerializer(typeof(Rezimy)).Serialize(w, m);
            }))
            {
                // The saved port 4321 replaces the 4000 shown when no constants are saved.
                Assert.Equal("4321", app.Control<TextBox>("portBox").Text);
                Assert.Equal(new[] { "127.0.0.1:4321" }, ((Konstanty)app.Get("konstanty")).IPAdresy);
                Assert.Equal(7, ((Rezimy)app.Get("rezimy")).program);
            }
        }

        [Fact]
        public void EachTileOpensItsScreen()
        {
            using (var app = new App())
            {
                // Each pair names a private click handler on the form and the form field holding
                // the screen that handler should show.
                foreach (var tile in new[] { new[] { "RezimBox_Click", "rezimControl" }, new[] { "ProgramyBox_Click", "programyControl" },
                    new[] { "KonstantyBox_Click", "konstantyControl" }, new[] { "JazykBox_Click", "jazykControl" }, new[] { "GraphBox_Click", "grafControl" } })
                {
                    app.Raise(tile[0]);
                    var screen = app.Do(() => (Control)App.Field(app.Form, tile[1]));
                    Assert.True(app.Do(() => screen.Visible), tile[1]);
                    // OnClick is protected on Control, so reflection invokes it on the screen's
                    // BackBox to stand in for a click.
                    app.Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(App.Field(screen, "BackBox"), new object[] { EventArgs.Empty }));
                    Assert.False(app.Do(() => screen.Visible), tile[1]);
                }
            }
        }
    }
}
