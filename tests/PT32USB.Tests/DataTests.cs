using System;
using System.Collections.Generic;
using System.IO;
using FTD2XX_NET;
using PT32USB.Stubs;
using Xunit;

namespace PT32USB.Tests
{
    public class DataTests
    {
        /// <summary>Write all, change the unit, read all: the screens' data then holds the unit's values.</summary>
        static void RoundTrip(App app, Thermostat unit)
        {
            // These objects are fetched once. After the read finishes they are inspected from the
            // test thread, so the read must update the same instances.
            var konstanty = (Konstanty)app.Get("konstanty");
            var programy = (List<Programy>)app.Get("programy");
            var rezimy = (Rezimy)app.Get("rezimy");
            Assert.True(App.WaitFor(app.Idle));
            app.Do(() =>
            {
                // CONST3 is expected to reach the unit doubled as MX: 30 becomes 60. Going back,
                // 64 becomes 32.
                konstanty.CONST3 = 30;
                // This pair is the last Sunday entry of the ninth program. Its temperature lands
                // in byte 83 of Programs[8] (day 6 * 12 + pair 5 * 2 + 1).
                programy[8].nedeleT[5] = 50;
                programy[8].nedeleC[5] = 235;
                rezimy.rezim = 1;
                rezimy.mteplota = 22.5;
                rezimy.dovolena = true;
                rezimy.navrat = new DateTime(2026, 12, 24);
                // hodina 18 with minuta 3 is expected to arrive as 18:30, so minuta counts tens of
                // minutes. On the way back 7:10 gives hodina 7 and minuta 1.
                rezimy.hodina = 18;
                rezimy.minuta = 3;
            });
            app.Raise("buttonAllData_Click");
            // First waits for the last items of the write, the holiday flag and the program byte.
            // Only after that does it wait for the write to finish.
            Assert.True(App.WaitFor(() => unit.Holiday && unit.Programs[8][83] == 50, 60), "not written");
            Assert.True(App.WaitFor(() => !(bool)app.Get("alldata") && app.Idle(), 60));
            Assert.Equal(60, unit.Constants['M' << 8 | 'X']);
            Assert.Equal(1, unit.Mode);
            Assert.Equal(22.5, unit.ModeTemperature);
            Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 0), unit.HolidayReturn);

            unit.Constants['M' << 8 | 'X'] = 64;
            unit.Programs[8][83] = 48;
            unit.ModeTemperature = 19;
            unit.HolidayReturn = new DateTime(2027, 1, 2, 7, 10, 0);
            app.Raise("buttonReadAllData_Click");
            // The constant changing to 32 marks the read as done.
            Assert.True(App.WaitFor(() => konstanty.CONST3 == 32 && app.Idle(), 90), "not read");
            Assert.Equal(48, programy[8].nedeleT[5]);
            // The time byte was not changed in the unit, so it reads back as written.
            Assert.Equal(235, programy[8].nedeleC[5]);
            Assert.Equal(19, rezimy.mteplota);
            Assert.True(rezimy.dovolena);
            Assert.Equal(new DateTime(2027, 1, 2, 7, 10, 0), rezimy.navrat);
            Assert.Equal(7, rezimy.hodina);
            Assert.Equal(1, rezimy.minuta);
            // Polled, since the file may be written after the read itself has ended.
            Assert.True(App.WaitFor(() => File.ReadAllText(Path.Combine(app.Dir, "Constants.xml")).Contains("<CONST3>32</CONST3>")));
            Assert.Contains("<mteplota>19</mteplota>", File.ReadAllText(Path.Combine(app.Dir, "Modes.xml")));
            // Neither transfer may have raised a message box.
            Assert.Empty(app.Messages);
        }

        [Fact]
        public void WriteAllAndReadAllOverUsb()
        {
            using (var app = new App("PT32 USB"))
            {
                // The USB stub connects on its own, so the test only waits for the connected flag.
                Assert.True(App.WaitFor(() => (bool)app.Get("pripojeno")));
                RoundTrip(app, FTDI.Device);
            }
        }

        [Fact]
        public void WriteAllAndReadAllOverLan()
        {
            using (var server = LanTests.Server())
            using (var app = new App())
            {
                LanTests.Connect(app, server);
                // Waits for the password exchange to finish before the round trip starts.
                Assert.True(App.WaitFor(() => !(bool)app.Get("send_password") && app.Idle()));
                RoundTrip(app, server.Device);
            }
        }

        [Fact]
        public void WithoutUnitTheDeviceButtonsAskToConnect()
        {
            using (var app = new App())
            {
                app.Raise("buttonAllData_Click");
                app.Raise("buttonReadAllData_Click");
                app.Raise("loadMemory_Click");
                app.Raise("eraseMemory_Click");
                // Each of the four handlers shows exactly one message.
                Assert.True(App.WaitFor(() => app.Messages.Count == 4));
                Assert.All(app.Messages, m => Assert.Equal("You must first connect the device.", m));
            }
        }
    }
}
