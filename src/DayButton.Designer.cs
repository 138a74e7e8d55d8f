namespace PT32USB
{
    partial class DayButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DayButton
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "DayButton";
            this.Size = new System.Drawing.Size(450, 55);
            this.Load += new System.EventHandler(this.DayButton_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DayButton_Paint);
            this.ResumeLayout(false);
        }
    }
}
