/*
 * Drives the modes and programs screens as a user would, through private controls reached by
 * reflection. Each test then checks what reached the unit, the settings objects and the saved XML.
 * Screen holds the helpers: On fires a control's protected OnX handler, Type sets a box's text and
 * commits it, and Connected waits for a connected, idle app. The edits run inside app.Do on the
 * form's thread, and each edit ends with a Back click before the unit and files are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using FTD2XX_NET;
using Xunit;

namespace PT32USB.Tests
{
    static class Screen
    {
        /// <summary>Raises a control's own event (Click, Leave) as a user action does.</summary>
        public static void On(object control, string evt)
        {
            // The argument types are given so that only the OnX(EventArgs) overload matches; if a
            // control has no such method, GetMethod returns null and the Invoke throws.
            control.GetType().GetMethod("On" + evt, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Get<T>(object screen, string name)
        {
            // The cast throws InvalidCastException when the field holds a different type.
            return (T)App.Field(screen, name);
        }

        /// <summary>Types a text into a box and leaves it.</summary>
        public static void Type(object screen, string box, string text)
        {
            var c = Get<Control>(screen, box);
            c.Text = text;
            // NumericUpDown keeps typed text until ValidateEditText parses it into Value; other
            // boxes commit by having their Leave event raised.
            if (c is NumericUpDown) c.GetType().GetMethod("ValidateEditText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
            else On(c, "Leave");
        }

        public static void Connected(App app)
        {
            // The message names the failure when the wait times out.
            Assert.True(App.WaitFor(() => (bool)app.Get("pripojeno") && app.Idle()), "not connected");
        }
    }

    public class ModesTests
    {
        [Fact]
        public void ManualModeAndHolidaySetOnScreenAreWrittenAndSaved()
        {
            using (var app = new App("PT32 USB"))
            {
                Screen.Connected(app);
                app.Raise("RezimBox_Click");
                app.Do(() =>
                {
                    object s = App.Field(app.Form, "rezimControl");
                    // Mode index 1; the unit's Mode is expected to equal it below.
                    Screen.Get<ComboBox>(s, "rezimBox").SelectedIndex = 1;
                    // Typed with a decimal comma; the unit and the XML are expected to hold 22.5,
                    // so the box has to accept the comma.
                    Screen.Type(s, "teplotaBox", "22,5");
                    Screen.Get<ComboBox>(s, "dovolenaBox").SelectedIndex = 0;
                    // The date, hour and minute combine into the single return time checked below.
                    Screen.Get<DateTimePicker>(s, "datumDovolene").Value = new DateTime(2026, 12, 24);
                    Screen.Get<TextBox>(s, "hodinBox").Text = "18";
                    Screen.Get<TextBox>(s, "minutBox").Text = "30";
                    Screen.Type(s, "dteplotaBox", "16.5");
                    Screen.On(Screen.Get<PictureBox>(s, "BackBox"), "Click");
                });
                // The write to the unit happens after the Back click, so the test polls for the
                // holiday flag and an idle app.
                Assert.True(App.WaitFor(() => FTDI.Device.Holiday && app.Idle()), "holiday not written");
                Assert.Equal(1, FTDI.Device.Mode);
                Assert.Equal(22.5, FTDI.Device.ModeTemperature);
                Assert.Equal(16.5, FTDI.Device.HolidayTemperature);
                Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 0), FTDI.Device.HolidayReturn);
                string xml = File.ReadAllText(Path.Combine(app.Dir, "Modes.xml"));
                // The XML stores the value with a decimal point, whatever separator was typed.
                Assert.Contains("<mteplota>22.5</mteplota>", xml);
                Assert.Contains("<dovolena>true</dovolena>", xml);
                Assert.Contains("<hodina>18</hodina>", xml);
            }
        }

        [Fact]
        public void TemperatureHeldWithinLimitsAndHolidayTimeKept()
        {
            using (var app = new App())
            {
                var modes = (Rezimy)app.Get("rezimy");
                app.Raise("RezimBox_Click");
                app.Do(() =>
                {
                    object s = App.Field(app.Form, "rezimControl");
                    var box = Screen.Get<MaskedTextBox>(s, "teplotaBox");
                    Screen.Get<ComboBox>(s, "rezimBox").SelectedIndex = 1;
                    Screen.Type(s, "teplotaBox", "21.5");
                    Assert.Equal(21.5, modes.mteplota);
                    // 45 lies outside the accepted range, so the model keeps 21.5 and the box
                    // shows 21.5 again, formatted for the current culture.
                    Screen.Type(s, "teplotaBox", "45");
                    Assert.Equal(21.5, modes.mteplota);
                    Assert.Equal(21.5.ToString("F1"), box.Text);
                    Screen.Type(s, "teplotaBox", "38.5");
                    // Two plus clicks from 38.5 end at 39, so the value is held at its top.
                    Screen.Get<Button>(s, "teplotaPlus").PerformClick();
                    Screen.Get<Button>(s, "teplotaPlus").PerformClick();
                    Assert.Equal(39, modes.mteplota);
                    Assert.Equal(39.0.ToString("F1"), box.Text);
                    Screen.Type(s, "teplotaBox", "5");
                    // A minus click at 5 leaves 5, the bottom of the range.
                    Screen.Get<Button>(s, "teplotaMinus").PerformClick();
                    Assert.Equal(5, modes.mteplota);

                    Screen.Get<ComboBox>(s, "dovolenaBox").SelectedIndex = 0;
                    Screen.Get<TextBox>(s, "hodinBox").Text = "14";
                    Assert.Equal(14, modes.hodina);
                    // Hour 24 is refused, and both the model and the box keep 14.
                    Screen.Get<TextBox>(s, "hodinBox").Text = "24";
                    Assert.Equal(14, modes.hodina);
                    Assert.Equal("14", Screen.Get<TextBox>(s, "hodinBox").Text);
                    Screen.Get<TextBox>(s, "minutBox").Text = "30";
                    Screen.On(Screen.Get<PictureBox>(s, "BackBox"), "Click");
                });
                app.Raise("RezimBox_Click");
                // The minute set before leaving survives closing and reopening the screen.
                Assert.Equal("30", app.Do(() => Screen.Get<TextBox>(App.Field(app.Form, "rezimControl"), "minutBox").Text));
            }
        }
    }

    public class ProgramsTests
    {
        [Fact]
        public void DayEditedOnScreenIsWrittenAndSaved()
        {
            using (var app = new App("PT32 USB"))
            {
                Screen.Connected(app);
                var programy = (List<Programy>)app.Get("programy");
                // Wednesday's arrays are captured before the edit; the checks after it show that
                // these same arrays were changed in place.
                byte[] c = programy[2].stredaC, t = programy[2].stredaT;
                app.Raise("ProgramyBox_Click");
                app.Do(() =>
                {
                    var s = (ProgramyControl)App.Field(app.Form, "programyControl");
                    Screen.Get<ComboBox>(s, "programBox").SelectedIndex = 2;
                    Screen.On(Screen.Get<DayButton>(s, "stButton"), "Click");
                    Assert.True(s.editProgram.Visible);
                    Screen.Get<NumericUpDown>(s.editProgram, "minBox3").Value = 30;
                    // Third pair: minute 30 with the hour already there, temperature 22.5.
                    Screen.Type(s.editProgram, "teplBox3", "22.5");
                    Screen.Get<Button>(s.editProgram, "okButton").PerformClick();
                    Assert.False(s.editProgram.Visible);
                    // zmenit is expected to stay true after OK.
                    Assert.True(s.editProgram.zmenit);
                    Screen.On(Screen.Get<PictureBox>(s, "BackBox"), "Click");
                });
                Assert.Same(c, programy[2].stredaC);
                // The third entries hold the edit: 123 for 12:30, and 45, twice 22.5, for the
                // temperature.
                Assert.Equal(new byte[] { 50, 60, 123, 160, 180, 210 }, c);
                Assert.Equal(new byte[] { 42, 36, 45, 42, 44, 36 }, t);
                // Wednesday's third pair: 12:30 as 12*8+3, 22.5 °C as 45
                Assert.True(App.WaitFor(() => FTDI.Device.Programs[2][28] == 99 && FTDI.Device.Programs[2][29] == 45 && app.Idle(), 60), "program not written");
                Assert.Equal(40, FTDI.Device.Programs[2][24]);
                // The saved XML holds the same Wednesday times as the object in memory.
                using (var r = new StreamReader(Path.Combine(app.Dir, "Programs.xml")))
                    Assert.Equal(c, ((List<Programy>)new XmlSerializer(typeof(List<Programy>)).Deserialize(r))[2].stredaC);
            }
        }

        [Fact]
        public void SwitchTimesAreSortedAndTemperaturesHeldWithinConstants()
        {
            using (var app = new App())
            {
                var programy = (List<Programy>)app.Get("programy");
                var konstanty = (Konstanty)app.Get("konstanty");
                app.Raise("ProgramyBox_Click");
                app.Do(() =>
                {
                    // CONST2 and CONST3 set the bounds for program temperatures, 8 and 30, before
                    // the editor opens.
                    konstanty.CONST2 = 8;
                    konstanty.CONST3 = 30;
                    var s = (ProgramyControl)App.Field(app.Form, "programyControl");
                    Screen.Get<ComboBox>(s, "programBox").SelectedIndex = 4;
                    Screen.On(Screen.Get<DayButton>(s, "neButton"), "Click");
                    var e = s.editProgram;
                    // Pair two moves to 4:00 at 45 and pair six to 23:50 at 3; both temperatures
                    // fall outside 8 to 30.
                    Screen.Get<NumericUpDown>(e, "hodBox2").Value = 4;
                    Screen.Type(e, "teplBox2", "45");
                    Screen.Get<NumericUpDown>(e, "hodBox6").Value = 23;
                    Screen.Get<NumericUpDown>(e, "minBox6").Value = 50;
                    Screen.Type(e, "teplBox6", "3");
                    Screen.Get<Button>(e, "okButton").PerformClick();

                    // A minimum saved above the maximum still opens the day.
                    konstanty.CONST2 = 30;
                    konstanty.CONST3 = 20;
                    Screen.On(Screen.Get<DayButton>(s, "soButton"), "Click");
                    Assert.True(e.Visible);
                });
                // The times come back sorted: the 4:00 pair is now first as 40 and the 23:50 pair
                // last as 235.
                Assert.Equal(new byte[] { 40, 70, 210, 210, 210, 235 }, programy[4].nedeleC);
                // The temperatures are held to the bounds and stored doubled: 45 is held to 30 and
                // stored as 60, and 3 is held to 8 and stored as 16.
                Assert.Equal(new byte[] { 60, 42, 36, 36, 36, 16 }, programy[4].nedeleT);
            }
        }
    }
}
