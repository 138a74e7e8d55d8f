/*
 * Info panel that hides itself when created and is shown by ShowInfo. It disappears either through
 * HideInfo or after ten ticks of its one-second timer. Clicks on either label are raised as clicks
 * on the panel.
 */
using System;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class BallonInfo : UserControl
    {

        private int timer_vissible;

        public BallonInfo()
        {
            InitializeComponent();
            // A click on the texts counts as a click on the panel.
            changeLabel.Click += delegate { OnClick(EventArgs.Empty); };
            passLabel.Click += delegate { OnClick(EventArgs.Empty); };
            Visible = false;
        }

        public void ShowInfo()
        {
            timer1.Start();
            Visible = true;
        }

        public void HideInfo()
        {
            timer1.Stop();
            timer_vissible = 0;
            Visible = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer_vissible++;
            // At 1000 ms per tick, this hides the panel about ten seconds after ShowInfo.
            if (timer_vissible == 10)
            {
                timer_vissible = 0;
                Visible = false;
                timer1.Stop();
            }
        }
    }
}
