/*
 * Hosts the real main window for UI tests. The constructor points XDG_CONFIG_HOME at a new
 * temporary folder, sets THERMOSTAT_USB, gives the FTDI stub a fresh Thermostat, then runs Form1
 * on its own STA thread and blocks until the window is shown. A WinForms timer on that thread
 * records and closes message boxes and answers a save dialog with SavePath. Tests reach the form's
 * private members by reflection through Field, SetField, Get and Raise, with Do running each
 * access on the UI thread, and use WaitFor to poll for results. Test parallelization is turned off
 * because environment variables and the FTDI statics are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FTD2XX_NET;
using PT32USB;
using PT32USB.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PT32USB.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does, on its own UI thread with a message loop, in a
    /// fresh app-data folder. Message boxes are read and closed; a save dialog is answered with SavePath.
    /// </summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// Covers instance and static, public and non-public members, so private fields and
        /// handlers of Form1 and of WinForms' own forms can be reached.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly string Home, Dir;
        public readonly List<string> Messages = new List<string>();
        public string SavePath;
        public Form1 Form;
        readonly Thread ui;

        /// <summary>
        /// A null usb removes THERMOSTAT_USB. When prepare is given it runs after Dir exists and
        /// before the form is created, so files it writes there are present when the form starts.
        /// </summary>
        public App(string usb = null, Action<string> prepare = null)
        {
            // The GUID gives every App its own folder, so settings saved by one test never reach
            // another.
            Home = Path.Combine(Path.GetTempPath(), "pt32-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            // The tests later read Constants.xml and Modes.xml from this folder.
            Dir = Path.Combine(Home, "WELDANIX CZ s.r.o", "PT32");
            if (prepare != null)
            {
                Directory.CreateDirectory(Dir);
                prepare(Dir);
            }
            Environment.SetEnvironmentVariable("THERMOSTAT_USB", usb);
            // The FTDI stub state is static, so it is reset here for each App. The stub device
            // always starts with password "000000".
            FTDI.Unplugged = false;
            FTDI.Device = new Thermostat("000000");
            var ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Form1();
                // A Forms timer ticks on the UI thread, so AnswerDialogs can close forms without
                // Invoke. It keeps firing while a modal box runs its own message loop on that
                // thread.
                var watcher = new System.Windows.Forms.Timer { Interval = 100 };
                watcher.Tick += delegate { AnswerDialogs(); };
                watcher.Start();
                Form.Shown += delegate { ready.Set(); };
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Fails the test if Shown has not fired within 30 s.
            Assert.True(ready.WaitOne(30000), "main window did not open");
        }

        void AnswerDialogs()
        {
            // Takes a copy first because Close removes the form from OpenForms during the loop.
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                // The message box is recognised by its type name and read through a private field,
                // so this depends on the internal names of the WinForms implementation in use.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // Filled here on the UI thread and read from the test thread.
                    lock (Messages) Messages.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                    f.Close();
                }
                else if (f != Form && SavePath != null && f.Owner == null && f.GetType().Name.Contains("Dialog"))
                {
                    // Any other unowned form whose type name contains "Dialog" is treated as the
                    // form's saveFile dialog. The path is typed into its file-name box and its
                    // save button is clicked, and SavePath is cleared so the dialog is answered
                    // only once.
                    object dialog = Field(Form, "saveFile");
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = SavePath;
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                    SavePath = null;
                }
            }
        }

        /// <summary>
        /// Walks up the base types because GetField on a derived type does not return private
        /// members declared in a base class. At each level a field is tried before a property.
        /// Throws MissingMemberException if no level has the name.
        /// </summary>
        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return p.GetValue(o, null);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>
        /// Fields only, searched level by level like Field.
        /// </summary>
        public static void SetField(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>Runs on the UI thread.</summary>
        public T Do<T>(Func<T> f)
        {
            // Invoke blocks until the delegate has run on the UI thread, then returns its result.
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        public object Get(string name)
        {
            return Do(() => Field(Form, name));
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)Get(name);
        }

        /// <summary>Calls a handler of the main window as its control would.</summary>
        public void Raise(string handler, params object[] args)
        {
            // With no args the handler receives (null, EventArgs.Empty), as an (object, EventArgs)
            // handler would. Otherwise the args are passed exactly as given.
            Do(() => Form.GetType().GetMethod(handler, All).Invoke(Form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args));
        }

        /// <summary>
        /// Polls every 100 ms. One last check after the deadline means a condition that becomes
        /// true at the very end still counts.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        public bool Idle()
        {
            // Idle means no write-all, read-all or memory read is running. Each flag is read in a
            // separate UI-thread call.
            return !(bool)Get("thAllWriteStarted") && !(bool)Get("thAllReadStarted") && !(bool)Get("EEdata_read");
        }

        public void Dispose()
        {
            // Closing the form ends Application.Run, so the UI thread can finish. Errors are
            // ignored in case the form is already gone.
            try { Form.Invoke((Action)Form.Close); } catch { }
            ui.Join(10000);
            Environment.SetEnvironmentVariable("THERMOSTAT_USB", null);
        }
    }

    static class FormsExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
