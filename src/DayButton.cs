/*
 * User control that draws one day's temperature schedule as a bar chart next to the day name. Six
 * temperatures and six time points, set by either constructor, drive the paint. The first bar
 * shows the premise temperature up to the first time point, and each later bar shows the next
 * temperature up to the next time point, the last one running to the end of the day. Redraw only
 * invalidates, so the Paint handler does all the work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class DayButton : UserControl
    {
        /// <summary>
        /// Temp and time are read at indexes 0 to 5 during paint, so each needs at least six
        /// entries.
        /// </summary>
        public byte[] temp;
        public byte[] time;
        public byte temp_premise;


        public DayButton()
        {
            InitializeComponent();
            temp = new byte[6] { 38, 42, 44, 29, 38, 34 };
            time = new byte[6] { 60, 90, 113, 143, 170, 220 };
            temp_premise = 34; //Assumed temperature of premise
            Text = "Pondělí";
        }

        public DayButton(string dayName, byte[] temp, byte[] time, byte temp_premise)
        {
            InitializeComponent();
            Text = dayName;
            // The arrays are stored as references, so changes the caller makes to them appear
            // after the next Redraw.
            this.temp = temp;
            this.time = time;
            this.temp_premise = temp_premise;
        }

        /// <summary>
        /// This auto-property keeps its own value instead of the base Text, and it is what the
        /// paint writes as the day name.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            set;
            get;
        }

        public void Redraw()
        {
            Invalidate();
        }

        /// <summary>
        /// Maps a temperature to a bar color in bands; values 50 to 59 and 100 or more keep the red
        /// default.
        /// </summary>
        private Color ColorOfTemp(byte temp)
        {
            Color retVal = Color.Red;

            if (temp < 30)
            {
                retVal = Color.Blue;
            }
            else if ((temp >= 30) && (temp < 38))
            {
                retVal = Color.LightBlue;
            }
            else if ((temp >= 38) && (temp < 42))
            {
                retVal = Color.Pink;
            }
            else if ((temp >= 42) && (temp < 46))
            {
                retVal = Color.Orange;
            }
            else if ((temp >= 46) && (temp < 50))
            {
                retVal = Color.OrangeRed;
            }
            else if ((temp >= 60) && (temp < 100))
            {
                retVal = Color.DarkRed;
            }

            return retVal;
        }

        private void DayButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            //Write the day
            Font dayFont = new Font(Font.FontFamily, 12);
            Pen blackPen = new Pen(Color.Black);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            g.DrawString(Text, dayFont, solidBrush, 2, 18);
            dayFont.Dispose();
            solidBrush.Dispose();



            int locationX = 103, locationY = 5, width = 20, height = 0, sum = 0;

            for (int i = 0; i < 7; i++)
            {
                if (i == 0)
                {
                    solidBrush = new SolidBrush(ColorOfTemp(temp_premise));
                    double height_double = temp_premise;
                    height_double /= 2;
                    height_double *= 0.875;
                    // Bar height is half the temperature scaled by 0.875, measured up from the
                    // baseline at y 40; for 34 it is 14 pixels, so the bar top is at y 26.
                    locationY = 40 - (int)height_double;
                    height = (int)height_double;
                    height_double = time[0];
                    //Calc the length of rectangle
                    height_double /= 10;
                    // The tens part counts in steps of 6 and the last digit is added, so 60
                    // becomes 36 and 113 becomes 11*6+3 = 69; at 2.18 pixels per unit, a step of 6
                    // is about 13 pixels, the spacing of one hour tick.
                    int value = (int)height_double;
                    height_double -= value;
                    height_double *= 10;
                    value *= 6;
                    int value2 = (int)Math.Round(height_double);
                    value += value2;
                    height_double = 2.18 * value;
                    width = (int)height_double;
                    g.FillRectangle(solidBrush, locationX, locationY, width, height);
                    g.DrawRectangle(blackPen, locationX - 1, locationY, width, height);
                    locationX += width;
                    // Sum keeps the end point of the previous bar, so later widths are the
                    // distance between consecutive time points.
                    sum = value;
                }
                else
                {
                    solidBrush.Dispose();
                    solidBrush = new SolidBrush(ColorOfTemp(temp[i - 1]));
                    double height_double = temp[i - 1];
                    height_double /= 2;
                    height_double *= 0.875;
                    locationY = 40 - (int)height_double;
                    height = (int)height_double;
                    byte param = 240;
                    // The sixth temperature has no following time entry, so its bar runs to 240,
                    // which converts to 144 units, the end of the 24-hour axis.
                    if (i != 6)
                    {
                        param = time[i];
                    }

                    height_double = param;
                    //Calc the length of rectangle
                    height_double /= 10;
                    int value = (int)height_double;
                    height_double -= value;
                    height_double *= 10;
                    value *= 6;
                    int value2 = (int)Math.Round(height_double);
                    value += value2;
                    // With the defaults, the second bar spans 90 (54 units) minus 60 (36 units),
                    // which is 18 units or 39 pixels.
                    height_double = 2.18 * (value - sum);
                    width = (int)height_double;
                    g.FillRectangle(solidBrush, locationX, locationY, width, height);
                    g.DrawRectangle(blackPen, locationX - 1, locationY, width, height);
                    locationX += width;
                    sum = value;
                }
            }
            //Draw axes
            solidBrush.Dispose();
            dayFont = new Font(Font.FontFamily, 7);
            solidBrush = new SolidBrush(Color.Black);
            // The baseline runs 24 hours of 13 pixels each from x 102.
            g.DrawLine(blackPen, 102, 40, 102 + 24 * 13, 40);
            g.DrawLine(blackPen, 102, 5, 102, 40);
            g.DrawString("0", dayFont, solidBrush, 97, 41);
            g.DrawLine(blackPen, 99, 23, 102, 23);
            g.DrawString("20", dayFont, solidBrush, 75, 17);

            //Draw the hour axes
            blackPen.Dispose();
            blackPen = new Pen(Color.Black, 2);

            for (int i = 1; i < 25; i++)
            {
                int just = i * 13;
                g.DrawLine(blackPen, 102 + just, 40, 102 + just, 42);
                // Only even hours are numbered.
                if ((i % 2) != 1)
                {
                    g.DrawString(i.ToString(), dayFont, solidBrush, 96 + just, 41);
                }
            }

            blackPen.Dispose();
            //Label the axes
            g.DrawString("T(°C)", dayFont, solidBrush, 75, 0);
            g.DrawString("t(h)", dayFont, solidBrush, 425, 40);
            blackPen.Dispose();
            solidBrush.Dispose();
            dayFont.Dispose();
        }

        private void DayButton_Load(object sender, EventArgs e)
        {

        }
    }
}
