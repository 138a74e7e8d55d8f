using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.NetworkInformation;




namespace PT32USB
{
    public partial class Form1 : Form
    {
        private sealed class ae { public Form1 jy; }
        private sealed class af { }
        private ae ui { get { return new ae { jy = this }; } }

        private sealed partial class ag
        {
            public ae kg;
            public double act, poz;

            public void UpdateTemperatureLabels()
            {
                // Temperatures are shown with one decimal place, so 21.46 displays as "21.5°C";
                // the format follows the current culture's decimal separator.
                kg.jy.current.Text = act.ToString("F1") + "°C";
                kg.jy.required.Text = poz.ToString("F1") + "°C";
                // The value and caption labels are made visible only after the text is set, so a
                // reading never appears without its caption.
                kg.jy.current.Visible = true;
                kg.jy.currentLabel.Visible = true;
                kg.jy.requiredLabel.Visible = true;
                kg.jy.required.Visible = true;
            }
        }

        private sealed class HeatingStateUpdate
        {
            public ag temperatureUpdate;
            public af scope;
            public ae owner;
            public byte inBytel;

            public void ShowAction()
            {
                // A status byte of 255 leaves the current icon unchanged, but the box is still
                // made visible below.
                if (inBytel != 255)
                {
                    // Only 78 selects the heating icon; every other value except 255 shows the
                    // cooling icon.
                    if (inBytel == 78)
                    {
                        owner.jy.actionBox.Image = Properties.Resources.fire32;
                    }
                    else
                    {
                        owner.jy.actionBox.Image = Properties.Resources.frozen32;
                    }
                }
                // This runs for every status byte, including 255, so on the first reading of 255
                // the box can become visible with no image assigned.
                owner.jy.actionBox.Visible = true;
            }
        }

        private sealed class ConnectionLabelUpdate
        {
            public ae owner;
            public string connectL;

            public void ShowConnection()
            {
                // Assigns the text as given; a null string clears the label.
                owner.jy.connectLabel.Text = connectL;
            }
        }

        private sealed class TemperatureLabelUpdate
        {
            public ConnectionLabelUpdate connectionUpdate;
            public ae owner;
            public double act;
            public double poz;

            public void ShowTemperatures()
            {
                owner.jy.current.Text = act.ToString("F1") + "°C";
                owner.jy.required.Text = poz.ToString("F1") + "°C";
                owner.jy.current.Visible = true;
                owner.jy.currentLabel.Visible = true;
                owner.jy.requiredLabel.Visible = true;
                owner.jy.required.Visible = true;
            }
        }

        private sealed class HeatingIconUpdate
        {
            public TemperatureLabelUpdate temperatureUpdate;
            public ConnectionLabelUpdate connectionUpdate;
            public ae owner;
            public byte inBytel;

            public void ShowAction()
            {
                if (inBytel != 255)
                {
                    if (inBytel == 78)
                    {
                        owner.jy.actionBox.Image = Properties.Resources.fire32;
                    }
                    else
                    {
                        owner.jy.actionBox.Image = Properties.Resources.frozen32;
                    }
                }
                owner.jy.actionBox.Visible = true;
            }
        }
    }
}
