/*
 * Swaps the image in GraphBox between two resource pictures as the pointer enters and leaves the
 * graph label, giving a hover highlight.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;

namespace PT32USB
{
    public partial class Form1 : Form
    {
        private PictureBox GraphBox;
        private void grafLabel_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hover image.
            GraphBox.Image = Properties.Resources.GrafEnter;
        }

        private void grafLabel_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image that hovering replaced.
            GraphBox.Image = Properties.Resources.Graf;
        }
    }
}
