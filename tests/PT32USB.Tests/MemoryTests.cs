/*
 * Exercises the unit's record memory end to end: records seeded into the unit over USB or a LAN
 * server are loaded into a record file, drawn on the graph screen and erased. Further tests feed
 * record files straight to the graph screen to check zooming, restoring, printing, leaving, and
 * the refusal of bad files. Before pressing a button, each test waits for the app to be connected
 * and idle, so no communication cycle is still running.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FTD2XX_NET;
using Xunit;

namespace PT32USB.Tests
{
    public class MemoryTests
    {
        [Fact]
        public void MemoryIsLoadedIntoARecordFileDrawnAndErased()
        {
            using (var app = new App("PT32 USB"))
            {
                string seed = Path.Combine(app.Home, "seed.txt");
                // Each seed line holds a date, a time, measured and required temperatures and a
                // final 1 or 0; the three lines should become three chart points.
                File.WriteAllText(seed, "5.3.2024 14:07 21.5 22.0 1\n5.3.2024 14:09 -3.5 22.5 0\n5.3.2024 14:35 21.5 17.5 1\n");
                FTDI.Device.LoadMemory(seed);
                Assert.True(App.WaitFor(() => (bool)app.Get("pripojeno") && app.Idle()));

                string records = Path.Combine(app.Home, "records.txt");
                // The record file is written to the path set here before the click.
                app.SavePath = records;
                app.Raise("loadMemory_Click");
                Assert.True(App.WaitFor(() => File.Exists(records) && app.Idle(), 60), "no record file");
                // Each record is '@', day, month, year, hour and minute, then the signed measured
                // and required values and the last field, without decimal points: 5.3.2024 14:09
                // -3.5 22.5 0 gives @050320241409-0352250.
                Assert.Equal("@050320241407+2152201\n@050320241409-0352250\n@050320241435+2151751\n", File.ReadAllText(records));
                // After the load, the settings point at the new file, which the graph screen then
                // opens.
                Assert.Equal(records, ((Konstanty)app.Get("konstanty")).PATH);

                app.Raise("GraphBox_Click");
                var chart = app.Do(() => (Chart)App.Field(App.Field(app.Form, "grafControl"), "graphChart"));
                // The drawing finishes after the click returns, so the test polls until all three
                // points are in the series.
                Assert.True(App.WaitFor(() => app.Do(() => chart.Visible && chart.Series["namerana"].Points.Count == 3)), "not drawn");
                Assert.Equal(-3.5, app.Do(() => chart.Series["namerana"].Points[1].YValues[0]));
                Assert.Equal(22.5, app.Do(() => chart.Series["pozadovana"].Points[1].YValues[0]));
                // The kotel series plots the first record, whose last field is 1, at 5.
                Assert.Equal(5, app.Do(() => chart.Series["kotel"].Points[0].YValues[0]));

                Assert.True(App.WaitFor(app.Idle));
                app.Raise("eraseMemory_Click");
                // Checked without waiting, so the erase must complete inside the click handler.
                Assert.Empty(FTDI.Device.Memory);

                // A second load from the graph screen draws the new records.
                File.WriteAllText(seed, "6.3.2024 8:00 19.0 20.0 0\n");
                FTDI.Device.LoadMemory(seed);
                app.SavePath = Path.Combine(app.Home, "records2.txt");
                // The graph screen's own load button repeats the memory load, this time into the
                // second save path.
                app.Do(() => ((Button)App.Field(App.Field(app.Form, "grafControl"), "nacistButton")).PerformClick());
                // Passes only if the chart holds the single new record, not the three records
                // drawn earlier.
                Assert.True(App.WaitFor(() => app.Do(() => chart.Series["namerana"].Points.Count == 1 && chart.Series["namerana"].Points[0].YValues[0] == 19.0), 60), "old records drawn");
                // No message box was raised during any of the steps.
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void MemoryIsLoadedAndErasedOverLan()
        {
            // The same seed is served by a LAN test server; the login has finished once
            // send_password turns false.
            using (var server = LanTests.Server())
            using (var app = new App())
            {
                string seed = Path.Combine(app.Home, "seed.txt");
                File.WriteAllText(seed, "5.3.2024 14:07 21.5 22.0 1\n5.3.2024 14:09 -3.5 22.5 0\n5.3.2024 14:35 21.5 17.5 1\n");
                server.Device.LoadMemory(seed);
                LanTests.Connect(app, server);
                Assert.True(App.WaitFor(() => !(bool)app.Get("send_password") && app.Idle()));

                string records = Path.Combine(app.Home, "records.txt");
                app.SavePath = records;
                app.Raise("loadMemory_Click");
                Assert.True(App.WaitFor(() => File.Exists(records) && app.Idle(), 60), "no record file");
                // Over LAN the record file matches the USB result exactly.
                Assert.Equal("@050320241407+2152201\n@050320241409-0352250\n@050320241435+2151751\n", File.ReadAllText(records));
                Assert.True(App.WaitFor(app.Idle));
                app.Raise("eraseMemory_Click");
                // Checked without waiting, as over USB.
                Assert.Empty(server.Device.Memory);
            }
        }

        [Fact]
        public void RecordFileIsZoomedRestoredAndLeft()
        {
            using (var app = new App())
            {
                // Thirty records on 1.1.2025, from 10:00 to 10:29, one minute apart; for i = 5 the
                // line is @010120251005+2002101.
                var lines = new StringBuilder("\n");   // an empty line is skipped
                for (int i = 0; i < 30; i++) lines.Append("@0101202510" + i.ToString("D2") + "+2002101\n");
                string records = Path.Combine(app.Home, "records.txt");
                File.WriteAllText(records, lines.ToString());
                // The form size is taken before the graph opens, so it can be compared after
                // leaving.
                Size size = app.Do(() => app.Form.Size);
                ((Konstanty)app.Get("konstanty")).PATH = records;
                app.Raise("GraphBox_Click");
                object graf = app.Get("grafControl");
                var chart = app.Do(() => (Chart)App.Field(graf, "graphChart"));
                Assert.True(App.WaitFor(() => app.Do(() => chart.Series["namerana"].Points.Count == 30)), "not drawn");

                MethodInfo zoom = graf.GetType().GetMethod("graphChart_AxisViewChanged", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo click = graf.GetType().GetMethod("graphChart_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
                app.Do(() =>
                {
                    chart.ChartAreas[0].CursorX.SelectionStart = 20;
                    // The selection is given end before start; the checks below expect 15 points
                    // starting at 10:05, so the handler copes with the reversed order.
                    chart.ChartAreas[0].CursorX.SelectionEnd = 5;
                    zoom.Invoke(graf, new object[] { chart, new ViewEventArgs() });
                });
                Assert.Equal(15, app.Do(() => chart.Series["namerana"].Points.Count));
                Assert.Equal(new DateTime(2025, 1, 1, 10, 5, 0).ToOADate(), app.Do(() => chart.Series["namerana"].Points[0].XValue));
                // A right click restores the full set of 30 points.
                app.Do(() => click.Invoke(graf, new object[] { chart, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) }));
                Assert.Equal(30, app.Do(() => chart.Series["namerana"].Points.Count));

                // Print opens the preview of the page.
                MethodInvoker print = () => graf.GetType().GetMethod("printBox_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graf, new object[] { null, EventArgs.Empty });
                // Posted with BeginInvoke so app.Do returns while the preview is open; the wait
                // then polls the dialog's Visible flag.
                app.Do(() => app.Form.BeginInvoke(print));
                Assert.True(App.WaitFor(() => app.Do(() => ((Form)App.Field(graf, "printPreviewDialog")).Visible), 10), "no preview");
                app.Do(() => ((Form)App.Field(graf, "printPreviewDialog")).Close());

                // OnClick is protected, so it is called by reflection to act as a real click on
                // the back picture.
                app.Do(() => ((PictureBox)App.Field(graf, "BackBox")).GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Field(graf, "BackBox"), new object[] { EventArgs.Empty }));
                Assert.False(app.Do(() => ((Control)graf).Visible));
                // Leaving the graph puts the form back to the size it had before the graph opened.
                Assert.Equal(size, app.Do(() => app.Form.Size));
            }
        }

        [Fact]
        public void BadRecordFilesAreNotDrawn()
        {
            using (var app = new App())
            {
                string records = Path.Combine(app.Home, "records.txt");
                // The second record has an x in its hour, so loading this file should raise
                // exactly one message.
                File.WriteAllText(records, "@010120251000+2002101\n@01012025x000+2002101\n");
                ((Konstanty)app.Get("konstanty")).PATH = records;
                app.Raise("GraphBox_Click");
                var graf = (GraphControl)app.Get("grafControl");
                var chart = app.Do(() => (Chart)App.Field(graf, "graphChart"));
                Assert.True(App.WaitFor(() => app.Messages.Count == 1), "no error shown");
                // A right click after the failed load draws none of its records.
                app.Do(() => graf.GetType().GetMethod("graphChart_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graf, new object[] { chart, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) }));
                Assert.Equal(0, app.Do(() => chart.Series["namerana"].Points.Count));

                // A file without records leaves no chart to print.
                File.WriteAllText(records, "PT32\n");
                app.Do(() => graf.file_path = records);
                // Setting file_path runs the path timer; waiting for the timer to stop shows the
                // new path has been handled.
                Assert.True(App.WaitFor(() => app.Do(() => !((Timer)App.Field(graf, "pathTimer")).Enabled)));
                MethodInvoker print = () => graf.GetType().GetMethod("printBox_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graf, new object[] { null, EventArgs.Empty });
                app.Do(() => app.Form.BeginInvoke(print));
                // The notice is the second message, after the earlier load error.
                Assert.True(App.WaitFor(() => app.Messages.Count == 2, 10), "no notice");
                Assert.StartsWith("You must first open", app.Messages[1]);
            }
        }
    }
}
