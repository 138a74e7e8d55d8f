using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.NetworkInformation;




namespace PT32USB
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the form so the update classes can reach its controls through a single field.
        /// </summary>
        private sealed class FormReference { public Form1 form; }
        private sealed class UpdateScope { }
        /// <summary>
        /// Each read builds a new wrapper around this form, so two reads give distinct objects that
        /// point to the same form.
        /// </summary>
        private FormReference formReference { get { return new FormReference { form = this }; } }

        private sealed partial class TemperatureUpdate
        {
            public FormReference owner;
            public double act, poz;

            /// <summary>
            /// Needs owner set first, and because it writes WinForms controls it must run on the
            /// thread that created the form.
            /// </summary>
            public void UpdateTemperatureLabels()
            {
                // "F1" rounds to one decimal in the current culture, e.g. act = 19.94 shows
                // "19.9°C".
                owner.form.current.Text = act.ToString("F1") + "°C";
                owner.form.required.Text = poz.ToString("F1") + "°C";
                // The labels are shown only after their text is set, so the form never shows stale
                // or blank values.
                owner.form.current.Visible = true;
                owner.form.currentLabel.Visible = true;
                owner.form.requiredLabel.Visible = true;
                owner.form.required.Visible = true;
            }
        }

        private sealed class HeatingStateUpdate
        {
            public TemperatureUpdate temperatureUpdate;
            public UpdateScope scope;
            public FormReference owner;
            public byte inBytel;

            public void ShowAction()
            {
                // A value of 255 leaves the current image in place, but the box is still made
                // visible.
                if (inBytel != 255)
                {
                    // 78 selects the fire icon. Any other value except 255 selects the frozen
                    // icon.
                    if (inBytel == 78)
                    {
                        owner.form.actionBox.Image = Properties.Resources.fire32;
                    }
                    else
                    {
                        owner.form.actionBox.Image = Properties.Resources.frozen32;
                    }
                }
                owner.form.actionBox.Visible = true;
            }
        }

        private sealed class ConnectionLabelUpdate
        {
            public FormReference owner;
            public string connectL;

            public void ShowConnection()
            {
                // The string is copied to the label as it is, with no formatting.
                owner.form.connectLabel.Text = connectL;
            }
        }

        private sealed class TemperatureLabelUpdate
        {
            public ConnectionLabelUpdate connectionUpdate;
            public FormReference owner;
            public double act;
            public double poz;

            /// <summary>
            /// Formats the values the same way as UpdateTemperatureLabels, e.g. poz = 22 shows
            /// "22.0°C".
            /// </summary>
            public void ShowTemperatures()
            {
                owner.form.current.Text = act.ToString("F1") + "°C";
                owner.form.required.Text = poz.ToString("F1") + "°C";
                owner.form.current.Visible = true;
                owner.form.currentLabel.Visible = true;
                owner.form.requiredLabel.Visible = true;
                owner.form.required.Visible = true;
            }
        }

        private sealed class HeatingIconUpdate
        {
            public TemperatureLabelUpdate temperatureUpdate;
            public ConnectionLabelUpdate connectionUpdate;
            public FormReference owner;
            public byte inBytel;

            /// <summary>
            /// Picks the image the same way as HeatingStateUpdate.ShowAction: 255 keeps the image,
            /// 78 shows fire, and any other value shows frozen.
            /// </summary>
            public void ShowAction()
            {
                if (inBytel != 255)
                {
                    if (inBytel == 78)
                    {
                        owner.form.actionBox.Image = Properties.Resources.fire32;
                    }
                    else
                    {
                        owner.form.actionBox.Image = Properties.Resources.frozen32;
                    }
                }
                owner.form.actionBox.Visible = true;
            }
        }
    }
}
