/*
 * Checks that a language picked in the app reaches every screen and the saved settings, and that
 * the info dialog opens in the language held in the settings object. Expected texts are read from
 * each form's own resources for the wanted culture, so the screen is compared against the resource
 * tables rather than against fixed strings. Both tests drive the form through the App harness,
 * running on the form's thread through app.Do.
 */
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PT32USB.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Reads one resource string of a component type for a named culture; GetString falls back
        /// along the culture chain when the key has no entry for that culture.
        /// </summary>
        static string Text(System.Type type, string key, string culture)
        {
            return new ComponentResourceManager(type).GetString(key, new CultureInfo(culture));
        }

        [Fact]
        public void ChosenLanguageIsShownEverywhereAndSaved()
        {
            using (var app = new App())
            {
                app.Raise("JazykBox_Click");
                object jazyk = app.Get("jazykControl");
                // The handler is private, so it is found by reflection and run on the form's
                // thread with a null sender and null arguments.
                app.Do(() => jazyk.GetType().GetMethod("cestinaBox_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jazyk, new object[] { null, null }));

                Assert.False(app.Do(() => ((Control)jazyk).Visible));
                Assert.Equal("cs", ((Konstanty)app.Get("konstanty")).language);
                Assert.True(App.WaitFor(() => File.ReadAllText(Path.Combine(app.Dir, "Constants.xml")).Contains("<language>cs</language>")));
                string modes = Text(typeof(Form1), "rezimLabel.Text", "cs");
                // If the Czech text equalled the English one, the equality checks below would pass
                // without any language change.
                Assert.NotEqual(Text(typeof(Form1), "rezimLabel.Text", "en"), modes);
                Assert.Equal(modes, app.Do(() => app.Control<Label>("rezimLabel").Text));
                Assert.Equal(Text(typeof(Form1), "connectLabel.Text", "cs"), app.Do(() => app.Control<Label>("connectLabel").Text));
                object rezim = app.Get("rezimControl");
                Assert.Equal(Text(typeof(RezimControl), "rezimLabel.Text", "cs"), app.Do(() => ((Label)App.Field(rezim, "rezimLabel")).Text));
                Assert.Equal(Text(typeof(RezimControl), "rezimBox.Items", "cs"), app.Do(() => ((ComboBox)App.Field(rezim, "rezimBox")).Items[0]));
            }
        }

        [Fact]
        public void InfoDialogOpensInTheChosenLanguage()
        {
            using (var app = new App())
            {
                ((Konstanty)app.Get("konstanty")).language = "pl";
                // Posted with BeginInvoke so app.Do returns at once and the click runs later on
                // the form's thread; the wait below polls OpenForms until the dialog exists.
                app.Do(() => app.Form.BeginInvoke((MethodInvoker)delegate { app.Raise("label1_Click"); }));
                Assert.True(App.WaitFor(() => app.Do(() => Application.OpenForms.OfType<InfoForm>().Any())));
                string version = app.Do(() =>
                {
                    InfoForm info = Application.OpenForms.OfType<InfoForm>().First();
                    string text = ((Label)App.Field(info, "versionLabel")).Text;
                    info.Close();
                    return text;
                });
                Assert.Equal(Text(typeof(InfoForm), "versionLabel.Text", "pl") + " " + typeof(Form1).Assembly.GetName().Version.ToString(3), version);
            }
        }
    }
}
