/*
 * Date-time picker that paints itself. With user painting on, OnPaint fills the client area with
 * the back color, or with BackDisabledColor when disabled. It then writes the current text and
 * draws a drop-down button in a 20-pixel strip at the right edge. Enabled decides every color and
 * button state chosen during the paint.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace PT32USB
{
    class BCDateTimePicker : DateTimePicker
    {
        private Color _backDisabledColor;

        public BCDateTimePicker()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            // The disabled background starts as the system control color until BackDisabledColor
            // is set.
            _backDisabledColor = Color.FromKnownColor(KnownColor.Control);
        }

        /// <summary>
        /// Re-exposed so the back color shows in the designer's property grid; it only forwards to
        /// the base value.
        /// </summary>
        [Browsable(true)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(true), Category("Appearance"), Description("The background color of the component when disabled")]
        public Color BackDisabledColor
        {
            get
            {
                return _backDisabledColor;
            }
            set
            {
                _backDisabledColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();
            Rectangle btnRect = new Rectangle(this.ClientRectangle.Width - 20, 0, 20,
            this.ClientRectangle.Height);

            Brush backBrush;
            Brush foreBrush;
            ComboBoxState state;
            ButtonState bState;

            if (this.Enabled == true)
            {
                backBrush = new SolidBrush(BackColor);
                foreBrush = Brushes.Black;
                state = ComboBoxState.Normal;
                bState = ButtonState.Normal;
            }
            else
            {
                backBrush = new SolidBrush(_backDisabledColor);
                foreBrush = Brushes.Gray;
                state = ComboBoxState.Disabled;
                bState = ButtonState.Inactive;
            }

            g.FillRectangle(backBrush, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
            // The text starts 4 pixels from the top at the left edge, in gray when disabled.
            g.DrawString(this.Text, this.Font, foreBrush, 0, 4);

            // Falls back to the classic combo button when visual styles cannot render the themed
            // one.
            if (!ComboBoxRenderer.IsSupported)
                ControlPaint.DrawComboButton(g, btnRect, bState);
            else
                ComboBoxRenderer.DrawDropDownButton(g, btnRect, state);

            g.Dispose();
            backBrush.Dispose();
        }
    }
}
