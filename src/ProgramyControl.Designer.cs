using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class ProgramyControl : UserControl
    {
        private IContainer components;
        
        //uvolneni zdroju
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgramyControl));
            this.labelZpet = new System.Windows.Forms.Label();
            this.programBox = new System.Windows.Forms.ComboBox();
            this.nazevProgram = new System.Windows.Forms.Label();
            this.BackBox = new System.Windows.Forms.PictureBox();
            this.neButton = new DayButton();
            this.soButton = new DayButton();
            this.paButton = new DayButton();
            this.ctButton = new DayButton();
            this.stButton = new DayButton();
            this.utButton = new DayButton();
            this.poButton = new DayButton();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).BeginInit();
            this.SuspendLayout();
            // 
            // labelZpet
            // 
            this.labelZpet.BackColor = System.Drawing.Color.Transparent;
            this.labelZpet.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.labelZpet, "labelZpet");
            this.labelZpet.Name = "labelZpet";
            this.labelZpet.Click += new System.EventHandler(this.labelZpet_Click);
            this.labelZpet.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.labelZpet.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // programBox
            // 
            this.programBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.programBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.programBox, "programBox");
            this.programBox.FormattingEnabled = true;
            this.programBox.Items.AddRange(new object[] {
            resources.GetString("programBox.Items"),
            resources.GetString("programBox.Items1"),
            resources.GetString("programBox.Items2"),
            resources.GetString("programBox.Items3"),
            resources.GetString("programBox.Items4"),
            resources.GetString("programBox.Items5"),
            resources.GetString("programBox.Items6"),
            resources.GetString("programBox.Items7"),
            resources.GetString("programBox.Items8")});
            this.programBox.Name = "programBox";
            this.programBox.SelectedIndexChanged += new System.EventHandler(this.programBox_SelectedIndexChanged);
            // 
            // nazevProgram
            // 
            resources.ApplyResources(this.nazevProgram, "nazevProgram");
            this.nazevProgram.BackColor = System.Drawing.Color.Transparent;
            this.nazevProgram.Name = "nazevProgram";
            // 
            // BackBox
            // 
            this.BackBox.BackColor = System.Drawing.Color.Transparent;
            this.BackBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackBox.Image = global::PT32USB.Properties.Resources.Back;
            resources.ApplyResources(this.BackBox, "BackBox");
            this.BackBox.Name = "BackBox";
            this.BackBox.TabStop = false;
            this.BackBox.Click += new System.EventHandler(this.BackBox_Click);
            this.BackBox.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.BackBox.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // neButton
            // 
            this.neButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.neButton.BackColor = System.Drawing.Color.Transparent;
            this.neButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.neButton, "neButton");
            this.neButton.Name = "neButton";
            this.neButton.Click += new System.EventHandler(this.neButton_Click);
            // 
            // soButton
            // 
            this.soButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.soButton.BackColor = System.Drawing.Color.Transparent;
            this.soButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.soButton, "soButton");
            this.soButton.Name = "soButton";
            this.soButton.Click += new System.EventHandler(this.soButton_Click);
            // 
            // paButton
            // 
            this.paButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.paButton.BackColor = System.Drawing.Color.Transparent;
            this.paButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.paButton, "paButton");
            this.paButton.Name = "paButton";
            this.paButton.Click += new System.EventHandler(this.paButton_Click);
            // 
            // ctButton
            // 
            this.ctButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ctButton.BackColor = System.Drawing.Color.Transparent;
            this.ctButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.ctButton, "ctButton");
            this.ctButton.Name = "ctButton";
            this.ctButton.Click += new System.EventHandler(this.ctButton_Click);
            // 
            // stButton
            // 
            this.stButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.stButton.BackColor = System.Drawing.Color.Transparent;
            this.stButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.stButton, "stButton");
            this.stButton.Name = "stButton";
            this.stButton.Click += new System.EventHandler(this.stButton_Click);
            // 
            // utButton
            // 
            this.utButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.utButton.BackColor = System.Drawing.Color.Transparent;
            this.utButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.utButton, "utButton");
            this.utButton.Name = "utButton";
            this.utButton.Click += new System.EventHandler(this.utButton_Click);
            // 
            // poButton
            // 
            this.poButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poButton.BackColor = System.Drawing.Color.Transparent;
            this.poButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.poButton, "poButton");
            this.poButton.Name = "poButton";
            this.poButton.Click += new System.EventHandler(this.poButton_Click);
            // 
            // ProgramyControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224,224,224);
            this.Controls.Add(this.nazevProgram);
            this.Controls.Add(this.programBox);
            this.Controls.Add(this.neButton);
            this.Controls.Add(this.soButton);
            this.Controls.Add(this.paButton);
            this.Controls.Add(this.ctButton);
            this.Controls.Add(this.stButton);
            this.Controls.Add(this.utButton);
            this.Controls.Add(this.poButton);
            this.Controls.Add(this.labelZpet);
            this.Controls.Add(this.BackBox);
            this.DoubleBuffered = true;
            this.Name = "ProgramyControl";
            this.Load += new System.EventHandler(this.ProgramyControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ProgramyControl_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgramyControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Windows Form Designer generated code
        
        private Label labelZpet;
        private DayButton poButton;
        private DayButton utButton;
        private DayButton stButton;
        private DayButton ctButton;
        private DayButton paButton;
        private DayButton soButton;
        private DayButton neButton;
        private PictureBox BackBox;
        private ComboBox programBox;
        private Label nazevProgram;
        #endregion
    }
}
